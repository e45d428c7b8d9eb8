using UnityEngine;

/// <summary>
/// Explosion spawner: makeExplosion places the explosion effect at explosionposition.
/// </summary>
public class MyDetonator : MonoBehaviour {

	public Vector3 explosionposition;

	public void makeExplosion () {
		Instantiate (Resources.Load ("Detonator"), explosionposition, Quaternion.identity);
	}
}
