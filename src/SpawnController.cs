/*
 * Spawns level pieces ahead of the player each time the player moves 10 units past the last
 * recorded x. The first 14 steps place a random block and the 15th places the boss. After that,
 * the end piece appears once the boss has set canShow, and the count resets.
 */
using UnityEngine;

public class SpawnController : MonoBehaviour {
	
	public GameObject player;

	public Vector3 playerPosition;

	public GameObject[] blockPrefab;

	public GameObject boss;

	public GameObject end;
	
	public int rand;

	public int contBoss;
	
	private GameController gameController;

	public bool canShow;

	// Use this for initialization
	void Start () {

		gameController = FindObjectOfType (typeof(GameController)) as GameController;

	}
	
	// Update is called once per frame
	void Update () {
	
		if(player.transform.position.x > playerPosition.x + 10) {

			contBoss++;
			playerPosition = new Vector3(player.transform.position.x,playerPosition.y,playerPosition.z);
			
			if(contBoss < 15) {

				// The int overload excludes 10 and gives indices 0 to 9, so blockPrefab needs at
				// least ten entries.
				rand = Random.Range(0, 10);

					Instantiate(	blockPrefab[rand], new Vector3(player.transform.position.x + 10, blockPrefab[rand].transform.position.y, transform.position.z), transform.rotation);

			}
			if(contBoss == 15){

				rand = Random.Range(0, 10);

					Instantiate(	boss, new Vector3(player.transform.position.x + 15, transform.position.y, transform.position.z), transform.rotation);

			}
			if(canShow && contBoss > 15) {
				
				contBoss = 0;
				canShow = false;
				rand = Random.Range(0, 10);

				Instantiate(	end, new Vector3(player.transform.position.x + 10, transform.position.y, transform.position.z), transform.rotation);
				
			}
			
		}
	
	}
}
