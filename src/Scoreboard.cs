using System;
using UnityEngine;

[Serializable]
public class Scoreboard : MonoBehaviour
{
	[NonSerialized]
	public static Scoreboard sb;

	[NonSerialized]
	public static int score;

	// The classic mode's lives, and the humans through in its current wave.
	[NonSerialized]
	public static int lives;

	[NonSerialized]
	public static int amount;


	// Use this for initialization
	public virtual void Start()
	{
		score = 0;

		// The static sb is set in Start, so addScore callers must not run before this.
		sb = (Scoreboard)GameObject.Find("ScriptHolder").GetComponent(typeof(Scoreboard));
	}

	public GUIText scoreText;

	public virtual void addScore(int amount)
	{

		score += amount;

		scoreText.text = score.ToString();
	}

	public virtual void resetScore(int amount)
	{

		// Replaces the score with the given value instead of adding to it.
		score = amount;

		scoreText.text = score.ToString();
	}


}
