/*
 * Mouse-and-touch variant of the joystick: on Android and iPhone it reads touches, elsewhere the
 * left mouse button. In both cases it moves the knob and the horse in each frame the joystick
 * counts as held. moveJoyStick sets speed and joyDelta from the pointer's offset, and
 * moveHorseWithRotation applies them to the character. Unlike the touch-only joystick it switches
 * no cameras and uses slower speeds.
 */
using UnityEngine;

public class PlayerJoyStickMouse : MonoBehaviour {

	public Transform player;
	private float speed = 1;
	public float playerSpeed = 0.5f;
	public float maxJoyDelta = 0.05f;
	public bool isMovingBackWard = false;
	public GameObject MainCamera;
	public GameObject FrontCamera;
	public GameObject SideCamera;

	private Vector3 joystickOrigionalpos = new Vector3();
	private Vector3 joyDelta = new Vector3();
	private Transform joyTrans;
	private bool isJoyStickTouched = false;
	private float distanceSpeed;
	private ClickListeners mClickListener;
	private string[]  AnimationClipsIdle;
	private string[]  AnimationClipsWalk;
	private Vector3 TouchPosition = new Vector3();
	private CharacterController controller;
	private int fingerId;
	private int animIndex = 1;
	
	// Use this for initialization
	void Start () {
		joyTrans = transform;
		joystickOrigionalpos = transform.position;
		AnimationClipsIdle = new string[]{"idleLookAround",
			"idleEat",
			"catchTrowAway",
			"idleLookAround",
			"idleEat",
			"catchTrowAway"};
		
		AnimationClipsWalk = new string[]{"walk",
			"walk",
			"amble"};

		controller = player.GetComponent<CharacterController>();
	}
	
	// Update is called once per frame
	void Update () {
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// On mobile the held state is rebuilt every frame, so the joystick moves only in
			// frames where some touch lies inside the texture; TouchPosition keeps that touch's
			// position.
			isJoyStickTouched = false;
			
			for(int i = 0; i < Input.touchCount; ++i)
			{
				if(guiTexture != null)
				{
					if(guiTexture.HitTest(Input.GetTouch(i).position) && ! isJoyStickTouched)
					{
						TouchPosition = Input.GetTouch(i).position;
						isJoyStickTouched = true;
						fingerId = Input.GetTouch(i).fingerId;
					}
				}
				
				// A touch ending with the stored finger id resets the knob and plays an idle clip;
				// fingerId -1 then matches no later touch.
				if(Input.GetTouch(i).phase == TouchPhase.Ended)
				{
					if(Input.GetTouch(i).fingerId == fingerId)
					{
						isJoyStickTouched = false;
						joyTrans.position = joystickOrigionalpos;
						fingerId = -1;
						StaticVariables.isHorseMoving = false;
						runIdleAnim();
						
						print("JoystickTouch");
					}
				}
			}
		}
		else
		{
				// On desktop the held state persists between frames: a press that hits the texture
				// sets it, and releasing the button anywhere clears it.
				if(Input.GetMouseButtonDown(0))
				{
					if(guiTexture != null)
					{
						if(guiTexture.HitTest(Input.mousePosition))
						{
							isJoyStickTouched = true;
						}
					}
				}
				else if (Input.GetMouseButtonUp(0))
				{
					isJoyStickTouched = false;
					joyTrans.position = joystickOrigionalpos;
					StaticVariables.isHorseMoving = false;
					runIdleAnim();
				}
		}
		
		if(isJoyStickTouched)
		{
			joyTrans.position = moveJoyStick();
			moveHorseWithRotation();
		}
	}
	

	Vector3 moveJoyStick(){
		float x = Input.mousePosition.x/Screen.width;
		float y = Input.mousePosition.y/Screen.height;
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			x = TouchPosition.x/Screen.width;
			y = TouchPosition.y/Screen.height;
		}
		//position movejoystick with respect main porint joystickOrigionalpos
		Vector3 tempTouchPos = Vector3.ClampMagnitude(new Vector3(x - joystickOrigionalpos.x, y - joystickOrigionalpos.y,0),
		                                              maxJoyDelta) + joystickOrigionalpos;
		joyDelta = new Vector3(-1f*(tempTouchPos.y - joystickOrigionalpos.y),0,tempTouchPos.x - joystickOrigionalpos.x);
		
		distanceSpeed = Vector3.Distance(tempTouchPos,joystickOrigionalpos);
		if(joyTrans.position.y < 0.11)
		{
			isMovingBackWard = true;
		}
		else{
			isMovingBackWard = false;
		}
		// Under 0.04 or backward gives speed 0.5, 0.04 to 0.07 gives 1.5, and above 0.07 gives 5
		// with the amble clip. The two slower bands play walk even while the jump button is held,
		// since their first check needs only the joystick held.
		if(distanceSpeed < 0.04 || isMovingBackWard)
		{
			speed = 0.5f;
			if(isJoyStickTouched)
			{
				runWalkAnim(0);
			}
			if(! StaticVariables.isJumpButtonPressed)
			{
				runWalkAnim(0);
			}
		}		
		else if(distanceSpeed >= 0.04 && distanceSpeed <= 0.07)
		{
			speed = 1.5f;
			if(isJoyStickTouched)
			{
				runWalkAnim(0);
			}
			if(! StaticVariables.isJumpButtonPressed)
			{
				runWalkAnim(0);
			}
		}
		else if(distanceSpeed>0.07)
		{
			speed = 5f;
			if(! StaticVariables.isJumpButtonPressed)
			{
				runWalkAnim(2);
			}
		}
		return tempTouchPos;
	}
	
	public void runIdleAnim()
	{
		player.animation.Play(AnimationClipsIdle[animIndex]);
		animIndex++;
		// animIndex starts at 1 and is capped back to 1, so every idle call plays "idleEat".
		if(animIndex > 1)
		{
			animIndex = 1;
		}
	}
	
	public void runWalkAnim(int animIndexX)
	{
		player.animation.Play(AnimationClipsWalk[animIndexX]);
	}
	
	public void moveHorseWithRotation()
	{
		// Steers by joyDelta.z × speed × 4 degrees per frame: an offset of 0.05 to the right at
		// speed 1.5 turns 0.3 degrees.
		player.Rotate (player.up*joyDelta.z*speed*4);//Rotation 
		// Backward movement uses a fixed 10 units per second, ignoring playerSpeed and speed;
		// forward is playerSpeed × speed, e.g. 0.5 × 1.5 = 0.75.
		if(isMovingBackWard)
		{
			controller.Move (player.TransformDirection (Vector3.forward * Time.deltaTime * 10 * -1));//Direction of movemnt
		}
		else
		{
			controller.Move (player.TransformDirection (Vector3.forward * Time.deltaTime *playerSpeed * speed));//Direction of movemnt
		}		
		
		StaticVariables.isHorseMoving = true;
	}

}
