/*
 * Draws a picture-in-picture camera box in the top-left corner through the immediate-mode GUI.
 * Start scales the inspector sizes to the screen, Update animates camScale and a blink timer each
 * frame, and OnGUI draws three textures sized by camScale while goProCamFlag is set.
 */
using System;
using UnityEngine;

[Serializable]
public class GoProCamScript : MonoBehaviour
{
	public GamePlayData gpd;
	
	public bool goProCamFlag;
	
	public Texture camTexture;
	
	public Texture camFrame;
	
	public Texture camBg;
	
	private bool dogCamOn;

	public float dogcamW;
	
	public float dogcamH;
	
	public float dogcamF;
	
	public float camScale;
	
	public float recordW;

	public float recordH;

	private float recordX;

	private float recordY;

	private float scaleFactorX;
	
	private float scaleFactorY;
	
	private float recW;
	
	private float recH;
	
	private float camW;
	
	private float camH;
	
	private float camX;
	
	private float camY;
	
	private float camFW;
	
	private float camFH;
	
	private float camFX;
	
	private float camFY;
	
	private float mouseY;
	
	private float clickX;
	
	public float gap;

	//Record Button Blinking Effect
	//0 -> ON
	//1 -> OFF
	
	private int blinkingStatus;
	
	private float elapsedTime;
	
	public float onTime;
	
	public float offTime;
	
	public virtual void Start()
	{
		dogCamOn = true;
		camScale = 1f;
		// Sizes are laid out for a 1024x768 screen and are all multiplied by the width factor
		// only, so the box keeps its proportions at any aspect ratio.
		scaleFactorX = Screen.width / 1024f;
		scaleFactorY = Screen.height / 768f;
		dogcamW *= scaleFactorX;
		dogcamH *= scaleFactorX;
		dogcamF *= scaleFactorX;
		gap *= scaleFactorX;
		recordW *= scaleFactorX;
		recordH *= scaleFactorX;
	}
	
	public virtual void Update()
	{
		if (dogCamOn)
		{
				// Grows by 0.05 per frame up to 1, so opening from the 0.1 floor takes 18 frames.
				camScale += 0.05f;
			if (camScale >= 1f)
			{
				camScale = 1f;
			}
            elapsedTime += Time.deltaTime;
            // Switches blinkingStatus between 0 and 1 after onTime or offTime seconds, resetting
            // the timer at each switch.
            if (blinkingStatus == 0)
            {
                if (elapsedTime <= onTime) { }
                else
                {
                    blinkingStatus = 1;
                    elapsedTime = 0;
                }
            }
            else
            {
                if (blinkingStatus == 1)
                {
                    if (elapsedTime <= offTime) { }
                    else
                    {
                        blinkingStatus = 0;
                        elapsedTime = 0;
                    }
                }
            }
		}
		if (!dogCamOn)
		{
				camScale -= 0.05f;
			if (camScale >= 0.1f) { }
			else
			{
				camScale = 0.1f;
			}
		}
	}
	
	public virtual void OnGUI()
	{
		if (goProCamFlag)
		{	
			// At the 0.1 floor the box counts as closed and is not drawn.
			if (camScale <= 0.1f)
			{
			}
			else    
			{			
				recW = recordW * camScale;
				recH = recordH * camScale;
				camW = dogcamW * camScale;
				camH = dogcamH * camScale;
				camFW = camW - (dogcamF * camScale);
				camFH = camH - (dogcamF * camScale);
				// The centre stays at gap plus half the full size, so the box shrinks around a
				// fixed point: dogcamW 200, gap 10 and camScale 0.5 give camW 100 and camX 60.
				camX = gap+dogcamW/2 - camW/2;
				camY = dogcamH/2 + gap - camH/2;
				camFX = gap+dogcamW/2 - camFW/2;
				camFY = dogcamH/2 + gap - camFH/2;
			
				// Background first, then the feed inset by dogcamF, then the frame on top.
				GUI.DrawTexture(new Rect(camX,camY,camW,camH), camBg);
				GUI.DrawTexture(new Rect(camFX,camFY,camFW,camFH), camTexture);
				GUI.DrawTexture(new Rect(camX,camY,camW,camH), camFrame);
			}
		}
	}
}
