/*
 * Plays the zombie's animations from static game flags: idle at start, then walk while the game is
 * active, the zombie alive and no eating under way. On death it runs a coroutine that plays the
 * death clip, shows a fire plane, sets gameOver and sets timeScale to 0.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ZombieAnimation : MonoBehaviour {
	static public bool isAlive ;
	public static bool gameOver ;


	public virtual void Start () {
		isAlive= true;
		gameOver = false;
		GetComponent<Animation>().Play("zIdle");
		}
	
	public virtual void Update () {
		if (TouchControl.gameActive) {
			if (isAlive) {
				if (!Human.eating) {
					GetComponent<Animation>().CrossFade("zWalk");
				}
			} else {
				// Died clears gameActive before its first yield, so Update starts it only once.
				StartCoroutine(Died());
			}
		}
	}
	
	public virtual IEnumerator  Died () {
		TouchControl.gameActive = false;
		ZombieAnimation.isAlive = false;
		GetComponent<Animation>().Play("zDie");
		// The wait is a third of the length of the Animation's default clip.
		yield return new WaitForSeconds(GetComponent<Animation>().clip.length/3);
		GameObject.Find("ZombieFirePlane").GetComponent<Renderer>().enabled = true;
		yield return new WaitForSeconds(1);
		ZombieAnimation.gameOver = true;
		Time.timeScale = 0;
	}
}
