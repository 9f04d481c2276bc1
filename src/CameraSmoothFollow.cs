/*
 * Smoothly slides the camera along x so it sits 2 units ahead of the target, and only while the
 * game is INGAME; y and z are left as they are.
 */
using UnityEngine;


public class CameraSmoothFollow : MonoBehaviour {

	public GameObject cameraTarget;
	public float smoothTime = 0.1f;
	
	public bool cameraFollowX = true; 
	public bool cameraFollowY = true;
	
	public bool cameraFollowHeight = true;
	public float cameraHeight = 2.5f;

	private Transform thisTransform;
	/// <summary>
	/// velocity.x carries SmoothDamp's running speed between frames, so it must persist rather than
	/// be rebuilt each Update.
	/// </summary>
	public Vector2 velocity;
	public GameObject player;
	private GameController gameController;

	// Use this for initialization
	void Start () {

		gameController = FindObjectOfType (typeof(GameController)) as GameController;
		
		thisTransform = transform;


	}
	
	// Update is called once per frame
	void Update () {

		if(gameController.GetCurrentState() == GameStates.INGAME) {

		if (cameraFollowX) {

				// Both branches damp the same way; when the target is exactly at the camera's x
				// minus 2, neither runs and the camera stays put.
				if(cameraTarget.transform.position.x + 2 > thisTransform.position.x){
				thisTransform.position = new Vector3 (Mathf.SmoothDamp (thisTransform.position.x, cameraTarget.transform.position.x + 2, ref velocity.x, smoothTime),thisTransform.position.y, thisTransform.position.z);
				}
				if(cameraTarget.transform.position.x + 2 < thisTransform.position.x){
					thisTransform.position = new Vector3 (Mathf.SmoothDamp (thisTransform.position.x, cameraTarget.transform.position.x + 2, ref velocity.x, smoothTime),thisTransform.position.y, thisTransform.position.z);
				}
		}
		
		if (cameraFollowY) {

			}
		
		if (!cameraFollowX & cameraFollowHeight) {

			} 

		}
	
	}
}
