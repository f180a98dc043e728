using UnityEngine;

/// <summary>
/// Marks each trick whose gesture passed, for the timing bars to animate, and shows the stunt's
/// accuracy and the last passed trick's timing beside the bar.
/// </summary>
[System.Serializable]
public class TimingFeedback : MonoBehaviour
{
	public GestureRecognition gR;

	public GUIStyle mxsFont;

	// Set once a trick's target is hit; the timing bar clears them when it begins.
	public bool ss1Hi;
	public bool ss2Hi;
	public bool ss3Hi;

	// Where the accuracy and the timing texts are drawn; the timing bar sets their y.
	public Vector2 screenPosA;
	public Vector2 screenPosT;

	public virtual void Update()
	{
		if (gR.stuntCheckStatus1 == 1) ss1Hi = true;
		if (gR.stuntCheckStatus2 == 1) ss2Hi = true;
		if (gR.stuntCheckStatus3 == 1) ss3Hi = true;
	}

	public virtual void OnGUI()
	{
		string timing = null;
		if (ss3Hi) timing = gR.timingSweetSpotText3;
		else if (ss2Hi) timing = gR.timingSweetSpotText2;
		else if (ss1Hi) timing = gR.timingSweetSpotText1;
		if (timing != null)
		{
			float scaleFactorX = Screen.width / 1024f;
			GUI.enabled = false;
			GUI.TextArea(new Rect(screenPosA.x, screenPosA.y, 200 * scaleFactorX, 40 * scaleFactorX), "Accuracy: " + gR.stuntTotalPercent.ToString("0") + "%", mxsFont);
			GUI.TextArea(new Rect(screenPosT.x, screenPosT.y, 200 * scaleFactorX, 40 * scaleFactorX), timing, mxsFont);
		}
	}
}
