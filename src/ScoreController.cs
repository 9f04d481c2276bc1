/*
 * Shows the current score and the best score stored in PlayerPrefs under "Score". When the current
 * score passes the best, it saves the new value and shows the new-record object.
 */
using UnityEngine;

public class ScoreController : MonoBehaviour {


	private GameController gameController;
	public TextMesh scoreMesh;
	public TextMesh bestScoreMesh;
	public GameObject novorecord;

	// Use this for initialization
	void Start () {

		novorecord.SetActive (false);
		gameController = FindObjectOfType (typeof(GameController)) as GameController;
	
	}
	
	// Update is called once per frame
	void Update () {

		scoreMesh.text = gameController.score .ToString();
		bestScoreMesh.text = PlayerPrefs.GetInt ("Score").ToString();

		if(gameController.score > PlayerPrefs.GetInt("Score")) {

			novorecord.SetActive(true);
			PlayerPrefs.SetInt("Score", gameController.score);

		}
	
	}
}
