/*
 * Draws the main menu with immediate-mode GUI: a logo, two buttons that load scenes by build
 * index, a help button, a button that opens a web page, and a mute toggle that uses
 * SoundController's static flag and methods. Start resets the view flags and scales three custom
 * skin font sizes, using the dpi rule, or width bands when dpi gives zero. The loading and
 * helpScreen flags then choose one of three views in each OnGUI call: menu buttons, a loading
 * label, or a help pager. helpScreenNumber steps through eight pages.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class Menu : MonoBehaviour {
	//Textures
	public Texture2D logo;
	public Texture2D iconArcade;
	public Texture2D iconHelp;
	public Texture2D iconClassic;
	public Texture2D iconMore;
	public Texture2D iconAudio;
	public Texture2D iconMute;
	
	public AudioClip unmutedSound; // for playing the sound to say sound is on, this plays the sound if the unmute button is hit
	
	private bool loading; //is a level loading
	
	public GUISkin mainMenuSkin;
	public GUISkin helpSkin;
	private bool helpScreen; //is help screen showing
	private int helpScreenNumber; //which help screen is showing
	
	/// <summary>
	/// These base font sizes are written into helpSkin.customStyles[0] and [1] and
	/// mainMenuSkin.customStyles[0], so each skin needs that many custom styles or Start throws.
	/// </summary>
	private int helpSkinHeadingSize = 42;
	private int helpSkinGameInfoSize = 26;
	private int mainMenuSkinLoadingLabelSize = 50;
	
	/// <summary>
	/// Holds Screen.dpi divided by 217, which is zero when dpi reads as zero.
	/// </summary>
	private float screenPPIMultiplier;
	

	public Texture2D iconQuit;
	public Texture2D iconBack;
	public Texture2D iconNext;
	/// <summary>
	/// help01 to help08 are drawn on help pages 1 to 8, one image per page.
	/// </summary>
	public Texture2D help01;
	public Texture2D help02;
	public Texture2D help03;
	public Texture2D help04;
	public Texture2D help05;
	public Texture2D help06;
	public Texture2D help07;
	public Texture2D help08;



	/// <summary>
	/// Starts on the button view, with help set to page 1 for its first opening.
	/// </summary>
	public virtual void Start () {
		loading = false;
		helpScreen = false;
		helpScreenNumber = 1;
		
		// For example, a dpi of 326 gives about 1.5, so the heading becomes 63, the game info 39
		// and the loading label 75.
		screenPPIMultiplier = Screen.dpi / 217;

		// With a positive multiplier all three styles scale by it; otherwise widths under 480 use
		// 0.75x, 1080 and wider use 1.75x, and anything between keeps the base sizes.
		if (screenPPIMultiplier > 0) {
			helpSkin.customStyles[0].fontSize = (int)(helpSkinHeadingSize * screenPPIMultiplier);
			helpSkin.customStyles[1].fontSize = (int)(helpSkinGameInfoSize * screenPPIMultiplier);
			mainMenuSkin.customStyles[0].fontSize = (int)(mainMenuSkinLoadingLabelSize * screenPPIMultiplier);
		} else {
			if (Screen.width < 480) {
				helpSkin.customStyles[0].fontSize = (int)(helpSkinHeadingSize * 0.75f);
				helpSkin.customStyles[1].fontSize = (int)(helpSkinGameInfoSize * 0.75f);
				mainMenuSkin.customStyles[0].fontSize = (int)(mainMenuSkinLoadingLabelSize * 0.75f);
			} else {
				if (Screen.width >= 1080) {
					// For example, a width of 1440 gives 42*1.75=73.5, 26*1.75=45.5 and
					// 50*1.75=87.5, which truncate to 73, 45 and 87.
					helpSkin.customStyles[0].fontSize = (int)(helpSkinHeadingSize * 1.75f);
					helpSkin.customStyles[1].fontSize = (int)(helpSkinGameInfoSize * 1.75f);
					mainMenuSkin.customStyles[0].fontSize = (int)(mainMenuSkinLoadingLabelSize * 1.75f);
				} else {
					helpSkin.customStyles[0].fontSize = helpSkinHeadingSize;
					helpSkin.customStyles[1].fontSize = helpSkinGameInfoSize;
					mainMenuSkin.customStyles[0].fontSize = mainMenuSkinLoadingLabelSize;
				}
			}
		}
	}

	public virtual void OnGUI () {
		// Set at the start of each call so the logo and buttons use the main skin, because the
		// help branch changes GUI.skin later in the same call.
		GUI.skin = mainMenuSkin;

		// This check comes before the view branches, so Escape quits from the button, loading and
		// help views alike.
		if (Input.GetKeyUp(KeyCode.Escape)) {
			Application.Quit();
		}

		// The logo shows in the button and loading views but not in help, and its negative y puts
		// it slightly above the top edge.
		if (!helpScreen) {
			GUI.Label(new Rect(Screen.width * 0.1f, -Screen.height * 0.04f, Screen.width * 0.8f, Screen.width * 0.2f), logo, "label");
		} 
		
		if (!loading && !helpScreen) {
			// Button heights are given as fractions of width, so each icon keeps a fixed 2:1 shape
			// while y positions follow screen height.
			if (GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.3f, Screen.width * 0.4f, Screen.width * 0.2f), iconArcade, "label")) {
				// loading is set before LoadScene, so any GUI pass before the scene changes shows
				// the loading label instead of the buttons.
				loading = true;
				SceneManager.LoadScene(1);
			}

			if (GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.65f, Screen.width * 0.4f, Screen.width * 0.2f), iconHelp, "label")) {
				// helpScreenNumber is not reset here, so opening help again shows the last page
				// viewed.
				helpScreen = true;
			}

			if (GUI.Button(new Rect(Screen.width * 0.55f, Screen.height * 0.3f, Screen.width * 0.4f, Screen.width * 0.2f), iconClassic, "label")) {
				loading = true;
				SceneManager.LoadScene(2);
			}

			if (GUI.Button(new Rect(Screen.width * 0.55f, Screen.height * 0.65f, Screen.width * 0.4f, Screen.width * 0.2f), iconMore, "label")) {
				// Opens an external store page and leaves the menu state as it is.
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games");
			}

			//sound
			if (!SoundController.muted) {
				// The mute and audio buttons share one rect, and the icon shown stands for the
				// action a tap will take: iconMute while sound is on, iconAudio while muted.
				if( GUI.Button(new Rect(Screen.width * 0.9f, Screen.height * 0.05f, Screen.width * 0.075f, Screen.width * 0.075f), iconMute, "label")) {
					SoundController.muteAudio();
				}
			} else {
				if (GUI.Button(new Rect(Screen.width * 0.9f, Screen.height * 0.05f, Screen.width * 0.075f, Screen.width * 0.075f), iconAudio, "label")) {
					SoundController.unmuteAudio();
					// The clip plays after unmuteAudio has set the listener volume back to 1, so
					// it can be heard as confirmation.
					AudioSource.PlayClipAtPoint(unmutedSound, transform.position);
				}
			}		
		} else if (loading) {
			// The loading label fills the lower half of the screen, under the logo.
			GUI.Label(new Rect(Screen.width * 0, Screen.height * 0.5f, Screen.width * 1, Screen.height * 0.5f), "LOADING...", "LoadingLabel");
		} else if (helpScreen) {
			// The skin changes here, so the Heading and Game Info styles below come from helpSkin.
			GUI.skin = helpSkin;
			
			// The close button at top left leaves help from any page and keeps the page number.
			if (GUI.Button(new Rect(Screen.width * 0.1f, Screen.height * 0.05f, Screen.width * 0.075f, Screen.width * 0.075f), iconQuit, "label")) {
				helpScreen = false;
			}

			// Back is hidden on page 1 and next becomes a close button on page 8, so
			// helpScreenNumber stays between 1 and 8.
			if (helpScreenNumber > 1) {
				if (GUI.Button(new Rect(Screen.width * 0.1f, Screen.height * 0.8f, Screen.width * 0.075f, Screen.width * 0.075f), iconBack, "label")) {
					helpScreenNumber--;
				}
			}

			if (helpScreenNumber < 8) {
				if (GUI.Button(new Rect(Screen.width * 0.9f, Screen.height * 0.8f, Screen.width * 0.075f, Screen.width * 0.075f), iconNext, "label")) {
					helpScreenNumber++;
				}
			} else {
				if (GUI.Button(new Rect(Screen.width * 0.9f, Screen.height * 0.8f, Screen.width * 0.075f, Screen.width * 0.075f), iconQuit, "label")) {
					helpScreen = false;
				}
			}
				
			// Each page draws a centred heading, a text column on the left with double line breaks
			// for spacing, and its image on the right.
			if (helpScreenNumber == 1) {
				GUI.Label(new Rect(Screen.width * 0, Screen.height * 0.07f, Screen.width * 1, Screen.height * 0.1f), "THIS IS YOU", "Heading");
				
				GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.3f, Screen.width * 0.3f, Screen.height * 0.6f), "YOU ARE A ZOMBIE AND\n\nYOU ARE HUNGRY!", "Game Info");

				GUI.Label(new Rect(Screen.width * 0.65f, Screen.height * 0.4f, Screen.width * 0.3f, Screen.width * 0.3f), help01, "label");	
			} else if (helpScreenNumber == 2) {
				GUI.Label(new Rect(Screen.width * 0, Screen.height * 0.07f, Screen.width * 1, Screen.height * 0.1f), "THIS IS YOUR FOOD", "Heading");
				
				GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.3f, Screen.width * 0.3f, Screen.height * 0.6f), "LUCKY FOR YOU, THERE IS\n\n A FIRE NEARBY SO THERE ARE\n\nHEAPS OF TASTY HUMANS\n\nRUNNING AROUND.", "Game Info");
				
				GUI.Label(new Rect(Screen.width * 0.65f, Screen.height * 0.4f, Screen.width * 0.3f, Screen.width * 0.3f), help02, "label");
			} else if (helpScreenNumber == 3) {
				GUI.Label(new Rect(Screen.width * 0, Screen.height * 0.07f, Screen.width * 1, Screen.height * 0.1f), "BUT WATCH OUT", "Heading");
				
				GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.3f, Screen.width * 0.3f, Screen.height * 0.6f), "SOME OF THE HUMANS\n\nHAVE CAUGHT FIRE MAKING\n\nTHEM DANGEROUS THOUGH,\n\nSO DON'T TRY TO EAT THEM.", "Game Info");
				
				GUI.Label(new Rect(Screen.width * 0.65f, Screen.height * 0.4f, Screen.width * 0.3f, Screen.width * 0.3f), help03, "label");	
			} else if (helpScreenNumber == 4) {
				GUI.Label(new Rect(Screen.width * 0, Screen.height * 0.07f, Screen.width * 1, Screen.height * 0.1f), "TOUCH TO MOVE", "Heading");
				
				GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.3f, Screen.width * 0.3f, Screen.height * 0.6f), "TO DODGE, EAT AND\n\nMOVE AROUND, JUST TOUCH\n\nOR DRAG YOUR FINGER NEAR\n\n THE GUIDE ARROWS.", "Game Info");
				
				GUI.Label(new Rect(Screen.width * 0.65f, Screen.height * 0.4f, Screen.width * 0.3f, Screen.width * 0.3f), help04, "label");	
			} else if (helpScreenNumber == 5) {
				GUI.Label(new Rect(Screen.width * 0, Screen.height * 0.07f, Screen.width * 1, Screen.height * 0.1f), "SPECIAL HUMANS", "Heading");
				
				GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.3f, Screen.width * 0.3f, Screen.height * 0.6f), "SOMETIMES YOU'LL SEE SOME\n\nTASTIER LOOKING HUMANS.\n\nEATING THEM WILL GIVE YOU\n\nA SPECIAL ABILITY.", "Game Info");
				
				GUI.Label(new Rect(Screen.width * 0.65f, Screen.height * 0.4f, Screen.width * 0.3f, Screen.width * 0.3f), help05, "label");	
			} else if (helpScreenNumber == 6) {
				GUI.Label(new Rect(Screen.width * 0, Screen.height * 0.07f, Screen.width * 1, Screen.height * 0.1f), "FANCY A JOG?", "Heading");
				
				GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.3f, Screen.width * 0.3f, Screen.height * 0.6f), "EATING A RUNNER WILL\n\nTEMPORARILY INCREASE YOUR\n\nMOVEMENT SPEED ALLOWING\n\nFOR QUICK ESCAPES.", "Game Info");
				
				GUI.Label(new Rect(Screen.width * 0.65f, Screen.height * 0.4f, Screen.width * 0.3f, Screen.width * 0.3f), help06, "label");	
			} else if (helpScreenNumber == 7) {
				GUI.Label(new Rect(Screen.width * 0, Screen.height * 0.07f, Screen.width * 1, Screen.height * 0.1f), "YOU SMELL BURNING?", "Heading");
				
				GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.3f, Screen.width * 0.3f, Screen.height * 0.6f), "EATING A FIREMAN GIVES\n\nYOU ONE HIT WORTH OF FLAME\n\nPROTECTION AND WILL SAVE\n\nYOU FROM A MISSTEP.", "Game Info");
				
				GUI.Label(new Rect(Screen.width * 0.65f, Screen.height * 0.4f, Screen.width * 0.3f, Screen.width * 0.3f), help07, "label");	
			} else if (helpScreenNumber == 8) {
				GUI.Label(new Rect(Screen.width * 0, Screen.height * 0.07f, Screen.width * 1, Screen.height * 0.1f), "MMM... BACON", "Heading");
				
				GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.3f, Screen.width * 0.3f, Screen.height * 0.6f), "EATING A POLICEMAN GIVES\n\nYOU HIS GUN. TAP THE\n\nSCREEN TO FIRE IT AND\n\nGET OUT OF TROUBLE.", "Game Info");
				
				GUI.Label(new Rect(Screen.width * 0.65f, Screen.height * 0.4f, Screen.width * 0.3f, Screen.width * 0.3f), help08, "label");	
			}
		}
	}
}
