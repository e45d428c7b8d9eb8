/*
 * Turns a touch on the on-screen joystick texture into horse movement each frame while the game is
 * not paused. Update latches the first touch that hits the texture and keeps tracking it by finger
 * id. While that touch stays in the left quarter of the screen, moveJoyStick moves the knob, and
 * moveHorseWithRotation turns and moves the character using the speed and joyDelta left behind.
 * Releasing the joystick returns the knob, plays the next idle clip and switches from the main
 * camera to the rotating one; touching again switches back.
 */
using UnityEngine;

public class PlayerJoyStick : MonoBehaviour {

	public Transform player;
	private float speed = 1;
	public float playerSpeed = 0.5f;
	public float maxJoyDelta = 0.05f;
	private CharacterController controller;
	public GameObject MainCamera;
	public GameObject RotateCamera;
	private bool isMovingBackWard = false;

	private Vector3 joystickOrigionalpos = new Vector3();
	private Vector3 joyDelta = new Vector3();
	private Transform joyTrans;
	private bool isJoyStickTouched = false;
	private int touchToWatch = -1;
	/// <summary>
	/// The finger on the joystick. Its touch index drops when an earlier finger lifts.
	/// </summary>
	private int fingerToWatch = -1;
	private float distanceSpeed;
	private ClickListeners mClickListener;
	private string[]  AnimationClipsIdle;
	private string[]  AnimationClipsWalk;
	private int animIndex = 3;

	// Use this for initialization
	void Start () {
		joyTrans = transform;
		joystickOrigionalpos = transform.position;
		controller = player.gameObject.GetComponent<CharacterController>();
		AnimationClipsIdle = new string[]{"idleLookAround",
				"idleEat",
				"catchTrowAway",
				"idleLookAround",
				"idleEat",
				"catchTrowAway"};

		AnimationClipsWalk = new string[]{"walk",
			"walk",
			"amble"};

		RotateCamera.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if(! StaticVariables.game_Pause)
		{
			if(Input.touchCount > 0 && !isJoyStickTouched)
			{
				for(int i = 0; i < Input.touchCount; i++)
				{
					if(guiTexture != null)
					{
						if(guiTexture.HitTest(Input.GetTouch(i).position))
						{
							isJoyStickTouched = true;
							touchToWatch = i;
							fingerToWatch = Input.GetTouch(i).fingerId;
							break;
						}
					}
				}
			}
			else if(Input.touchCount == 0 && isJoyStickTouched && ! StaticVariables.isJumpButton)
			{
				// Releases only when every finger has lifted and the jump flag is off; a lift
				// while other fingers stay is handled by the finger-id check below.
				isJoyStickTouched = false;
				joyTrans.position = joystickOrigionalpos;
				touchToWatch = -1;
				StaticVariables.isHorseMoving = false;
				runIdleAnim();
				MainCamera.SetActive(false);
				RotateCamera.SetActive(true);
				
				print("JoystickTouch");
			}
			
			if(isJoyStickTouched && Input.touchCount > 0)
			{
				// Finds the joystick finger's touch again; -1 once that finger has lifted.
				touchToWatch = -1;
				for(int i = 0; i < Input.touchCount; i++)
				{
					if(Input.GetTouch(i).fingerId == fingerToWatch)
						touchToWatch = i;
				}
				// The touch must stay in the left quarter of the screen. Moving further right, or
				// lifting it while another finger stays, drops the joystick and idles the horse.
				if(touchToWatch >= 0 && Input.GetTouch(touchToWatch).position.x < Screen.width/4)
				{
					joyTrans.position = moveJoyStick();
					moveHorseWithRotation();
					MainCamera.SetActive(true);

					StaticVariables.isHorseMoving = true;
					RotateCamera.SetActive(false);
					MainCamera.SetActive(true);
				}
				else
				{
					isJoyStickTouched = false;
					joyTrans.position = joystickOrigionalpos;

					StaticVariables.isHorseMoving = false;
					runIdleAnim();
					RotateCamera.SetActive(true);
					MainCamera.SetActive(false);
				}
			}
		}
	}
	
	//move horse With Touch
	Vector3 moveJoyStick(){
		float x = Input.GetTouch(touchToWatch).position.x/Screen.width;
		float y = Input.GetTouch(touchToWatch).position.y/Screen.height;
		
		//position movejoystick with respect main porint joystickOrigionalpos
		Vector3 tempTouchPos = Vector3.ClampMagnitude(new Vector3(x - joystickOrigionalpos.x, y - joystickOrigionalpos.y,0),
		                                              maxJoyDelta) + joystickOrigionalpos;
		// joyDelta's z is the sideways offset and x the negated vertical one; only z is read, to
		// steer.
		joyDelta = new Vector3(-1f*(tempTouchPos.y - joystickOrigionalpos.y),0,tempTouchPos.x - joystickOrigionalpos.x);

		distanceSpeed = Vector3.Distance(tempTouchPos,joystickOrigionalpos);
		// This reads the knob position from the previous frame, because Update assigns the new one
		// only after this method returns; a knob below 0.11 means moving backward.
		if(joyTrans.position.y < 0.11)
		{
			isMovingBackWard = true;
		}
		else{
			isMovingBackWard = false;
		}
		// With the default maxJoyDelta of 0.05 the clamp keeps the distance at or under 0.05, so
		// offsets of 0.03 and 0.05 both give speed 6 and the walk clip; speed 12 and the amble
		// clip need maxJoyDelta above 0.07.
		if(distanceSpeed < 0.04 || isMovingBackWard)
		{
			speed = 6f;
			if(isJoyStickTouched && ! StaticVariables.isJumpButtonPressed)
			{
				runWalkAnim(0);
			}
		}		
		else if(distanceSpeed >= 0.04 && distanceSpeed <= 0.07)
		{
			speed = 6f;
			if(isJoyStickTouched && ! StaticVariables.isJumpButtonPressed)
			{
				runWalkAnim(1);
			}
		}
		else if(distanceSpeed > 0.07)
		{
			speed = 12f;
			if(isJoyStickTouched && ! StaticVariables.isJumpButtonPressed)
			{
				runWalkAnim(2);
			}
		}
		return tempTouchPos;
	}
	
	public void runIdleAnim()
	{
		if(! StaticVariables.isHorseDead)
		{
			// animIndex starts at 3 and wraps from 6 to 1, so clips play as 3, 4, 5, 1, 2, 3 and
			// so on, and index 0 is never reached.
			player.animation.Play(AnimationClipsIdle[animIndex]);
			animIndex++;
			if(animIndex > AnimationClipsIdle.Length-1)
			{
				animIndex = 1;
			}
		}
	}
	
	public void runWalkAnim(int animIndexX)
	{
		if(! StaticVariables.isHorseDead)
		{
			player.animation.Play(AnimationClipsWalk[animIndexX]);
		}
	}
	
	public void moveHorseWithRotation()
	{
		if(! StaticVariables.isHorseDead)
		{
			// Rotate takes Euler degrees: a sideways offset of 0.03 at speed 6 turns the horse
			// 0.03 × 6 × 6 = 1.08 degrees this frame, whatever the frame time.
			player.Rotate (player.up*joyDelta.z*speed*6);//Rotation 
			// Movement runs at playerSpeed × speed units per second, e.g. 0.5 × 6 = 3, reversed
			// when the previous knob position was low.
			if(isMovingBackWard)
			{
				controller.Move (player.TransformDirection (Vector3.forward * Time.deltaTime *speed*playerSpeed * -1));//Direction of movemnt
			}
			else
			{
				controller.Move (player.TransformDirection (Vector3.forward * Time.deltaTime *playerSpeed * speed));//Direction of movemnt
			}
			
			StaticVariables.isHorseMoving = true;
		}
	}

}
