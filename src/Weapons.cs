/*
 * Base for player projectiles. Start plays the throw sound, and Update moves the projectile each
 * frame and destroys it after timeToLive seconds. A trigger with an "Enemy" object plays the hit
 * sound and calls the subclass's OnApplyDamage hook. Hitting does not destroy the projectile.
 */
using UnityEngine;

public abstract class Weapons : MonoBehaviour {
		
		public float speed;
		public float timeToLive;
		public float damage;

		private	float currentTimeToLive;
		
		private bool goToRigth = true;
		
		public AudioClip hitSound;
		public AudioClip trowSound;
		public AudioClip kunaiHitSound;

		public GameObject kunai;
		
		protected void Start () {
		
		audio.clip = trowSound;
		audio.Play ();
		
	
		
	}
		
		// Update is called once per frame
		protected void Update () {
		
		
		currentTimeToLive += Time.deltaTime;
		
		if(currentTimeToLive > timeToLive) {
			
			Destroy(this.gameObject);
			
		}
		
		if(goToRigth) {
			
			transform.Translate(Vector3.right * speed * Time.deltaTime);
			
		}
		else {
			
			transform.Translate(Vector3.left * speed * Time.deltaTime);
			
		}
		
		
		
	}
	
	
	void OnTriggerEnter2D(Collider2D other) {
			
			if(other.tag == "Enemy") {
					
					ApplyDamage(other.gameObject);
					
				
						
						audio.clip = hitSound;
						audio.Play();

					
					
			}
			
	}
						
	protected void ApplyDamage(GameObject enemy) {
				
						
						
						
						
				OnApplyDamage();
				
		}
	
	protected abstract void OnApplyDamage();		
		
		/// <summary>
		/// Only a rightward direction flips the x scale; leftward keeps the prefab's scale.
		/// </summary>
		public void SetDirection(bool right) {
		
		goToRigth = right;
		if(right) {
			
			Vector3 newScale = transform.localScale;
			newScale.x *= -1;
			transform.localScale = newScale;
			
		}
		
	}
	
}
