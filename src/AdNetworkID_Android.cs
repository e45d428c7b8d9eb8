/// <summary>
/// The store identity of the Android build: its package name and the maker's page of apps.
/// </summary>
public class AdNetworkID_Android {

	public const string PACKAGE_NAME = "com.example.wild.elephantsimulator";
	public const string MORE_APPS_URL = "https://play.google.com/store/apps/developer?id=Example+Game+Studio";
}
