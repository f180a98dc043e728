/*
 * Shows a narrator panel that slides up from the bottom of the screen, pages through speech text
 * and slides away. SetScript stores speech indices, and SlideOn sets status 1. Update then moves
 * offsetY by speed per frame to 0 (status 2), or, after SlideOff, back down to status 0 (hidden).
 * OnGUI draws the text speechData.speech[narrativeID[currentPage]], and its SKIP button, shown
 * only in status 2, calls NextPage.
 */
using System;
using UnityEngine;

[Serializable]
public class NarrativeScoring : MonoBehaviour
{
	public SpeechData speechData;

	public int stuntSuccess;

	public float stuntAccuracy;

	public float stuntTiming;

	public float stuntFinalScore;

	public Texture narratorBg;

	private float scaleFactorX;

	private float scaleFactorY;

	public int displayStatus;

	private float offsetY;

	public float speed;

	public GUIStyle mxsFont;

	private string displayString;

	public int[] narrativeID;

	public int currentPage;

	public int numPages;

	public virtual void Start()
	{
		scaleFactorX = Screen.width / 1024f;
		scaleFactorY = Screen.height / 768f;
		offsetY = Screen.height;
		speechData.SetUpSpeechData();
	}

	public virtual void SetScript(int[] scriptId)
	{
		narrativeID = scriptId;
		numPages = scriptId.Length;
		currentPage = 0;
		print("NarrativeScoring: numPages = " + numPages);
	}

	public virtual void NextPage()
	{
		currentPage++;
		// Past the last page, currentPage is clamped so OnGUI keeps a valid index while the panel
		// slides off.
		if (currentPage >= numPages)
		{
			currentPage = numPages - 1;
			SlideOff();
		}
	}

	public virtual void SlideOn()
	{
		print("NarrativeScoring: SlideOn");
		displayStatus = 1;
		offsetY = Screen.height;
	}

	public virtual void SlideOff()
	{
		print("NarrativeScoring: SlideOff");
		displayStatus = 3;
		offsetY = 0f;
	}

	public virtual void Update()
	{
		if (displayStatus == 1)
		{
			offsetY -= speed * scaleFactorY;
			if (offsetY <= 0f)
			{
				offsetY = 0f;
				displayStatus = 2;
			}
		}
		if (displayStatus == 3)
		{
			offsetY += speed * scaleFactorY;
			if (offsetY >= Screen.height)
			{
				offsetY = Screen.height;
				displayStatus = 0;
			}
		}
	}

	public virtual void OnGUI()
	{
		// The text area is drawn disabled so it cannot be edited; GUI is re-enabled before the
		// button.
		GUI.enabled = false;
		if (displayStatus > 0)
		{
			GUI.DrawTexture(new Rect(0f, offsetY, Screen.width, Screen.height), narratorBg);
			displayString = speechData.speech[narrativeID[currentPage]];
			displayString = GUI.TextArea(new Rect(Screen.width - 600f * scaleFactorX, offsetY + 100f * scaleFactorX, 550f * scaleFactorX, 400f * scaleFactorX), displayString, mxsFont);
			GUI.enabled = true;
			if (displayStatus == 2 && GUI.Button(new Rect(Screen.width - 200f * scaleFactorX, Screen.height - 150f * scaleFactorX, 150f * scaleFactorX, 50f * scaleFactorX), "SKIP"))
			{
				NextPage();
			}
		}
	}
}
