using UnityEngine;

/// <summary>
/// Same control logic as PlayerControlScript, without the OnGUI sliders.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(Animator))]
[RequireComponent (typeof (CapsuleCollider))]
public class PlayerControlScript1 : MonoBehaviour {

	Animator		anim;							// a reference to the animator on the character
	AnimatorStateInfo					currentBaseState;			// a reference to the current state of the animator, used for base layer
	AnimatorStateInfo					layer2CurrentState;			// a reference to the current state of the animator, used for layer 2
	
	[System.NonSerialized] public float		meshMoveSpeed = 4f;			//player walking speed
	[System.NonSerialized] public float		animSpeed = 1.5f;			// animator speed

	void Start ()
	{
		// initialising reference variables
		anim = GetComponent<Animator>();
		
		// Layer 1 gets full weight only when the controller has exactly two layers.
		if (anim.layerCount == 2)
			anim.SetLayerWeight(1, 1);
		
	}
	
	/// <summary>
	/// Defining OnAnimatorMove stops Unity from applying root motion, so position changes come only
	/// from Translate.
	/// </summary>
	void OnAnimatorMove ()
	{
		if(anim)
		{
			Vector3 newPosition = transform.position;					// set the new position to current position
			
			// Nonzero Direction wins over Speed, so diagonal input moves the character sideways
			// only.
			if(anim.GetFloat ("Direction") != 0 ) // side move
				transform.Translate(Vector3.right * anim.GetFloat("Direction") * meshMoveSpeed * Time.deltaTime);
			else // vertical move
				transform.Translate(Vector3.forward * anim.GetFloat ("Speed") * meshMoveSpeed * Time.deltaTime);
			
		}
	}

	/// <summary>
	/// Runs once per frame, the span a button press lasts. meshMoveSpeed becomes 3 for forward input
	/// and 2 otherwise, replacing the initial 4 on the first frame.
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
		
		// Flags stay true for the frame of a press, then reset.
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
