/*
 * Moves the zombie player up or down toward the y of a single touch, but only if that touch began
 * on a layer 8 control. A second finger touching down fires a police shot. The first such touch
 * starts the game: a random moan plays, CreateHumans.MakeEasyHumans runs, and the instruction
 * overlay begins to fade. speed is static: Start sets it to 8 and the runner power raises it.
 * Input is handled only while ZombieAnimation.isAlive.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class TouchControl : MonoBehaviour
{
	private Vector2 touchPosition;
	/// <summary>
	/// World point of the latest control touch. Its y is the movement target.
	/// </summary>
	private Vector3 p;
	public Transform zPlayer;
	public Transform zTouchArea;
	private RaycastHit hit;
	private int layerMask = 1 << 8; //Layer 8
	[NonSerialized]
	public static bool onControls;
	private bool movement;
	[NonSerialized]
	public static float speed;
	private PowerUpController powerUpController;
	/// <summary>
	/// True until the first control touch, so startGame runs once.
	/// </summary>
	private bool firstTouch;
	[NonSerialized]
	public static bool gameActive;
	public Texture2D startInstructions;
	private Color color;
	public AudioClip moan1;
	public AudioClip moan2;
	public AudioClip moan3;

	public virtual IEnumerator Start()
	{
		onControls = false;
		movement = false;
		speed = 8;
		firstTouch = true;
		gameActive = false;

		Input.ResetInputAxes();

		powerUpController = (PowerUpController)GameObject.Find("ScriptHolder").GetComponent(typeof(PowerUpController));

		color = Color.white;

		yield return null;
		yield return null;
		yield return null;
		yield return null;

	}


	// Update is called once per frame
	public virtual void Update()
	{

		if (ZombieAnimation.isAlive)
		{


			if (Input.touchCount == 1)
			{
				Touch touch = Input.GetTouch(0);
				Vector2 pos = Input.GetTouch(0).position;
				Ray ray = Camera.main.ScreenPointToRay(pos);

				// Casts 50 units against layer 8 only.
				if (touch.phase == TouchPhase.Began && Physics.Raycast(ray, out hit, 50, layerMask))
				{
					onControls = true;

					if (firstTouch)
						startGame();
				}

				// Began counts as well, so a tap sets the target at once.
				if (touch.phase == TouchPhase.Moved && onControls || touch.phase == TouchPhase.Began && onControls)
				{
					// Uses this object's Camera, so the script must be on a camera.
					p = this.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(pos.x, pos.y, this.GetComponent<Camera>().nearClipPlane));

					zTouchArea.transform.position = new Vector3(zTouchArea.transform.position.x, p.y, zTouchArea.transform.position.z);
					movement = true;
				}

				if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				{
					movement = false;

					if (onControls == true)
						onControls = false;

				}


			}
			else if (Input.touchCount == 2)
			{
				// Only the second finger's Began fires a shot. The first finger does not move the
				// zombie while two fingers are down.
				Touch touch = Input.GetTouch(1);

				if (touch.phase == TouchPhase.Began)
				{
					powerUpController.usePolicemanPowerUp();
				}

			}

			if (movement)
			{
				float playerY = zPlayer.transform.position.y;

				float moveMargin = 0.175f;

				// The zombie stops within 0.175 of the target; for example, a target y of 2.0
				// stops it anywhere from 1.825 to 2.175. At a speed of 8 and 60 fps, each step is
				// about 0.13, which is smaller than that 0.35 window.
				if (playerY == p.y || playerY <= p.y + moveMargin && playerY >= p.y - moveMargin)
				{
					movement = false;
				}


				else
				{
					if (zPlayer.transform.position.y > p.y)
						zPlayer.transform.position = new Vector3(zPlayer.transform.position.x, zPlayer.transform.position.y - ( speed * Time.deltaTime ), zPlayer.transform.position.z);   //moving down
					else if (zPlayer.transform.position.y < p.y && playerY <= 5.1f)
						zPlayer.transform.position = new Vector3(zPlayer.transform.position.x, zPlayer.transform.position.y + ( speed * Time.deltaTime ), zPlayer.transform.position.z);   //moving up


					// Uses y from before this frame's step, so a lower zombie sits at a smaller z.
					float z = playerY + 1.95f;

					zPlayer.transform.position =
					new Vector3(zPlayer.transform.position.x, zPlayer.transform.position.y, z);

				}
			}
		}
	}


	public virtual void startGame()
	{

		// r of 2 or 3 plays moan3, so moan3 comes up twice as often as each of the others.
		int r = UnityEngine.Random.Range(0, 4);
		if (r < 1)
			AudioSource.PlayClipAtPoint(moan1, transform.position);
		else if (r < 2)
			AudioSource.PlayClipAtPoint(moan2, transform.position);
		else
			AudioSource.PlayClipAtPoint(moan3, transform.position);

		firstTouch = false;
		gameActive = true;

		CreateHumans createHumans = (CreateHumans)GameObject.Find("ScriptHolder").GetComponent(typeof(CreateHumans));
		createHumans.MakeEasyHumans();
	}

	public virtual void OnGUI()
	{
		GUI.color = color;

		if (!GUIController.isPaused && !ZombieAnimation.gameOver)
			GUI.Label(new Rect(Screen.width * 0, Screen.height * 0, Screen.width * 1, Screen.height * 1), startInstructions, "label");


		// From full alpha, the overlay fades at 0.5 per second of deltaTime across OnGUI calls.
		if (gameActive)
			color.a -= Time.deltaTime * 0.5f;

	}
}
