/*
 * Runs the entrance sequence: the player plays a random idle action and walks forward after 6.4
 * seconds. AnimateEnemy then hides the player and repeats the sequence for the enemy, which tells
 * EntranceCamera to follow it. Update moves whichever side is walking and cycles the pavement
 * texture every half second. Both sides use the EntranceController animator loaded from Resources.
 */
using UnityEngine;

public class EntranceMover : MonoBehaviour {
	public static EntranceMover instance;
	public float speed = 2.0f;
	public bool startMovePlayer;
	public bool startMoveEnemy;
	public RuntimeAnimatorController entranceAnim;
	public Animator playerAnim;
	public Animator enemyAnim;
	public GameObject player;
	public GameObject enemy;
	public int minActionBlend;
	public int maxActionBlend;
	public int randomBlend;
	public Texture[] pavementTextures;
	public Material pavementMaterial;
	private float timeToWait = 0.5f;
	public float blend;

	private float nextSeconds;
	private int pNumber;

	void Awake(){
		if(instance == null){
			instance = this;
		}
	}
	
	void Start(){
		
		// Destroy takes effect at the end of the frame, so the rest of Start still runs in
		// tutorial mode.
		if(GameConstants.mode == GameConstants.GameMode.TUTORIAL){
			Destroy(gameObject);
		}
		startMovePlayer = startMoveEnemy = false;
		player = GameObject.FindGameObjectWithTag("EntrancePlayer");
		enemy = GameObject.FindGameObjectWithTag("EntranceEnemy");
		playerAnim = player.GetComponentInChildren<Animator>();
		playerAnim.runtimeAnimatorController = Resources.Load("EntranceController") as RuntimeAnimatorController;
		player.SetActive(true);
		enemy.SetActive(false);
		AnimatePlayer();
	}
	
	private void AnimatePlayer(){
		minActionBlend = 0;
		maxActionBlend = 6;
		// The int overload of Random.Range excludes its upper bound, hence the +1, giving 0 to 6
		// inclusive.
		randomBlend = Random.Range(minActionBlend,maxActionBlend+1);
		blend = playerAnim.GetFloat("BlendValue");
		while(playerAnim.GetFloat("BlendValue") != randomBlend){
			playerAnim.SetFloat("BlendValue",randomBlend);
		}
		playerAnim.SetFloat("BlendValue",randomBlend);
		Invoke("ChangePlayerState", 6.4f);
	}

	private void ChangePlayerState(){
		playerAnim.SetBool("Walking",true);
		minActionBlend = 0;
		maxActionBlend = 5;
		// Without the +1, the walking blend here is 0 to 4.
		randomBlend = Random.Range(minActionBlend,maxActionBlend);
		playerAnim.SetFloat("BlendValue",randomBlend);
		
		startMovePlayer = true;
		startMoveEnemy = false;
	}

	public void AnimateEnemy(){
		player.SetActive(false);
		enemy.SetActive(true);
		enemyAnim = enemy.GetComponentInChildren<Animator>();
		enemyAnim.runtimeAnimatorController = Resources.Load("EntranceController") as RuntimeAnimatorController;
		minActionBlend = 0;
		maxActionBlend = 6;
		randomBlend = Random.Range(minActionBlend,maxActionBlend+1);
		enemyAnim.SetFloat("BlendValue",randomBlend);
		Invoke("ChangeEnemyState", 6.4f);
	}

	private void ChangeEnemyState(){
		enemyAnim.SetBool("Walking",true);
		minActionBlend = 0;
		maxActionBlend = 5;
		randomBlend = Random.Range(minActionBlend,maxActionBlend);
		enemyAnim.SetFloat("BlendValue",randomBlend);
		
		startMovePlayer = false;
		startMoveEnemy = true;
		EntranceCamera.instance.isEnemyActive = true;
	}

	void Update(){
		if(startMovePlayer){
			player.transform.Translate(Vector3.forward * speed * Time.deltaTime,Space.Self);
		}
		else if(startMoveEnemy){
			enemy.transform.Translate(Vector3.forward * speed * Time.deltaTime,Space.Self);
		}

		// nextSeconds advances by timeToWait, so the texture changes every 0.5 seconds. With 4
		// textures, pNumber runs 1, 2, 3, 0, 1.
		if(Time.timeSinceLevelLoad > nextSeconds){
			nextSeconds += timeToWait;
			if(pNumber >= pavementTextures.Length - 1){
				pNumber = 0;
			}
			else{
				pNumber++;
			}
			pavementMaterial.mainTexture = pavementTextures[pNumber];
		}
		// Each frame the player's BlendValue is put back to randomBlend, a shared field that also
		// holds the enemy's value once AnimateEnemy has run.
		blend = playerAnim.GetFloat("BlendValue");
		if(blend != randomBlend){
			playerAnim.SetFloat("BlendValue",randomBlend);
		}
	}
}
