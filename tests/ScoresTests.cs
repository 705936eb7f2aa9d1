using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;
using static Play;

public class ScoresTests
{
	static void ArcadeOver(int eaten)
	{
		Arcade(keepPrefs: true);
		for (int i = 0; i < eaten; i++)
		{
			// Each Basic at the zombie's height is eaten for 75, and the Flamer then ends the
			// game.
			Place("Basic", 3, 0);
			Run("wait 0.5");
		}
		Place("Flamer", 3, 0);
		Run("wait 2.5");
	}

	static void ClassicOver(NetworkReachability reachability = NetworkReachability.ReachableViaLocalAreaNetwork)
	{
		Start(keepPrefs: true);
		Application.internetReachability = reachability;
		// Forty seconds with no steering leaves the Classic game over.
		Run("click iconClassic", "frames 3", "click btnGame", "wait 40");
	}

	[Fact]
	public void TopTenTakesANameAndShowsTheRankInBothModes()
	{
		Start();
		ArcadeOver(2);
		string shown = Run("click iconScores", "wait 2");
		Assert.Contains("label TOP 10 - ARCADE", shown);
		Assert.Contains("label SCORE: 150", shown);
		Assert.Contains("field Player", shown);
		// Cut to 15, then letters and digits only.
		Assert.Contains("field Zed99Zed99Zed\n", Run("type Zed 99!Zed99Zed99Zed99Zed99"));
		Assert.Contains("label PLEASE WAIT", Run("click iconSubmit"));
		shown = Run("wait 2");
		Assert.Contains("label YOUR RANK: ", shown);
		Assert.Contains("Zed99Zed99Zed 150", shown);

		ClassicOver();
		shown = Run("click iconScores", "wait 2");
		Assert.Contains("label TOP 10 - GAME A", shown);
		Assert.Contains("field Zed99Zed99Zed\n", shown);
		// Submitting a new name in Classic shows that name in the list and no longer shows the old
		// one.
		Run("type Cee3", "click iconSubmit", "wait 2");
		Assert.Contains("Cee3 " + Scoreboard.score, Gui());
		Assert.DoesNotContain("Zed99", Gui());
	}

	[Fact]
	public void WithoutAConnectionThePanelSaysSoUntilTheButtonTriesAgain()
	{
		Start();
		ClassicOver(NetworkReachability.NotReachable);
		Assert.Contains("label You aren't connected to the internet...", Run("click iconScores"));
		Run("network on");
		string shown = Run("click iconScores", "wait 2");
		Assert.DoesNotContain("connected", shown);
		Assert.Contains("field Player", shown);
		Run("click iconScores");
		Assert.Contains("label GAME OVER", Gui());
	}

	[Fact]
	public void WithTheServerDownTheListSaysSoAndTheNameComesBack()
	{
		Start();
		// A listener started and stopped at once gives a port where nothing listens, so requests
		// through it fail.
		TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
		closed.Start();
		closed.Stop();
		ArcadeOver(0);
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port);
		Assert.Contains("label Sorry, there appears to be a network error", Run("click iconScores", "wait 2"));
		Run("click iconSubmit", "wait 2");
		// After the failed submit, the name field returns and the wait label is gone.
		Assert.Contains("field Player", Gui());
		Assert.DoesNotContain("PLEASE WAIT", Gui());
	}

	[Fact]
	public void StatsReachTheServerAtGameOver()
	{
		Start();
		ArcadeOver(1);
		ClassicOver();
		Run("wait 2");
		string stats = server.log.ToString();
		// The hash is the MD5 of the name, the score and the key run together.
		Assert.Contains("zff_arcade_db stats: name=Player&score=75&top=75&eaten=1&possible=1&dodged=0&shot=0&hash=" + md5functions.Md5Sum("Player75YOUR_SECRET_KEY"), stats);
		Assert.Contains("zff_classic_db stats: name=Player&score=" + Scoreboard.score + "&top=" + HSController.localTopScore + "&waves=0&gametype=A&hash=", stats);
		// abc has a well-known MD5 value, so this checks the hash function itself.
		Assert.Equal("900150983cd24fb0d6963f7d28e17f72", md5functions.Md5Sum("abc"));
	}
}
