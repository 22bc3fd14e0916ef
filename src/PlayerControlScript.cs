using UnityEngine;

/// <summary>
/// RequireComponent ensures an Animator exists, so the GetComponent call in Start has something to
/// return.
/// </summary>
[RequireComponent(typeof(Animator))]
[RequireComponent(typeof (CapsuleCollider))]
[RequireComponent(typeof (Rigidbody))]
public class PlayerControlScript : MonoBehaviour {

	Animator		anim;							// a reference to the animator on the character
	AnimatorStateInfo					currentBaseState;			// a reference to the current state of the animator, used for base layer
	AnimatorStateInfo					layer2CurrentState;			// a reference to the current state of the animator, used for layer 2

	/// <summary>
	/// NonSerialized keeps these out of the Inspector. meshMoveSpeed is overwritten on every
	/// Update, so the initial 4 is never used for movement.
	/// </summary>
	[System.NonSerialized] public float		meshMoveSpeed = 4f;			//player walking speed
	[System.NonSerialized] public float		animSpeed = 1.5f;			// animator speed

	/// <summary>
	/// Each slider reads its animator parameter and writes it back, so the slider always shows the
	/// value the animator currently holds.
	/// </summary>
	void OnGUI(){
		// CeilToInt snaps the slider to whole numbers. Dragging to 1.2 stores 2, so RandomPunch
		// only ever holds 0 to 3.
		float hsliderValuePunch = Mathf.CeilToInt(GUI.HorizontalSlider (new Rect (280, 540, 100, 50), anim.GetFloat("RandomPunch"), 0, 3));
		anim.SetFloat ("RandomPunch", hsliderValuePunch);
		float hsliderValueKick = Mathf.CeilToInt(GUI.HorizontalSlider (new Rect (400, 540, 100, 100), anim.GetFloat("RandomKick"), 0, 4));
		anim.SetFloat ("RandomKick", hsliderValueKick);
		float hsliderValueBlock = Mathf.CeilToInt(GUI.HorizontalSlider (new Rect (200, 540, 70, 50), anim.GetFloat("RandomBlock"), 0, 2));
		anim.SetFloat ("RandomBlock", hsliderValueBlock);
		float hsliderValueGetHit = Mathf.CeilToInt(GUI.HorizontalSlider (new Rect (100, 540, 80, 50), anim.GetFloat("RandomGetHit"), 0, 5));
		anim.SetFloat ("RandomGetHit", hsliderValueGetHit);
		float hsliderValueDie = Mathf.CeilToInt(GUI.HorizontalSlider (new Rect (20, 540, 70, 50), anim.GetFloat("RandomDie"), 0, 2));
		anim.SetFloat ("RandomDie", hsliderValueDie);
		float hsliderValueIdle = Mathf.CeilToInt(GUI.HorizontalSlider (new Rect (530, 540, 20, 40), anim.GetFloat("RandomIdle"), 0, 1));
		anim.SetFloat ("RandomIdle", hsliderValueIdle);
		float hsliderValueDodge = Mathf.CeilToInt(GUI.HorizontalSlider (new Rect (570, 540, 70, 40), anim.GetFloat("RandomDodge"), 0, 2));
		anim.SetFloat ("RandomDodge", hsliderValueDodge);
	}

	void Start ()
	{
		// initialising reference variables
		anim = GetComponent<Animator>();

		// Layer 1 is set to full weight only when the controller has exactly two layers. With any
		// other count, the weights stay as the controller defines them.
		if (anim.layerCount == 2)
			anim.SetLayerWeight(1, 1);

	}
	
	/// <summary>
	/// Because this method exists, Unity does not apply root motion on its own. The character moves
	/// only through the Translate calls below.
	/// </summary>
	void OnAnimatorMove ()
	{
		if(anim)
		{
			Vector3 newPosition = transform.position;					// set the new position to current position

			// Sideways input takes priority: while Direction is nonzero, Speed is ignored.
			// Example: Direction 0.5, meshMoveSpeed 3 and deltaTime 0.02 move the character 0.03
			// units right.
			if(anim.GetFloat ("Direction") != 0 ) // side move
				transform.Translate(Vector3.right * anim.GetFloat("Direction") * meshMoveSpeed * Time.deltaTime);
			else // vertical move
				transform.Translate(Vector3.forward * anim.GetFloat ("Speed") * meshMoveSpeed * Time.deltaTime);

		}
	}

	/// <summary>
	/// Runs once per frame, the span a button press lasts. It copies the input axes into Speed and
	/// Direction, and sets meshMoveSpeed to 3 when moving forward and 2 when idle or moving back.
	/// </summary>
	void Update ()
	{
		float h = Input.GetAxis("Horizontal");				// setup h variable as our horizontal input axis
		float v = Input.GetAxis("Vertical");				// setup v variables as our vertical input axis
		anim.SetFloat("Speed", v);							// set our animator's float parameter 'Speed' equal to the vertical input axis	
		anim.SetFloat ("Direction", h); 					// set our animator's float parameter 'Direction' equal to the horizontal input axis		
		anim.speed = animSpeed;								// set the speed of our animator to the public variable 'animSpeed'
		currentBaseState = anim.GetCurrentAnimatorStateInfo (0);	
		// set our currentState variable to the current state of the Base Layer of animation

		if(v <= 0.0f)										// run if v is less than or equal to 0
			meshMoveSpeed = 2;								// speed is 2
		else
			meshMoveSpeed = 3;								// else speed is 3

		if (anim.layerCount == 2)		
			layer2CurrentState = anim.GetCurrentAnimatorStateInfo (1);	// set the variable to the current state of layer 2

		// Each flag is true only in the frame its button went down and is cleared on the next
		// frame, so the animator gets a short pulse rather than a held state.
		if (Input.GetButtonDown ("Fire1"))
			anim.SetBool("Punching", true);
		else
			anim.SetBool("Punching", false);
		
		if (Input.GetButtonDown ("Fire2"))
			anim.SetBool("Kicking", true);
		else
			anim.SetBool("Kicking", false);
		
		if (Input.GetButtonDown ("Block"))
			anim.SetBool("Blocking", true);
		else
			anim.SetBool("Blocking", false);
		
		if (Input.GetButtonDown ("GetHit"))
			anim.SetBool("GetHitting", true);
		else
			anim.SetBool("GetHitting", false);
		
		if (Input.GetButtonDown ("Die"))
			anim.SetBool("Dying", true);
		else
			anim.SetBool("Dying", false);

		if (Input.GetButtonDown ("Submission"))
			anim.SetBool("Submission", true);
		else
			anim.SetBool("Submission", false);

		if (Input.GetButtonDown ("R"))
			anim.SetBool("Clinch", true);
		else
			anim.SetBool("Clinch", false);

		if (Input.GetButtonDown ("C"))
			anim.SetBool("Celebrate", true);
		else
			anim.SetBool("Celebrate", false);

		if (Input.GetButtonDown ("V"))
			anim.SetBool("Dodge", true);
		else
			anim.SetBool("Dodge", false);

	}
}
