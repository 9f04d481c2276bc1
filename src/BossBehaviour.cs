/*
 * Drives a boss that faces the object tagged "Naruto", hops at random and throws projectiles at it
 * while it stays in a band near the boss, then dies after three trigger hits. Update runs only
 * while GameController reports INGAME. The trigger callback counts hits, sets the collided flag
 * and tells SpawnController it may place the level end. Update then counts 1.2 seconds before
 * destroying the object in the player field and adding 15 to the shared score. The ground flag
 * comes from the collision callbacks and gates Jump.
 */
using UnityEngine;
using System.Collections.Generic;

public class BossBehaviour : MonoBehaviour {
	public Animator enemyAnimator;
	public GameObject enemy;
	public GameObject player;
	public bool colidiu = false;

	public List<WeaponsEnemy> weapons;
	public int currentWeapon;
	
	private float timeToDestroy = 0;
	private float timeToTrow = 0;

	public bool isOnGround;

	private Vector3 scaleRight;
	private Vector3 scaleLeft;
	public bool lookToRight = false;
	

	public float forceJump;
	public float maxForceJump;

	public int contHits = 0;

	public float randHeight;

	private GameController gameController;
	public SpawnController spawnController;

	private Rigidbody2D bossRigidBody;
	
	// Use this for initialization
	void Start() {

		bossRigidBody = GetComponent<Rigidbody2D>();

		// Starting above the 0.8 threshold makes the first in-range frame throw at once.
		timeToTrow = 1f;

		scaleRight = enemyAnimator.transform.localScale;
		
		scaleLeft = scaleRight;
		
		scaleLeft.x *= -1;
		
		enemy = GameObject.FindWithTag("Naruto");	
		gameController = FindObjectOfType(typeof(GameController)) as GameController;
		spawnController = FindObjectOfType(typeof(SpawnController)) as SpawnController;
	}
	
	// Update is called once per frame
	void Update () {
		if(gameController.GetCurrentState() == GameStates.INGAME) {
		
		if(enemy.transform.position.x > player.transform.position.x){
			
			lookToRight = true;
			
		}
		if(enemy.transform.position.x < player.transform.position.x){
			
			lookToRight = false;
			
		}
		if(lookToRight){
			
			transform.localScale = scaleRight;
			
		}
		else{
			
			transform.localScale = scaleLeft;
			
		}
		if(colidiu) {
			
			timeToDestroy += Time.deltaTime;		
			
			
		}
		
		
		
		if(timeToDestroy > 1.2) {
			
			timeToDestroy = 0 ;
			Destroy(player);
				gameController.score = gameController.score + 15;
				timeToDestroy += Time.deltaTime;
			
		}
		if(!colidiu) {
		if(player.transform.position.y > enemy.transform.position.y
			&& player.transform.position.y < enemy.transform.position.y + 0.8f
			&& enemy.transform.position.x < player.transform.position.x + 5
			&& enemy.transform.position.x + 5 > player.transform.position.x) {
									timeToTrow += Time.deltaTime;	

									if(timeToTrow > 0.8) {
										
										Jump();
										
										timeToTrow = 0;
												
											enemyAnimator.SetTrigger("CallTrow");
											
										// Only right throws call SetDirection; a left throw keeps
										// the projectile's default leftward travel and its
										// unflipped scale.
										if(lookToRight){
											
											GameObject newWeapon = Instantiate(weapons[currentWeapon].gameObject, new Vector3(transform.position.x + 0.7f, transform.position.y), transform.rotation) as GameObject;
											
											newWeapon.GetComponent<WeaponsEnemy>().SetDirection(lookToRight);
											
										}
										else{
											
											Instantiate(weapons[currentWeapon].gameObject, new Vector3(transform.position.x - 0.7f, transform.position.y), transform.rotation);
											
										}

									}

								}
								else {
									
									// Out of range the timer is raised to 0.8, so the next
									// in-range frame pushes it past 0.8 and throws without
									// waiting.
									if(timeToTrow < 0.8) {
										
										timeToTrow = 0.8f;
										
									}
									
								}
			}
		}
	}
	
	void OnTriggerEnter2D(Collider2D other) {
		contHits = contHits + 1;
		// Any trigger counts, whatever its tag; the third one (contHits reaching 3) kills the
		// boss, and later triggers repeat these steps.
		if(contHits > 2) {
			
			
			spawnController.canShow = true;
			colidiu = true;
			enemyAnimator.SetTrigger("CallDie");
			
		}
	}

	void OnCollisionStay2D(Collision2D coll){
		isOnGround = true;
		
	}
	
	void OnCollisionExit2D(Collision2D coll){
		isOnGround = false;	
	}

	public void Jump() {
		
		// The random value is drawn on every call, grounded or not, and becomes the sideways part
		// of the jump force.
		randHeight = Random.Range(-100f, 100f);
		
		if(isOnGround){
			bossRigidBody.AddForce(new Vector2(randHeight, forceJump));
		}
	}

	

}
