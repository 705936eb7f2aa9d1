/*
 * Handles what happens when something touches a human, and it always acts on the human's parent
 * object, which holds HumanMesh and its blood planes. If the zombie touches it while the zombie is
 * alive, the human plays a death animation and the zombie plays its eat animation. Score, counters
 * or a power-up then follow from humanType. A police projectile kills it outright, and the catcher
 * counts it as escaped. The code shares static state with Scoreboard.sb, the GUIController
 * counters and ZombieAnimation.isAlive. Start must run first, because it looks up the blood
 * planes, the mesh and the zombie.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Human : MonoBehaviour
{
	/// <summary>
	/// Both planes sit under the parent's HumanMesh. Start hides them and playDeathAnimation shows
	/// them.
	/// </summary>
	private Transform bloodPlane1;
	private Transform bloodPlane2;

	private Transform humanMesh;
	/// <summary>
	/// Drawn once in Start, so a human always plays the same one of the four death clips.
	/// </summary>
	private int animChoice;

	private GameObject zombieHolder;
	/// <summary>
	/// The zombie model whose Animation receives the zEat and zDie clips.
	/// </summary>
	private GameObject zombie;

	/// <summary>
	/// Shared by every human. makeZombieEat sets it for 0.45 s, and each human's Start resets it to
	/// false.
	/// </summary>
	[NonSerialized]
	public static bool eating;

	private PowerUpController createHumans;
	private PowerUpController powerUpController;
	/// <summary>
	/// Compared with "Basic", "Flamer", "Runner", "Policeman" and "Fireman". Any other value still
	/// dies and is removed, but it changes no score or counter.
	/// </summary>
	public string humanType = "Basic";
	private bool deadHuman;
	public Transform bloodParticles;

	public AudioClip bite;
	public AudioClip bite2;
	public AudioClip bite3;
	public AudioClip bite4;
	public AudioClip gotFlamed;
	public AudioClip gotShot;

	public virtual void Start()
	{
		eating = false;
		deadHuman = false;


		powerUpController = (PowerUpController)GameObject.Find("ScriptHolder").GetComponent(typeof(PowerUpController));

		// These paths are relative to the parent, so this script must be on a child placed beside
		// HumanMesh.
		bloodPlane1 = transform.parent.Find("HumanMesh/BloodPlane1");
		bloodPlane2 = transform.parent.Find("HumanMesh/BloodPlane2");
		bloodPlane1.GetComponent<Renderer>().enabled = false;
		bloodPlane2.GetComponent<Renderer>().enabled = false;

		humanMesh = transform.parent.Find("HumanMesh");

		zombieHolder = GameObject.Find("ZombieHolder");
		zombie = GameObject.Find("ZombieHolder/Zombie");

		// Range(0, 4) on ints returns 0 to 3, one per death animation in playDeathAnimation.
		animChoice = UnityEngine.Random.Range(0, 4);
	}



	public virtual void OnTriggerEnter( Collider other)
	{
		// Once shot or eaten the human ignores further triggers, so it cannot also be eaten, counted as
		// escaped, or shot twice.
		if (!deadHuman)
		{
			if (other.gameObject.tag == "Player")			 // Zombie collides with human
			{

				if (ZombieAnimation.isAlive)
				{
					hitHuman();

					// The two-second delay lets the death animation and blood show before removal;
					// marked dead, it is not counted at the catcher or eaten again meanwhile.
					deadHuman = true;
					// The two-second delay is longer than the 0.45 s eat coroutine on this object,
					// so that coroutine can reset eating before the object goes.
					Destroy(transform.parent.gameObject, 2); //destroys the human's parent



					// A basic human gives 75 points and counts as eaten. Runner, Policeman and
					// Fireman give 150 points and start a power-up instead.
					if (humanType == "Basic")
					{
						Scoreboard.sb.addScore(75);

						GUIController.eatenHumans++;

						// r runs from 0 to 3 and picks one of four bite clips; for example, r = 2
						// plays bite3.
						int r = UnityEngine.Random.Range(0, 4);
						if (r < 1)
							AudioSource.PlayClipAtPoint(bite, transform.position);
						else if (r < 2)
							AudioSource.PlayClipAtPoint(bite2, transform.position);
						else if (r < 3)
							AudioSource.PlayClipAtPoint(bite3, transform.position);
						else
							AudioSource.PlayClipAtPoint(bite4, transform.position);
					}
					else if (humanType == "Flamer")
					{
						// An eaten flamer gives no score and is not counted as eaten.
						hitFlamer();

					}
					else if (humanType == "Runner")
					{
						Scoreboard.sb.addScore(150);
						// The coroutine runs on the shared controller rather than on this human,
						// so it keeps going after this object is destroyed.
						powerUpController.StartCoroutine(powerUpController.hitRunner());
					}
					else if (humanType == "Policeman")
					{
						Scoreboard.sb.addScore(150);
						powerUpController.StartCoroutine(powerUpController.hitPoliceman());
					}
					else if (humanType == "Fireman")
					{
						Scoreboard.sb.addScore(150);
						powerUpController.StartCoroutine(powerUpController.hitFireman());
					}
				}


			

		

			}
		

			else if (other.gameObject.tag == "Human")		//Collision with another human object forces deletion 
			{
				print("Destroyed self");
				// Removes the other human's root object, and this human stays.
				Destroy(other.transform.parent.gameObject);
			}
			else if (other.gameObject.tag == "PoliceProjectile")		//Human shot by a police projectile
			{
				deadHuman = true;
				playDeathAnimation();

			
				Scoreboard.sb.addScore(25);

				AudioSource.PlayClipAtPoint(gotShot, transform.position);


				// The particles are their own instance and are removed after one second, apart
				// from the human.
				Transform shotParticle = Instantiate(bloodParticles, transform.position, transform.rotation);
				Destroy(shotParticle.gameObject, 1);

				
				Destroy(transform.parent.gameObject);
				GUIController.shotHumans++;
			}
			else if (other.gameObject.tag == "Catcher")	//Collider destroys humans exiting the screen
			{
				// Each type feeds its own GUIController counter: escaped, dodged flamers, or
				// escaped special humans.
				if (humanType == "Basic")
					GUIController.escapedHumans++;
				else if (humanType == "Flamer")
					GUIController.dodgedFlamers++;
				else if ( humanType == "Runner" || humanType == "Policeman" || humanType == "Fireman" )
					GUIController.escapedSpecialHumans++;

				Destroy(transform.parent.gameObject, 1);
			}
		}

	}

	/// <summary>
	/// Starts the eat coroutine and shows the blood and death animation. The caller applies score
	/// and effects.
	/// </summary>
	public virtual void hitHuman()
	{

		StartCoroutine(makeZombieEat());

		
		playDeathAnimation();

	}


	/// <summary>
	/// An active fireman power absorbs the flame. The flag is cleared, the 30 s cooldown starts,
	/// and changeTextures reverts to the normal texture because no flag remains set. Without that
	/// power the zombie plays zDie and isAlive goes false, which stops touch movement and any
	/// further eating.
	/// </summary>
	public virtual void hitFlamer()
	{
		Handheld.Vibrate();

		if (PowerUpController.firemanPowerUpActive)
		{
			PowerUpController.firemanPowerUpActive = false;
			powerUpController.disallowPowerUps();
			powerUpController.changeTextures();
		}
		else
		{
			AudioSource.PlayClipAtPoint(gotFlamed, transform.position);
			zombie.GetComponent<Animation>().CrossFade("zDie");
			ZombieAnimation.isAlive = false;

		}


	}




	/// <summary>
	/// Keeps eating true for 0.45 s while the zEat clip cross-fades in.
	/// </summary>
	public virtual IEnumerator makeZombieEat()
	{

		eating = true;
		zombie.GetComponent<Animation>().CrossFade("zEat");
		yield return new WaitForSeconds(0.45f);
		eating = false;
	}

	/// <summary>
	/// animChoice is always between 0 and 3, so exactly one clip plays.
	/// </summary>
	public virtual void playDeathAnimation()
	{
		bloodPlane1.GetComponent<Renderer>().enabled = true;
		bloodPlane2.GetComponent<Renderer>().enabled = true;

		if (animChoice == 0)
			humanMesh.GetComponent<Animation>().CrossFade("Death1");
		else if (animChoice == 1)
			humanMesh.GetComponent<Animation>().CrossFade("Death2");
		else if (animChoice == 2)
			humanMesh.GetComponent<Animation>().CrossFade("Death3");
		else if (animChoice == 3)
			humanMesh.GetComponent<Animation>().CrossFade("Death4");

	}
}
