/*
 * Check soldier movement, contact damage and attack paths in scene 3, usually with only the first
 * soldier active, reading GamePlay.playerHealth and the host log after steps.
 */
using UnityEngine;
using Xunit;

public class SoldierTests
{
	static float Distance(GameObject soldier)
	{
		return Vector3.Distance(soldier.transform.position, Program.player.transform.position);
	}

	[Fact]
	public void SoldierWalksInFreezesTwoSecondsOnContactThenDrainsTenAFrame()
	{
		Scene.Load(3);
		var soldier = Program.soldiers[0];
		Program.soldiers[1].SetActive(false);
		Program.soldiers[2].SetActive(false);
		float start = Distance(soldier);
		Host.Run(0.5f);
		Assert.True(Distance(soldier) < start);
		Assert.Null(Scene.Find("dmages"));
		// On the frame that contact is flagged, health is still 10000; each later step in contact
		// takes 10.
		while (!MarineTroopHitDownToRun.isEnemyHitDown)
			Host.Step();
		Assert.Equal(10000, GamePlay.playerHealth);
		Host.Step();
		Assert.Equal(9990, GamePlay.playerHealth);
		Host.Step();
		Assert.Equal(9980, GamePlay.playerHealth);
		Assert.NotNull(Scene.Find("dmages"));

		Program.player.transform.position = new Vector3(0, 0, -10);
		var frozen = soldier.transform.position;
		// After the player moves away, the damage overlay is gone by 0.7 seconds, the soldier is
		// still frozen 1.8 seconds after the move and moving by 2.1 seconds.
		Host.Run(0.7f);
		Assert.Null(Scene.Find("dmages"));
		Host.Run(1.1f);
		Assert.Equal(frozen, soldier.transform.position);
		Host.Run(0.3f);
		Assert.NotEqual(frozen, soldier.transform.position);
		Assert.Equal(9980, GamePlay.playerHealth);

		Program.player.transform.position = new Vector3(0, 0, -100);
		// One step lets the soldier settle before its far position is taken; at this distance it
		// must not move for a whole second.
		Host.Step();
		var far = soldier.transform.position;
		Host.Run(1);
		Assert.Equal(far, soldier.transform.position);
	}

	[Fact]
	public void SoldierHitsPlayerThroughSoliderHitPlayer()
	{
		Scene.Load(3);
		Host.Run(8);
		Assert.Contains("invoke called", Host.log);
		Assert.DoesNotContain(Host.log, l => l.Contains("ZombieHitPlayer"));
		Assert.True(Scene.Count("AudioSource.Play zombieAttack1 on One shot audio") > 1);
		foreach (var soldier in Program.soldiers)
			soldier.SetActive(false);
		Host.Step();
		Assert.Null(GameObject.Find("One shot audio"));

		Scene.Load(3);
		Program.soldiers[1].SetActive(false);
		Program.soldiers[2].SetActive(false);
		// A capsule between soldier and player still lets health drop, but the invoke log line
		// must not appear.
		new GameObject("Wall").AddComponent<CapsuleCollider>().transform.position = new Vector3(0, 0, 2.5f);
		Host.Run(8);
		Assert.True(GamePlay.playerHealth < 10000);
		Assert.DoesNotContain("invoke called", Host.log);
	}

	[Fact]
	public void HeavySoldierTakesAllHealthInOneFrameAndFindsOnlyTheSpawnedPlayer()
	{
		Scene.Load(3, true);
		while (GamePlay.playerHealth == 10000)
			Host.Step();
		Assert.True(GamePlay.playerHealth <= 0);
		Host.Run(5);
		Assert.Contains("invoke called", Host.log);

		Scene.Load(3, true);
		Program.player.name = "Player";
		// Once the player is renamed to Player the next step throws, so the lookup depends on the
		// spawned player's own name.
		Assert.Throws<System.NullReferenceException>(() => Host.Step());
	}
}
