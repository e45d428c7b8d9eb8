/*
 * Runs the main menu and the ad SDK lifecycle around it. Start configures MelrovikAds only while
 * the SDK is uninitialised, passing a NetworkHandler built on this object, so NetworkCallSuccess
 * or NetworkCallFailure later finishes init with downloaded data or null. Each entry requests a
 * banner and an interstitial, using a different placement on the first entry, and may show the
 * rate dialog. Start also syncs the sound and effects icons, wires every button's down and up
 * handlers, hides the two toggles behind the settings button, and starts music and sign-in.
 * Touch-down plays the click, and touch-up acts.
 */
using UnityEngine;
using GssAdSdk;
using System;

public class MainMenuClickListener : GSSNetworkHandlerDelegate {

	public GameObject play;
	public GameObject sound;
	public GameObject rateus;
	public GameObject moreapp;
	
	public GameObject setting;
	public GameObject effects;
	
	public GameObject FB;


	public GameObject Rate;
	public GameObject Achievements;
	public GameObject Signin;

	GameObject mainmenusound;

	GameObject btnClick;

	/// <summary>
	/// Static, so it survives scene reloads and tells a first menu entry from a return;
	/// OnApplicationQuit sets it back to true.
	/// </summary>
	private static bool FirstLaunch = true;

	void OnApplicationQuit() {
		
		Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
		FirstLaunch = true;
		MelrovikAds.onApplicationQuit();
	}
	
	void onApplicationResume() {
		MelrovikAds.onApplicationResume();
	}
	
	// The engine sends this with false when the app comes back.
	void OnApplicationPause(bool isPaued){
		// The SDK gets the pause state first, and on resume it also gets the separate resume call.
		MelrovikAds.onApplicationPause(isPaued);
		if (!isPaued)
			onApplicationResume();
	}

	public override void NetworkCallFailure (string errorMsg)
	{
		// On failure, init still runs, with null in place of downloaded config.
		MelrovikAds.init(null);
	}
	
	public override void NetworkCallSuccess (String data)
	{
		MelrovikAds.init(data);
	}

	void Awake()
	{
		// Keeps the "AdMob" object alive when this menu loads other scenes.
		DontDestroyOnLoad(GameObject.Find("AdMob"));
	}
	
	void Start () {
		// Config runs only while the SDK flag is still false, so returning to the menu skips it.
		if (!MelrovikAds.melrovikAdsSdk_initialized)
		{
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
			
			NetworkHandler networkHandler = new NetworkHandler(this);
			// Passing this listener through NetworkHandler routes the network result back to the
			// two callbacks above.
			MelrovikAds.setConfig(false,AdNetworkID_Android.PACKAGE_NAME,"Elephant Simulator","3", networkHandler, MelrovikAds.ScreenOrientation_Landscape);
		}

		//Test case for banner on Main Menu with position as Top Left.
		MelrovikAds.getBanner("MainMenu", MelrovikAds.BannerTopLeftPosition, true);

		//Test case for interestitial on Main Menu
		//should call only first time when the Main Menu screen is launched.
		
		if(FirstLaunch){
			FirstLaunch = false;
			MelrovikAds.getInterestitial("MainMenu");
		}else{
			MelrovikAds.getInterestitial("BackToMenu");
		}


		// All three keys read 0 when missing.
		int ar=PlayerPrefs.GetInt("AlreadyRated");
		int df=PlayerPrefs.GetInt("rateDialog");
		int rf=PlayerPrefs.GetInt("RateFromMainMenu");
		if (ar == 0) {
			// The prompt appears only if the user hasn't rated, the visit counter is a multiple of
			// 3 and RateFromMainMenu is 1; showing it clears that flag. For example, df 3 with rf
			// 1 shows it, and df becomes 4.
			if(df % 3==0 && rf == 1){
				Rate.SetActive(true);
				PlayerPrefs.SetInt("RateFromMainMenu",0);
			}
		}
		// The counter advances on every menu entry, whether or not the prompt was shown.
		df++;
		PlayerPrefs.SetInt("rateDialog",df);
		if (StaticVariables.isSound) {
			sound.GetComponent<SpriteRenderer> ().sprite = Resources.Load ("music", typeof(Sprite)) as Sprite;
				} else if (!StaticVariables.isSound) {
			sound.GetComponent<SpriteRenderer> ().sprite = Resources.Load ("musicoff", typeof(Sprite)) as Sprite;
				}


		if (StaticVariables.iseffects) {
			effects.GetComponent<SpriteRenderer> ().sprite = Resources.Load ("volume", typeof(Sprite)) as Sprite;
				} else if(!StaticVariables.iseffects) {
			effects.GetComponent<SpriteRenderer> ().sprite = Resources.Load ("volumeoff", typeof(Sprite)) as Sprite;
				}

		play.GetComponent<DialogButton>().TouchDown_Click_Event+=playCLickEvent;
		play.GetComponent<DialogButton>().TouchUp_Click_Event+=playUpCLickEvent;
		
		sound.GetComponent<DialogButton>().TouchDown_Click_Event+=soundCLickEvent;
		sound.GetComponent<DialogButton>().TouchUp_Click_Event+=soundUpCLickEvent;
		
		rateus.GetComponent<DialogButton>().TouchDown_Click_Event+=rateusCLickEvent;
		rateus.GetComponent<DialogButton>().TouchUp_Click_Event+=rateusUpCLickEvent;
		
		moreapp.GetComponent<DialogButton>().TouchDown_Click_Event+=moreappsCLickEvent;
		moreapp.GetComponent<DialogButton>().TouchUp_Click_Event+=moreappsUpCLickEvent;
		
		setting.GetComponent<DialogButton>().TouchDown_Click_Event+=settingClickEvent;
		setting.GetComponent<DialogButton>().TouchUp_Click_Event+=settingUpClickEvent;
		
		effects.GetComponent<DialogButton>().TouchDown_Click_Event+=effectsClickEvent;
		effects.GetComponent<DialogButton>().TouchUp_Click_Event+=effectsUpClickEvent;

		FB.GetComponent<DialogButton>().TouchDown_Click_Event+=FBClickEvent;
		FB.GetComponent<DialogButton>().TouchUp_Click_Event+=FBUpClickEvent;

		Achievements.GetComponent<DialogButton>().TouchDown_Click_Event+=AchievementsClickEvent;
		Achievements.GetComponent<DialogButton>().TouchUp_Click_Event+=AchievementsUpClickEvent;

		Signin.GetComponent<DialogButton>().TouchDown_Click_Event+=SigninClickEvent;
		Signin.GetComponent<DialogButton>().TouchUp_Click_Event+=SigninUpClickEvent;

		mainmenusound = GameObject.Find("MainMenuSound");

		btnClick = GameObject.Find("btnClickSound");

		// The toggles start hidden with issetting true; the first settings tap sets the
		// "settingsoff" icon, clears the flag and shows both toggles.
		sound.SetActive (false);
		effects.SetActive (false);
		StaticVariables.issetting = true;


		if (StaticVariables.isSound) {
			GameObject.Find ("MainMenuSound").audio.Play ();

				}

		// Sign-in is retried on each menu entry while the user is signed out.
		if (!GooglePlayCenterWrapper.isSignedIn ()) {
						GooglePlayCenterWrapper.beginSignIn ();
				}
		Screen.sleepTimeout = SleepTimeout.NeverSleep; 

	}
	
	
	
	// Update is called once per frame
	void Update () {

		// Escape is the Android back button, which asks the SDK for an exit ad.
		if (Input.GetKeyDown (KeyCode.Escape)) {
				if (Application.platform == RuntimePlatform.Android) {
					MelrovikAds.getExitAd ("MainMenu");
				}
		}

		if (! StaticVariables.isSound) {
			mainmenusound.audio.Pause();
				} else if (StaticVariables.isSound && !mainmenusound.audio.isPlaying) {
			mainmenusound.audio.Play();
					}
	}
	
	void SigninClickEvent( GameObject Sender) {

		if (StaticVariables.iseffects) {
			btnClick.audio.Play();
				}
	}

	
	void SigninUpClickEvent( GameObject Sender) {
		print ("sigin");

		if (!GooglePlayCenterWrapper.isSignedIn ()) {
			GooglePlayCenterWrapper.beginSignIn();
						
				}
	}
	
	void AchievementsClickEvent( GameObject Sender) {
		if (StaticVariables.iseffects) {
			btnClick.audio.Play();
		   }
	}

	void AchievementsUpClickEvent( GameObject Sender) {
		// When signed out, the tap starts sign-in instead, so achievements need another tap
		// afterwards.
		if (GooglePlayCenterWrapper.isSignedIn ()) {
			GooglePlayCenterWrapper.showAcievements();
				} else {
			GooglePlayCenterWrapper.beginSignIn();
					}
		
	}
	
	void FBClickEvent( GameObject Sender) {
		if (StaticVariables.iseffects) {
			btnClick.audio.Play();
		   }
	}
	//follow us
	void FBUpClickEvent( GameObject Sender)  {
		Application.OpenURL ("https://www.facebook.com/examplegamestudio");
	}
	
	void playCLickEvent( GameObject Sender) {
		if (StaticVariables.iseffects) {
			btnClick.audio.Play();
		   }
	}
	
	void playUpCLickEvent( GameObject Sender) {
		Application.LoadLevel("LevelSelection");
	}
	
	void soundCLickEvent( GameObject Sender) {
		if (StaticVariables.iseffects) {
			btnClick.audio.Play();
		   }
	}
	
	void soundUpCLickEvent( GameObject Sender) {
		// Flips the icon and the shared flag together; Update then pauses or resumes the music on
		// the next frame.
		if (StaticVariables.isSound) {
			sound.GetComponent<SpriteRenderer> ().sprite = Resources.Load ("musicoff", typeof(Sprite)) as Sprite;

			StaticVariables.isSound = false;

			print ("music offing");
				} else {
			sound.GetComponent<SpriteRenderer> ().sprite = Resources.Load ("music", typeof(Sprite)) as Sprite;

			StaticVariables.isSound = true;

			print ("music oning");
				}
	}

	void rateusCLickEvent( GameObject Sender) {
		if (StaticVariables.iseffects) {
			btnClick.audio.Play();
		   }
	}
	//rate us
	void rateusUpCLickEvent( GameObject Sender)  {
		// The store page address is built from the same package name given to setConfig.
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + AdNetworkID_Android.PACKAGE_NAME);
	}
	
	void moreappsCLickEvent( GameObject Sender) {
		if (StaticVariables.iseffects) {
			btnClick.audio.Play();
		   }
	}
	//more apps
	void moreappsUpCLickEvent( GameObject Sender) {
		Application.OpenURL(AdNetworkID_Android.MORE_APPS_URL);
	}
	
	void settingUpClickEvent( GameObject Sender) {
		if (StaticVariables.issetting) {
			setting.GetComponent<SpriteRenderer> ().sprite = Resources.Load ("settingsoff", typeof(Sprite)) as Sprite;

			StaticVariables.issetting = false;
			sound.SetActive (true);
			effects.SetActive (true);
				} else {
			setting.GetComponent<SpriteRenderer> ().sprite = Resources.Load ("settings", typeof(Sprite)) as Sprite;

			StaticVariables.issetting = true;
			sound.SetActive (false);
			effects.SetActive (false);

		}
		
	}
	
	void settingClickEvent( GameObject Sender) {
		if (StaticVariables.iseffects) {
			btnClick.audio.Play();
		   }
	}

	void effectsClickEvent( GameObject Sender) {
		if (StaticVariables.iseffects) {
			btnClick.audio.Play();
		   }
	}
	void effectsUpClickEvent( GameObject Sender) {
		// Every touch-down handler here and on the level screen reads this shared flag, so turning
		// effects off silences all button clicks.
		if (StaticVariables.iseffects) {
			effects.GetComponent<SpriteRenderer> ().sprite = Resources.Load ("volumeoff", typeof(Sprite)) as Sprite;

			StaticVariables.iseffects = false;

				} else {
			effects.GetComponent<SpriteRenderer> ().sprite = Resources.Load ("volume", typeof(Sprite)) as Sprite;

			StaticVariables.iseffects = true;
				}
	}

}
