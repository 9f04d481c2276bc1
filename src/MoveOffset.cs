using UnityEngine;

public class MoveOffset : MonoBehaviour {
	
	
	private Material currentMaterial;

	public float speed;
	
	private float offset;

	public bool pode;
	
	// Use this for initialization
	void Start () {
		
		currentMaterial = renderer.material;
		
	}
	
	// Update is called once per frame
	void Update () {

		if (pode) {
			// The offset comes from total time, so the scroll does not depend on frame rate; speed
			// 5 moves it by 1 each second.
			float offset = Time.time * speed / 5;
			
			renderer.material.SetTextureOffset ("_MainTex", new Vector2 (offset, 0));
		}
		
	
	}
}
