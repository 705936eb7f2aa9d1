/*
 * Handles the player's input and on-screen controls for a game where a zombie sprite moves between
 * rows. Arrow keys and two GUI buttons step the zombie one unit up or down, while Menu and Escape
 * pause the game or quit it. OnGUI also draws a reset button and two game buttons; each game
 * button writes its own speed values into Humans statics and then calls StartGameAll, which resets
 * the Scoreboard and Humans round state. Start must run before Update and OnGUI, because
 * zombieTransform and hsController are only assigned there.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

[Serializable]
public class Buttons : MonoBehaviour {
	[NonSerialized]
	public static Buttons buttons;

	// The button textures.
	public Texture2D btnUp;
	public Texture2D btnDown;
	public Texture2D btnReset;
	public Texture2D textureACL;
	public Texture2D btnGame;
	public GUISkin buttonSkin;
	int buttonSkinLabelSize;
	float screenPPIMultiplier;

	// The Zombie Sprite.
	public GameObject zombie;
	public Transform zombieTransform;

	// The type of game.
	[NonSerialized]
	public static string gameType = "";

	// Boolean, optional to enforce one game type per game.
	bool gameStarted; 

	// The Controller.
	HSController hsController;

	// Determines if the game is paused.
	[NonSerialized]
	public static bool isPaused;

	// Audio Clip
	public AudioClip startUp;

	public void Start () {
		buttonSkinLabelSize = 12;
		gameStarted = false;
		isPaused = false;
		// Unity reports Screen.dpi as 0 when it is unknown, which makes the multiplier 0 and falls
		// through to the width-based sizes. For example, a dpi of 434 gives a multiplier of 2 and
		// a font size of 24.
		screenPPIMultiplier = Screen.dpi / 217;
		if(screenPPIMultiplier > 0)
			buttonSkin.label.fontSize = (int)(buttonSkinLabelSize * screenPPIMultiplier);
		else if(Screen.width < 480)
			buttonSkin.label.fontSize = (int)(buttonSkinLabelSize * 0.75f);
		else if(Screen.width >= 1080)
			buttonSkin.label.fontSize = (int)(buttonSkinLabelSize * 1.75f);
		else
			buttonSkin.label.fontSize = buttonSkinLabelSize;

		zombieTransform = zombie.transform;

		isPaused = false;
		hsController = (HSController) GameObject.Find("ScriptHolder").GetComponent(typeof(HSController));
	}

	public void Update () {
		if(Input.GetKeyUp(KeyCode.UpArrow))	{
			// A step is allowed only while y is below 6.5 and the player is alive, and the test
			// uses the position before the step, so a zombie at 5.5 moves to 6.5 and then stops.
			if(zombieTransform.position.y >= 6.5f || Humans.playerDead)	{
				// Do Nothing.
			}
			else	{
				Vector3 position = zombieTransform.position;
				position.y += 1;
				zombieTransform.position = position;
			}
		}
		if(Input.GetKeyUp(KeyCode.DownArrow))	{
			if(zombieTransform.position.y <= 3.5f || Humans.playerDead)	{
				// Do Nothing.
			}
			else	{
				Vector3 position = zombieTransform.position;
				position.y -= 1;
				zombieTransform.position = position;
			}
		}
		// Time.timeScale = 0 freezes time-scaled movement until HSController's CONTINUE sets it
		// back.
		if(Input.GetKeyUp(KeyCode.Menu) && !Humans.gameOver) {
			Time.timeScale = 0;
			isPaused = true;
			hsController.ShowMenuBG();
		}
		// When the game is over, Escape quits. During play, the first press pauses the game, and a
		// second press while paused quits.
		if(Input.GetKeyUp(KeyCode.Escape))	{	
			if (Humans.gameOver) {
				Application.Quit();
			}
			else {
				if(isPaused == false){
					Time.timeScale = 0;
					isPaused = true;
					hsController.ShowMenuBG();
				}
				else {
					Application.Quit();
				}
			}
		}
	}

	public void OnGUI () {
		GUI.skin = buttonSkin;
		if(!Humans.gameOver && isPaused == false)	{
			// Create the buttons.
			if(GUI.Button(new Rect(Screen.width*0.01425f, Screen.height*0.5f, Screen.width*0.125f, Screen.width*0.125f), btnDown, "label")) {
				if(zombieTransform.position.y <= 3.5f || Humans.playerDead)	{
					// Do Nothing.
				}
				else	{
					Vector3 position = zombieTransform.position;
					position.y -= 1;
					zombieTransform.position = position;
				}
			}
			if(GUI.Button(new Rect(Screen.width*0.865f, Screen.height*0.5f, Screen.width*0.125f, Screen.width*0.125f), btnUp, "label")) {
				if(zombieTransform.position.y >= 6.5f || Humans.playerDead)	{
					// Do Nothing.
				}
				else	{
					Vector3 position = zombieTransform.position;
					position.y += 1;
					zombieTransform.position = position;
				}
			}
			GUI.Label(new Rect(Screen.width*0.25f, Screen.height*0.755f, Screen.width*0.05f, Screen.width*0.05f), textureACL);
			if(GUI.Button(new Rect(Screen.width*0.25f, Screen.height*0.865f, Screen.width*0.05f, Screen.width*0.05f), btnReset, "label")) {
				ResetGame();
			}
			GUI.Label(new Rect(Screen.width*0.6f, Screen.height*0.77f, Screen.width*0.0775f, Screen.width*0.05f), "GAME A");
			if(GUI.Button(new Rect(Screen.width*0.6f, Screen.height*0.85f, Screen.width*0.0775f, Screen.width*0.0775f), btnGame, "label")) {
				// gameStarted stays true after either game starts, so the other game can't be
				// chosen until the scene reloads and Start clears the flag.
				if(!gameStarted)	{
					StartGameA();
				}
			}
			GUI.Label(new Rect(Screen.width*0.7f, Screen.height*0.77f, Screen.width*0.0775f, Screen.width*0.05f), "GAME B");
			if(GUI.Button(new Rect(Screen.width*0.7f, Screen.height*0.85f, Screen.width*0.0775f, Screen.width*0.0775f), btnGame, "label")) {
				if(!gameStarted)	{
					StartGameB();
				}
			}
		}
	}

	public void ResetGame () {
		// Reloading scene build index 2 runs Start again, which resets the pause flag and
		// gameStarted.
		SceneManager.LoadScene (2);
	}
	
	public void StartGameA () {
		gameType = "GAME A";
		Humans.speedMultiplier = 1;
		Humans.speedIncrement = 0.025f;
		Humans.speedIncrement2 = 0.0025f;
		Humans.maxSpeed = 0.7f;
		Humans.maxSpeed2 = 0.5f;
		StartGameAll();
	}
	
	public void StartGameB () {
		gameType = "GAME B";
		Humans.speedMultiplier = 0.5f;
		Humans.speedIncrement = 0.01f;
		Humans.speedIncrement2 = 0.005f;
		Humans.maxSpeed = 0.45f;
		Humans.maxSpeed2 = 0.40f;
		StartGameAll();
	}
	
	public void StartGameAll () {
		AudioSource.PlayClipAtPoint(startUp, transform.position);

		Scoreboard.lives = 3;
		Scoreboard.score = 0;
		Scoreboard.amount = 0;
		Humans.gameSpeed = 0;
		// Clearing playerDead unlocks zombie movement again, for both the keys and the buttons.
		Humans.playerDead = false;
		gameStarted = true;
	}
}
