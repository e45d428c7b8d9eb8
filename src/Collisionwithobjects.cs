/*
 * Sits on scene props. When the player touches one, it adds this prop's score to the shared score,
 * refreshes the Score text, shows a "tag + points" label that clears after 1.5 s, and plays an
 * optional hit sound. Trigger contact spawns a blood effect and destroys the prop after 1 s. Solid
 * contact detonates and removes fuel tanks, cars and planes, and gives other props a hit effect
 * and points chosen by their tag.
 */
using System.Collections;
using UnityEngine;

public class Collisionwithobjects : MonoBehaviour {

	

	/// <summary>
	/// Points added for each scoring contact with this prop.
	/// </summary>
	public int score;
	public string name;
	public GameObject textdisplay;

	/// <summary>
	/// Created only when hitClip is assigned, hence the null checks before playing.
	/// </summary>
	private AudioSource hitSound;
	public AudioClip hitClip;
	/// <summary>
	/// Each object keeps its own, so two explosions within a second both go.
	/// </summary>
	private GameObject objtoremove;
	// particles ref
	private GameObject particle;
	private GameObject waterParticle;
	private GameObject wallhit;
	private GameObject steelhit;
	private GameObject fireworks;
	// Use this for initialization
	void Start() {
		       textdisplay.SetActive(false);
		if (hitClip != null) {
			hitSound = gameObject.AddComponent<AudioSource>();
			hitSound.clip = hitClip;
		}

		
	}

	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Called by name through Invoke, so renaming it stops delayed removal.
	/// </summary>
	void destroyObj() {
		Destroy(objtoremove);
	}

	/// <summary>
	/// Scores on every player entry; the prop lasts 1 s, so repeated entries within that second
	/// score again.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if (other.collider.tag.Equals ("Player")) {
			if(StaticVariables.iseffects){
			if (hitSound != null)
				hitSound.Play();
			print ("hit sound played");
			
			}
		
			// The label uses this prop's own tag, not the player's.
			textdisplay.GetComponent<TextMesh>().text=collider.tag + " + " + score.ToString();
			StaticVariables.score += score;
			GameObject.Find("Score").GetComponent<TextMesh>().text = StaticVariables.score + "";
			textdisplay.SetActive(true);
			// Cancels any pending resetText, so the new label stays for the full 1.5 s.
			StopAllCoroutines();
			StartCoroutine(resetText());	

			// display particle effects
			particle=(GameObject)Instantiate(Resources.Load("particles/BloodSplat/Blood"), transform.position,transform.rotation);
			Destroy(gameObject,1f);
	
		}
	}

	void OnCollisionEnter(Collision other){
		if (other.collider.tag.Equals ("Player")) {
			
		
			
			if(StaticVariables.iseffects && !StaticVariables.isGameOver && !StaticVariables.game_Pause)
			{
				if (hitSound != null)
					hitSound.Play();
				print ("hit sound played");
			}

			// Explosive props score here and are then retagged "Untagged". The general scoring and
			// effect branches below are then skipped in this same call, and later contacts do not
			// score again.
			if(collider.tag.Equals( "FuelTank") || collider.tag.Equals ("Car") || collider.tag.Equals ("AeroPlane")){
				gameObject.GetComponent<MyDetonator>().explosionposition = transform.position;
				gameObject.GetComponent<MyDetonator>().makeExplosion();

				objtoremove = gameObject;
				Invoke("destroyObj",1f);

			textdisplay.GetComponent<TextMesh>().text=collider.tag + " + " + score.ToString();
			StaticVariables.score += score;
			GameObject.Find("Score").GetComponent<TextMesh>().text = StaticVariables.score + "";
			textdisplay.SetActive(true);
			StopAllCoroutines();
			StartCoroutine(resetText());

				gameObject.collider.tag = "Untagged";
			}

			// display particle effects
			if(collider.tag.Equals ("JohnnyPump")){
				particle=(GameObject)Instantiate(Resources.Load("SteamSpray"), transform.position,transform.rotation);
			}

			else if(collider.tag.Equals ("Wall")){
				wallhit=(GameObject)Instantiate(Resources.Load("wallhit"), transform.position,transform.rotation);
			}
			else if(collider.tag.Equals ("TrashCan") || collider.tag.Equals ("Drum") || collider.tag.Equals ("Container") || collider.tag.Equals ("Tree")){
				steelhit=(GameObject)Instantiate(Resources.Load("steelhit"), transform.position,transform.rotation);
			}
			else if(collider.tag.Equals ("Umbrella") || collider.tag.Equals ("LampPost") || collider.tag.Equals ("Barrel")|| collider.tag.Equals ("Tree")){
				fireworks=(GameObject)Instantiate(Resources.Load("Fireworks"), transform.position,transform.rotation);
			}

			// For any other tagged prop, e.g. a "Wall" worth 10, this adds 10 and shows "Wall +
			// 10". It does not score after the game ends or while paused.
			if (!StaticVariables.isGameOver && !StaticVariables.game_Pause && !collider.tag.Equals ("Untagged")) {
				textdisplay.GetComponent<TextMesh>().text=collider.tag + " + " + score.ToString();
				StaticVariables.score += score;
				GameObject.Find("Score").GetComponent<TextMesh>().text = StaticVariables.score + "";
				textdisplay.SetActive(true);
				StopAllCoroutines();
				StartCoroutine(resetText());
			}
		
		}
		}

	/// <summary>
	/// Empties the label text after 1.5 s but leaves the label object active.
	/// </summary>
	IEnumerator resetText(){

		yield return new WaitForSeconds(1.5f);

		
				textdisplay.GetComponent<TextMesh>().text=string.Empty;
	

	}

	void OnCollisionExit(Collision other){
		
	}
}
