/*
 * Controls a regular enemy that turns toward the object tagged "Naruto" and throws a projectile
 * every 3 seconds while that object is within 5 units sideways and 0.8 units above it. It dies on
 * its first trigger hit. The hit callback marks it dead and queues one point, which Update adds to
 * GameController's score on the next frame. About 1.2 seconds later the enemy object is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyBehaviour : MonoBehaviour {

	public List<WeaponsEnemy> weapons;
	public int currentWeapon;

	public Animator enemyAnimator;
	public GameObject enemy;
	public GameObject player;
	public bool colidiu = false;
	public bool dead = false;
	
	private float timeToDestroy = 0;
	private float timeToTrow = 0;
	
	private Vector3 scaleRight;
	private Vector3 scaleLeft;
	private bool lookToRight = false;
	private GameController gameController;

	public bool addScore;

	// Use this for initialization
	void Start() {

		// Starting at 1 means the first throw comes 2 seconds after the target enters range.
		timeToTrow = 1;


		scaleRight = enemyAnimator.transform.localScale;
		
		scaleLeft = scaleRight;
		
		scaleLeft.x *= -1;
		
		gameController = FindObjectOfType (typeof(GameController)) as GameController;
		player = GameObject.FindWithTag("Naruto");	
	}
	
	// Update is called once per frame
	void Update () {

		// This runs before the colidiu branch clears the flag, so the queued point is still added.
		// Example: a hit before frame N sets addScore, and frame N adds 1 and clears it.
		if(addScore) {
			
			gameController.score = gameController.score + 1;
			addScore = false;
			
		}


		if(gameController.GetCurrentState() == GameStates.INGAME) {

			// All facing, throwing and the destroy countdown below depend on a non-null player.
			if(player != null){
		if(player.transform.position.x > enemy.transform.position.x){
			
			lookToRight = true;
			
		}
		if(player.transform.position.x < enemy.transform.position.x){
			
			lookToRight = false;
			
		}
		// Facing is the reverse of the boss: looking right uses the flipped scale.
		if(lookToRight == false){
			
			transform.localScale = scaleRight;
			
		}
		else{
			
			transform.localScale = scaleLeft;
			
		}
		if(colidiu) {
			
			addScore = false;
			timeToDestroy += Time.deltaTime;		
			
			
		}
		if(timeToDestroy > 1.2) {
			
			timeToDestroy = 0;
			Destroy(enemy);
			
		}
		if(!colidiu) {
			if(player.transform.position.y > enemy.transform.position.y
				&& player.transform.position.y < enemy.transform.position.y + 0.8f
				&& enemy.transform.position.x < player.transform.position.x + 5
				&& enemy.transform.position.x + 5 > player.transform.position.x) {
					
									timeToTrow += Time.deltaTime;	
									if(timeToTrow > 3) {
										
										timeToTrow = 0;
												
											enemyAnimator.SetTrigger("CallTrow");
											
										if(lookToRight){
											
											GameObject newWeapon = Instantiate(weapons[currentWeapon].gameObject, new Vector3(transform.position.x + 0.5f, transform.position.y), transform.rotation) as GameObject;
											
											newWeapon.GetComponent<WeaponsEnemy>().SetDirection(lookToRight);
										}
										else{
											
											Instantiate(weapons[currentWeapon].gameObject, new Vector3(transform.position.x - 0.5f, transform.position.y), transform.rotation);
											
										}
									
									}

				}
				else {
					
					// Out of range the timer is lifted to 3, so the target coming back into range
					// triggers a throw on its first frame.
					if(timeToTrow < 3) {
						
						timeToTrow = 3;

					}
					
				}
				
					}
			}
		}
	}

	void OnTriggerEnter2D(Collider2D other) {

	
		// dead stops later triggers from queuing a second point, though the die trigger is still
		// repeated.
		if(dead == false){

		addScore = true;

		}
			dead = true;
			colidiu = true;
			enemyAnimator.SetTrigger("CallDie");

		
	}

}
