using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Spawns the arcade's humans at the left edge; HumanMover runs them right, past the zombie, to
/// the Catcher.
/// </summary>
[Serializable]
public class CreateHumans : MonoBehaviour
{
	[NonSerialized]
	public static float humanSpeed;

	public Transform spawnPoint;

	// One prefab per humanType.
	public Transform basicHuman;
	public Transform flamerHuman;
	public Transform runnerHuman;
	public Transform policemanHuman;
	public Transform firemanHuman;

	// The zombie's reach: humans start at a random height between these.
	public float lowestY = -4;
	public float highestY = 4.5f;

	// One human a delay, so humans start humanSpeed * spawnDelay apart and never on top of one
	// another.
	public float spawnDelay = 1;

	public virtual void MakeEasyHumans()
	{
		humanSpeed = 3;

		StartCoroutine(spawnHumans());
	}

	public virtual IEnumerator spawnHumans()
	{
		while (ZombieAnimation.isAlive)
		{
			float y = UnityEngine.Random.Range(lowestY, highestY);

			Instantiate(pickHuman(), new Vector3(spawnPoint.position.x, y, spawnPoint.position.z), Quaternion.identity);

			yield return new WaitForSeconds(spawnDelay);
		}
	}

	public virtual Transform pickHuman()
	{
		// Six in ten are Basic and two in ten Flamers; the last two are special, but only while
		// no power-up is active or cooling down.
		int r = UnityEngine.Random.Range(0, 10);

		if (r < 6)
			return basicHuman;
		else if (r < 8)
			return flamerHuman;
		else if (PowerUpController.tooSoonForPowerUp || PowerUpController.runnerPowerUpActive || PowerUpController.policemanPowerUpActive || PowerUpController.firemanPowerUpActive)
			return basicHuman;

		int s = UnityEngine.Random.Range(0, 3);

		if (s < 1)
			return runnerHuman;
		else if (s < 2)
			return policemanHuman;
		else
			return firemanHuman;
	}
}
