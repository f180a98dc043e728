/*
 * Draws a horizontal timing bar where up to three sweetspots slide left toward a fixed marker at
 * 30% of the screen width, one sweetspot for each trick of the current stunt. Start reads the
 * stunt index from PlayerPrefs and rescales the design sizes from a 1024-wide layout. BeginTiming
 * places each sweetspot so it reaches the marker after that trick's time, and Update moves them
 * all by the same step each frame while startTimingBar is 1. OnGUI draws the bar, the sweetspots,
 * the gesture icons with their tick or cross results from the GestureRecognition component, and
 * the marker. It also switches gesture checking on once the first icon is on screen.
 */
using UnityEngine;


public class TimerBarSweetspot : MonoBehaviour {
	
	
	public TimingFeedback		accuracyFeedback;
	public GestureRecognition 				gR;
	public  StuntDetails				sD;
	
	public  Texture		tickImage;
	public  Texture		crossImage;
	public  Texture[]  	sweetspot;
	/// <summary>
	/// Current animation frame in sweetspot for each of the three sweetspots. BeginTiming writes
	/// all three entries, so the Inspector array needs at least three.
	/// </summary>
	public int[]		timingIndex;
	public  Texture		earlyLate;
	public  Texture		markerBar;
	private float 		markerX;
	public  float 		markerY;
	public  float 		markerW;
	public  float 		markerH;
	public  float 		barW;		
	public  float 		barH;
	public  float		gestureS;
	
	 private float 		scaleFactorX;
    private float 		scaleFactorY;
	
	//----------------------------------
	// TEXT
	//----------------------------------
	public GUIStyle mxsFont;
	private string  displayString;
	//----------------------------------
	private float elapsedTime;
	private float speed;
	/// <summary>
	/// Screen x of each sweetspot's centre in pixels. All three slots exist even for stunts with
	/// fewer tricks, but only the first numTricks are placed and moved.
	/// </summary>
	private float[] ssOffX;
	/// <summary>
	/// Set to 1 by BeginTiming and checked by Update and OnGUI; this class only ever sets it to 1.
	/// </summary>
	public int startTimingBar;
	
	/// <summary>
	/// Sweetspot speed in design pixels per second. Start multiplies it by the screen scale once,
	/// so Start must run before BeginTiming uses it.
	/// </summary>
	public float pixelsPerSecond;
	public float stuntTimingTest;
	
	private int index;
	
	private int stuntSuccess1;
	private int stuntSuccess2;
	private int stuntSuccess3;
	private int stuntType;
	
	private float		frameRate = 30;
	private float 		oldTime;
	private float 		deltaTime;
	private float 		curTime;

	//*************************************
	
	public virtual void Start () {
		deltaTime = 1 / frameRate;   
		oldTime = Time.realtimeSinceStartup;
		
		// The stunt index comes from the saved preference and is fixed for this component's
		// lifetime. It indexes sD.stuntData.stunt everywhere below.
		stuntType = PlayerPrefs.GetInt("currentStunt");
		
		
		ssOffX = new float[3];
		ssOffX[0] = 0;
		ssOffX[1] = 0;
		ssOffX[2] = 0;
	
		// The layout is authored for a 1024x768 screen. Every size, heights included, is scaled by
		// the width factor only, so shapes keep their proportions; on a 2048-wide screen each
		// value doubles.
		scaleFactorX = Screen.width 	/ 1024.0f;
		scaleFactorY = Screen.height 	/ 768.0f;
	
		pixelsPerSecond *= scaleFactorX;
		barW *= scaleFactorX;
		barH *= scaleFactorX;
		gestureS *= scaleFactorX;
		markerH *= scaleFactorX;
		markerW *= scaleFactorX;
	
		// Because markerY is 1.4 times the already scaled marker height, the marker's top edge
		// lands 0.9 × markerH below the top of the screen.
		markerX = Screen.width * 0.3f;
		markerY = markerH * 1.4f;
		
		// Both feedback positions are put on the bar's row.
		accuracyFeedback.screenPosA.y = markerY;
		accuracyFeedback.screenPosT.y = markerY;
	}
	

	//*************************************
	
	public virtual void Update () {
		// The bar holds still while time is stopped: undoing a timeScale of 0 would divide by it.
		if(startTimingBar == 1 && Time.timeScale > 0)
		{
			// speed is this frame's step, pixelsPerSecond × deltaTime / timeScale. Dividing by
			// timeScale cancels slow motion so the bar keeps real-time pace: at 200 px/s, a
			// deltaTime of 0.01 at timeScale 0.5 gives a 4 px step.
			speed = pixelsPerSecond / (1 / (Time.deltaTime *  (1/Time.timeScale) ) );
			elapsedTime += Time.deltaTime * (1/Time.timeScale);
			
			// Only the first numTricks sweetspots move. A count outside 1 to 3 leaves every
			// sweetspot where it is.
			if(sD.stuntData.stunt[stuntType].numTricks == 1)
			{
				ssOffX[0] = ssOffX[0] - speed;
			}
			else if(sD.stuntData.stunt[stuntType].numTricks == 2)
			{
				ssOffX[0] = ssOffX[0] - speed;
				ssOffX[1] = ssOffX[1] - speed;
			}
			else if (sD.stuntData.stunt[stuntType].numTricks == 3)
			{
				ssOffX[0] = ssOffX[0] - speed;
				ssOffX[1] = ssOffX[1] - speed;
				ssOffX[2] = ssOffX[2] - speed;
			}
		}
	}
	
	//***********************************
	
	public virtual void BeginTiming (){
		print("-->TimerBarSweetspot::BeginTiming()");
		
		
		accuracyFeedback.ss1Hi = false; 
		accuracyFeedback.ss2Hi = false; 
		accuracyFeedback.ss3Hi = false; 
		
		timingIndex[0] = 0;
		timingIndex[1] = 0;
		timingIndex[2] = 0;
		
		startTimingBar = 1;
		elapsedTime = 0;
		
		if(sD.stuntData.stunt[stuntType].numTricks == 1)
		{
			// Each sweetspot starts right of the marker by the distance it covers in its trick
			// time, so it arrives after that many seconds. At 200 px/s with time1 = 1.5, it starts
			// 300 px right of markerX.
			ssOffX[0] = markerX + (pixelsPerSecond * sD.stuntData.stunt[stuntType].time1);			
		}
		else if (sD.stuntData.stunt[stuntType].numTricks == 2)
		{
			ssOffX[0] = markerX + (pixelsPerSecond * sD.stuntData.stunt[stuntType].time1);			
			ssOffX[1] = markerX + (pixelsPerSecond * sD.stuntData.stunt[stuntType].time2);			
		}
		else if (sD.stuntData.stunt[stuntType].numTricks == 3)
		{
			ssOffX[0] = markerX + (pixelsPerSecond * sD.stuntData.stunt[stuntType].time1);			
			ssOffX[1] = markerX + (pixelsPerSecond * sD.stuntData.stunt[stuntType].time2);			
			ssOffX[2] = markerX + (pixelsPerSecond * sD.stuntData.stunt[stuntType].time3);			
		}
		
		
		stuntSuccess1 = 0;
		stuntSuccess2 = 0;
		stuntSuccess3 = 0;
	}

	//***********************************
	public virtual void OnGUI () {
		
		if(startTimingBar == 1)
		{
		
			//--- draw earlyLate bar --------------------------------------------------------	
			GUI.DrawTexture(new Rect(0 - Screen.width/2, markerY - barH * 0.5f, Screen.width*2, barH), earlyLate);
			//-------------------------------------------------------------------------------
			
			
			//--- draw each sweetspot & gesture area --------------------------------------------------------	
			for (index = sD.stuntData.stunt[stuntType].numTricks -1; index >= 0; index--)
			{
				if(index == 0)
				{
					if ( (index == 0 && accuracyFeedback.ss1Hi) ||
					(index == 1 && accuracyFeedback.ss2Hi) ||
					(index == 2 && accuracyFeedback.ss3Hi) )
					{
						// While highlighted, the frame advances on every OnGUI call, which Unity
						// can make several times per frame. It then holds on the last texture in
						// sweetspot.
						timingIndex[index]++;
						if (timingIndex[index] >= sweetspot.Length-1) 
							timingIndex[index] = sweetspot.Length-1;
						GUI.DrawTexture(new Rect(((ssOffX[index]) - (barW * 0.5f)), markerY - barH * 0.5f, barW, barH), sweetspot[timingIndex[index]]);
					}else
					{
						GUI.DrawTexture(new Rect(((ssOffX[index]) - (barW * 0.5f)), markerY - barH * 0.5f, barW, barH), sweetspot[0]);
					}
					
						float ts1 = ssOffX[index] - (gestureS/2);
						// The first icon is clamped at the left edge, and the second and third
						// clamp at gestureS and 2 × gestureS. Icons that run off the left
						// therefore stack side by side instead of overlapping.
						if (ts1 < 0) { ts1 = 0; }
						// Gesture checking is switched on once the first icon's left edge is left
						// of the screen's right edge; this class never switches it off.
						if(ts1 < Screen.width) { gR.okToStartLookingForGesture = true; }
						
						if (gR.stuntCheckStatus1 == 1)
						{
							// Status 1 draws a tick and status 2 a cross, half-size and centred
							// above the icon. Any other status draws no result.
							GUI.DrawTexture(new Rect(ts1 + gestureS/4, markerY - gestureS, gestureS/2, gestureS/2), tickImage);
						}
						else if (gR.stuntCheckStatus1 == 2)
						{
							GUI.DrawTexture(new Rect(ts1 + gestureS/4, markerY - gestureS, gestureS/2, gestureS/2), crossImage);
						}
						
						// Trick ids start at 1, hence the -1 when picking the gesture image.
						GUI.DrawTexture(new Rect(ts1, markerY - (gestureS/2), gestureS, gestureS), 
												gR.gestureTypeImage[sD.stuntData.stunt[stuntType].trick1 - 1]);
				
				}
				else if (index == 1)
				{
				 	if ( (index == 0 && accuracyFeedback.ss1Hi) ||
					(index == 1 && accuracyFeedback.ss2Hi) ||
					(index == 2 && accuracyFeedback.ss3Hi) )
					{
						timingIndex[index]++;
						if (timingIndex[index] >= sweetspot.Length-1) 
							timingIndex[index] = sweetspot.Length-1;
						GUI.DrawTexture(new Rect(((ssOffX[index])- (barW * 0.5f)), markerY - barH * 0.5f, barW, barH), sweetspot[timingIndex[index]]);
					}else
					{
						GUI.DrawTexture(new Rect(((ssOffX[index])- (barW * 0.5f)), markerY- barH * 0.5f, barW, barH), sweetspot[0]);
					}
					
					
					
					float ts2 = ssOffX[index] - (gestureS/2);
					if (ts2 < gestureS) { ts2 = gestureS; }
					
					if (gR.stuntCheckStatus2 == 1)
					{
						GUI.DrawTexture(new Rect(ts2 + gestureS/4, markerY - gestureS, gestureS/2, gestureS/2), tickImage);
					}
					else if (gR.stuntCheckStatus2 == 2)
					{
						GUI.DrawTexture(new Rect(ts2 + gestureS/4, markerY - gestureS, gestureS/2, gestureS/2), crossImage);
					}
					
					GUI.DrawTexture(new Rect(ts2 , markerY - (gestureS/2), gestureS, gestureS), 
									gR.gestureTypeImage[sD.stuntData.stunt[stuntType].trick2 - 1]);
				 }
				else if (index == 2)
				{
				 	if ( (index == 0 && accuracyFeedback.ss1Hi) ||
					(index == 1 && accuracyFeedback.ss2Hi) ||
					(index == 2 && accuracyFeedback.ss3Hi) )
					{
						timingIndex[index]++;
						if (timingIndex[index] >= sweetspot.Length-1) 
							timingIndex[index] = sweetspot.Length-1;
						GUI.DrawTexture(new Rect(((ssOffX[index]) - (barW * 0.5f)), markerY - barH * 0.5f, barW, barH), sweetspot[timingIndex[index]]);
					}else
					{
						GUI.DrawTexture(new Rect(((ssOffX[index]) - (barW * 0.5f)), markerY - barH * 0.5f, barW, barH), sweetspot[0]);
					}

					
					float ts3 = ssOffX[index] - (gestureS/2);
					if (ts3 < gestureS * 2) { ts3 = gestureS * 2; }
										
					if (gR.stuntCheckStatus3 == 1)
					{
						GUI.DrawTexture(new Rect(ts3 + gestureS/4, markerY - gestureS, gestureS/2, gestureS/2), tickImage);
					}
					else if (gR.stuntCheckStatus3 == 2)
					{
						GUI.DrawTexture(new Rect(ts3 + gestureS/4, markerY - gestureS, gestureS/2, gestureS/2), crossImage);
					}
					
					GUI.DrawTexture(new Rect(ts3 , markerY - (gestureS/2), gestureS, gestureS), 
									gR.gestureTypeImage[sD.stuntData.stunt[stuntType].trick3 - 1]);
				 }	
				 
				
				// The marker is drawn after each trick, so it sits on top of the sweetspots and
				// icons.
				GUI.DrawTexture(new Rect((markerX - (markerW * 0.5f)), markerY - (markerH * 0.5f), markerW, markerH), markerBar);		
			}

			GUI.enabled = false;
			displayString = "TIME  : " + sD.stuntData.stunt[stuntType].time1 + "\n";
			displayString += "okToStartLookingForGesture: " + gR.okToStartLookingForGesture + "\n";
			
		}
	}
	
}
