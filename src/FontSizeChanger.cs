/*
 * Sets the attached GUIText's font size once at start by scaling labelFontSize by Screen.dpi /
 * 217. When that ratio is not positive, it scales by screen-width bands instead.
 */
using UnityEngine;

[System.Serializable]
public class FontSizeChanger : MonoBehaviour {
	public int labelFontSize;
	private float screenPPIMultiplier;
	
	public virtual void Start () {
		screenPPIMultiplier = Screen.dpi / 217;
		
		if (screenPPIMultiplier > 0) {
			// For example, a dpi of 434 gives a multiplier of 2, so a labelFontSize of 20 becomes
			// 40, and the cast drops any fraction.
			GetComponent<GUIText>().fontSize = (int)(labelFontSize * screenPPIMultiplier);
		} else {
			if (Screen.width < 480) {
				GetComponent<GUIText>().fontSize = (int)(labelFontSize * 0.75f);
			} else if (Screen.width >= 1080) {
				GetComponent<GUIText>().fontSize = (int)(labelFontSize * 1.75f);
			} else {
				GetComponent<GUIText>().fontSize = labelFontSize;
			}
		}
	}
}
