using UnityEngine;

public class GameOverController : MonoBehaviour {

	public GameObject player;
	public GameObject gameover;
	
	// Use this for initialization
	void Start () {
	
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// Keeps the game over panel over the player on x, at its own height.
		gameover.transform.position = new Vector2 (player.transform.position.x, gameover.transform.position.y);
		
	}
}
