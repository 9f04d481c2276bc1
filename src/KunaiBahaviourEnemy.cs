using UnityEngine;

/// <summary>
/// Enemy kunai; all movement and hit logic comes from WeaponsEnemy.
/// </summary>
public class KunaiBahaviourEnemy : WeaponsEnemy {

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
