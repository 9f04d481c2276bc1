/*
 * Holds the game state and the score that other behaviours read, and each frame syncs UI and audio
 * objects to that state. CallStart moves to INGAME, CallGameOver moves to GAMEOVER, and CallMenu
 * reloads scene 0. The sound setting is kept in PlayerPrefs under "Sound" and toggled by SoundOff.
 */
using UnityEngine;

public enum GameStates {

	START, WAITGAME, INGAME, GAMEOVER, RANKING

}

public class GameController : MonoBehaviour {
		
		public GameStates currentState;
	public GameObject ad;
		public GameObject start;
		public GameObject gameover;
		public GameObject ingame;
		public GameObject naruto;
		public Animator playerAnimator;

		public int score;
		public TextMesh scoreMesh;
		
		public GameObject camera;
		
		public GameObject audioOutGame;
		public GameObject audioInGame;
	public GameObject audioDie;

	public GameObject soundController;

		public AudioClip callGameOver;

		public Vector3 startPlayerPosition;
		public Vector3 startCameraPosition;
		public Vector3 startEnemyPosition;
		
		// Use this for initialization
		void Start() {
			
			
			audioOutGame.SetActive (false);
			audioInGame.SetActive (false);
			audioDie.SetActive (false);
			
			gameover.SetActive (false);
			ingame.SetActive (false);
		
		// EndController reads these start positions to send the player and camera back when the
		// level loops.
		startPlayerPosition = naruto.transform.position;
		startCameraPosition = camera.transform.position;

		playerAnimator.SetBool ("CallDie", false);
		playerAnimator.SetBool ("CallRestart", false);
	
		}
		
		// Update is called once per frame
		void Update () {
		// 1 means sound on and 2 means off; any other stored value, such as 0 for an unset key,
		// leaves the sound controller as it was.
		if (PlayerPrefs.GetInt ("Sound") == 1) {

			soundController.SetActive(true);
		}		
		
		if (PlayerPrefs.GetInt ("Sound") == 2) {
			
			soundController.SetActive(false);
		}
		
		
		
		scoreMesh.text = score.ToString();
						
				// Each state case re-applies its activation every frame, so these objects cannot
				// stay off while the game is in START or INGAME.
				switch (currentState) {
				case GameStates.START:
				
					start.SetActive (true);
					
					audioOutGame.SetActive (true);
					
					
						break;
				case GameStates.WAITGAME:
					
						break;
				case GameStates.INGAME:
				
						ingame.SetActive (true);
						break;
				case GameStates.GAMEOVER:

						ingame.SetActive (false);
						break;
				case GameStates.RANKING:
					
						break;
				
				}
		
		}
		
		public GameStates GetCurrentState() {
				
				return currentState;
			
		}
		
		
		public void CallGameOver() {

		

				audio.clip = callGameOver;
				audio.Play ();
				currentState = GameStates.GAMEOVER;
				
			audioInGame.SetActive (false);
				audioDie.SetActive (true);
				gameover.SetActive (true);

			
		}
		
		public void CallStart() {
				
				currentState = GameStates.INGAME;
				
				audioOutGame.SetActive(false);
				audioInGame.SetActive (true);
				start.SetActive (false);
			
		}

		public void CallMenu() {
		
			// Scene 0 is loaded first; the ad and animator lines still run in the same call.
			Application.LoadLevel(0);
		
		
			Instantiate (ad, transform.position, transform.rotation);

		playerAnimator.SetBool ("CallRestart", true);

		}
	
	public void SoundOff() {
		
		
		// Toggles the setting: 1 becomes 2, and anything else, an unset key included, becomes 1.
		if(PlayerPrefs.GetInt("Sound") == 1) {
			
			PlayerPrefs.SetInt("Sound",2);
		}
		else if(PlayerPrefs.GetInt("Sound") != 1){
			
			PlayerPrefs.SetInt("Sound",1);
		}
		
		
		
	}

}
