/*
 * Moves the player from button-driven input, throws projectiles and tracks hits taken from enemy
 * projectiles. Left, Right and Stop set inputDirection, which Update writes into the rigidbody's x
 * velocity only while GameController is INGAME. Jump needs the ground flag kept by the collision
 * callbacks. A trigger from an "EnemyKunai" object raises life, hides hearts and plays the die and
 * restart animations, and the third hit calls GameController.CallGameOver.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerBehaviour : MonoBehaviour {

	public Animator playerAnimator;

	public Vector2 inputDirection;

	public float speed;
	public float maxSpeed;

	public float forceJump;

	public GameObject player;

	public float goBack;
	public float goFrom;

	private float currentTimeToRefresh;

	public float maxForceJump;
	
	public List<Weapons> weapons;
	public int currentWeapon;

	public bool colidiu = false;
	/// <summary>
	/// Counts hits taken, not hearts left; it rises from its starting value.
	/// </summary>
	public int life;
	public GameObject heart1;
	public GameObject heart2;
	public GameObject heart3;
	private float timeToDestroy = 0;

	public int score;
	
	public AudioClip jumpSound;
	private Vector3 scaleRight;
	private Vector3 scaleLeft;
	private bool lookToRight = true;
	
	private Rigidbody2D playerRigidBody;
	private GameController gameController;

	public bool isOnGround;
	
	// Use this for initialization
	void Start () {

		dieRefresh = false;
		
		playerRigidBody = GetComponent<Rigidbody2D>();
				
				scaleRight = playerAnimator.transform.localScale;
				
				scaleLeft = scaleRight;
				
				scaleLeft.x *= -1;

		gameController = FindObjectOfType (typeof(GameController)) as GameController;
	
	}
	
	// Update is called once per frame
	void Update () {

		// Example from 0: the first hit makes 1 and hides heart1, the second makes 2 and hides
		// heart2, and the third hides heart3 and ends the game.
		if (life == 1)
		{

			heart1.SetActive(false);
		}
		if (life == 2)
		{
			
			heart2.SetActive(false);
		}
		if(colidiu) {

			timeToDestroy += Time.deltaTime;		
			
			
		}
		if(timeToDestroy > 1.2) {
			
			timeToDestroy = 0 ;
			colidiu = false;
		}
		if(gameController.GetCurrentState() == GameStates.INGAME) {
		if(inputDirection.x > 0) {
			
			lookToRight = true;
			goBack = player.transform.position.x;
		}
		if(inputDirection.x < 0) {
			
			lookToRight = false;
			
		}

		// Keeps the player no more than 3 units behind the last x where they moved right. Example:
		// goBack 20 and x 16.5 snaps x to 17.
		if(player.transform.position.x < goBack - 3) {
			
			player.transform.position = new Vector3(goBack - 3, player.transform.position.y, player.transform.position.z);
			
		}
		
		if(lookToRight){
			
			transform.localScale = scaleRight;
			
		}
		else{
			
			transform.localScale = scaleLeft;
			
		}

		// Velocity x is overwritten each frame from input and then clamped to plus or minus
		// maxSpeed; y is left to gravity and jumps.
		playerRigidBody.velocity = new Vector2(inputDirection.x, playerRigidBody.velocity.y);

			if(playerRigidBody.velocity.x > maxSpeed) {
			
				playerRigidBody.velocity = new Vector2(maxSpeed, playerRigidBody.velocity.y);
			
		}
		
		if(playerRigidBody.velocity.x < -maxSpeed) {
			
				playerRigidBody.velocity = new Vector2(-maxSpeed, playerRigidBody.velocity.y);
			
		}

		if(playerRigidBody.velocity.x != 0){
			
			playerAnimator.SetBool ("CallRun", true);
		}else{
				playerAnimator.SetBool ("CallRun", false);
		}

		currentTimeToRefresh += Time.deltaTime;

		}
		if (dieRefresh) {
			
			
			refreshTime += Time.deltaTime;
			
			
		}

		
		// 0.2 seconds after a non-fatal hit, the restart animation trigger fires and the timer
		// resets.
		if (refreshTime > 0.2) {
			dieRefresh = false;
			refreshTime = 0;

			playerAnimator.SetTrigger ("CallRestart");
			
		}
	}
	
	public void Jump() {
		
		if(isOnGround){
			audio.clip = jumpSound;
			audio.Play();
		playerRigidBody.AddForce(new Vector2(0, forceJump));
		}

	}
	
	public void Left(){
		
		// The value includes Time.deltaTime at the moment of the call, so it depends on the frame
		// time when the button is handled.
		inputDirection = new Vector2(-10 * speed * Time.deltaTime, 0);	
		
	}
	
	public void Right(){
		
		inputDirection = new Vector2(10 * speed * Time.deltaTime, 0);	
		
	}
	
	public void Stop() {
		
		inputDirection = new Vector2(0, 0);
		
	}

	public void Tchunai() {
		
					playerAnimator.SetTrigger("CallTrow");

					currentTimeToRefresh = 0;

					// The projectile spawns at the player's position and flies the way the player
					// currently faces.
					GameObject newWeapon = Instantiate(weapons[currentWeapon].gameObject, transform.position, transform.rotation) as GameObject;

					newWeapon.GetComponent<Weapons>().SetDirection(lookToRight);
					
		
		
	}

	void OnCollisionStay2D(Collision2D coll){
		isOnGround = true;
		
	}
	
	void OnCollisionExit2D(Collision2D coll){
		isOnGround = false;	
	}

	public float refreshTime;
	
	public bool dieRefresh;

	void OnTriggerEnter2D(Collider2D other) {

		if(other.tag == "EnemyKunai"){
			dieRefresh = true;
			colidiu = true;
			life ++;
			playerAnimator.SetTrigger("CallDie");
			

		// On the fatal hit dieRefresh is cleared, so the restart animation does not follow, and
		// life goes back to 0.
		if(life > 2) {

			dieRefresh = false;

			playerAnimator.SetTrigger ("CallDie");

			heart3.SetActive(false);
			
			gameController.CallGameOver();

			life = 0;

			
		}
		}
	}
	
	
}
