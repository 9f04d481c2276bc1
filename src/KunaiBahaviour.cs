using UnityEngine;

/// <summary>
/// Player kunai; all movement and hit logic comes from Weapons.
/// </summary>
public class KunaiBahaviour : Weapons {

	
	// Use this for initialization
	void Start() {
		
		base.Start();
		
	}
	
	// Update is called once per frame
	void Update () {
		
		base.Update();
		
	}

	protected override void OnApplyDamage()
	{

	}
}
