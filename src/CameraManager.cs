using UnityEngine;

[System.Serializable]
public class CameraManager : MonoBehaviour
{
	/// <summary>
	/// Saves the view as a photo, numbered by the photo count MXSBikeControl has just stored.
	/// </summary>
	public virtual void TakeScreenshot()
	{
		Application.CaptureScreenshot("MXSPhoto" + PlayerPrefs.GetInt("trophyCountPhoto") + ".png");
	}
}
