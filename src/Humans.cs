using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the classic game, a step game: humans enter at the left in a random lane and walk one
/// column a step toward the zombie's column at the right.
/// </summary>
[Serializable]
public class Humans : MonoBehaviour
{
	[NonSerialized]
	public static bool playerDead;
	[NonSerialized]
	public static bool gameOver;

	// Set by Buttons for the chosen game type.
	[NonSerialized]
	public static float speedMultiplier;
	[NonSerialized]
	public static float speedIncrement;
	[NonSerialized]
	public static float speedIncrement2;
	[NonSerialized]
	public static float maxSpeed;
	[NonSerialized]
	public static float maxSpeed2;
	[NonSerialized]
	public static float gameSpeed;

	public GameObject zombie;
	public Transform human;
	public GUIText scoreText;
	public GUIText livesText;

	// Steps from the entry column to the zombie's column, humans in a wave, points for a human
	// eaten.
	public int columns = 6;
	public int waveSize = 10;
	public int eatScore = 10;

	private List<Transform> walkers;
	private float stepTime;
	private int steps;

	public virtual void Start()
	{
		// Nothing moves until GAME A or GAME B clears playerDead.
		playerDead = true;
		gameOver = false;

		walkers = new List<Transform>();
		stepTime = 0;
		steps = 0;
	}

	public virtual void Update()
	{
		scoreText.text = Scoreboard.score.ToString();
		livesText.text = Scoreboard.lives.ToString();

		if (playerDead)
			return;

		// Game time, so a pause stops the board.
		stepTime += Time.deltaTime;

		if (stepTime >= (1 - gameSpeed) / speedMultiplier)
		{
			stepTime = 0;
			step();
		}
	}

	public virtual void step()
	{
		Vector3 zombiePosition = zombie.transform.position;

		for (int i = walkers.Count - 1; i >= 0; i--)
		{
			Transform walker = walkers[i];
			walker.position = new Vector3(walker.position.x + 1, walker.position.y, walker.position.z);

			if (walker.position.x < zombiePosition.x)
				continue;

			walkers.RemoveAt(i);
			Destroy(walker.gameObject);

			if (walker.position.y == zombiePosition.y)
			{
				Scoreboard.sb.addScore(eatScore);

				if (gameSpeed < maxSpeed2)
					gameSpeed += speedIncrement2;
			}
			else
				Scoreboard.lives--;

			Scoreboard.amount++;

			if (Scoreboard.amount == waveSize)
			{
				HSController.wavesPassed++;
				Scoreboard.amount = 0;

				if (gameSpeed < maxSpeed)
					gameSpeed += speedIncrement;
			}

			if (Scoreboard.lives <= 0)
			{
				playerDead = true;
				gameOver = true;
				return;
			}
		}

		// A new human every other step, in one of the four lanes from 3.5 to 6.5.
		steps++;

		if (steps % 2 == 1)
		{
			float lane = 3.5f + UnityEngine.Random.Range(0, 4);

			walkers.Add(Instantiate(human, new Vector3(zombiePosition.x - columns, lane, zombiePosition.z), Quaternion.identity));
		}
	}
}
