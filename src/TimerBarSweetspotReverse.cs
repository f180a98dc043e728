/*
 * Draws a rightward-moving timing bar. Each trick's gesture icon slides toward a round marker four
 * icon widths from the right edge, and an explosion animation replaces the icon once its gesture
 * check succeeds. A glow behind the marker fades in as the next pending icon approaches. Unlike
 * the other bars, the running flag lives on the shared GamePlayData as game.startTimingBar, the
 * stunt index is read from gR.stuntType, and Start does not fill the stunt tables. OnGUI draws
 * first and then steps the glow alpha, using the distances and ignore flags it has just updated.
 */
using UnityEngine;



public class TimerBarSweetspotReverse : MonoBehaviour {
	public GamePlayData							game;
	public TimingFeedback				accuracyFeedback;
	/// <summary>
	/// Opacity of the marker glow, from 0 to 1, stepped by 0.05 per OnGUI call.
	/// </summary>
	private float 						alphaLevel;					
	/// <summary>
	/// Horizontal gap from each icon's left edge to the marker, refreshed in OnGUI. It is positive
	/// while the icon is still left of the marker.
	/// </summary>
	private float 						distanceToMarkerX1;					
	private float 						distanceToMarkerX2;					
	private float 						distanceToMarkerX3;					
	/// <summary>
	/// Set to 1 once the matching icon hits its right-edge clamp. That trick then no longer drives
	/// the glow until BeginTiming clears the flag.
	/// </summary>
	private int							ignore1;
	private int							ignore2;
	private int							ignore3;
	public GestureRecognition 					gR;
	public  StuntDetails				sD;
	
	public  Texture[]		gestureExplode;
	public  float	 		gestExplodeS;
	
	/// <summary>
	/// Explosion frame for each trick. BeginTiming writes three entries, so the array needs at
	/// least three.
	/// </summary>
	public int[]			timingIndex;
	public  Texture			earlyLate;
	public  Texture			timerbar_overlay;
	public  Texture			timerbarImage;
	
	public  Texture			markerBarCircle;
	public  Texture			markerBarGlow;
	/// <summary>
	/// Diameter of the marker circle and the glow, in design pixels; Start scales it.
	/// </summary>
	public  float 			markerD;
	private float 			markerX;
	
	public  float 			markerY;
	public  float 			markerH;
	public  float 			barW;		
	public  float 			barH;
	public  float			gestureS;
	
	 private float 			scaleFactorX;
    private float 			scaleFactorY;
	
	//----------------------------------
	// TEXT
	//----------------------------------
	public GUIStyle mxsFont;
	private string  displayString;
	//----------------------------------
	private float elapsedTime;
	private float speed;
	private float[] ssOffX;
	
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
		gestExplodeS *= scaleFactorX;
		markerH *= scaleFactorX;
		markerD *= scaleFactorX;
	
		markerX = Screen.width - (gestureS* 4);
		// Unlike the other bars, markerY is a design value scaled by the width factor, not derived
		// from the marker size.
		markerY *= scaleFactorX;
		
		accuracyFeedback.screenPosA.y = markerY;
		accuracyFeedback.screenPosT.y = markerY;
	}
	

	//*************************************
	
	public virtual void Update () {
		// The bar holds still while time is stopped: undoing a timeScale of 0 would divide by it.
		if(game.startTimingBar == 1 && Time.timeScale > 0)
		{
			// This is the per-frame step in real time: deltaTime / timeScale undoes slow motion,
			// so the bar keeps pace when the game is slowed.
			speed = pixelsPerSecond / (1 / (Time.deltaTime *  (1/Time.timeScale) ) );
			elapsedTime += Time.deltaTime * (1/Time.timeScale);
			
			if(sD.stuntData.stunt[gR.stuntType].numTricks == 1)
			{
				ssOffX[0] = ssOffX[0] + speed;
			}
			else if(sD.stuntData.stunt[gR.stuntType].numTricks == 2)
			{
				ssOffX[0] = ssOffX[0] + speed;
				ssOffX[1] = ssOffX[1] + speed;
			}
			else if (sD.stuntData.stunt[gR.stuntType].numTricks == 3)
			{
				ssOffX[0] = ssOffX[0] + speed;
				ssOffX[1] = ssOffX[1] + speed;
				ssOffX[2] = ssOffX[2] + speed;
			}
		}
	}
	
	//***********************************
	
	public virtual void BeginTiming (){
		// Glow eligibility is restored for all three tricks before a new run.
		ignore1 = 0;
		ignore2 = 0;
		ignore3 = 0;
		
		
		accuracyFeedback.ss1Hi = false; 
		accuracyFeedback.ss2Hi = false; 
		accuracyFeedback.ss3Hi = false; 
		
		timingIndex[0] = 0;
		timingIndex[1] = 0;
		timingIndex[2] = 0;
		
		// The running flag goes to the shared game data, which Update and OnGUI read.
		game.startTimingBar = 1;
		elapsedTime = 0;
		
		if(sD.stuntData.stunt[gR.stuntType].numTricks == 1)
		{
			// Each icon starts left of the marker by pixelsPerSecond × trick time. At 100 px/s
			// with time1 = 2, it starts 200 px left and arrives after 2 s.
			ssOffX[0] = markerX - (pixelsPerSecond * sD.stuntData.stunt[gR.stuntType].time1);			
		}
		else if (sD.stuntData.stunt[gR.stuntType].numTricks == 2)
		{
			ssOffX[0] = markerX - (pixelsPerSecond * sD.stuntData.stunt[gR.stuntType].time1);			
			ssOffX[1] = markerX - (pixelsPerSecond * sD.stuntData.stunt[gR.stuntType].time2);			
		}
		else if (sD.stuntData.stunt[gR.stuntType].numTricks == 3)
		{
			ssOffX[0] = markerX - (pixelsPerSecond * sD.stuntData.stunt[gR.stuntType].time1);			
			ssOffX[1] = markerX - (pixelsPerSecond * sD.stuntData.stunt[gR.stuntType].time2);			
			ssOffX[2] = markerX - (pixelsPerSecond * sD.stuntData.stunt[gR.stuntType].time3);			
		}
		
		
		stuntSuccess1 = 0;
		stuntSuccess2 = 0;
		stuntSuccess3 = 0;
	}

	//***********************************
	public virtual void OnGUI () {
		
	if(game.replayStuntStatus == 0)
	{
		if(game.startTimingBar == 1)
		{
			// The bar image is 742 × 57 design pixels, and its right end lies 40 design pixels
			// left of markerX.
			GUI.DrawTexture(new Rect(markerX - 742*scaleFactorX - 40*scaleFactorX, markerY - 57*scaleFactorX*0.5f, 742*scaleFactorX, 57*scaleFactorX), timerbarImage);
			
			
			for (index = sD.stuntData.stunt[gR.stuntType].numTricks -1; index >= 0; index--)
			{

				// Tricks whose check succeeded play the explosion, one frame per OnGUI call,
				// holding on the last frame of gestureExplode.
				if ( (index == 0 && gR.stuntCheckStatus1 == 1) ||
					 (index == 1 && gR.stuntCheckStatus2 == 1) ||
					 (index == 2 && gR.stuntCheckStatus3 == 1) )
				{

						timingIndex[index]++;
						if (timingIndex[index] >= gestureExplode.Length-1) 
							timingIndex[index] = gestureExplode.Length-1;
							
						if(index == 0)
						{
							// The explosion uses the icon's clamped x and is centred on the icon's
							// centre, so it appears exactly where the icon stood.
							float tm1 = (ssOffX[index] - (gestureS/2));
							if(tm1 >= (Screen.width - gestureS)) { tm1 = Screen.width - gestureS; }
							
							 GUI.DrawTexture(new Rect(tm1 + gestureS/2 - gestExplodeS/2, markerY - gestExplodeS/2, gestExplodeS, gestExplodeS), gestureExplode[timingIndex[index]]);
						}
						else if (index == 1)
						{
							float tm2 = (ssOffX[index] - (gestureS/2));
							if(tm2 >= (Screen.width - (gestureS*2) )) { tm2 = Screen.width - (gestureS*2); }
							
							GUI.DrawTexture(new Rect(tm2 + gestureS/2 - gestExplodeS/2, markerY - gestExplodeS/2, gestExplodeS, gestExplodeS), gestureExplode[timingIndex[index]]);
						}
						else if (index == 2)
						{
							float tm3 = (ssOffX[index] - (gestureS/2));
							if(tm3 >= (Screen.width - (gestureS*3) )) { tm3 = Screen.width - (gestureS*3); }
							
							GUI.DrawTexture(new Rect(tm3 + gestureS/2 - gestExplodeS/2, markerY - gestExplodeS/2, gestExplodeS, gestExplodeS), gestureExplode[timingIndex[index]]);
						}
				}
			}
				
			for (index = sD.stuntData.stunt[gR.stuntType].numTricks -1; index >= 0; index--)
			{
				if(index == 0)
				{
					float ts1 = ssOffX[index] - (gestureS/2);
					// Icons stack at the right edge as in the other bars, and reaching the clamp
					// sets the ignore flag for the rest of the run. With width 1024 and gestureS
					// 64, the marker is at 768 and the first icon clamps at 960, so the icon
					// passes the marker (distance −192) before it is ignored.
					if(ts1 >= (Screen.width - gestureS))
					{
						ts1 = Screen.width - gestureS;
						ignore1 = 1;
					}
					if (ts1 > 0) { gR.okToStartLookingForGesture = true; }
					
					distanceToMarkerX1 = markerX - ts1;
					
					// A succeeded icon is not drawn, which leaves only its explosion.
					if (gR.stuntCheckStatus1 != 1)
					{
						GUI.DrawTexture(new Rect(ts1 , markerY - (gestureS/2), gestureS, gestureS), 
													gR.gestureTypeImage[sD.stuntData.stunt[gR.stuntType].trick1 - 1]);
					}
				}
				else if (index == 1)
				{
						float ts2 = ssOffX[index] - (gestureS/2);
						if (ts2 >= (Screen.width - (gestureS*2) )) 
						{ 
							ts2 = Screen.width - (gestureS*2); 
							ignore2 = 1;
						}
						
						distanceToMarkerX2 = markerX - ts2;
						
						if (gR.stuntCheckStatus2 != 1)
						{
							GUI.DrawTexture(new Rect(ts2 , markerY - (gestureS/2), gestureS, gestureS), gR.gestureTypeImage[sD.stuntData.stunt[gR.stuntType].trick2 - 1]);
						}
				 }
				else if (index == 2)
				{
						float ts3 = ssOffX[index] - (gestureS/2);
						if (ts3 >= (Screen.width - (gestureS*3) )) 
						{ 
							ts3 = Screen.width - (gestureS*3); 
							ignore3 = 1;
						}
						
						distanceToMarkerX3 = markerX - ts3;
						if (gR.stuntCheckStatus3 != 1)
						{
							GUI.DrawTexture(new Rect(ts3 , markerY - (gestureS/2), gestureS, gestureS), gR.gestureTypeImage[sD.stuntData.stunt[gR.stuntType].trick3 - 1]);
						}
				 }	
				 
				
				// The glow is tinted with alphaLevel, then GUI.color goes back to opaque so the
				// circle and later draws are not faded.
				GUI.color = new Color(1, 1, 1, alphaLevel);
				GUI.DrawTexture(new Rect((markerX - (markerD * 0.5f)), markerY - (markerD * 0.5f), markerD, markerD), markerBarGlow);		
				GUI.color = new Color(1,1,1,1);
				GUI.DrawTexture(new Rect((markerX - (markerD * 0.5f)), markerY - (markerD * 0.5f), markerD, markerD), markerBarCircle);		
				
			}
		}
	
			GUI.enabled = false;
			
			
			// This runs whenever replayStuntStatus is 0, even before the bar starts. Only the
			// first trick that has neither succeeded nor been ignored drives the glow. Within 300
			// design pixels left of the marker it fades in by 0.05 per call, taking 20 calls to go
			// from 0 to 1, and once the icon is past the marker it fades out.
			if( (gR.stuntCheckStatus1 != 1 && ignore1 == 0) )
			{
				if ( (distanceToMarkerX1 < 300 * scaleFactorX) && (distanceToMarkerX1 > 0) )	
				{
					alphaLevel += 0.05f;	
					if ( (alphaLevel > 1.0f) ) 
					{ 
						alphaLevel = 1.0f;	
					}
				}		
				else if (distanceToMarkerX1 < 0) 
				{
					alphaLevel -= 0.05f;	
					if (alphaLevel <= 0) { alphaLevel = 0; }
				}
			}
			else if(gR.stuntCheckStatus2 != 1 && ignore2 == 0)
			{
				if ( (distanceToMarkerX2 < 300 * scaleFactorX) && (distanceToMarkerX2 > 0) )	
				{
					alphaLevel += 0.05f;	
					if ( (alphaLevel > 1.0f) ) 
					{ 
						alphaLevel = 1.0f;	
					}
				}		
				else if (distanceToMarkerX2 < 0) 
				{
					alphaLevel -= 0.05f;	
					if (alphaLevel <= 0) { alphaLevel = 0; }
				}
				else
				{
					alphaLevel -= 0.05f;	
					if (alphaLevel <= 0) { alphaLevel = 0; }
				}
			}
			else if(gR.stuntCheckStatus3 != 1 && ignore3 == 0)
			{
				if ( (distanceToMarkerX3 < 300 * scaleFactorX) && (distanceToMarkerX3 > 0) )	
				{
					alphaLevel += 0.05f;	
					if ( (alphaLevel > 1.0f) ) 
					{ 
						alphaLevel = 1.0f;	
					}
				}		
				else if (distanceToMarkerX3 < 0) 
				{
					alphaLevel -= 0.05f;	
					if (alphaLevel <= 0) { alphaLevel = 0; }
				}
				else
				{
					alphaLevel -= 0.05f;	
					if (alphaLevel <= 0) { alphaLevel = 0; }
				}
			}
			else
			{
					// Once every trick has either succeeded or been ignored, the glow fades out to
					// 0.
					alphaLevel -= 0.05f;	
					if (alphaLevel <= 0) { alphaLevel = 0; }
			}
			
			
			displayString = "ALPHA : " + alphaLevel + "\n";
			displayString += "DIST 1 : " + distanceToMarkerX1 + "\n";
			displayString += "DIST 2 : " + distanceToMarkerX2 + "\n";
			displayString += "DIST 3 : " + distanceToMarkerX3 + "\n";
		}
	}
	
}
