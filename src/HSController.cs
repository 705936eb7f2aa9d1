/*
 * Runs the game-over and pause overlays with Unity's immediate-mode GUI, keeps a best score for
 * each game mode in PlayerPrefs, and sends HTTP GET requests to a score server. Start scales the
 * skin's fonts, loads the saved player name and checks connectivity. After that, OnGUI reads the
 * static game-over and pause flags on every pass. On the first game-over pass it records the local
 * best, starts a stats upload and shows the menu backdrop, and the backdrop flag stops that work
 * from repeating. Submitting a name starts a chain of coroutines, postScore then getScores then
 * getRank, and their results land in string fields that OnGUI draws.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;

[Serializable]
public class HSController : MonoBehaviour
{
	/// <summary>
	/// Appended to the name and score before MD5 hashing in postScore and UploadStats; only the
	/// hash goes into a URL.
	/// </summary>
	private string secretKey;

	private string addScoreUrl;

	private string highscoreUrl;

	private string rankscoreUrl;

	private string statUrl;

	/// <summary>
	/// Raw body of the high-score response, or a loading or error message; OnGUI shows it as-is in
	/// the score panel.
	/// </summary>
	private string serverHighScores;

	/// <summary>
	/// Raw body of the rank response, or a status or error message, shown once the score is
	/// submitted.
	/// </summary>
	private string scoreRanking;

	private float areaWidth;

	private float areaHeight;

	/// <summary>
	/// Name in the submit form: Start sets "Player", GetName overwrites it with a saved name, and
	/// OnGUI filters it on every pass while the form is drawn.
	/// </summary>
	private string formName;

	/// <summary>
	/// Static, so it is shared by every instance; Start clears it, and once it is true the rank
	/// line replaces the name form.
	/// </summary>
	[NonSerialized]
	public static bool submitted;

	/// <summary>
	/// True while a postScore request is in flight; the form shows PLEASE WAIT instead of the
	/// submit controls.
	/// </summary>
	private bool submitting;

	private string textToShow;

	public Texture2D iconSubmit;

	public GUISkin menuSkin;

	private int menuSkinLabelSize;

	private int menuSkinHeadingSize;

	private int menuSkinGameInfoSize;

	private int menuSkinTextAreaLabelSize;

	private int menuSkinRankTextSize;

	private int menuSkinButtonLabelTextSize;

	/// <summary>
	/// Screen.dpi divided by 217; zero when the platform reports no dpi, which sends Start to the
	/// width-based fallbacks.
	/// </summary>
	private float screenPPIMultiplier;

	private float alphaGUI;

	public Texture2D iconRestart;

	public Texture2D iconQuit;

	public Texture2D iconScores;

	public Texture2D iconContinue;

	public Texture2D iconMoreGames;

	public Texture2D iconFacebook;

	private bool showingHighScores;

	/// <summary>
	/// Guards the one-time game-over work in OnGUI: ShowMenuBG sets it and HideMenuBG clears it.
	/// </summary>
	private bool menuBGShowing;

	public GameObject menuBack;

	public GameObject menuLeft;

	public GameObject menuRight;

	public GUIText livesText;

	public GUIText scoreText;

	public Texture2D iconAudio;

	public Texture2D iconMute;

	private string playerPrefName;

	/// <summary>
	/// PlayerPrefs key for the best score of the current game mode, chosen in OnGUI before AddScore
	/// runs.
	/// </summary>
	private string scoreKey;

	private int newScore;

	private int oldScore;

	/// <summary>
	/// Best score read back from PlayerPrefs by UpdateHScore and sent as the top parameter by
	/// UploadStats.
	/// </summary>
	[NonSerialized]
	public static int localTopScore;

	/// <summary>
	/// Set by AddScore when this game beats the stored best; UpdateHScore reads it and then clears
	/// it.
	/// </summary>
	private bool newTopScore;

	private string topScoreText;

	[NonSerialized]
	public static NetworkReachability internetReachability;

	/// <summary>
	/// CheckInternetConnection only ever sets it true, so Start clears it before checking.
	/// </summary>
	[NonSerialized]
	public static bool isConnectedToInternet;

	private Buttons buttons;

	/// <summary>
	/// Reset in Start, then shown on the game-over screen and sent by UploadStats.
	/// </summary>
	[NonSerialized]
	public static int wavesPassed;

	/// <summary>
	/// Sets the server endpoints and the base font sizes that Start scales; the URLs that take
	/// parameters end in '?' so fields can be appended directly.
	/// </summary>
	public HSController()
	{
		this.secretKey = "YOUR_SECRET_KEY";
		this.addScoreUrl = "http://scores.example/zff_classic_db/addscore.php?";
		this.highscoreUrl = "http://scores.example/zff_classic_db/display.php";
		this.rankscoreUrl = "http://scores.example/zff_classic_db/rankget.php?";
		this.statUrl = "http://scores.example/zff_classic_db/savestats.php?";
		this.formName = string.Empty;
		this.menuSkinLabelSize = 26;
		this.menuSkinHeadingSize = 42;
		this.menuSkinGameInfoSize = 26;
		this.menuSkinTextAreaLabelSize = 20;
		this.menuSkinRankTextSize = 30;
		this.menuSkinButtonLabelTextSize = 24;
	}

	/// <summary>
	/// Runs as a coroutine so it can wait one frame before reading the saved name; it also resets
	/// time scale, wave count and submit state for a new round.
	/// </summary>
	public virtual IEnumerator Start()
	{
		showingHighScores = false;
		menuBGShowing = false;
		Time.timeScale = 1f;
		wavesPassed = 0;
		// Example: a 434-dpi screen gives 2, so the label size 26 becomes 52; at 326 dpi the
		// multiplier is about 1.50 and 26 becomes 39 once the int cast truncates.
		screenPPIMultiplier = Screen.dpi / 217;
		// Screen.dpi is 0 when unknown, so a zero multiplier falls back to sizing by screen width.
		if (screenPPIMultiplier > 0)
		{
			menuSkin.label.fontSize = (int)(menuSkinLabelSize * screenPPIMultiplier);
			menuSkin.customStyles[0].fontSize = (int)(menuSkinHeadingSize * screenPPIMultiplier);
			menuSkin.customStyles[1].fontSize = (int)(menuSkinGameInfoSize * screenPPIMultiplier);
			menuSkin.customStyles[2].fontSize = (int)(menuSkinTextAreaLabelSize * screenPPIMultiplier);
			menuSkin.customStyles[3].fontSize = (int)(menuSkinRankTextSize * screenPPIMultiplier);
			// Custom style 4 keeps its skin size in every branch.
			menuSkin.customStyles[5].fontSize = (int)(menuSkinButtonLabelTextSize * screenPPIMultiplier);
		}
		else if (Screen.width < 480)
		{
			// Narrow screens use 0.75: the label's 19.5 truncates to 19.
			menuSkin.label.fontSize = (int)(menuSkinLabelSize * 0.75f);
			menuSkin.customStyles[0].fontSize = (int)(menuSkinHeadingSize * 0.75f);
			menuSkin.customStyles[1].fontSize = (int)(menuSkinGameInfoSize * 0.75f);
			menuSkin.customStyles[2].fontSize = (int)(menuSkinTextAreaLabelSize * 0.75f);
			menuSkin.customStyles[3].fontSize = (int)(menuSkinRankTextSize * 0.75f);
			menuSkin.customStyles[5].fontSize = (int)(menuSkinButtonLabelTextSize * 0.75f);
		}
		else if (Screen.width >= 1080)
		{
			// Screens 1080 wide or more use 1.75: the heading 42 becomes 73 after truncating 73.5.
			menuSkin.label.fontSize = (int)(menuSkinLabelSize * 1.75f);
			menuSkin.customStyles[0].fontSize = (int)(menuSkinHeadingSize * 1.75f);
			menuSkin.customStyles[1].fontSize = (int)(menuSkinGameInfoSize * 1.75f);
			menuSkin.customStyles[2].fontSize = (int)(menuSkinTextAreaLabelSize * 1.75f);
			menuSkin.customStyles[3].fontSize = (int)(menuSkinRankTextSize * 1.75f);
			menuSkin.customStyles[5].fontSize = (int)(menuSkinButtonLabelTextSize * 1.75f);
		}
		else
		{
			menuSkin.label.fontSize = menuSkinLabelSize;
			menuSkin.customStyles[0].fontSize = menuSkinHeadingSize;
			menuSkin.customStyles[1].fontSize = menuSkinGameInfoSize;
			menuSkin.customStyles[2].fontSize = menuSkinTextAreaLabelSize;
			menuSkin.customStyles[3].fontSize = menuSkinRankTextSize;
			menuSkin.customStyles[5].fontSize = menuSkinButtonLabelTextSize;
		}
		// Needs an object named ScriptHolder with a Buttons component; its ResetGame backs every
		// retry button.
		buttons = (Buttons)GameObject.Find("ScriptHolder").GetComponent(typeof(Buttons));
		submitted = false;
		submitting = false;
		formName = "Player";
		// Waits one frame before loading the saved name and checking connectivity.
		yield return null;
		GetName();
		isConnectedToInternet = false;
		CheckInternetConnection();
	}

	/// <summary>
	/// Counts only LAN or carrier-data reachability as connected.
	/// </summary>
	public static void CheckInternetConnection()
	{
		if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
		{
			isConnectedToInternet = true;
		}
	}

	/// <summary>
	/// Leaves formName unchanged when no name was saved, so it stays "Player" after Start.
	/// </summary>
	public virtual void GetName()
	{
		if (PlayerPrefs.HasKey("highscorename"))
		{
			playerPrefName = PlayerPrefs.GetString("highscorename");
			formName = playerPrefName;
		}
	}

	public virtual void SetName()
	{
		PlayerPrefs.SetString("highscorename", formName);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Signs the request with an MD5 of name, score and key joined as text: "Ann" with 120 hashes
	/// "Ann120" followed by the key. The name is URL-escaped only in the query, not in the hash
	/// input.
	/// </summary>
	public virtual IEnumerator postScore(string name, int score)
	{
		string hash = md5functions.Md5Sum(name + score + secretKey);
		string highscore_url = addScoreUrl + "name=" + WWW.EscapeURL(name) + "&score=" + score + "&hash=" + hash;
		WWW hs_post = new WWW(highscore_url);
		yield return hs_post;
		if (!string.IsNullOrEmpty(hs_post.error))
		{
			print("There was an error posting your high score:\n " + hs_post.error);
			// Clearing submitting brings the name form back so the player can try again.
			submitting = false;
			textToShow = "Sorry, there was an error posting your high score\n\n The server may be down\n Please try again later";
		}
		else
		{
			submitted = true;
			scoreRanking = "SUBMITTED, GETTING RANK";
			SetName();
			// Success chains into getScores, which then starts getRank, so the list and the rank
			// refresh after the new score is stored.
			StartCoroutine(getScores());
		}
	}

	/// <summary>
	/// The scores button also starts this. It ends by starting getRank with formName, the name
	/// currently in the form.
	/// </summary>
	public virtual IEnumerator getScores()
	{
		serverHighScores = "Loading high scores";
		WWW hs_get = new WWW(highscoreUrl);
		yield return hs_get;
		if (!string.IsNullOrEmpty(hs_get.error))
		{
			print("There was an error getting the high score:\n " + hs_get.error);
			textToShow = "Sorry, there appears to be a network error \n\n The server may be down\n Please try again later";
			serverHighScores = textToShow;
		}
		else
		{
			// The body is shown verbatim, so any line breaks or layout come from the server.
			serverHighScores = hs_get.text;
		}
		yield return null;
		scoreRanking = "SUBMITTED, GETTING RANK";
		yield return null;
		StartCoroutine(getRank(formName));
	}

	public virtual IEnumerator getRank(string name)
	{
		// The response text becomes scoreRanking, which OnGUI draws in the Rank Text style once
		// submitted is true.
		string rankscore_url = rankscoreUrl + "name=" + name;
		WWW hs_get = new WWW(rankscore_url);
		yield return hs_get;
		if (!string.IsNullOrEmpty(hs_get.error))
		{
			textToShow = "Sorry, there was an error retrieving your rank\n\n The server may be down\n Please try again later";
			scoreRanking = textToShow;
		}
		else
		{
			scoreRanking = hs_get.text;
		}
	}

	/// <summary>
	/// Immediate-mode GUI runs several times per frame, so every draw and click check here repeats
	/// on each pass; menuBGShowing guards the one-time work.
	/// </summary>
	public virtual void OnGUI()
	{
		GUI.skin = menuSkin;
		if (Humans.gameOver)
		{
			// First game-over pass only. It picks the mode's key, stores the best score, then
			// uploads stats. AddScore must run first so that UploadStats sends the updated
			// localTopScore.
			if (!menuBGShowing)
			{
				if (Buttons.gameType == "GAME A")
				{
					scoreKey = "classic-highscore-a";
				}
				else if (Buttons.gameType == "GAME B")
				{
					scoreKey = "classic-highscore-b";
				}
				AddScore(Scoreboard.score);
				StartCoroutine(UploadStats());
				ShowMenuBG();
			}
			if (!showingHighScores)
			{
				GUI.Label(new Rect(Screen.width * 0, Screen.height * 0.07f, Screen.width * 1, Screen.height * 0.1f), "GAME OVER", "Heading");
				GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.35f, Screen.width * 0.4f, Screen.height * 0.6f), Buttons.gameType + "\n\nYOUR SCORE: " + Scoreboard.score + "\n\n" + topScoreText + "\n\nWAVES SURVIVED: " + wavesPassed, "Game Info");
				if (GUI.Button(new Rect(Screen.width * 0.62f, Screen.height * 0.575f, Screen.width * 0.25f, Screen.height * 0.1f), "RETRY", "Button Label"))
				{
					buttons.ResetGame();
				}
				if (GUI.Button(new Rect(Screen.width * 0.62f, Screen.height * 0.76f, Screen.width * 0.25f, Screen.height * 0.1f), "MAIN MENU", "Button Label"))
				{
					SceneManager.LoadScene(0);
				}
			}
			// Icon buttons take both sides from Screen.height so they stay square.
			if (GUI.Button(new Rect(Screen.width * 0.875f, Screen.height * 0.3f, Screen.height * 0.175f, Screen.height * 0.175f), iconScores, "label"))
			{
				// Shows or hides the panel; over the not-connected text it stays and checks again.
				showingHighScores = !showingHighScores || !isConnectedToInternet;
				CheckInternetConnection();
				if (showingHighScores && isConnectedToInternet)
				{
					StartCoroutine(getScores());
				}
			}
			if (GUI.Button(new Rect(Screen.width * 0.875f, Screen.height * 0.5f, Screen.height * 0.175f, Screen.height * 0.175f), iconRestart, "label"))
			{
				buttons.ResetGame();
			}
			if (GUI.Button(new Rect(Screen.width * 0.875f, Screen.height * 0.7f, Screen.height * 0.175f, Screen.height * 0.175f), iconQuit, "label"))
			{
				SceneManager.LoadScene(0);
			}
			if (showingHighScores)
			{
				GUI.Label(new Rect(Screen.width * 0, Screen.height * 0.07f, Screen.width * 1, Screen.height * 0.1f), "TOP 10 - " + Buttons.gameType, "Heading");
			}
			if (showingHighScores && !isConnectedToInternet)
			{
				GUI.Label(new Rect(0, Screen.height * 0.13f, Screen.width * 0.8f, Screen.height * 0.1f), " ");
				GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.3f, Screen.width * 0.4f, Screen.height * 0.6f), "You aren't connected to the internet...\n\n Please check your connection,\n then hit the highscore button to try again", "Text Area Label");
			}
			if (showingHighScores && !submitted && isConnectedToInternet)
			{
				if (!submitting)
				{
					GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.91f, Screen.width * 0.35f, Screen.height * 0.09f), "SCORE: " + Scoreboard.score);
					GUI.Label(new Rect(Screen.width * 0.35f, Screen.height * 0.91f, Screen.width * 0.2f, Screen.height * 0.09f), "NAME:");
					// TextField caps input at 15 characters, and the regex then strips anything
					// outside a-z, A-Z and 0-9 on every pass, so typed symbols vanish at once.
					formName = GUI.TextField(new Rect(Screen.width * 0.48f, Screen.height * 0.91f, Screen.width * 0.27f, Screen.height * 0.07f), formName, 15);
					formName = System.Text.RegularExpressions.Regex.Replace(formName, "[^a-zA-Z0-9]", string.Empty);
					if (GUI.Button(new Rect(Screen.width * 0.76f, Screen.height * 0.9f, Screen.height * 0.09f, Screen.height * 0.09f), iconSubmit, "label"))
					{
						// Setting submitting hides the form until postScore either fails and
						// clears it or succeeds and sets submitted.
						StartCoroutine(postScore(formName, Scoreboard.score));
						SetName();
						submitting = true;
					}
				}
				else
				{
					GUI.Label(new Rect(Screen.width * 0, Screen.height * 0.91f, Screen.width * 1, Screen.height * 0.1f), "PLEASE WAIT", "Rank Text");
				}
				GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.3f, Screen.width * 0.4f, Screen.height * 0.6f), serverHighScores, "Text Area Label");
			}
			// Drawn whether or not the panel is toggled on, so after a submit the list and rank
			// stay visible.
			if (submitted)
			{
				GUI.Label(new Rect(Screen.width * 0, Screen.height * 0.91f, Screen.width * 1, Screen.height * 0.1f), scoreRanking, "Rank Text");
				GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.3f, Screen.width * 0.4f, Screen.height * 0.6f), serverHighScores, "Text Area Label");
			}
		}
		// Pause overlay; each text button here has an icon button that triggers the same action.
		if (!Humans.gameOver && Buttons.isPaused)
		{
			GUI.Label(new Rect(Screen.width * 0, Screen.height * 0.07f, Screen.width * 1, Screen.height * 0.1f), "PAUSED", "Heading");
			if (GUI.Button(new Rect(Screen.width * 0.2f, Screen.height * 0.355f, Screen.width * 0.2f, Screen.height * 0.1f), "LIKE US ON FACEBOOK", "Button Label"))
			{
				Application.OpenURL("https://www.facebook.com/samplearcadeteam");
			}
			if (GUI.Button(new Rect(Screen.width * 0.2f, Screen.height * 0.55f, Screen.width * 0.2f, Screen.height * 0.1f), "MORE GAMES", "Button Label"))
			{
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Arcade+Team");
			}
			if (GUI.Button(new Rect(Screen.width * 0.67f, Screen.height * 0.39f, Screen.width * 0.2f, Screen.height * 0.1f), "CONTINUE", "Button Label"))
			{
				// Restores normal time and hides the backdrop, which also clears menuBGShowing.
				Buttons.isPaused = false;
				Time.timeScale = 1f;
				HideMenuBG();
			}
			if (GUI.Button(new Rect(Screen.width * 0.67f, Screen.height * 0.575f, Screen.width * 0.2f, Screen.height * 0.1f), "RETRY", "Button Label"))
			{
				buttons.ResetGame();
			}
			if (GUI.Button(new Rect(Screen.width * 0.67f, Screen.height * 0.76f, Screen.width * 0.2f, Screen.height * 0.1f), "MAIN MENU", "Button Label"))
			{
				SceneManager.LoadScene(0);
			}
			if (GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.3f, Screen.height * 0.175f, Screen.height * 0.175f), iconFacebook, "label"))
			{
				Application.OpenURL("https://www.facebook.com/samplearcadeteam");
			}
			if (GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.5f, Screen.height * 0.175f, Screen.height * 0.175f), iconMoreGames, "label"))
			{
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Arcade+Team");
			}
			if (GUI.Button(new Rect(Screen.width * 0.875f, Screen.height * 0.3f, Screen.height * 0.175f, Screen.height * 0.175f), iconContinue, "label"))
			{
				Buttons.isPaused = false;
				Time.timeScale = 1f;
				HideMenuBG();
			}
			if (GUI.Button(new Rect(Screen.width * 0.875f, Screen.height * 0.5f, Screen.height * 0.175f, Screen.height * 0.175f), iconRestart, "label"))
			{
				buttons.ResetGame();
			}
			if (GUI.Button(new Rect(Screen.width * 0.875f, Screen.height * 0.7f, Screen.height * 0.175f, Screen.height * 0.175f), iconQuit, "label"))
			{
				SceneManager.LoadScene(0);
			}
		}
		// Shows the mute icon while sound is on and the audio icon while muted. The else branch
		// calls GUI.Button only when an overlay is up, because && short-circuits.
		if ((Humans.gameOver || Buttons.isPaused) && !SoundController.muted)
		{
			if (GUI.Button(new Rect(Screen.width * 0.9f, Screen.height * 0.05f, Screen.width * 0.075f, Screen.width * 0.075f), iconMute, "label"))
			{
				SoundController.muteAudio();
			}
		}
		else if ((Humans.gameOver || Buttons.isPaused) && GUI.Button(new Rect(Screen.width * 0.9f, Screen.height * 0.05f, Screen.width * 0.075f, Screen.width * 0.075f), iconAudio, "label"))
		{
			SoundController.unmuteAudio();
		}
	}

	/// <summary>
	/// Turns on the three backdrop renderers and hides the lives and score HUD texts; HideMenuBG
	/// reverses each step.
	/// </summary>
	public virtual void ShowMenuBG()
	{
		menuBack.GetComponent<Renderer>().enabled = true;
		menuLeft.GetComponent<Renderer>().enabled = true;
		menuRight.GetComponent<Renderer>().enabled = true;
		livesText.GetComponent<GUIText>().enabled = false;
		scoreText.GetComponent<GUIText>().enabled = false;
		menuBGShowing = true;
	}

	public virtual void HideMenuBG()
	{
		menuBack.GetComponent<Renderer>().enabled = false;
		menuLeft.GetComponent<Renderer>().enabled = false;
		menuRight.GetComponent<Renderer>().enabled = false;
		livesText.GetComponent<GUIText>().enabled = true;
		scoreText.GetComponent<GUIText>().enabled = true;
		menuBGShowing = false;
	}

	/// <summary>
	/// A missing key reads as 0, so the first positive score counts as a new best. Example: with
	/// 500 stored, a score of 700 sets newTopScore and stores 700, while 300 leaves 500.
	/// </summary>
	public virtual void AddScore(int score)
	{
		if (PlayerPrefs.GetInt(scoreKey) < score)
		{
			newTopScore = true;
		}
		newScore = score;
		if (PlayerPrefs.HasKey(scoreKey))
		{
			if (PlayerPrefs.GetInt(scoreKey) < newScore)
			{
				PlayerPrefs.SetInt(scoreKey, newScore);
			}
		}
		else
		{
			// The first score for this key is stored whatever its value, even 0.
			PlayerPrefs.SetInt(scoreKey, newScore);
			newScore = 0;
		}
		UpdateHScore();
	}

	/// <summary>
	/// Reads the best back from PlayerPrefs so localTopScore matches the stored value, builds the
	/// game-over line, then clears newTopScore for the next game.
	/// </summary>
	public virtual void UpdateHScore()
	{
		localTopScore = PlayerPrefs.GetInt(scoreKey);
		if (newTopScore)
		{
			topScoreText = "YOUR NEW BEST : " + localTopScore.ToString();
		}
		else
		{
			topScoreText = "YOUR BEST : " + localTopScore.ToString();
		}
		newTopScore = false;
	}

	/// <summary>
	/// Builds the whole URL before its first yield, so it uses formName and localTopScore as they
	/// are at game over, signed the same way as postScore.
	/// </summary>
	public virtual IEnumerator UploadStats()
	{
		string name = formName;
		int score = Scoreboard.score;
		string hash = md5functions.Md5Sum(name + score + secretKey);
		// Stays null for any other mode, and string concatenation then leaves gametype empty.
		string gameTypeForDB = null;
		if (Buttons.gameType == "GAME A")
		{
			gameTypeForDB = "A";
		}
		else if (Buttons.gameType == "GAME B")
		{
			gameTypeForDB = "B";
		}
		string stat_url = statUrl + "name=" + WWW.EscapeURL(name) + "&score=" + score + "&top=" + localTopScore + "&waves=" + wavesPassed + "&gametype=" + gameTypeForDB + "&hash=" + hash;
		// Logs the full request URL, hash included.
		print(stat_url);
		WWW hs_post = new WWW(stat_url);
		yield return hs_post;
		if (!string.IsNullOrEmpty(hs_post.error))
		{
			print("There was an error posting your stats:\n " + hs_post.error);
		}
		else
		{
			print("SUCCESS");
		}
	}
}
