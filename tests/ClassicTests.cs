/*
 * Plays the classic scene, whose board has lanes one unit apart from 3.5 to 6.5, through Play's
 * commands. Steer stands in for a player, moving the zombie one key press a frame toward or away
 * from the leading human. Tests read the static scores, lives, speeds and game-over state after
 * given amounts of play.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class ClassicTests
{
	static Transform Zombie
	{
		get { return GameObject.Find("Zombie").transform; }
	}

	// Steps the zombie, frame by frame as a player would, into the lane of the human nearest to
	// it, or out of that lane.
	static void Steer(float seconds, bool eat)
	{
		// 30 steps make one second, as each step is one Run command that covers one frame.
		for (int i = 0; i < seconds * 30; i++)
		{
			// The lead is the Human with the largest x, the one nearest the zombie's end of the
			// board.
			GameObject lead = Engine.objects.Where(o => o.name == "Human").OrderByDescending(o => o.transform.position.x).FirstOrDefault();
			float lane = lead == null ? Zombie.position.y : lead.transform.position.y;
			if (!eat)
				lane = lane != Zombie.position.y ? Zombie.position.y : lane < 6.5f ? lane + 1 : lane - 1;
			Run(lane > Zombie.position.y ? "key UpArrow" : lane < Zombie.position.y ? "key DownArrow" : "frames 1");
		}
	}

	[Fact]
	public void GameButtonsStartTheirModeOnce()
	{
		Classic();
		string shown = Run("click btnGame");
		Assert.Contains("sound startUp", shown);
		Assert.Contains("text LivesText: 3", Run("frames 1"));
		Assert.Equal("GAME A", Buttons.gameType);
		Assert.Equal(0, Scoreboard.score);
		// A second game button during play changes neither the mode nor the speed multiplier.
		Run("click btnGame 2");
		Assert.Equal("GAME A", Buttons.gameType);
		Assert.Equal(1, Humans.speedMultiplier);

		Classic();
		Run("click btnGame 2");
		Assert.Equal("GAME B", Buttons.gameType);
		Assert.Equal(0.5f, Humans.speedMultiplier);
		Assert.Contains("scene 2", Run("click btnReset"));
	}

	[Fact]
	public void ZombieMovesOneLaneWithinTheBoardOnlyInPlay()
	{
		Classic();
		// Before a game starts, buttons and keys leave the zombie at 3.5.
		Run("click btnUp", "key UpArrow");
		Assert.Equal(3.5f, Zombie.position.y);
		Run("click btnGame", "click btnDown");
		Assert.Equal(3.5f, Zombie.position.y);
		// Four moves up from 3.5 stop at 6.5, three lanes up.
		Run("click btnUp", "key UpArrow", "key UpArrow", "click btnUp");
		Assert.Equal(6.5f, Zombie.position.y);
		Run("key DownArrow");
		Assert.Equal(5.5f, Zombie.position.y);

		Steer(30, false);
		Assert.True(Humans.gameOver);
		float y = Zombie.position.y;
		// After game over, keys no longer move the zombie and the lane buttons are not drawn.
		Run("key UpArrow", "key DownArrow");
		Assert.Equal(y, Zombie.position.y);
		Assert.DoesNotContain("btnUp", Gui());
	}

	[Fact]
	public void HumansInTheZombiesLaneAreEatenTheRestCostALifeAndWavesSpeedUp()
	{
		Classic();
		Run("click btnGame");
		// A step takes a second in Game A: the first human enters on the first step.
		Run("wait 1.1");
		Transform first = Engine.objects.Single(o => o.name == "Human").transform;
		Assert.Equal(-1, first.position.x);
		Run("wait 1");
		Assert.Equal(0, first.position.x);

		// Each eaten human scores 10 and raises gameSpeed by 0.0025, so one eaten gives 10 and
		// 0.0025.
		Steer(5, true);
		Assert.Equal(10, Scoreboard.score);
		Assert.Equal(3, Scoreboard.lives);
		Assert.Equal(0.0025f, Humans.gameSpeed, 4);
		Steer(2, false);
		Assert.Equal(2, Scoreboard.lives);
		Assert.Equal("2", Get<GUIText>("LivesText").text);

		while (HSController.wavesPassed == 0 && Time.time < 60)
			Steer(0.5f, true);
		Assert.Equal(1, HSController.wavesPassed);
		Assert.Equal(90, Scoreboard.score);
		// Nine eaten humans give 90 and 9 × 0.0025, and the passed wave adds 0.025.
		Assert.Equal(0.025f + 9 * 0.0025f, Humans.gameSpeed, 4);

		Classic();
		// Game B steps more slowly: no human is on the board at 1.1 s, but one is by 2.1 s.
		Run("click btnGame 2", "wait 1.1");
		Assert.DoesNotContain(Engine.objects, o => o.name == "Human");
		Run("wait 1");
		Assert.Contains(Engine.objects, o => o.name == "Human");
	}

	[Fact]
	public void OutOfLivesTheGameOverScreenKeepsEachModesBest()
	{
		Classic();
		Run("click btnGame");
		// Twelve seconds of eating score 30, three humans; avoiding then uses up the lives.
		Steer(12, true);
		Steer(20, false);
		Assert.True(Humans.gameOver);
		Assert.Contains("label GAME A | YOUR SCORE: 30 | YOUR NEW BEST : 30 | WAVES SURVIVED: 0", Gui());

		Assert.Contains("scene 2", Run("click RETRY"));
		Run("frames 3", "click btnGame");
		Steer(25, false);
		Assert.Contains("YOUR SCORE: 0 | YOUR BEST : 30", Gui());
		Assert.Contains("scene 2", Run("click iconRestart"));
		Run("frames 3", "click btnGame 2");
		Steer(45, false);
		// Each mode keeps its own best, so Game B shows 0 although Game A's best is 30.
		Assert.Contains("GAME B | YOUR SCORE: 0 | YOUR BEST : 0", Gui());
		Run("click iconMute");
		Assert.True(SoundController.muted);
		Assert.Contains("scene 0", Run("click MAIN MENU"));
		Classic(keepPrefs: true);
		Run("click btnGame");
		Steer(25, false);
		Assert.Contains("scene 0", Run("click iconQuit"));
		Assert.Contains("quit", Run("key Escape"));
	}

	[Fact]
	public void PauseStopsTheBoardUntilContinue()
	{
		Classic();
		Run("click btnGame", "wait 1.5");
		string shown = Run("key Menu");
		Assert.Contains("label PAUSED", shown);
		Assert.DoesNotContain("btnUp", shown);
		Assert.DoesNotContain("text ScoreText", shown);
		Transform first = Engine.objects.Single(o => o.name == "Human").transform;
		Run("wait 3");
		// The human entered at x -1 at 1 s; the pause at 1.5 s holds it there.
		Assert.Equal(-1, first.position.x);
		Assert.Contains("open https://www.facebook.com/samplearcadeteam", Run("click LIKE US ON FACEBOOK"));
		Assert.Contains("open https://play.google.com/store/apps/developer?id=Sample+Arcade+Team", Run("click MORE GAMES"));
		Assert.Contains("open https://www.facebook.com/samplearcadeteam", Run("click iconFacebook"));
		Assert.Contains("open https://play.google.com/store/apps/developer?id=Sample+Arcade+Team", Run("click iconMoreGames"));
		Run("click iconMute");
		Assert.True(SoundController.muted);

		Assert.Contains("button btnUp", Run("click CONTINUE"));
		Run("wait 0.6");
		// 0.6 s after CONTINUE the play has run 2.1 s, past the 2 s step that moves it to x 0.
		Assert.Equal(0, first.position.x);
		Run("key Escape", "click iconContinue");
		Assert.DoesNotContain("PAUSED", Gui());
		Assert.Contains("quit", Run("key Escape", "key Escape"));

		Classic();
		Assert.Contains("scene 2", Run("key Escape", "click RETRY"));
		Assert.Contains("scene 2", Run("frames 3", "key Menu", "click iconRestart"));
		Assert.Contains("scene 0", Run("frames 3", "key Menu", "click MAIN MENU"));
	}
}
