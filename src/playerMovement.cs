/*
 * Moves a CharacterController player from CnControls stick input, turned into world space by the
 * tagged camera object; otherwise it turns the player toward the enemy. Stick movement switches
 * the shared LevelManager.cameraState to Movement_Focus, and releasing the stick returns it to
 * OWN_FOCUS. While sprint is set, FixedUpdate drives the player forward until it is close to the
 * enemy; this class only ever clears sprint.
 */
using UnityEngine;
using CnControls;


public class playerMovement : MonoBehaviour {
private Vector3 attackPosition;    
private Vector3 defensePosition;   
private Vector3 restPosition;    
private Vector3 comboPosition;
private Vector3 comboPosition3;
private Vector3 comboPosition4;       
bool isDead;
private CharacterController controller;
private Quaternion rotInitial;
private GameObject enemy;
public float distanceFromEnemy; 
private playerAnimation playerAnimationScript;
public static playerMovement _instance;

float playerXPosition;
public float movSpeed = 0.3f; 
public int rotSpeed = 5;
public float rotationSpeed=45f; 
public bool sprint;
public float turnSmoothVelocity;
private Vector3 moveDirection = Vector3.zero;
public float sprintSpeed = 5f;

bool moving;
/// <summary>
/// Static and shared by every player; while it is false, GetInput zeroes the input. Start sets it
/// back to true.
/// </summary>
public static bool canMove = true;
public float gravity = 20f;
/// <summary>
/// False while the stick is held, so the stick direction wins; true when standing or sprinting, so
/// the player faces the enemy.
/// </summary>
bool shouldRotate = true;
public float turnSmoothDamp = 0.2f; // que qda mui bien si lo pongo rapido.como la dirección
GameObject cameraObject;
public Vector2 input;
public bool testCanMove;
    public void Start () {
		if (_instance == null) {
			_instance = this;
		}
		enemy = GetComponent<playerStatus>().enemy;
		rotInitial = transform.rotation;
		playerAnimationScript = this.GetComponent<playerAnimation>();

		restPosition=new Vector3(0f, .22f, -2f);
		attackPosition=new Vector3(0f, .22f, .8f);
		defensePosition=new Vector3(0f, .22f, .8f);   
		comboPosition=new Vector3(0f, .22f, 2.5f);
		comboPosition3=new Vector3(0f, .22f, 3f);
		comboPosition4=new Vector3(0f, .22f, 4.5f);

		playerXPosition = this.transform.position.x; // guardamos los valores iniciales.
		// MovePlayer transforms every move through this object, so it must be tagged in the scene.
		cameraObject = GameObject.FindGameObjectWithTag ("CameraObject");
		controller = GetComponent<CharacterController>();
		canMove = true;

    }
		


public void Update () {
		if(enemy)
			distanceFromEnemy = Vector3.Distance(transform.position, enemy.transform.position);
	
		testCanMove = canMove;

		if(!isDead){
			
				controller = GetComponent<CharacterController>();


					// MovePlayer runs before GetInput, so each move uses the input read on the
					// previous frame.
					MovePlayer();

					GetInput ();


					if (enemy && shouldRotate){
						// The enemy's height is replaced with the player's own, so the player only
						// turns about the vertical axis.
						Vector3 relativePos = new Vector3(enemy.transform.position.x, transform.position.y, enemy.transform.position.z);
  						transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(relativePos-transform.position), rotSpeed * Time.deltaTime);
					}			

		}
	}

	/// <summary>
	/// Inside FixedUpdate, Time.deltaTime returns the fixed step, so Sprint's movement follows the
	/// physics rate.
	/// </summary>
	void FixedUpdate(){
		if(sprint && !isDead){
			Sprint();
		}
	}


	void GetInput (){
		if (canMove) {
			input = new Vector2 (CnInputManager.GetAxis("Horizontal"), CnInputManager.GetAxis("Vertical")); // el input es el movimiento el radio que queremos.	
		} else {
			input = Vector2.zero;
		}



		moving = input != Vector2.zero? true : false;
		

		
	}
	 
		
	void MovePlayer(){

		Vector3 move = new Vector3(input.x, 0f, input.y);

		// This uses the camera's full rotation, so a tilted camera gives the move a vertical part
		// before gravity is subtracted.
		move = cameraObject.transform.TransformDirection(move);

		if(moving){


			LevelManager.cameraState = LevelManager.GameCameraState.Movement_Focus;
		}else{
			// Releasing the stick only restores OWN_FOCUS when the movement shot is still active,
			// so other camera states are not overridden.
			if(LevelManager.cameraState == LevelManager.GameCameraState.Movement_Focus){
				LevelManager.cameraState = LevelManager.GameCameraState.OWN_FOCUS;

			}
		}




		if (move != Vector3.zero || input != Vector2.zero) { // si el personaje se tiene que mover
		transform.rotation = Quaternion.LookRotation(move);
			// Gravity is scaled by movSpeed while walking: with the defaults that is 20 times 0.3,
			// or 6 units per second downward, against 20 when standing still.
			move.y -= gravity;
			controller.Move(move * Time.deltaTime * movSpeed);
		}else{ // si el personaje tiene que estar parado
			Vector3 moveDirection = Vector3.zero;
			moveDirection.y -= gravity;
			controller.Move(moveDirection * Time.deltaTime);

		}


		if(input != Vector2.zero){
			playerAnimationScript.Walk(1f);
			shouldRotate = false;

		}else{

				if(!sprint){
					playerAnimationScript.Walk(0f);
					shouldRotate = true;
				}else{
					playerAnimationScript.Walk(0f);
				}
				

				
		}


		// The axes are read again directly, so this part ignores canMove.
		if((CnInputManager.GetAxis("Horizontal") != 0) ||  (CnInputManager.GetAxis("Vertical") != 0)){

		}else{
			if(!sprint){
				shouldRotate = true;
				playerAnimationScript.Sprint(false);

			}

		}


		if(sprint){
			shouldRotate = true;
			// The sprint animation stops at 2.1 units, while sprint itself only ends below 1.8 in
			// Sprint.
			if(distanceFromEnemy < 2.1f){
				playerAnimationScript.Sprint(false);

			}
	
			}
			


	}


	void Sprint(){




						// Forward along the current facing. Each step moves sprintSpeed * movSpeed
						// * deltaTime.
						moveDirection = new Vector3(0, 0,sprintSpeed);
						// With the defaults the sprint covers 5 times 0.3, or 1.5 units per
						// second.
						moveDirection = transform.TransformDirection(moveDirection);
						moveDirection *= movSpeed; 
						controller.Move(moveDirection*Time.deltaTime);
						playerAnimationScript.Sprint(true);


		// Between 1.8 and 2.1 units the player still advances, but without the sprint animation.
		if(distanceFromEnemy < 1.8f){
			sprint = false;
			}

		if(distanceFromEnemy < 2.1f){
						playerAnimationScript.Sprint(false);
			}

				
	}



	/// <summary>
	/// Once set, Update and FixedUpdate skip all movement, rotation and sprinting; nothing here
	/// clears it.
	/// </summary>
	public void  Dead(){
	  isDead = true;

	}


}
