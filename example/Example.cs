using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Does the engine's and the scene's part: builds level 0 in code, with blank placeholders for
/// art, reads button presses from standard input and runs frames.
/// </summary>
public static class Example {

	public static void Main () {
		System.Console.WriteLine (Begin ());
		string line;
		while ((line = System.Console.ReadLine ()) != null) {
			System.Console.WriteLine (Press (line.Trim ()));
		}
	}

	// Builds the scene and runs its first frame.
	public static string Begin () {
		Engine.Reset ();
		Engine.Register (0, Build);
		Engine.Load (0);
		return Press ("1");
	}

	public static string Press (string word) {
		GameController game = Find<GameController> ();
		PlayerBehaviour player = Find<PlayerBehaviour> ();
		switch (word) {
		case "start": game.CallStart (); break;
		case "left": player.Left (); break;
		case "right": player.Right (); break;
		case "stop": player.Stop (); break;
		case "jump": player.Jump (); break;
		case "throw": player.Tchunai (); break;
		case "sound": game.SoundOff (); break;
		case "menu": game.CallMenu (); break;
		default:
			if (!int.TryParse (word, out int frames)) {
				return "unknown word: " + word;
			}
			for (int i = 0; i < frames; i++) {
				Engine.Step ();
			}
			break;
		}
		return Status ();
	}

	public static string Status () {
		GameController game = Find<GameController> ();
		PlayerBehaviour player = Find<PlayerBehaviour> ();
		Vector3 position = player.transform.position;
		GameObject panel = game.gameover.activeSelf ? game.gameover : game.ingame;
		int hits = (player.heart1.activeSelf ? 0 : 1) + (player.heart2.activeSelf ? 0 : 1) + (player.heart3.activeSelf ? 0 : 1);
		return game.currentState + " score " + game.scoreMesh.text + " best " + PlayerPrefs.GetInt ("Score")
			+ " player " + position.x.ToString ("0.00") + " " + position.y.ToString ("0.00") + " hits " + hits
			+ " camera " + game.camera.transform.position.x.ToString ("0.00") + " panel " + panel.transform.position.x.ToString ("0.00")
			+ " sound " + (game.soundController.activeSelf ? "on" : "off")
			+ " offset " + Find<MoveOffset> ().renderer.material.GetTextureOffset ("_MainTex").x.ToString ("0.00")
			+ " | blocks" + Xs<BlockBehaviour> () + " | enemies" + Xs<EnemyBehaviour> () + " | boss" + Xs<BossBehaviour> ()
			+ " | end" + Xs<EndController> () + " | kunai" + Xs<Weapons> () + " | enemy kunai" + Xs<WeaponsEnemy> ();
	}

	public static T Find<T> () where T : Component {
		return Object.FindObjectOfType (typeof(T)) as T;
	}

	public static List<T> All<T> () where T : Component {
		List<T> all = new List<T> ();
		foreach (Object found in Object.FindObjectsOfType (typeof(T))) {
			all.Add ((T)found);
		}
		return all;
	}

	static string Xs<T> () where T : Component {
		string xs = "";
		foreach (T found in All<T> ()) {
			xs += " " + found.transform.position.x.ToString ("0.0");
		}
		return xs == "" ? " -" : xs;
	}

	static GameObject Make (string name, string tag = "Untagged", float x = 0, float y = 0) {
		GameObject made = new GameObject (name);
		made.tag = tag;
		made.transform.position = new Vector3 (x, y);
		return made;
	}

	static void Box (GameObject owner, float width, float height, bool trigger) {
		Collider2D box = owner.AddComponent<Collider2D> ();
		box.size = new Vector2 (width, height);
		box.isTrigger = trigger;
	}

	// The ground's top is at y 0; the player stands 0.5 above it, enemies 0.35, the boss 1, so that
	// each is in the other's range.
	static void Build () {
		Box (Make ("Ground", "Untagged", 0, -0.5f), 100000, 1, false);

		GameObject kunai = Engine.Prefab (Make ("Kunai"));
		kunai.AddComponent<AudioSource> ();
		Box (kunai, 0.4f, 0.2f, true);
		KunaiBahaviour kunaiBehaviour = kunai.AddComponent<KunaiBahaviour> ();
		kunaiBehaviour.speed = 20;
		kunaiBehaviour.timeToLive = 0.7f;

		GameObject enemyKunai = Engine.Prefab (Make ("EnemyKunai", "EnemyKunai"));
		enemyKunai.AddComponent<AudioSource> ();
		Box (enemyKunai, 0.4f, 0.2f, true);
		KunaiBahaviourEnemy enemyKunaiBehaviour = enemyKunai.AddComponent<KunaiBahaviourEnemy> ();
		enemyKunaiBehaviour.speed = 8;
		enemyKunaiBehaviour.timeToLive = 1.5f;
		List<WeaponsEnemy> enemyWeapons = new List<WeaponsEnemy> { enemyKunaiBehaviour };

		GameObject naruto = Make ("Naruto", "Naruto", -3, 0.5f);
		Animator playerAnimator = naruto.AddComponent<Animator> ();
		naruto.AddComponent<AudioSource> ();
		naruto.AddComponent<Rigidbody2D> ();
		Box (naruto, 1, 1, false);
		PlayerBehaviour player = naruto.AddComponent<PlayerBehaviour> ();
		player.playerAnimator = playerAnimator;
		player.player = naruto;
		player.speed = 50;
		player.maxSpeed = 6;
		player.forceJump = 300;
		player.heart1 = Make ("Heart1");
		player.heart2 = Make ("Heart2");
		player.heart3 = Make ("Heart3");
		player.weapons = new List<Weapons> { kunaiBehaviour };

		GameObject camera = Make ("Camera", "MainCamera", 0, 2);
		CameraSmoothFollow follow = camera.AddComponent<CameraSmoothFollow> ();
		follow.cameraTarget = naruto;
		follow.player = naruto;

		GameObject background = Make ("Background");
		background.AddComponent<Renderer> ();
		MoveOffset scroll = background.AddComponent<MoveOffset> ();
		scroll.speed = 1;
		scroll.pode = true;

		GameObject controller = Make ("GameController");
		controller.AddComponent<AudioSource> ();
		GameController game = controller.AddComponent<GameController> ();
		game.ad = Engine.Prefab (Make ("Ad"));
		game.start = Make ("StartPanel");
		game.ingame = Make ("InGamePanel");
		game.gameover = Make ("GameOverPanel");
		game.audioOutGame = Make ("MenuMusic");
		game.audioInGame = Make ("GameMusic");
		game.audioDie = Make ("DeathMusic");
		game.soundController = Make ("SoundController");
		game.scoreMesh = Make ("Score").AddComponent<TextMesh> ();
		game.callGameOver = new AudioClip ();
		game.naruto = naruto;
		game.playerAnimator = playerAnimator;
		game.camera = camera;

		InGameController inGame = game.ingame.AddComponent<InGameController> ();
		inGame.player = naruto;
		inGame.gameover = game.ingame;
		GameOverController gameOver = game.gameover.AddComponent<GameOverController> ();
		gameOver.player = naruto;
		gameOver.gameover = game.gameover;
		ScoreController score = game.gameover.AddComponent<ScoreController> ();
		score.scoreMesh = Make ("FinalScore").AddComponent<TextMesh> ();
		score.bestScoreMesh = Make ("BestScore").AddComponent<TextMesh> ();
		score.novorecord = Make ("NewRecord");

		SpawnController spawn = Make ("Spawner", "Untagged", 0, 1).AddComponent<SpawnController> ();
		spawn.player = naruto;
		spawn.playerPosition = naruto.transform.position;
		spawn.blockPrefab = new GameObject[10];
		for (int i = 0; i < 10; i += 2) {
			spawn.blockPrefab[i + 1] = Engine.Prefab (Make ("Block", "Untagged", 0, 0.5f));
			spawn.blockPrefab[i + 1].AddComponent<BlockBehaviour> ().block = spawn.blockPrefab[i + 1];
			GameObject enemy = Engine.Prefab (Make ("Enemy", "Enemy", 0, 0.35f));
			Box (enemy, 0.5f, 0.6f, true);
			EnemyBehaviour enemyBehaviour = enemy.AddComponent<EnemyBehaviour> ();
			enemyBehaviour.enemyAnimator = enemy.AddComponent<Animator> ();
			enemyBehaviour.enemy = enemy;
			enemyBehaviour.weapons = enemyWeapons;
			enemy.AddComponent<BlockBehaviour> ().block = enemy;
			spawn.blockPrefab[i] = enemy;
		}

		spawn.boss = Engine.Prefab (Make ("Boss", "Enemy"));
		spawn.boss.AddComponent<Rigidbody2D> ().mass = 5;
		Box (spawn.boss, 0.8f, 2, false);
		BossBehaviour boss = spawn.boss.AddComponent<BossBehaviour> ();
		boss.enemyAnimator = spawn.boss.AddComponent<Animator> ();
		boss.player = spawn.boss;
		boss.weapons = enemyWeapons;
		boss.forceJump = 500;

		spawn.end = Engine.Prefab (Make ("End", "End"));
		Box (spawn.end, 1, 1.8f, true);
		spawn.end.AddComponent<EndController> ();
	}
}
