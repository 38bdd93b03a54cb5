/*
 * Builds a fresh level with timer.currentLevel at 10 and one frame already run, then checks
 * through Host the bear's stick, key and button controls, how deer are hurt, patrol and react, the
 * clock, the time pickup and the ads. Contacts are faked by sending OnTriggerEnter or
 * OnTriggerExit to the receiving object, and time passes only through Host.Frame and Host.Run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class LevelTests {

	readonly Scenes.Level level;
	readonly Transform bear;

	public LevelTests()
	{
		Host.Reset();
		timer.currentLevel = 10;
		level = Scenes.BuildLevel();
		bear = level.bear.transform;
		Host.Frame();
	}

	/// <summary>
	/// Fakes deer d touching the bear by handing the deer's Collider to the bear's OnTriggerEnter
	/// handlers, then returns that deer's health component.
	/// </summary>
	EnemyHealthSystem DeerInRange(int d)
	{
		level.bear.SendMessage("OnTriggerEnter", level.deer[d].GetComponent<Collider>());
		return level.deer[d].GetComponent<EnemyHealthSystem>();
	}

	[Fact]
	public void Stick_RunsForwardOrBack_ReleaseStopsAndIdles()
	{
		Host.Run(1.2f);
		level.controll.Move(new Vector2(0, 1));
		Host.Run(1f);
		// Precision 1 rounds both sides to one decimal, so 2.04 passes while 2.06, rounding to
		// 2.1, fails; the later z checks work the same way.
		Assert.Equal(2f, bear.position.z, 1);
		Assert.True(level.bearAnimation.IsPlaying("bear_run"));
		Assert.Same(level.sounds.lionSound_3, level.sounds.lionAudioSource.clip);
		Assert.True(level.sounds.lionAudioSource.loop && level.sounds.lionAudioSource.isPlaying);
		level.controll.Move(new Vector2(0, -1));
		Host.Run(1f);
		Assert.Equal(-1f, bear.position.z, 1);
		level.controll.MoveEnd();
		Host.Run(0.5f);
		Assert.Equal(-1f, bear.position.z, 1);
		Assert.True(level.bearAnimation.IsPlaying("bear_ideal"));
		Assert.Null(level.sounds.lionAudioSource.clip);
	}

	[Fact]
	public void NothingMovesBeforeGameStart_ThenStickAndKeysTurn()
	{
		Host.Run(1.2f);
		GamePlay.GameStart = false;
		// The stick stays held and is not sent again, so the turn checked after GameStart comes
		// back must come from this same input.
		level.controll.Move(new Vector2(0.6f, 0.8f));
		Host.Run(0.5f);
		Assert.Equal(new Vector3(18, 0, -10), bear.position);
		Assert.Equal(Quaternion.identity, bear.rotation);
		GamePlay.GameStart = true;
		Host.Run(0.5f);
		Assert.True(bear.rotation.y > 0.1f);
		level.controll.MoveEnd();
		float turned = bear.rotation.y;
		Input.SetAxis("Horizontal", -1);
		Host.Run(0.5f);
		Assert.True(bear.rotation.y < turned - 0.1f);
	}

	[Fact]
	public void AttackButton_PlaysAttackHurtsDeerInRange_NoNewAttackForOneSecond()
	{
		Host.Run(1.2f);
		EnemyHealthSystem deer = DeerInRange(0);
		// A 0.1 s press of JumpInput starts the attack; the effect child carries the (Clone)
		// suffix that Instantiate adds to names.
		level.controll.JumpInput(null);
		Host.Run(0.1f);
		level.controll.JumpInputDone(null);
		Assert.True(level.bearAnimation.IsPlaying("bear_attack"));
		Assert.Same(level.sounds.lionSound_2, level.sounds.lionAudioSource.clip);
		Assert.NotNull(bear.FindChild("AttackEffect(Clone)"));
		level.controll.Attack_2(null);
		Host.Run(0.6f);
		Assert.Equal(3f, deer.health);
		Host.Run(0.5f);
		Assert.Null(bear.FindChild("AttackEffect(Clone)"));
		level.controll.Attack_2(null);
		Host.Run(0.6f);
		Assert.Equal(1f, deer.health);
		Host.Run(1f);
		DeerInRange(0);
		level.controll.JumpInput(null);
		Host.Run(0.9f);
		Assert.False(level.bearAnimation.IsPlaying("bear_attack"));
	}

	[Fact]
	public void DeerMetDuringTheAttackClip_IsHurt()
	{
		Host.Run(1.2f);
		level.controll.Attack_2(null);
		EnemyHealthSystem deer = DeerInRange(0);
		Host.Run(0.6f);
		Assert.Equal(2f, deer.health);
	}

	[Fact]
	public void Blow_MakesDeerNoticePlayer_AtNoHealthItDiesAndStops()
	{
		// No 1.2 s wait here: attack with attackMode 2 must make the deer notice the player at
		// once, before any frame runs.
		EnemyHealthSystem deer = DeerInRange(0);
		level.lion.attackMode = 2;
		level.lion.attack();
		Assert.True(level.deer[0].playerOnSight);
		Host.Run(0.6f);
		Assert.Equal(2f, deer.health);
		Assert.False(level.deer[0].dead);
		// The deer stays in range from the first message; only the bear moves, to 2 units below
		// the deer on z, before the second blow.
		bear.position = deer.transform.position + new Vector3(0, 0, -2);
		level.lion.attack();
		Host.Run(0.6f);
		Assert.True(level.deer[0].dead);
		Assert.True(deer.GetComponent<Animation>().IsPlaying("deer_death"));
		Vector3 fallen = deer.transform.position;
		Host.Run(1f);
		Assert.Equal(fallen, deer.transform.position);
	}

	[Fact]
	public void DeerThatLeftBeforeTheBlow_KeepsItsHealth()
	{
		EnemyHealthSystem deer = DeerInRange(1);
		level.lion.attackMode = 2;
		level.lion.attack();
		// Leaving the trigger before 0.6 s have passed must spare the deer, so its health stays at
		// 4.
		level.bear.SendMessage("OnTriggerExit", deer.GetComponent<Collider>());
		Host.Run(0.6f);
		Assert.Equal(4f, deer.health);
	}

	[Fact]
	public void Deer_PatrolsItsNumberedGroupInOrderAtWalkSpeed()
	{
		var visited = new List<int>[] { new List<int>(), new List<int>() };
		// Each frame the agent's destination must match one child of the deer's path group within
		// 0.001; an index is logged only when it changes.
		for (int frame = 0; frame < 1000; frame++) {
			Host.Frame();
			for (int d = 0; d < 2; d++) {
				Transform group = level.paths[d].transform;
				int at = -1;
				for (int i = 0; i < group.childCount; i++)
					if (Vector3.Distance(group.GetChild(i).position, level.deer[d].GetComponent<NavMeshAgent>().destination) < 0.001f)
						at = i;
				Assert.NotEqual(-1, at);
				if (visited[d].Count == 0 || visited[d][visited[d].Count - 1] != at)
					visited[d].Add(at);
			}
		}
		for (int d = 0; d < 2; d++) {
			Assert.True(visited[d].Count > 3);
			for (int i = 1; i < visited[d].Count; i++)
				Assert.Equal((visited[d][i - 1] + 1) % level.paths[d].transform.childCount, visited[d][i]);
			Assert.Equal(level.deer[d].walkSpeed, level.deer[d].GetComponent<NavMeshAgent>().speed);
		}
	}

	[Fact]
	public void DeerWithPlayerOnSight_FleetFleesAttackClosesIn_DeadSetsNoDestination()
	{
		bear.position = level.deer[0].transform.position + new Vector3(0, 0, -3);
		float[] before = new float[2];
		for (int d = 0; d < 2; d++) {
			level.deer[d].playerOnSight = true;
			before[d] = Vector3.Distance(bear.position, level.deer[d].transform.position);
		}
		Host.Run(1f);
		Assert.True(Vector3.Distance(bear.position, level.deer[0].transform.position) > before[0]);
		Assert.True(Vector3.Distance(bear.position, level.deer[1].transform.position) < before[1]);
		Assert.Equal(level.deer[1].runSpeed, level.deer[1].GetComponent<NavMeshAgent>().speed);
		level.deer[1].dead = true;
		Vector3 destination = level.deer[1].GetComponent<NavMeshAgent>().destination;
		bear.position = new Vector3(0, 0, 0);
		Host.Run(0.5f);
		Assert.Equal(destination, level.deer[1].GetComponent<NavMeshAgent>().destination);
	}

	[Fact]
	public void Clock_StartsAtLevelTime_ShowsWholeSeconds_AtZeroStopsAndOpensPanel()
	{
		// Right after the constructor the clock reads 99.98 but shows 99, so whole seconds are cut
		// down, not rounded.
		Assert.Equal(99.98f, timer.timeLeft, 3);
		Assert.Equal("99", level.clock.text);
		timer.timeLeft = 0.5f;
		Host.Run(1f);
		Assert.False(GamePlay.GameStart);
		Assert.True(level.moreTimePanel.activeInHierarchy);
		float left = timer.timeLeft;
		Host.Run(1f);
		Assert.Equal(left, timer.timeLeft);
	}

	[Fact]
	public void TotalTimeLimit_CountsUp()
	{
		level.gamePlay.gametype = GamePlay.GameTypeTime.TotalTimeLimit;
		float left = timer.timeLeft;
		Host.Run(1f);
		Assert.Equal(left + 1f, timer.timeLeft, 2);
	}

	[Fact]
	public void Pickup_AddsTenSecondsOnce_EffectFollowsPlayerThenGoes()
	{
		float left = timer.timeLeft;
		for (int i = 0; i < 2; i++)
			level.pickup.gameObject.SendMessage("OnTriggerEnter", level.bear.GetComponent<Collider>());
		Assert.Equal(left + 10f, timer.timeLeft, 3);
		Assert.True(level.pickup.GetComponent<AudioSource>().enabled);
		Assert.True(level.pickup.timeP.activeInHierarchy);
		Assert.Same(bear, level.pickup.timeP.transform.parent);
		Assert.False(level.pickup.GetComponent<Collider>().enabled);
		Host.Frame();
		// Compared with == so that the Object operator, which counts a destroyed object as null,
		// decides; Assert.Null would check only the reference.
		Assert.True(level.pickup.time_P_old == null);
		Assert.False(level.boom.transform.GetChild(1).GetComponent<ParticleSystem>().isPlaying);
		Host.Run(2f);
		Assert.True(level.pickup.timeP == null);
	}

	[Fact]
	public void Ads_BannerAtStart_InterstitialShownOnce_ThenOnlyLogsNotReady()
	{
		Assert.NotNull(level.ad.bannerView);
		level.ad.RequestInterstitial();
		Assert.True(level.ad.interstitial.IsLoaded());
		level.ad.ShowInterstitial();
		Assert.False(level.ad.interstitial.IsLoaded());
		// Console output is swapped to catch the log line and restored in finally, so a throwing
		// call does not leave Console.Out pointing at this writer.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try {
			level.ad.ShowInterstitial();
		} finally {
			Console.SetOut(console);
		}
		Assert.Equal("Interstitial is not ready yet.", log.ToString().Trim());
	}
}
