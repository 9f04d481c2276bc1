/*
 * Base for enemy projectiles, built like the player's. It plays a throw sound on Start, travels
 * and is removed on a timer in Update, and on touching an object tagged "Naruto" plays a hit sound
 * and calls the OnApplyDamage hook.
 */
using UnityEngine;

public abstract class WeaponsEnemy : MonoBehaviour {
	
	
	


	public float speed;
	public float timeToLive;
	public float damage;
	
	private	float currentTimeToLive;
	
	/// <summary>
	/// Defaults to leftward, so instances never passed to SetDirection fly left.
	/// </summary>
	private bool goToRigth = false;
	
	public AudioClip hitSound;
	public AudioClip trowSound;
	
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
		if(other.tag == "Naruto") {
			
		
			
			
			ApplyDamage(other.gameObject);
			audio.clip = hitSound;
			audio.Play();
						
			
			
			
		}
		
	}
	
	protected void ApplyDamage(GameObject enemy) {
		
		
		
		
		
		OnApplyDamage();
		
	}
	
	protected abstract void OnApplyDamage();		
	
	public void SetDirection(bool right) {
		
		goToRigth = right;
		if(right) {
			
			Vector3 newScale = transform.localScale;
			newScale.x *= -1;
			transform.localScale = newScale;
			
		}

	}
	
	
}
