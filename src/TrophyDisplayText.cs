/*
 * Reads the stored trophy level for the selected entry and draws it under its title in a disabled
 * text box scaled to the screen width.
 */
using UnityEngine;

/// <summary>
/// Names the trophy level won for the selected licence (1 to 4) or achievement (5 to 9), while
/// showDisplayResults is 1.
/// </summary>
[System.Serializable]
public class TrophyDisplayText : MonoBehaviour
{
	public int licenseSelected;

	public int showDisplayResults;

	public GUIStyle mxsFont;

	private string[] titles = { "", "LICENSE 1", "LICENSE 2", "LICENSE 3", "LICENSE 4", "PHOTOS", "CRASHES", "POINTS", "ATTEMPTS", "COMPLETIST" };

	private string[] levels = { "NOT WON YET", "BRONZE", "SILVER", "GOLD" };

	public virtual void OnGUI()
	{
		if (showDisplayResults == 1)
		{
			int level;
			// Values above 4 read achievement keys.
			if (licenseSelected <= 4)
				level = PlayerPrefs.GetInt("trophyLevelLicense" + licenseSelected);
			else
				level = PlayerPrefs.GetInt("trophyLevelAchieve" + licenseSelected);
			// On a 2048-pixel-wide screen the factor is 2, giving an 800 by 200 box whose top sits
			// 360 pixels above the bottom.
			float scaleFactorX = Screen.width / 1024f;
			GUI.enabled = false;
			GUI.TextArea(new Rect(Screen.width / 2 - 200 * scaleFactorX, Screen.height - 180 * scaleFactorX, 400 * scaleFactorX, 100 * scaleFactorX), titles[licenseSelected] + "\n" + levels[level], mxsFont);
		}
	}
}
