/*
 * Runs the zombie's three power-ups: runner, policeman and fireman, each granted by eating the
 * matching special human. Every pickup clears any active power, waits two frames, sets its static
 * flag and retextures the zombie meshes. Human reads firemanPowerUpActive to block a flamer kill,
 * and TouchControl fires police shots through usePolicemanPowerUp. Ending a runner or policeman
 * power, or using up the fireman shield, sets tooSoonForPowerUp for 30 s. Start finds the meshes
 * one frame late, so changeTextures needs Start to have got past its yield.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class PowerUpController : MonoBehaviour
{
	[NonSerialized]
	public static PowerUpController powerUpController;
	private GameObject zombieHolder;
	private GameObject zombie;

	/// <summary>
	/// The hat and body meshes whose material texture changeTextures replaces with selectedTexture.
	/// </summary>
	private GameObject hatPlane;			//Hat
	private GameObject polySurface14;
	private GameObject polySurface15;
	private GameObject polySurface16;
	private GameObject polySurface17;
	private GameObject polySurface18;
	private GameObject polySurface19;
	private GameObject polySurface20;
	private GameObject polySurface21;
	private GameObject polySurface22;
	private GameObject polySurface23;
	private GameObject polySurface24;

	public Texture normalTexture;
	public Texture runnerTexture;
	public Texture policemanTexture;
	public Texture firemanTexture;
	/// <summary>
	/// Each hit method sets this before calling changeTextures. When no flag is set, changeTextures
	/// replaces it with normalTexture.
	/// </summary>
	private Texture selectedTexture;

	/// <summary>
	/// Static so that Human, TouchControl and OnGUI can read them. Start resets all three.
	/// </summary>
	[NonSerialized]
	public static bool runnerPowerUpActive;
	[NonSerialized]
	public static bool policemanPowerUpActive;
	[NonSerialized]
	public static bool firemanPowerUpActive;

	/// <summary>
	/// Shots left. It is 3 at pickup and reaches 0 after the third shot.
	/// </summary>
	private int policemanPowerUpCount;
	public Transform policemanPowerUpProjectile;

	/// <summary>
	/// Set for 30 s by disallowPowerUps and cleared by allowPowerups.
	/// </summary>
	[NonSerialized]
	public static bool tooSoonForPowerUp;


	public Transform bloodParticles;
	public Transform fabricParticles;

	public GUISkin menuSkin;
	public Texture2D runnerGUI;
	public Texture2D fireManGUI;
	public Texture2D policeManGUI;

	/// <summary>
	/// Duration and start time of the runner power. runnerCount is the seconds shown in OnGUI.
	/// </summary>
	private float runnerCountDuration;
	private float runnerCountStartTime;
	private int runnerCount;


	public AudioClip ripping;
	public AudioClip bloodSplat;
	public AudioClip gunFire;


	// Use this for initialization
	public virtual IEnumerator Start()
	{
		runnerPowerUpActive = false;
		policemanPowerUpActive = false;
		firemanPowerUpActive = false;

		policemanPowerUpCount = 0;

		tooSoonForPowerUp = false;

		runnerCountDuration = 15;
		runnerCount = 15;

		//Find Zombie model
		zombieHolder = GameObject.Find("ZombieHolder");
		zombie = GameObject.Find("ZombieHolder/Zombie");
		// The mesh lookups below run one frame after the zombie lookups.
		yield return null;
		//Find Zombie Mesh 
		hatPlane = GameObject.Find("HatPlane");
		polySurface14 = GameObject.Find("polySurface13/polySurface14");
		polySurface15 = GameObject.Find("polySurface13/polySurface15");
		polySurface16 = GameObject.Find("polySurface13/polySurface16");
		polySurface17 = GameObject.Find("polySurface13/polySurface17");
		polySurface18 = GameObject.Find("polySurface13/polySurface18");
		polySurface19 = GameObject.Find("polySurface13/polySurface19");
		polySurface20 = GameObject.Find("polySurface13/polySurface20");
		polySurface21 = GameObject.Find("polySurface13/polySurface21");
		polySurface22 = GameObject.Find("polySurface13/polySurface22");
		polySurface23 = GameObject.Find("polySurface13/polySurface23");

	}

	// Update is called once per frame
	public virtual void Update()
	{

	}

	/// <summary>
	/// Clearing first undoes an active runner's speed bonus and restores the texture before the new
	/// power applies.
	/// </summary>
	public virtual IEnumerator hitRunner()
	{
		clearStackedPowers();
		yield return null;
		yield return null;

		selectedTexture = runnerTexture;

		runnerPowerUpActive = true;
		runnerCount = 15;

		changeTextures();

		// Matched by the -6 in removeRunnerPowerUp. For example, the base 8 set by
		// TouchControl.Start becomes 14.
		TouchControl.speed += 6;

		runnerCountStartTime = Time.time;
		// Ticks at 1 s and then every second. RunnerCountdown lowers runnerCount from 15 and
		// cancels itself at about 15 s.
		InvokeRepeating("RunnerCountdown", 1, 1);

		// Ends the power after runnerCountDuration, which is 15 s.
		Invoke("removeRunnerPowerUp", runnerCountDuration);

	}

	/// <summary>
	/// No timer: the power ends only when its three shots are used or another power replaces it.
	/// </summary>
	public virtual IEnumerator hitPoliceman()
	{
		clearStackedPowers();
		yield return null;
		yield return null;

		selectedTexture = policemanTexture;

		policemanPowerUpActive = true;
		policemanPowerUpCount = 3;

		changeTextures();

	}
	
	/// <summary>
	/// No timer: the shield ends when a flamer touches the zombie, or when clearStackedPowers
	/// replaces it without a cooldown.
	/// </summary>
	public virtual IEnumerator hitFireman()
	{
		clearStackedPowers();
		yield return null;
		yield return null;

		selectedTexture = firemanTexture;

		firemanPowerUpActive = true;

		changeTextures();
	}

	/// <summary>
	/// Called by TouchControl when a second finger touches down. With a count of 0 it does nothing,
	/// so taps without the power have no effect.
	/// </summary>
	public virtual void usePolicemanPowerUp()
	{

		if (policemanPowerUpCount <= 3 && policemanPowerUpCount > 0)
		{
			policemanPowerUpCount--;

			AudioSource.PlayClipAtPoint(gunFire, transform.position);

			Transform projectile = Instantiate(policemanPowerUpProjectile, zombieHolder.transform.position, transform.rotation);
			// Pushes the shot along -transform.right with a force of 2000.
			projectile.GetComponent<Rigidbody>().AddForce(transform.right * ( -2000 ));

			// The third shot takes the count from 1 to 0, which ends the power and starts the
			// cooldown.
			if (policemanPowerUpCount == 0)
				removePolicemanPowerUp();
		}
	}

	/// <summary>
	/// Worked example with a start at t = 0: ticks at 1 to 14 s lower the count from 15 to 1, and
	/// the tick at 15 s finds 0 + 15 &lt;= 15 and cancels.
	/// </summary>
	public virtual void RunnerCountdown()
	{

		if (( runnerCountStartTime + runnerCountDuration ) <= Time.time)
		{
			// Stops the countdown alone; a pending removeRunnerPowerUp or allowPowerups still runs.
			CancelInvoke("RunnerCountdown");
			print("cancelled");
		}
		else
			runnerCount--;

	}


	/// <summary>
	/// The guard lets the speed drop by 6 only once. The delayed Invoke and clearStackedPowers may
	/// both call this.
	/// </summary>
	public virtual void removeRunnerPowerUp()
	{
		if (runnerPowerUpActive == true)
		{
			runnerPowerUpActive = false;
			changeTextures();
			TouchControl.speed -= 6;

			disallowPowerUps();

		}

	}

	/// <summary>
	/// Also reached through usePolicemanPowerUp when the shots run out.
	/// </summary>
	public virtual void removePolicemanPowerUp()
	{
		if (policemanPowerUpActive == true)
		{
			policemanPowerUpCount = 0;
			policemanPowerUpActive = false;
			changeTextures();

			disallowPowerUps();

		}

	}

	/// <summary>
	/// When any flag is set, plays a blood splat and particles. It always plays a fabric rip and
	/// particles, then puts selectedTexture on the hat and meshes.
	/// </summary>
	public virtual void changeTextures()
	{


		if (!firemanPowerUpActive && !policemanPowerUpActive && !runnerPowerUpActive)
			selectedTexture = normalTexture;

		else
		{
			AudioSource.PlayClipAtPoint(bloodSplat, transform.position);

			// The blood appears 2.3 units above the zombie holder at z -9.5 and is removed after
			// one second.
			Transform blood = Instantiate(bloodParticles, zombieHolder.transform.position, transform.rotation);

			blood.position =
			new Vector3(blood.position.x, blood.position.y + 2.3f, blood.position.z);

			blood.position =
			new Vector3(blood.position.x, blood.position.y, -9.5f);

			Destroy(blood.gameObject, 1);
		}


		AudioSource.PlayClipAtPoint(ripping, transform.position);

		// The fabric appears 2.8 units above the zombie holder at z -10 and is removed after one
		// second.
		Transform fabric = Instantiate(fabricParticles, zombieHolder.transform.position, transform.rotation);

		fabric.position =
				new Vector3(fabric.position.x, fabric.position.y + 2.8f, fabric.position.z);

		fabric.position =
				new Vector3(fabric.position.x, fabric.position.y, -10);

		Destroy(fabric.gameObject, 1);




		hatPlane.GetComponent<Renderer>().material.mainTexture = selectedTexture;

		polySurface14.GetComponent<Renderer>().material.mainTexture = selectedTexture;

		polySurface15.GetComponent<Renderer>().material.mainTexture = selectedTexture;

		polySurface16.GetComponent<Renderer>().material.mainTexture = selectedTexture;

		polySurface17.GetComponent<Renderer>().material.mainTexture = selectedTexture;

		polySurface18.GetComponent<Renderer>().material.mainTexture = selectedTexture;

		polySurface19.GetComponent<Renderer>().material.mainTexture = selectedTexture;

		polySurface20.GetComponent<Renderer>().material.mainTexture = selectedTexture;

		polySurface21.GetComponent<Renderer>().material.mainTexture = selectedTexture;

		polySurface22.GetComponent<Renderer>().material.mainTexture = selectedTexture;

		polySurface23.GetComponent<Renderer>().material.mainTexture = selectedTexture;



	}

	/// <summary>
	/// While a cooldown is pending, further calls schedule no second allowPowerups.
	/// </summary>
	public virtual void disallowPowerUps()
	{
		if (!tooSoonForPowerUp)
		{
			tooSoonForPowerUp = true;
			Invoke("allowPowerups", 30);


		}
	}

	public virtual void allowPowerups()
	{
		if (tooSoonForPowerUp)
		{
			tooSoonForPowerUp = false;
		}

	}

	/// <summary>
	/// An active runner or policeman goes through its remove method, which retextures and starts
	/// the cooldown. The fireman flag is cleared directly and the caller retextures.
	/// </summary>
	public virtual void clearStackedPowers()
	{

		removeRunnerPowerUp();
		removePolicemanPowerUp();
		firemanPowerUpActive = false;

	}

	/// <summary>
	/// Hidden during game over or pause. Each power draws its icon and text in the same place, and
	/// the icon is a square 0.2 of the screen height.
	/// </summary>
	public virtual void OnGUI()
	{
		GUI.skin = menuSkin;

		if (!ZombieAnimation.gameOver && !GUIController.isPaused)
		{
			if (runnerPowerUpActive)
			{
				GUI.Label(new Rect(( Screen.width * 0.02f ), ( Screen.height * 0.005f ), ( Screen.height * 0.2f ), ( Screen.height * 0.2f ) ), runnerGUI );
				GUI.Label(new Rect(( Screen.height * 0.23f ), ( Screen.height * 0.04f ), ( Screen.width * 0.4f ), ( Screen.height * 0.2f ) ), "MOVE FASTER FOR " + runnerCount + "s" , "Power Up Text");
			}

			if (firemanPowerUpActive)
			{
				GUI.Label(new Rect(( Screen.width * 0.02f ), ( Screen.height * 0.005f ), ( Screen.height * 0.2f ), ( Screen.height * 0.2f ) ), fireManGUI );
				GUI.Label(new Rect(( Screen.height * 0.23f ), ( Screen.height * 0.04f ), ( Screen.width * 0.4f ), ( Screen.height * 0.2f ) ), "FLAME PROTECTION X1", "Power Up Text");
			}

			if (policemanPowerUpActive)
			{
				GUI.Label(new Rect(( Screen.width * 0.02f ), ( Screen.height * 0.005f ), ( Screen.height * 0.2f ), ( Screen.height * 0.2f ) ), policeManGUI );
				GUI.Label(new Rect(( Screen.height * 0.23f ), ( Screen.height * 0.04f ), ( Screen.width * 0.4f ), ( Screen.height * 0.2f ) ), "TAP TO SHOOT X" + policemanPowerUpCount, "Power Up Text");
			}

		}

	}
}
