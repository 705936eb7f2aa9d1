/*
 * Keeps the mute state in a static flag and mirrors it to PlayerPrefs under mutedKey, 1 for muted
 * and 0 for on. Muting sets the global AudioListener volume to 0 and unmuting sets it to 1. Start
 * keeps this object across scene loads and reapplies a saved mute.
 */
using UnityEngine;

[System.Serializable]
public class SoundController : MonoBehaviour {
	public static bool muted;
	public static string mutedKey = "muted";

	public virtual void Start () {
		DontDestroyOnLoad (transform.gameObject);
		if (PlayerPrefs.HasKey(mutedKey) && PlayerPrefs.GetInt(mutedKey) == 1) {
			muteAudio();
		}
	}

	public static void muteAudio () {
		AudioListener.volume = 0;
		muted = true;
		// PlayerPrefs is written only when the key is missing or holds a different value.
		if (PlayerPrefs.HasKey(mutedKey)) {
			if (PlayerPrefs.GetInt(mutedKey) != 1) {
				PlayerPrefs.SetInt(mutedKey, 1);
			}
		} else {
			PlayerPrefs.SetInt(mutedKey, 1);
		}
	}

	public static void unmuteAudio () {
		AudioListener.volume = 1;
		muted = false;
		if (PlayerPrefs.HasKey(mutedKey)) {
			if (PlayerPrefs.GetInt(mutedKey) != 0) {
				PlayerPrefs.SetInt(mutedKey, 0);
			}
		} else {
			PlayerPrefs.SetInt(mutedKey, 0);
		}
	}
}
