/*
 * Runs the in-game pause and game-over menus with immediate-mode GUI, and exchanges scores and
 * play statistics with a web server. Start resets the public static counters and flags, then
 * scales the skin's fonts to the screen. Update pauses on the menu or escape key by setting the
 * time scale to zero, and OnGUI draws whichever menu fits ZombieAnimation.gameOver and isPaused.
 * On the first game-over pass it saves the local best to PlayerPrefs and uploads stats. Submitting
 * a score runs postScore, then getScores, then getRank, and each coroutine writes a string field
 * that OnGUI draws on later passes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text.RegularExpressions;

[System.Serializable]
public class GUIController : MonoBehaviour 
{
	/// <summary>
	/// Added after the name and score before hashing, in both postScore and UploadStats.
	/// </summary>
	private string secretKey = "YOUR_SECRET_KEY";
	private string addScoreUrl = "http://scores.example/zff_arcade_db/addscore.php?";
	private string highscoreUrl = "http://scores.example/zff_arcade_db/display.php";
	private string rankscoreUrl = "http://scores.example/zff_arcade_db/rankget.php?";
	private string statUrl = "http://scores.example/zff_arcade_db/savestats.php?";
	/// <summary>
	/// Holds the server's high-score text, or a loading or error message, for the score panel.
	/// </summary>
	private string serverHighScores;
	private string scoreRanking;
	private string formName = string.Empty;
	/// <summary>
	/// Static, so it keeps its value across scene loads until Start clears it.
	/// </summary>
	public static bool submitted;
	private bool submitting;
	private string textToShow;
	
	public Texture2D iconSubmit = null;
	public GUISkin menuSkin = null;
	
	int menuSkinLabelSize = 26;
	int menuSkinHeadingSize = 42;
	int menuSkinGameInfoSize = 26;
	int menuSkinTextAreaLabelSize = 20;
	int menuSkinRankTextSize = 30;
	int menuSkinPowerUpTextSize = 30;
	int menuSkinButtonLabelTextSize = 24;
	
	float screenPPIMultiplier;
	
	public Texture2D iconRestart = null;
	public Texture2D iconQuit = null;
	public Texture2D iconScores = null;
	public Texture2D iconContinue = null;
	public Texture2D iconMoreGames = null;
	public Texture2D iconFacebook = null;
	
	bool showingHighScores;
	bool menuBGShowing;
	
	public GameObject menuBack;
	public GameObject menuLeft;
	public GameObject menuRight;
	
	public GUIText scoreText;
	
	public Texture2D iconAudio;
	public Texture2D iconMute;
	
	private string playerPrefName;
	/// <summary>
	/// PlayerPrefs key for the local best score, read and written by AddScore and UpdateHScore.
	/// </summary>
	private string scoreKey = "arcade-highscore";
	private int newScore;
	private int oldScore;
	public static int localTopScore;
	bool newTopScore;
	private string topScoreText;
	
	public static NetworkReachability internetReachability;
	public static bool isConnectedToInternet;

	
	public static bool isPaused;
	
	/// <summary>
	/// Counters shown on the game-over screen and sent by UploadStats; Start zeroes them on each
	/// scene load because statics outlive the scene.
	/// </summary>
	public static int eatenHumans;
	public static int escapedHumans;
	public static int escapedSpecialHumans;
	public static int dodgedFlamers;
	public static int shotHumans;
	
	/// <summary>
	/// Runs as a coroutine, so the steps after the yield happen one frame later.
	/// </summary>
	IEnumerator Start () 
	{
		isPaused = false;
		
		submitted = false;
		submitting = false;
		showingHighScores = false;
		menuBGShowing = false;
		newTopScore = false;
		isConnectedToInternet = false;
		
		// The time scale is global and stays at zero if the game was paused before a reload, so it
		// is set back to 1 here.
		Time.timeScale = 1;
		
		eatenHumans = 0;
		escapedHumans = 0;
		escapedSpecialHumans = 0;
		dodgedFlamers = 0;
		shotHumans = 0;
		
		// Screen.dpi is 0 when the density is unknown, which sends control to the width-based
		// branches. For example, a 434 dpi screen gives a multiplier of 2, so the 26-point label
		// becomes 52.
		screenPPIMultiplier = Screen.dpi / 217;
		if(screenPPIMultiplier > 0)
		{
			// Assumes menuSkin has at least six custom styles, indexed 0 to 5.
			menuSkin.label.fontSize = (int)(menuSkinLabelSize * screenPPIMultiplier);
			menuSkin.customStyles[0].fontSize = (int)(menuSkinHeadingSize * screenPPIMultiplier);
			menuSkin.customStyles[1].fontSize = (int)(menuSkinGameInfoSize * screenPPIMultiplier);
			menuSkin.customStyles[2].fontSize = (int)(menuSkinTextAreaLabelSize * screenPPIMultiplier);
			menuSkin.customStyles[3].fontSize = (int)(menuSkinRankTextSize * screenPPIMultiplier);
			menuSkin.customStyles[4].fontSize = (int)(menuSkinPowerUpTextSize * screenPPIMultiplier);
			menuSkin.customStyles[5].fontSize = (int)(menuSkinButtonLabelTextSize * screenPPIMultiplier);
		}
		else if(Screen.width < 480)
		{
			// Narrow screens scale by 0.75, so the 26-point label becomes 19 after truncation.
			menuSkin.label.fontSize = (int)(menuSkinLabelSize * 0.75f);
			menuSkin.customStyles[0].fontSize = (int)(menuSkinHeadingSize * 0.75f);
			menuSkin.customStyles[1].fontSize = (int)(menuSkinGameInfoSize * 0.75f);
			menuSkin.customStyles[2].fontSize = (int)(menuSkinTextAreaLabelSize * 0.75f);
			menuSkin.customStyles[3].fontSize = (int)(menuSkinRankTextSize * 0.75f);
			menuSkin.customStyles[4].fontSize = (int)(menuSkinPowerUpTextSize * 0.75f);
			menuSkin.customStyles[5].fontSize = (int)(menuSkinButtonLabelTextSize * 0.75f);
		}
		else if(Screen.width >= 1080)
		{
			// Screens 1080 or more pixels wide scale by 1.75, so the 26-point label becomes 45.
			menuSkin.label.fontSize = (int)(menuSkinLabelSize * 1.75f);
			menuSkin.customStyles[0].fontSize = (int)(menuSkinHeadingSize * 1.75f);
			menuSkin.customStyles[1].fontSize = (int)(menuSkinGameInfoSize * 1.75f);
			menuSkin.customStyles[2].fontSize = (int)(menuSkinTextAreaLabelSize * 1.75f);
			menuSkin.customStyles[3].fontSize = (int)(menuSkinRankTextSize * 1.75f);
			menuSkin.customStyles[4].fontSize = (int)(menuSkinPowerUpTextSize * 1.75f);
			menuSkin.customStyles[5].fontSize = (int)(menuSkinButtonLabelTextSize * 1.75f);
		}
		else
		{
			menuSkin.label.fontSize = menuSkinLabelSize;
			menuSkin.customStyles[0].fontSize = menuSkinHeadingSize;
			menuSkin.customStyles[1].fontSize = menuSkinGameInfoSize;
			menuSkin.customStyles[2].fontSize = menuSkinTextAreaLabelSize;
			menuSkin.customStyles[3].fontSize = menuSkinRankTextSize;
			menuSkin.customStyles[4].fontSize = menuSkinPowerUpTextSize;
			menuSkin.customStyles[5].fontSize = menuSkinButtonLabelTextSize;
		}
		
		submitted = false;
		submitting = false;
		// Default name, which GetName replaces if a name was saved before.
		formName = "Player";
		
		yield return null;
		GetName();
		
		// CheckInternetConnection can only set the flag to true, so it is cleared first.
		isConnectedToInternet = false;
		CheckInternetConnection();
		
	}
	
	void Update () 
	{
		// The menu key pauses only during play and never unpauses.
		if(Input.GetKeyUp(KeyCode.Menu) && ZombieAnimation.gameOver == false)
		{
			Time.timeScale = 0;
			isPaused = true;
			ShowMenuBG();
		}
		// Escape pauses during play; if the game is over or already paused, it quits the
		// application.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(ZombieAnimation.gameOver == true)
			{
				Application.Quit();	
			}
			else
			{
				if(isPaused == false)
				{
					Time.timeScale = 0;
					isPaused = true;
					ShowMenuBG();
				}
				else
				{
					Application.Quit();	
				}
				
			}
		}
	}
	
	/// <summary>
	/// Sets the flag when either carrier data or a local network is reachable, and never sets it to
	/// false.
	/// </summary>
	public static void CheckInternetConnection()
	{
		if(Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
		{
			isConnectedToInternet = true;
		}
	}
	
	
	//------------------------- High Score Code -------------------------------//
	
	public virtual void GetName()
	{
		
		// Without a saved name, formName keeps its current value.
		if(PlayerPrefs.HasKey("highscorename"))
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
	
	public virtual IEnumerator postScore(string name, int score)
	{
		// The server receives this digest of name, score and key, joined as a string, in the hash
		// parameter.
		string hash = md5functions.Md5Sum("" + name + score + secretKey);
		string highscore_url = addScoreUrl + "name=" + WWW.EscapeURL(name) + "&score=" + score + "&hash=" + hash;
		
		WWW hs_post = new WWW (highscore_url);
		yield return hs_post; 
		// On failure, submitting goes back to false so the name field and submit button show
		// again.
		if (!string.IsNullOrEmpty(hs_post.error))
		{
			print ("There was an error posting your high score:\n " + hs_post.error);
			submitting = false;
			textToShow = "Sorry, there was an error posting your high score\n\n The server may be down\n Please try again later";
		}
		else
		{
			// Moves on to fetch the table, which then asks for the rank, so the three requests run
			// one after another.
			submitted = true;
			scoreRanking = "SUBMITTED, GETTING RANK";
			SetName();
			StartCoroutine(getScores());
		}
	}
	
	/// <summary>
	/// Runs after a successful post and each time the panel opens while connected; the message
	/// shows until the response arrives.
	/// </summary>
	public virtual IEnumerator getScores()
	{
		serverHighScores = "Loading high scores";
		
		WWW hs_get = new WWW (highscoreUrl);
		yield return hs_get;
		if (!string.IsNullOrEmpty(hs_get.error))
		{
			print("There was an error getting the high score:\n " + hs_get.error);
			textToShow = "Sorry, there appears to be a network error \n\n The server may be down\n Please try again later";
			serverHighScores = textToShow;
		}
		else
		{
			serverHighScores = hs_get.text;
		}
		
		yield return null;
		scoreRanking = "SUBMITTED, GETTING RANK";
		yield return null;
		// Asks for the rank under formName, the name the submit button sent.
		StartCoroutine(getRank(formName));
	}
	
	public virtual IEnumerator getRank(string name)
	{
		// Uses the name as given, with no URL escaping.
		string rankscore_url = "" + rankscoreUrl + "name=" + name;
		WWW hs_get = new WWW (rankscore_url);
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

	
	//-------------------------------------------------------------------------//

	void OnGUI () 
	{
		// OnGUI can run more than once per frame, so each branch below checks state and does not
		// count calls.
		bool gameOver = ZombieAnimation.gameOver;
		
		GUI.skin = menuSkin;
		
		if(gameOver == true)
		{			
			// ShowMenuBG sets menuBGShowing, so saving the best score and uploading stats happen
			// once per game over, and only if the background was not already showing.
			if(menuBGShowing == false)
			{
				AddScore(Scoreboard.score);
				StartCoroutine(UploadStats());
				ShowMenuBG();
			}
			
			if(showingHighScores == false)
			{
				
				GUI.Label(new Rect(Screen.width * 0.0f, Screen.height * 0.07f, Screen.width * 1f, Screen.height * 0.1f), "GAME OVER", "Heading");
				
				// The denominator adds eaten, escaped and special escaped humans: 8 eaten, 3
				// escaped and 1 special shows "8/12".
				GUI.Label(new Rect((Screen.width * 0.1f), (Screen.height * 0.3f), Screen.width * 0.3f, Screen.height * 0.6f), "YOUR SCORE: " + Scoreboard.score + "\n\n" + topScoreText + "\n\nHUMANS EATEN: " + eatenHumans + "/" + (escapedHumans + eatenHumans + escapedSpecialHumans) + "\n\nFLAMERS DODGED: " + dodgedFlamers + "\n\nHUMANS SHOT: " + shotHumans, "Game Info");
			
				if(GUI.Button (new Rect(Screen.width * 0.62f, Screen.height * 0.575f, Screen.width * 0.25f, Screen.height * 0.1f), "RETRY", "Button Label"))
				{
					RestartGame();
				}

				if(GUI.Button(new Rect(Screen.width * 0.62f, Screen.height * 0.76f, Screen.width * 0.25f, Screen.height * 0.1f), "MAIN MENU", "Button Label"))
				{
					SceneManager.LoadScene(0);	
				}
			
			}
			// The icon buttons use the screen height for both sides, which keeps them square.
			if(GUI.Button (new Rect(Screen.width * 0.875f, Screen.height * 0.3f, Screen.height * 0.175f, Screen.height * 0.175f), iconScores, "label"))
			{
				// Shows or hides the panel; over the not-connected text it stays and checks again.
				showingHighScores = !showingHighScores || !isConnectedToInternet;
				// The status is checked again after the toggle, so the fetch below uses the
				// current state.
				CheckInternetConnection();
				if(showingHighScores && isConnectedToInternet)
				{
					StartCoroutine(getScores());
				}
			}
			if(GUI.Button (new Rect(Screen.width * 0.875f, Screen.height * 0.5f, Screen.height * 0.175f, Screen.height * 0.175f), iconRestart, "label"))
			{
				RestartGame();
			}

			if(GUI.Button(new Rect(Screen.width * 0.875f, Screen.height * 0.70f, Screen.height * 0.175f, Screen.height * 0.175f), iconQuit, "label"))
			{
				SceneManager.LoadScene(0);	
			}
			
			if(showingHighScores == true)
			{
				GUI.Label(new Rect(Screen.width * 0.0f, Screen.height * 0.07f, Screen.width * 1f, Screen.height * 0.1f), "TOP 10 - ARCADE", "Heading");
			}
			
			if(showingHighScores == true && isConnectedToInternet == false)
			{
				GUI.Label(new Rect((Screen.width * 0.1f), (Screen.height * 0.3f), Screen.width * 0.4f, Screen.height * 0.6f), "You aren't connected to the internet...\n\n Please check your connection,\n then hit the highscore button to try again", "Text Area Label");
			}
			
			// The submit form shows only while the panel is open, nothing has been submitted yet,
			// and the device is online.
			if(showingHighScores == true && submitted == false && isConnectedToInternet == true)
			{
				
				//submit section
				if(submitting == false)
				{
					GUI.Label(new Rect((Screen.width * 0.1f), Screen.height * 0.91f, Screen.width * 0.35f, Screen.height * 0.09f), "SCORE: " + Scoreboard.score);
					
					GUI.Label(new Rect((Screen.width * 0.35f), Screen.height * 0.91f, Screen.width * 0.2f, Screen.height * 0.09f), "NAME:");
					// The field holds at most 15 characters.
					formName = GUI.TextField(new Rect(Screen.width * 0.48f, Screen.height * 0.91f, Screen.width * 0.27f, Screen.height * 0.07f), formName, 15);
					// Strips everything but ASCII letters and digits on every pass, so typing
					// "Ann-1!" leaves "Ann1".
					formName = Regex.Replace(formName, "[^a-zA-Z0-9]",string.Empty);
					
					if(GUI.Button (new Rect(Screen.width * 0.76f, Screen.height * 0.9f, Screen.height * 0.09f, Screen.height * 0.09f), iconSubmit, "label"))
					{
					
						// Setting submitting swaps the form for the wait label until postScore
						// ends.
						StartCoroutine(postScore(formName, Scoreboard.score));
						SetName();
						submitting = true;
					}
				}
				else
				{
					GUI.Label(new Rect(Screen.width * 0.0f, Screen.height * 0.91f, Screen.width * 1f, Screen.height * 0.1f), "PLEASE WAIT", "Rank Text");
					
				}
				
				//Text area
				GUI.Label(new Rect((Screen.width * 0.1f), (Screen.height * 0.3f), Screen.width * 0.4f, Screen.height * 0.6f), serverHighScores, "Text Area Label");
			}
			// After a submission, the rank and table stay on screen even when the panel toggle is
			// off.
			if(submitted == true)
			{
			
				GUI.Label(new Rect(Screen.width * 0f, Screen.height * 0.91f, Screen.width * 1f, Screen.height * 0.1f), scoreRanking, "Rank Text");
				
				//Text area
				GUI.Label(new Rect((Screen.width * 0.1f), (Screen.height * 0.3f), Screen.width * 0.4f, Screen.height * 0.6f), serverHighScores, "Text Area Label");
			}
			
		}
		
		
		// The pause menu shows only during play; CONTINUE and its icon both restore the time scale
		// and hide the background.
		if(gameOver == false && isPaused == true)
		{
			GUI.Label(new Rect(Screen.width * 0.0f, Screen.height * 0.07f, Screen.width * 1f, Screen.height * 0.1f), "PAUSED", "Heading");
			if(GUI.Button (new Rect(Screen.width * 0.2f, Screen.height * 0.355f, Screen.width * 0.2f, Screen.height * 0.1f), "LIKE US ON FACEBOOK", "Button Label"))
			{
				Application.OpenURL("https://www.facebook.com/examplegames");
			}
			
			if(GUI.Button (new Rect(Screen.width * 0.2f, Screen.height * 0.55f, Screen.width * 0.2f, Screen.height * 0.1f), "MORE GAMES", "Button Label"))
			{
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games");
			}
			
			
			if(GUI.Button(new Rect(Screen.width * 0.67f, Screen.height * 0.39f, Screen.width * 0.2f, Screen.height * 0.1f), "CONTINUE", "Button Label"))
			{
				isPaused = false;
				Time.timeScale = 1;
				HideMenuBG();
			}
			
			if(GUI.Button(new Rect(Screen.width * 0.67f, Screen.height * 0.575f, Screen.width * 0.2f, Screen.height * 0.1f), "RETRY", "Button Label"))
			{
				RestartGame();
			}
			
			if(GUI.Button(new Rect(Screen.width * 0.67f, Screen.height * 0.76f, Screen.width * 0.2f, Screen.height * 0.1f), "MAIN MENU", "Button Label"))
			{
				SceneManager.LoadScene(0);	
			}
			

			if(GUI.Button (new Rect(Screen.width * 0.05f, Screen.height * 0.3f, Screen.height * 0.175f, Screen.height * 0.175f), iconFacebook, "label"))
			{
				Application.OpenURL("https://www.facebook.com/examplegames");
			}

			if(GUI.Button (new Rect(Screen.width * 0.05f, Screen.height * 0.5f, Screen.height * 0.175f, Screen.height * 0.175f), iconMoreGames, "label"))
			{
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games");
			}
			
			
			if(GUI.Button (new Rect(Screen.width * 0.875f, Screen.height * 0.3f, Screen.height * 0.175f, Screen.height * 0.175f), iconContinue, "label"))
			{
				isPaused = false;
				Time.timeScale = 1;
				HideMenuBG();
			}
			
			if(GUI.Button (new Rect(Screen.width * 0.875f, Screen.height * 0.5f, Screen.height * 0.175f, Screen.height * 0.175f), iconRestart, "label"))
			{
				RestartGame();
			}

			if(GUI.Button(new Rect(Screen.width * 0.875f, Screen.height * 0.70f, Screen.height * 0.175f, Screen.height * 0.175f), iconQuit, "label"))
			{
				SceneManager.LoadScene(0);	
			}
		}

		// Shows the mute icon while sound is on and the audio icon while muted, so each click
		// flips the state.
		if(gameOver == true || isPaused == true)
		{
			
			if(SoundController.muted == false)
			{
				if(GUI.Button (new Rect(Screen.width * 0.9f, Screen.height * 0.05f, Screen.width * 0.075f, Screen.width * 0.075f), iconMute, "label"))
				{
					SoundController.muteAudio();
				}
			}
			else
			{
				if(GUI.Button (new Rect(Screen.width * 0.9f, Screen.height * 0.05f, Screen.width * 0.075f, Screen.width * 0.075f), iconAudio, "label"))
				{
					SoundController.unmuteAudio();
				}
			}
		}
		
	}
	
	/// <summary>
	/// Reloads scene 1, and Start then resets the static state.
	/// </summary>
	public virtual void RestartGame()
	{
		SceneManager.LoadScene(1);
	}
	
	/// <summary>
	/// Switches on the three menu renderers, hides the in-game score text and sets menuBGShowing,
	/// which the game-over branch of OnGUI checks.
	/// </summary>
	public virtual void ShowMenuBG()
	{
		menuBack.GetComponent<Renderer>().enabled = true;
		menuLeft.GetComponent<Renderer>().enabled = true;
		menuRight.GetComponent<Renderer>().enabled = true;
		scoreText.GetComponent<GUIText>().enabled = false;
		menuBGShowing = true;
	}
	
	/// <summary>
	/// Undoes ShowMenuBG, showing the score text again.
	/// </summary>
	public virtual void HideMenuBG()
	{
		menuBack.GetComponent<Renderer>().enabled = false;
		menuLeft.GetComponent<Renderer>().enabled = false;
		menuRight.GetComponent<Renderer>().enabled = false;
		scoreText.GetComponent<GUIText>().enabled = true;
		menuBGShowing = false;
	}
	
	//-------------------- New High Score tracking --------------------//
	
	public virtual void AddScore(int score)
	{
		// GetInt returns 0 for a missing key, so any positive first score counts as a new best.
		if(PlayerPrefs.GetInt (scoreKey) < score)
		{
			newTopScore = true;
		}
		
		newScore = score;
		
		// Writes only when the score beats the stored one: with 120 stored, a score of 150 stores
		// 150 and shows "YOUR NEW BEST: 150".
		if (PlayerPrefs.HasKey(scoreKey))
		{
			if (PlayerPrefs.GetInt (scoreKey) < newScore)
			{
				PlayerPrefs.SetInt (scoreKey, newScore);
			}
		}
		else
		{
			PlayerPrefs.SetInt (scoreKey, newScore);
			newScore = 0;
		}
		
		UpdateHScore();
	}
	
	/// <summary>
	/// Reads the stored best back into the static localTopScore and builds the line shown on the
	/// game-over screen.
	/// </summary>
	public virtual void UpdateHScore()
	{
		localTopScore = PlayerPrefs.GetInt (scoreKey);
		if(newTopScore == true)
		{
			topScoreText = "YOUR NEW BEST: " + localTopScore.ToString();
		}
		else
		{
			topScoreText = "YOUR BEST: " + localTopScore.ToString();
			
		}
		// Cleared so that the next AddScore call decides again from its own score.
		newTopScore = false;
	}
	
	//-------------------- Post Stats --------------------//
	
	public virtual IEnumerator UploadStats()
	{
		// Uses the name at game over, which is the saved name or "Player".
		string name = formName;
		int score = Scoreboard.score;
		
		
		string hash = md5functions.Md5Sum("" + name + score + secretKey);
		// The top value comes from AddScore, which OnGUI calls just before this coroutine starts;
		// the hash follows the same scheme as postScore.
		string stat_url = statUrl + "name=" + WWW.EscapeURL(name) + "&score=" + score + "&top=" + localTopScore + "&eaten=" + eatenHumans + "&possible=" + (escapedHumans + eatenHumans + escapedSpecialHumans) + "&dodged=" + dodgedFlamers + "&shot=" + shotHumans + "&hash=" + hash;
		
		WWW hs_post = new WWW (stat_url);
		yield return hs_post; 
		if (!string.IsNullOrEmpty(hs_post.error))
		{
			print ("There was an error posting your stats:\n " + hs_post.error);
		}
		else
		{
			print ("SUCCESS");
		}
	}
	
	
}
