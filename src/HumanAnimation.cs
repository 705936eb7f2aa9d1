/*
 * Starts the Run clip after a random delay of 0 to 0.6 s.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class HumanAnimation : MonoBehaviour
{

	private Animator animator;

	public virtual IEnumerator Start()
	{

		yield return new WaitForSeconds(UnityEngine.Random.Range(0, 0.6f));
		GetComponent<Animation>().Play("Run");
	}
}
