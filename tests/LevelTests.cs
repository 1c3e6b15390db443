/*
 * Check the level-clear flow, target behaviour and a spinning prop in built scenes; each case
 * starts from Scene.Load with a fresh engine and prefs file.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void EachLevelClearsOnceNoSoldierIsActiveAndItsButtonsLoadTheirScenes()
	{
		// Level n is scene n + 2, so level 1 is scene 3: custom 5 replays it, custom 7 loads scene
		// 4 and custom 6 returns to scene 0; level 9 is skipped.
		foreach (int level in Enumerable.Range(1, 15).Where(l => l != 9))
			foreach (var (style, scene) in new[] { ("custom 5", level + 2), ("custom 7", level + 3), ("custom 6", 0) })
			{
				Scene.Load(level + 2);
				var fps = Program.player.GetComponent<MSPFps>();
				Program.soldiers[0].SetActive(false);
				Program.soldiers[1].SetActive(false);
				Host.Run(0.5f);
				Assert.Null(Scene.Find("levelClear"));
				Program.soldiers[2].SetActive(false);
				Host.Run(1);
				Assert.NotNull(Scene.Find("levelClear"));
				Assert.False(fps.enabled);
				Assert.Equal(1, Scene.Count("Admanager: Unity Ads video requested"));
				Scene.Click(style);
				Assert.True(fps.enabled);
				Assert.Equal(scene, Application.loadedLevel);
				if (style == "custom 7")
					Assert.Contains("level" + level + "cleared=true", File.ReadAllLines("PlayerPrefs.txt"));
			}
	}

	/// <summary>
	/// Y of the rotated up vector: above 0.99 means standing, below 0.01 means lying flat.
	/// </summary>
	static float Upright(TargetMSP target)
	{
		return (target.transform.localRotation * Vector3.up).y;
	}

	[Fact]
	public void TargetStandsInRangeFallsAfterTheSixthHitAndForgetsItsHitsOutOfRange()
	{
		Scene.Load(3);
		var target = Program.targets[0];
		Host.Run(0.5f);
		Assert.True(Upright(target) > 0.99f);
		for (int i = 0; i < 5; i++)
			target.Hit(1);
		Host.Run(0.5f);
		Assert.True(Upright(target) > 0.99f);
		target.Hit(1);
		Host.Run(0.5f);
		Assert.True(Upright(target) < 0.01f);
		// For this target (-5, 0, 0) is out of range, which resets hit to 0 but leaves it down;
		// (0, 5, 0) is in range and stands it back up.
		Program.player.transform.position = new Vector3(-5, 0, 0);
		Host.Run(0.5f);
		Assert.Equal(0, target.hit);
		Assert.True(Upright(target) < 0.01f);
		Program.player.transform.position = new Vector3(0, 5, 0);
		Host.Run(0.5f);
		Assert.True(Upright(target) > 0.99f);

		var forward = GameObject.Find("TargetSocle").transform.rotation * new Vector3(0, 0, 1);
		Assert.Equal(0, forward.y, 3);
		// A flat forward vector with x/z of 8 is a yaw of about 82.9 degrees.
		Assert.Equal(8, forward.x / forward.z, 2);
	}

	[Fact]
	public void SpinningObjectTurnsFiftyDegreesASecondAboutUpAndNotWhileTimeStands()
	{
		Scene.Load(3);
		var spin = GameObject.Find("simpleRotate").transform;
		Host.Run(1);
		Assert.Equal(new Vector3(0, 50, 0).ToString(), spin.eulerAngles.ToString());
		Time.timeScale = 0;
		Host.Run(1);
		Assert.Equal(50, spin.eulerAngles.y, 2);
	}
}
