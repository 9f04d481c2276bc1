using UnityEngine;

/// <summary>
/// Removes a spawned level block after the player has moved past it.
/// </summary>
public class BlockBehaviour : MonoBehaviour {

	public GameObject player;
	public GameObject block;

	private Transform thisTransform;

	// Use this for initialization
	void Start () {

		thisTransform = transform;

		player = GameObject.FindWithTag ("Naruto");

	}

	 // Update is called once per frame
	void Update () {


		// A block is removed once the player is more than 10 units to its right, so blocks left
		// behind do not pile up.
		if (player.transform.position.x > transform.position.x + 10) {
		
			Destroy(block);
		}
	
	}
}
