/*
 * Runs the same moving-sweetspot timing bar as the standard version, but mirrored. The marker sits
 * four icon widths from the right edge, and the sweetspots start to its left and slide right.
 * Start fills the trick and stunt tables itself before anything reads them, and the stunt index
 * comes from gR.game.stuntType. OnGUI draws only while game.replayStuntStatus is 0. It layers an
 * underlay, the sweetspots that are not highlighted, an overlay, and then the highlighted
 * sweetspots above the overlay, followed by the gesture icons and the marker.
 */
using UnityEngine;



public class TimerBarSweetspotFTUE : MonoBehaviour {
	public GamePlayData							game;
	public TimingFeedback				accuracyFeedback;
	public  GestureRecognition 				gR;
	public  StuntDetails				sD;
	
	public  Texture		tickImage;
	public  Texture		crossImage;
	public  Texture[]  	sweetspot;
	/// <summary>
	/// Current animation frame in sweetspot for each trick. BeginTiming writes three entries, so
	/// the array needs at least three.
	/// </summary>
	public int[]		timingIndex;
	public  Texture		earlyLate;
	public  Texture		timerbar_overlay;
	public  Texture		timerbar_underlay;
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
	/// Screen x of each sweetspot's centre in pixels; only the first numTricks entries are used.
	/// </summary>
	private float[] ssOffX;
	public int startTimingBar;
	
	public float pixelsPerSecond;
	public float stuntTimingTest;
	
	private int index;
	
	private int stuntSuccess1;
	private int stuntSuccess2;
	private int stuntSuccess3;
	
	private float		frameRate = 30;
	private float 		oldTime;
	private float 		deltaTime;
	private float 		curTime;

	//*************************************
	
	public virtual void Start () {
		deltaTime = 1 / frameRate;   
		oldTime = Time.realtimeSinceStartup;
		
		// The tables are filled here, so every later lookup of numTricks, trick times and trick
		// ids depends on Start having run first.
		sD.trickData.SetUpTrickData();
		sD.stuntData.SetUpStuntData();
		
		
		ssOffX = new float[3];
		ssOffX[0] = 0;
		ssOffX[1] = 0;
		ssOffX[2] = 0;
	
		scaleFactorX = Screen.width 	/ 1024.0f;
		scaleFactorY = Screen.height 	/ 768.0f;
	
		pixelsPerSecond *= scaleFactorX;
		barW *= scaleFactorX;
		barH *= scaleFactorX;
		gestureS *= scaleFactorX;
		markerH *= scaleFactorX;
		markerW *= scaleFactorX;
	
		// The marker sits four icon widths in from the right edge. On a 1024-wide screen with a
		// scaled gestureS of 64, that puts it at x = 768.
		markerX = Screen.width - (gestureS* 4);
		markerY = markerH * 2.0f;
		
		accuracyFeedback.screenPosA.y = markerY;
		accuracyFeedback.screenPosT.y = markerY;
	}
	

	//*************************************
	
	public virtual void Update () {
		// The bar holds still while time is stopped: undoing a timeScale of 0 would divide by it.
		if(startTimingBar == 1 && Time.timeScale > 0)
		{
			// This is the per-frame step in real time: deltaTime / timeScale undoes slow motion.
			// At 100 px/s, a deltaTime of 0.02 at timeScale 0.5 moves 4 px.
			speed = pixelsPerSecond / (1 / (Time.deltaTime *  (1/Time.timeScale) ) );
			elapsedTime += Time.deltaTime * (1/Time.timeScale);
			
			if(sD.stuntData.stunt[gR.game.stuntType].numTricks == 1)
			{
				// Here the sweetspots move right, toward the marker from its left.
				ssOffX[0] = ssOffX[0] + speed;
			}
			else if(sD.stuntData.stunt[gR.game.stuntType].numTricks == 2)
			{
				ssOffX[0] = ssOffX[0] + speed;
				ssOffX[1] = ssOffX[1] + speed;
			}
			else if (sD.stuntData.stunt[gR.game.stuntType].numTricks == 3)
			{
				ssOffX[0] = ssOffX[0] + speed;
				ssOffX[1] = ssOffX[1] + speed;
				ssOffX[2] = ssOffX[2] + speed;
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
		
		if(sD.stuntData.stunt[gR.game.stuntType].numTricks == 1)
		{
			// Start positions lie left of the marker by pixelsPerSecond × trick time. At 100 px/s
			// with time1 = 2, the sweetspot starts 200 px left of markerX and arrives after 2 s.
			ssOffX[0] = markerX - (pixelsPerSecond * sD.stuntData.stunt[gR.game.stuntType].time1);			
		}
		else if (sD.stuntData.stunt[gR.game.stuntType].numTricks == 2)
		{
			ssOffX[0] = markerX - (pixelsPerSecond * sD.stuntData.stunt[gR.game.stuntType].time1);			
			ssOffX[1] = markerX - (pixelsPerSecond * sD.stuntData.stunt[gR.game.stuntType].time2);			
		}
		else if (sD.stuntData.stunt[gR.game.stuntType].numTricks == 3)
		{
			ssOffX[0] = markerX - (pixelsPerSecond * sD.stuntData.stunt[gR.game.stuntType].time1);			
			ssOffX[1] = markerX - (pixelsPerSecond * sD.stuntData.stunt[gR.game.stuntType].time2);			
			ssOffX[2] = markerX - (pixelsPerSecond * sD.stuntData.stunt[gR.game.stuntType].time3);			
		}
		
		
		stuntSuccess1 = 0;
		stuntSuccess2 = 0;
		stuntSuccess3 = 0;
	}

	//***********************************
	public virtual void OnGUI () {
		
	if(game.replayStuntStatus == 0)
	{
	if( startTimingBar == 1 )
	{
		// The underlay is a full-width strip 53 design pixels tall, centred on markerY. The
		// overlay below uses the same rect.
		GUI.DrawTexture(new Rect(0, markerY - (53*scaleFactorX*0.5f), Screen.width, 53*scaleFactorX), timerbar_underlay);
		
		
		//--- draw each sweetspot & gesture area --------------------------------------------------------	
		for (index = sD.stuntData.stunt[gR.game.stuntType].numTricks -1; index >= 0; index--)
		{
			// Highlighted sweetspots are skipped in this pass and drawn after the overlay, so only
			// they appear above it.
			if ( (index == 0 && accuracyFeedback.ss1Hi) || (index == 1 && accuracyFeedback.ss2Hi) || (index == 2 && accuracyFeedback.ss3Hi) )
			{
				continue;
			}
			GUI.DrawTexture(new Rect(((ssOffX[index]) - (barW * 0.5f)), markerY - barH * 0.5f, barW, barH), sweetspot[0]);
		}
		//-------------------------------------------------------------------------------
		
		
		GUI.DrawTexture(new Rect(0, markerY - (53*scaleFactorX*0.5f), Screen.width, 53*scaleFactorX), timerbar_overlay);
		
		
		for (index = sD.stuntData.stunt[gR.game.stuntType].numTricks -1; index >= 0; index--)
		{
			if ( (index == 0 && accuracyFeedback.ss1Hi) ||
				 (index == 1 && accuracyFeedback.ss2Hi) ||
				 (index == 2 && accuracyFeedback.ss3Hi) )
			{

					// The frame advances once per OnGUI call and then holds on the last texture in
					// sweetspot.
					timingIndex[index]++;
					if (timingIndex[index] >= sweetspot.Length-1) 
						timingIndex[index] = sweetspot.Length-1;
				
						GUI.DrawTexture(new Rect(((ssOffX[index]) - (barW * 0.5f)), markerY - barH * 0.5f, barW, barH), sweetspot[timingIndex[index]]);
			}
		}
			
		for (index = sD.stuntData.stunt[gR.game.stuntType].numTricks -1; index >= 0; index--)
		{
			if(index == 0)
			{
						float ts1 = ssOffX[index] - (gestureS/2);
						// Here icons clamp at the right edge: the first at width − gestureS, the
						// second one icon width further in, and the third two widths in. They
						// stack instead of leaving the screen.
						if (ts1 >= (Screen.width - gestureS)) { ts1 = Screen.width - gestureS; }
						// Gesture checking turns on once the first icon's left edge passes x = 0;
						// this class never turns it off.
						if (ts1 > 0) { gR.okToStartLookingForGesture = true; }
						
						// Status 1 draws a tick and status 2 a cross, half-size and centred above
						// the icon.
						if (gR.stuntCheckStatus1 == 1)
						{
							GUI.DrawTexture(new Rect(ts1 + gestureS/4, markerY - gestureS, gestureS/2, gestureS/2), tickImage);
						}
						else if (gR.stuntCheckStatus1 == 2)
						{
							GUI.DrawTexture(new Rect(ts1 + gestureS/4, markerY - gestureS, gestureS/2, gestureS/2), crossImage);
						}
						
						// Trick ids start at 1, hence the -1 when picking the gesture image.
						GUI.DrawTexture(new Rect(ts1, markerY - (gestureS/2), gestureS, gestureS), 
												gR.gestureTypeImage[sD.stuntData.stunt[gR.game.stuntType].trick1 - 1]);
				
			}
			else if (index == 1)
			{
					float ts2 = ssOffX[index] - (gestureS/2);
					if (ts2 >= (Screen.width - (gestureS*2) )) { ts2 = Screen.width - (gestureS*2); }
					
					if (gR.stuntCheckStatus2 == 1)
					{
						GUI.DrawTexture(new Rect(ts2 + gestureS/4, markerY - gestureS, gestureS/2, gestureS/2), tickImage);
					}
					else if (gR.stuntCheckStatus2 == 2)
					{
						GUI.DrawTexture(new Rect(ts2 + gestureS/4, markerY - gestureS, gestureS/2, gestureS/2), crossImage);
					}
					
					GUI.DrawTexture(new Rect(ts2 , markerY - (gestureS/2), gestureS, gestureS), 
									gR.gestureTypeImage[sD.stuntData.stunt[gR.game.stuntType].trick2 - 1]);
			 }
			else if (index == 2)
			{
					float ts3 = ssOffX[index] - (gestureS/2);
					if (ts3 >= (Screen.width - (gestureS*3) )) { ts3 = Screen.width - (gestureS*3); }
					
					if (gR.stuntCheckStatus3 == 1)
					{
						GUI.DrawTexture(new Rect(ts3 + gestureS/4, markerY - gestureS, gestureS/2, gestureS/2), tickImage);
					}
					else if (gR.stuntCheckStatus3 == 2)
					{
						GUI.DrawTexture(new Rect(ts3 + gestureS/4, markerY - gestureS, gestureS/2, gestureS/2), crossImage);
					}
					GUI.DrawTexture(new Rect(ts3 , markerY - (gestureS/2), gestureS, gestureS), gR.gestureTypeImage[sD.stuntData.stunt[gR.game.stuntType].trick3 - 1]);
			 }	
				 
			
			// The marker is drawn after each trick, so it sits on top of everything drawn before
			// it in the loop.
			GUI.DrawTexture(new Rect((markerX - (markerW * 0.5f)), markerY - (markerH * 0.5f), markerW, markerH), markerBar);		
		}
	}

		GUI.enabled = false;
		displayString = "TIME  : " + sD.stuntData.stunt[gR.game.stuntType].time1 + "\n";
		displayString += "okToStartLookingForGesture: " + gR.okToStartLookingForGesture + "\n";
		
	}
	}
	
}
