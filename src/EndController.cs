using UnityEngine;

public class EndController : MonoBehaviour {

	public GameObject player;
	public GameObject camera;

	public GameObject end;

	public Vector3 playerPosition;
	public Vector3 cameraPosition;
	private GameController gameController;
	public SpawnController spawnController;
	
	// Use this for initialization
	void Start () {
		
		gameController = FindObjectOfType (typeof(GameController)) as GameController;

		player = GameObject.FindWithTag("Naruto");
		camera = GameObject.FindWithTag("MainCamera");

		end = GameObject.FindWithTag("End");
		spawnController = FindObjectOfType (typeof(SpawnController)) as SpawnController;
		
		cameraPosition = new Vector3 (gameController.startCameraPosition.x, gameController.startCameraPosition.y, gameController.startCameraPosition.z);
		playerPosition = new Vector3 (gameController.startPlayerPosition.x, gameController.startPlayerPosition.y, gameController.startPlayerPosition.z);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Touching the end sends the player and camera back to their own starting x, keeping their y
	/// and z, which makes the level loop.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other) {

		
		// Resetting the spawner's position lets spawning measure distance from the start again
		// after the loop.
		spawnController.playerPosition = gameController.startPlayerPosition;

		player.transform.position = new Vector3 (playerPosition.x, player.transform.position.y, player.transform.position.z);
		camera.transform.position = new Vector3 (cameraPosition.x, camera.transform.position.y, camera.transform.position.z);
		
		Destroy (end);

	}

}
