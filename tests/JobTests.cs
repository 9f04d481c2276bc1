using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene for the process.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example's scene and plays it with button presses and frames.
/// </summary>
public class JobTests {

	GameController game;
	PlayerBehaviour player;

	public JobTests () {
		Example.Begin ();
		Press ();
	}

	void Press (params string[] words) {
		foreach (string word in words) {
			Example.Press (word);
		}
		game = Example.Find<GameController> ();
		player = Example.Find<PlayerBehaviour> ();
	}

	float PlayerX {
		get { return player.transform.position.x; }
	}

	// Runs frames until the condition holds.
	void Until (Func<bool> condition) {
		for (int frame = 0; !condition (); frame++) {
			Assert.True (frame < 5000, "never happened");
			Press ("1");
		}
	}

	// Runs right until the condition holds, throwing at live enemies and, when told, at the boss.
	void Play (Func<bool> condition, bool atEnemies = false, bool atBoss = false) {
		Press ("right");
		int frame = 0;
		Until (() => {
			if (frame++ % 5 == 0 && (atEnemies && Example.All<EnemyBehaviour> ().Exists (enemy => !enemy.dead)
				|| atBoss && Example.All<BossBehaviour> ().Exists (boss => !boss.colidiu))) {
				Press ("throw");
			}
			return condition ();
		});
	}

	// Kills the first enemy, then stands in range of the next one until its third hit.
	void ReachGameOver () {
		Press ("start");
		Play (() => Example.All<EnemyBehaviour> ().Count > 0);
		Press ("stop", "throw");
		Until (() => game.score == 1);
		Play (() => Example.All<WeaponsEnemy> ().Count > 0);
		Press ("stop");
		Until (() => game.currentState == GameStates.GAMEOVER);
		Press ("1");
	}

	[Fact]
	public void StartGoesFromTheMenuIntoPlay () {
		Assert.Equal (GameStates.START, game.currentState);
		Assert.True (game.start.activeSelf && game.audioOutGame.activeSelf);
		Assert.False (game.ingame.activeSelf || game.audioInGame.activeSelf);
		Press ("start", "1");
		Assert.Equal (GameStates.INGAME, game.currentState);
		Assert.False (game.start.activeSelf || game.audioOutGame.activeSelf);
		Assert.True (game.ingame.activeSelf && game.audioInGame.activeSelf);
	}

	[Fact]
	public void RunIsClampedFlipsAndCannotRetreatFarFromTheLastRightwardPoint () {
		Press ("start", "right", "50");
		Assert.Equal (6, player.GetComponent<Rigidbody2D> ().velocity.x);
		Assert.InRange (PlayerX, 2.9f, 3.1f);
		Assert.True (player.transform.localScale.x > 0);
		float rightmost = PlayerX;
		Press ("left", "5");
		Assert.True (player.transform.localScale.x < 0);
		Press ("100");
		Assert.InRange (PlayerX, rightmost - 3.3f, rightmost - 2.9f);
		Press ("stop", "1");
		float stopped = PlayerX;
		Press ("10");
		Assert.Equal (stopped, PlayerX);
	}

	[Fact]
	public void JumpRisesOnlyFromTheGroundAndLands () {
		Press ("start", "1", "jump", "10");
		Assert.True (player.transform.position.y > 1.2f);
		Rigidbody2D body = player.GetComponent<Rigidbody2D> ();
		float rising = body.velocity.y;
		Press ("jump");
		Assert.Equal (rising, body.velocity.y);
		Press ("100");
		Assert.Equal (0.5f, player.transform.position.y, 3);
		Assert.True (player.isOnGround);
	}

	[Fact]
	public void KunaiFliesTheWayThePlayerFacesUntilItsTimeRunsOut () {
		Press ("start", "1", "throw", "10");
		Assert.True (Example.Find<Weapons> ().transform.position.x > PlayerX + 3);
		Press ("left", "1", "stop", "throw", "10");
		Assert.Equal (2, Example.All<Weapons> ().Count);
		Assert.Contains (Example.All<Weapons> (), kunai => kunai.transform.position.x < PlayerX - 3);
		Press ("20");
		Assert.Single (Example.All<Weapons> ());
		Press ("10");
		Assert.Empty (Example.All<Weapons> ());
	}

	[Fact]
	public void KunaiKillsAnEnemyForOnePointEvenWhenTwoHitAndItGoesAfterAWhile () {
		Press ("start");
		Play (() => Example.All<EnemyBehaviour> ().Count > 0);
		EnemyBehaviour enemy = Example.Find<EnemyBehaviour> ();
		Press ("stop", "throw", "5", "throw");
		Until (() => enemy.dead);
		Press ("20");
		Assert.Equal ("1", game.scoreMesh.text);
		Press ("35");
		Assert.Contains (enemy, Example.All<EnemyBehaviour> ());
		Press ("10");
		Assert.DoesNotContain (enemy, Example.All<EnemyBehaviour> ());
	}

	[Fact]
	public void EnemyInRangeThrowsAtOnceThenEveryThreeSecondsAndAHitHidesAHeart () {
		Press ("start");
		Play (() => Example.All<EnemyBehaviour> ().Count > 0);
		EnemyBehaviour enemy = Example.Find<EnemyBehaviour> ();
		Play (() => Example.All<WeaponsEnemy> ().Count > 0);
		Assert.InRange (enemy.transform.position.x - PlayerX, 4.8f, 5);
		float first = Time.time;
		WeaponsEnemy thrown = Example.Find<WeaponsEnemy> ();
		Press ("stop");
		Until (() => !player.heart1.activeSelf);
		Assert.True (player.heart2.activeSelf);
		Until (() => Example.All<WeaponsEnemy> ().Exists (kunai => kunai != thrown));
		Assert.InRange (Time.time - first, 2.98f, 3.04f);
	}

	[Fact]
	public void ThirdHitEndsTheGameAndStoresTheBestScore () {
		ReachGameOver ();
		Assert.False (player.heart3.activeSelf || game.ingame.activeSelf || game.audioInGame.activeSelf);
		Assert.True (game.gameover.activeSelf && game.audioDie.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("Score"));
		Assert.True (Example.Find<ScoreController> ().novorecord.activeSelf);
		Assert.Equal (PlayerX, game.gameover.transform.position.x);
	}

	[Fact]
	public void BlocksComeEveryTenUnitsThenTheBossAndBlocksLeftBehindGo () {
		HashSet<BlockBehaviour> seen = new HashSet<BlockBehaviour> ();
		Press ("start");
		Play (() => {
			foreach (BlockBehaviour block in Example.All<BlockBehaviour> ()) {
				Assert.True (block.transform.position.x + 10.2f > PlayerX);
				seen.Add (block);
			}
			return Example.All<BossBehaviour> ().Count > 0;
		}, atEnemies: true);
		List<float> xs = seen.Select (block => block.transform.position.x).OrderBy (x => x).ToList ();
		Assert.Equal (14, xs.Count);
		for (int i = 1; i < xs.Count; i++) {
			Assert.InRange (xs[i] - xs[i - 1], 10, 10.2f);
		}
		Assert.InRange (Example.Find<BossBehaviour> ().transform.position.x - PlayerX, 14.8f, 15);
	}

	[Fact]
	public void BossThrowsEveryEightTenthsJumpsAndDiesOnTheThirdHit () {
		Press ("start");
		Play (() => Example.All<BossBehaviour> ().Count > 0, atEnemies: true);
		BossBehaviour boss = Example.Find<BossBehaviour> ();
		Press ("stop", "60");
		float ground = boss.transform.position.y, top = ground;
		Play (() => Math.Abs (boss.transform.position.x - PlayerX) < 5);
		Press ("stop");
		List<float> throws = new List<float> ();
		HashSet<WeaponsEnemy> seen = new HashSet<WeaponsEnemy> ();
		Until (() => {
			top = Math.Max (top, boss.transform.position.y);
			foreach (WeaponsEnemy kunai in Example.All<WeaponsEnemy> ()) {
				if (seen.Add (kunai)) {
					throws.Add (Time.time);
				}
			}
			return throws.Count == 2;
		});
		Assert.InRange (throws[1] - throws[0], 0.8f, 0.84f);
		Assert.True (top > ground + 0.1f);
		Press ("throw", "2", "throw", "2", "throw");
		Until (() => boss.contHits == 2);
		Assert.False (boss.colidiu);
		Until (() => boss.contHits == 3);
		int score = game.score;
		Press ("70");
		Assert.Empty (Example.All<BossBehaviour> ());
		Assert.Equal (score + 15, game.score);
		Play (() => Example.All<EndController> ().Count > 0);
		Assert.InRange (Example.Find<EndController> ().transform.position.x - PlayerX, 9.8f, 10);
	}

	[Fact]
	public void TouchingTheEndLoopsTheLevelAndEachLapWaitsForItsOwnBoss () {
		float startX = PlayerX, cameraX = game.camera.transform.position.x;
		Press ("start");
		Play (() => Example.All<EndController> ().Count > 0, true, true);
		Play (() => Example.All<EndController> ().Count == 0);
		Assert.Equal (startX, PlayerX);
		Assert.Equal (cameraX, game.camera.transform.position.x);
		SpawnController spawn = Example.Find<SpawnController> ();
		Play (() => spawn.contBoss == 1, atEnemies: true);
		Assert.InRange (PlayerX, startX + 10, startX + 10.2f);
		Play (() => spawn.contBoss == 16 || Example.All<EndController> ().Count > 0, atEnemies: true);
		Assert.Empty (Example.All<EndController> ());
		Assert.False (Example.Find<BossBehaviour> ().colidiu);
	}

	[Fact]
	public void CameraEasesTwoAheadOfThePlayerOnlyInPlay () {
		Press ("50");
		Assert.Equal (0, game.camera.transform.position.x);
		Press ("start", "5");
		Assert.InRange (game.camera.transform.position.x, -0.99f, -0.01f);
		Press ("100");
		Assert.Equal (PlayerX + 2, game.camera.transform.position.x, 2);
	}

	[Fact]
	public void InGamePanelKeepsOverThePlayerWhileTheHiddenGameOverPanelStays () {
		float gameOverX = game.gameover.transform.position.x;
		Press ("start", "right", "50", "stop", "1");
		Assert.Equal (PlayerX, game.ingame.transform.position.x);
		Assert.Equal (gameOverX, game.gameover.transform.position.x);
	}

	[Fact]
	public void SoundTogglesTheSettingAndTheSoundController () {
		Press ("sound", "1");
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		Assert.True (game.soundController.activeSelf);
		Press ("sound", "1");
		Assert.Equal (2, PlayerPrefs.GetInt ("Sound"));
		Assert.False (game.soundController.activeSelf);
		Press ("sound", "1");
		Assert.True (game.soundController.activeSelf);
	}

	[Fact]
	public void MenuBuildsTheSceneAgainAndALowerScoreLeavesTheBest () {
		ReachGameOver ();
		Press ("menu", "2");
		Assert.Equal (GameStates.START, game.currentState);
		Assert.Equal ("0", game.scoreMesh.text);
		Assert.Equal (-3, PlayerX);
		Assert.True (player.heart1.activeSelf);
		Press ("start");
		Play (() => Example.All<WeaponsEnemy> ().Count > 0);
		Press ("stop");
		Until (() => game.currentState == GameStates.GAMEOVER);
		Press ("1");
		Assert.Equal (1, PlayerPrefs.GetInt ("Score"));
		Assert.False (Example.Find<ScoreController> ().novorecord.activeSelf);
	}

	[Fact]
	public void BackgroundScrollsAFifthOfItsSpeedEachSecond () {
		Press ("49");
		Assert.Equal (0.2f, Example.Find<MoveOffset> ().renderer.material.GetTextureOffset ("_MainTex").x, 3);
	}
}
