/*
 * Plays the arcade scene through Play's commands: each test begins with Start or Arcade, places
 * humans with Place, advances time with Run, and checks the log that Run returns, the GUI drawn
 * this frame and the game's static counters. A human at y 0 meets the zombie, which Arcade's touch
 * at screen height 320 puts there. Scores in these tests add up from 75 for a Basic and 150 for a
 * Runner.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class ArcadeTests
{
	/// <summary>
	/// The ZombieHolder is what touches on the control area drag up and down.
	/// </summary>
	static float ZombieY
	{
		get { return GameObject.Find("ZombieHolder").transform.position.y; }
	}

	/// <summary>
	/// The hat's texture name is the visible sign of which power-up, if any, is active.
	/// </summary>
	static string Texture
	{
		get { return Get<Renderer>("HatPlane").material.mainTexture.name; }
	}

	/// <summary>
	/// Takes the last match in Engine.objects order, so the human placed most recently wins when
	/// several share a name.
	/// </summary>
	static Transform Last(string name)
	{
		return Engine.objects.Last(o => o.name == name).transform;
	}

	[Fact]
	public void TouchOnTheControlsStartsThePlayAndDragsTheZombie()
	{
		Start();
		Run("click iconArcade", "frames 3");
		// x 100 lies left of the control area at x 672, so this touch neither starts play nor
		// spawns anyone.
		string shown = Run("touch Began 100 600", "wait 1.5");
		Assert.DoesNotContain("sound moan", shown);
		Assert.DoesNotContain(Engine.objects, o => o.name == "Basic" || o.name == "Flamer");

		Assert.Contains("sound moan", Run("touch Began 672 320"));
		Run("wait 1");
		Assert.Contains("label startInstructions (alpha 0.", Gui());
		Assert.Contains(Engine.Live<HumanAnimation>(), h => h.GetComponent<Animation>().playing == "Run");

		// Toward y 4.38 at 8 a second: seven frames move it 1.87.
		Run("touch Moved 672 600", "frames 6");
		Assert.InRange(ZombieY, 1.8f, 1.95f);
		// y 639 is the top edge of a 640 px screen, so the target lies higher than the 4.38 of y
		// 600.
		Run("touch Moved 672 639", "wait 1");
		Assert.InRange(ZombieY, 4.7f, 5.1f);
	}

	[Fact]
	public void EatenHumansScoreAndTheRestAreCountedAtTheCatcher()
	{
		Arcade();
		Place("Basic", 3, 0);
		// The Basic starts on the zombie's line at x 3 and is eaten within two frames for 75.
		string shown = Run("frames 2");
		Assert.Contains("sound bite", shown);
		Assert.Contains("text ScoreText: 75", shown);
		Run("wait 0.5");
		Place("Runner", 3, 0);
		Place("Basic", 6, -2);
		Place("Flamer", 6, 2.5f);
		// 225 is the earlier 75 plus 150 for the Runner, the only new human at y 0; the Basic at y
		// -2 and the Flamer at 2.5 pass beside the zombie.
		Assert.Contains("text ScoreText: 225", Run("frames 3"));
		Assert.True(PowerUpController.runnerPowerUpActive);

		// The eaten ones pass the catcher too, uncounted.
		Run("wait 3");
		Assert.Equal(1, GUIController.eatenHumans);
		Assert.Equal(1, GUIController.escapedHumans);
		Assert.Equal(1, GUIController.dodgedFlamers);
		Assert.Equal(0, GUIController.escapedSpecialHumans);
	}

	[Fact]
	public void RunnerSpeedsTheZombieUpThenTheCooldownHoldsBackSpecialHumans()
	{
		Arcade();
		CreateHumans createHumans = Get<CreateHumans>("ScriptHolder");
		Place("Runner", 3, 0);
		Run("wait 0.5");
		// Speed goes from 8 to 14 while the Runner's power-up lasts, and the label counts down
		// from 15 s, reaching 12 s three seconds later.
		Assert.Equal(14, TouchControl.speed);
		Assert.Contains("label MOVE FASTER FOR 15s", Gui());
		Assert.Equal("runnerTexture", Texture);
		Assert.Contains("label MOVE FASTER FOR 12s", Run("wait 3"));

		// At about 15.5 s the power-up has run out, and a cooldown begins: 200 picks give only
		// Basic or Flamer humans.
		Run("wait 12");
		Assert.Equal(8, TouchControl.speed);
		Assert.DoesNotContain("MOVE FASTER", Gui());
		Assert.Equal("normalTexture", Texture);
		Assert.True(PowerUpController.tooSoonForPowerUp);
		Assert.DoesNotContain(Enumerable.Range(0, 200).Select(i => createHumans.pickHuman()), h => h != createHumans.basicHuman && h != createHumans.flamerHuman);

		// 46 s in, the cooldown is over and a Runner turns up again among 200 picks.
		Run("wait 30.5");
		Assert.False(PowerUpController.tooSoonForPowerUp);
		Assert.Contains(Enumerable.Range(0, 200).Select(i => createHumans.pickHuman()), h => h == createHumans.runnerHuman);

		// A human that runs into the eaten runner removes it at once; its power-up still comes.
		Place("Runner", 3, 0);
		Run("frames 1");
		// x 4.05 puts the Basic just behind the Runner, which has been caught at x 3.
		Place("Basic", 4.05f, 0);
		Assert.Contains("Destroyed self", Run("wait 0.5"));
		Assert.True(PowerUpController.runnerPowerUpActive);
	}

	[Fact]
	public void PolicemanGivesThreeShotsThatKillTheFirstHumanMet()
	{
		Arcade();
		Place("Policeman", 3, 0);
		Assert.Contains("label TAP TO SHOOT X3", Run("wait 0.5"));
		Assert.Equal("policemanTexture", Texture);
		Place("Basic", -4, 0);
		// A shot is a Stationary touch followed by a Began touch at the same point; this one kills
		// the Basic at x -4 and takes the count from three to two.
		string shown = Run("touch Stationary 672 320 Began 672 320", "wait 0.5");
		Assert.Contains("sound gunFire", shown);
		Assert.Contains("sound gotShot", shown);
		Assert.Contains("text ScoreText: 175", shown);
		Assert.Contains("label TAP TO SHOOT X2", shown);
		Assert.Equal(1, GUIController.shotHumans);
		Assert.DoesNotContain(Engine.objects, o => o.name == "PoliceProjectile");

		// Two more shots use up the count, which ends the power-up and starts the cooldown.
		Run("touch Stationary 672 320 Began 672 320", "touch Stationary 672 320 Began 672 320", "frames 1");
		Assert.DoesNotContain("TAP TO SHOOT", Gui());
		Assert.Equal("normalTexture", Texture);
		Assert.True(PowerUpController.tooSoonForPowerUp);
	}

	[Fact]
	public void FiremanTakesOneFlamer()
	{
		Arcade();
		Place("Fireman", 3, 0);
		Assert.Contains("label FLAME PROTECTION X1", Run("wait 0.5"));
		Assert.Equal("firemanTexture", Texture);
		// The Flamer at the zombie's height would kill it, but the fireman's single protection
		// absorbs it, with a vibration.
		Place("Flamer", 3, 0);
		Assert.Contains("vibrate", Run("frames 2"));
		Assert.True(ZombieAnimation.isAlive);
		Assert.DoesNotContain("FLAME PROTECTION", Gui());
		Assert.Equal("normalTexture", Texture);
		Assert.True(PowerUpController.tooSoonForPowerUp);
	}

	[Fact]
	public void FlamerKillsTheZombieAndTheGameOverScreenKeepsTheBest()
	{
		Arcade();
		Place("Basic", 3, 0);
		Run("wait 0.5");
		Place("Flamer", 3, 0);
		string shown = Run("frames 2");
		Assert.Contains("sound gotFlamed", shown);
		Assert.Contains("vibrate", shown);
		Assert.Equal("zDie", Get<Animation>("Zombie").playing);
		// Two seconds after the death the game-over label shows the 75 from the Basic as a new
		// best.
		shown = Run("wait 2");
		Assert.True(Get<Renderer>("ZombieFirePlane").enabled);
		Assert.Contains("label YOUR SCORE: 75 | YOUR NEW BEST: 75 | HUMANS EATEN: 1/1 | FLAMERS DODGED: 0 | HUMANS SHOT: 0", shown);

		Assert.Contains("scene 1", Run("click RETRY"));
		Run("frames 3", "touch Began 672 320");
		Place("Flamer", 3, 0);
		// After RETRY the best of 75 comes back from the prefs while this round scores 0.
		Assert.Contains("YOUR SCORE: 0 | YOUR BEST: 75", Run("wait 2.5"));
		Run("click iconMute");
		Assert.True(SoundController.muted);
		Assert.Contains("scene 1", Run("click iconRestart"));
		Run("frames 3", "touch Began 672 320");
		Place("Flamer", 3, 0);
		Run("wait 2.5");
		Assert.Contains("scene 0", Run("click MAIN MENU"));
		// keepPrefs keeps the prefs file, so the saved best survives going back to the main menu.
		Arcade(keepPrefs: true);
		Place("Flamer", 3, 0);
		Run("wait 2.5");
		Assert.Contains("scene 0", Run("click iconQuit"));
		Arcade(keepPrefs: true);
		Place("Flamer", 3, 0);
		// On the game-over screen Escape quits instead of pausing.
		Assert.Contains("quit", Run("wait 2.5", "key Escape"));
	}

	[Fact]
	public void PauseStopsPlayUntilContinue()
	{
		Arcade();
		Place("Runner", 3, 0);
		Run("wait 0.5");
		Place("Basic", -4, 3);
		// The Menu key pauses: the score, power-up and instruction labels give way to the pause
		// panel.
		string shown = Run("key Menu");
		Assert.Contains("label PAUSED", shown);
		Assert.DoesNotContain("text ScoreText", shown);
		Assert.DoesNotContain("MOVE FASTER", shown);
		Assert.DoesNotContain("startInstructions", shown);
		float x = Last("Basic").position.x;
		Run("wait 1");
		// While paused the Basic does not move at all.
		Assert.Equal(x, Last("Basic").position.x);
		Assert.Contains("open https://www.facebook.com/examplegames", Run("click LIKE US ON FACEBOOK"));
		Assert.Contains("open https://play.google.com/store/apps/developer?id=Example+Games", Run("click MORE GAMES"));
		Assert.Contains("open https://www.facebook.com/examplegames", Run("click iconFacebook"));
		Assert.Contains("open https://play.google.com/store/apps/developer?id=Example+Games", Run("click iconMoreGames"));
		Run("click iconMute");
		Assert.Equal(0, AudioListener.volume);

		shown = Run("click CONTINUE", "frames 1");
		Assert.DoesNotContain("PAUSED", shown);
		// 150 is the Runner eaten before the pause; once play resumes the Basic moves again.
		Assert.Contains("text ScoreText: 150", shown);
		Assert.True(Last("Basic").position.x > x);
		Run("key Escape", "click iconContinue");
		Assert.DoesNotContain("PAUSED", Gui());
		// The first Escape pauses and the second, on the pause panel, quits.
		Assert.Contains("quit", Run("key Escape", "key Escape"));

		Arcade();
		Assert.Contains("scene 1", Run("key Escape", "click RETRY"));
		// A fresh arcade: Escape pauses here too, so RETRY reloads scene 1, and MAIN MENU goes to
		// scene 0.
		Assert.Contains("scene 0", Run("frames 3", "key Menu", "click MAIN MENU"));
	}
}
