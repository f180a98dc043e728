/*
 * Runs one stunt attempt on the motorbike: Update records clicks and finishes held button presses,
 * FixedUpdate drives the bike and its state machine, and OnGUI draws the buttons. FixedUpdate
 * takes the speed from how far the bike moved each step, spins the wheels, and applies motor or
 * brake torque. It then acts on each stopped, riding, airborne, landed and stopped change by
 * scoring the landing or crashing the rider. Flags on game, gR and bikeData are shared with other
 * scripts. replayStuntStatus (0 normal, 1–4 replaying tricks, 10 replay finished) and startBikeUp
 * (0 idle, 5 kicked, 6 approaching) order the phases. Start must run first, since it sets the
 * screen scale and the start pose that every reset reuses.
 */
using UnityEngine;

[System.Serializable]
public class MXSBikeControl : MonoBehaviour
{
	public ProFlareBatch batch;
	public MXSMusicSFX musicSfx;
	public Texture cameraHiImage;
	public Texture cameraLoImage;
	public Texture tryAgainHiImage;
	public Texture tryAgainLoImage;
	public Texture nextHiImage;
	public Texture nextLoImage;
	public Texture stuntSelectHiImage;
	public Texture stuntSelectLoImage;
	public Texture instantReplayHiImage;
	public Texture instantReplayLoImage;
	public CameraManager cameraManager;
	/// <summary>
	/// Button press flags: 0 is released and 1 is pressed, waiting for the hold delay in Update.
	/// They all share buttonDownTime, and each new press sets it back to zero.
	/// </summary>
	private int instantReplayButtonDown;
	private int tryAgainButtonDown;
	private int nextButtonDown;
	private int stuntSelectButtonDown;
	private float buttonDownTime;
	public GUIStyle btnFont;
	public Camera gestureCam;
	public Camera replayCam;
	public GameObject replayCamFarPos;
	public GameObject replayCamMidPos;
	public TimerBarSweetspotReverse timingBar;
	public RagDollAnimation ragdoll;
	public DirectorCamScript directorCam;
	public GamePlayData game;
	public GestureRecognition gR;
	public StuntDetails sD;
	public RiderBikeAnims riderBikeScript;
	public BikeData bikeData;
	private float elapsedTimeAirborne;
	private float elapsedTimeLanded;
	private float elapsedToTakeoff;
	private float speedTakeoff;
	public GameObject bikeFrontWheelGO;
	public GameObject bikeBackWheelGO;
	public GameObject takeOffSweetspotGO;
	/// <summary>
	/// Feeds the front wheel's motor torque directly. It rises while accelerating and is kept at
	/// its takeoff value through the air, because braking is skipped while airborne.
	/// </summary>
	private float speed = 0f;
	public float maxSpeed;
	private string textAreaString;
	private float clickX;
	private float clickY;
	private float mouseY;
	public GameObject bikeGO;
	/// <summary>
	/// Where the bike was at the previous fixed step. Every reset puts it back to startPos, so the
	/// first step after a teleport does not read the jump as speed.
	/// </summary>
	private Vector3 lastPos;
	private Vector3 currentPos;
	private Vector3 startPos;
	private Quaternion startRot;
	public WheelCollider frontWheel;
	public WheelCollider rearWheel;
	public GameObject frontWheelGO;
	public GameObject rearWheelGO;
	private bool accelerating = false;
	/// <summary>
	/// Screen width over 1024. For example, a 2048 wide screen gives 2. Every button rectangle,
	/// heights included, is scaled by this X factor.
	/// </summary>
	private float scaleFactorX;
	private float scaleFactorY;
	private int maxRPM = 60;
	public float rotFactor;
	private float lastDistanceDiff;
	private bool displayStartBtn = false;
	private bool clickDown = false;
	private float originalFontSize;
	private float rpm;
	
	private float frameRate = 30;
	private float oldTime;
	private float deltaTime;
	private float curTime;
	
	/// <summary>
	/// Read in Start: 1 enables try again and stunt select, and 2 enables next. PlayerPrefs returns
	/// 0 for a missing key, which shows neither set of buttons.
	/// </summary>
	public int compMode;
	public int trophyCountPhoto;

	/***********
	 * START
	 * *********/
	public void Start ()
	{
		compMode = PlayerPrefs.GetInt("CompMode");
		
		deltaTime = 1.0f / frameRate;
		oldTime = Time.realtimeSinceStartup;
		// For example, 1024x768 gives 1 and 1, and 1536x1152 gives 1.5 and 1.5.
		scaleFactorX = (float)Screen.width / 1024;
		scaleFactorY = (float)Screen.height / 768;
		originalFontSize = btnFont.fontSize;
		// The font size is scaled by height, unlike the button rectangles.
		btnFont.fontSize = (int)(originalFontSize * scaleFactorY);
 		// This pose is restored by the replay, try again and next resets.
 		startPos = bikeGO.transform.position;
		startRot = bikeGO.transform.rotation;
		currentPos = startPos;
		lastPos = startPos;
		lastDistanceDiff = 0;
		elapsedTimeAirborne = 0;
		// The bike starts idle with startBikeUp at its default of 0, so the first accepted click
		// in FixedUpdate can kick-start it.
		game.gameMode = game.GM_IDLE;
		speed = 0;
		this.riderBikeScript.IdleRevving();
		this.ragdoll.Reset();
		// The replay camera stays off until a replay begins.
		replayCam.active = false;
		replayCam.transform.position = replayCamMidPos.transform.position;
		game.replayCamFarStatus = 0;
		// The running photo count is loaded here, so CheckForCameraAchievement sees totals across
		// sessions.
		trophyCountPhoto = PlayerPrefs.GetInt("trophyCountPhoto");
	}
	
	/// <summary>
	/// Hit test with inclusive edges on a rectangle measured from the top left. Callers must pass a
	/// y that has already been flipped to GUI space.
	/// </summary>
	public bool IsInside(float xpos, float ypos, float x, float y, float w, float h)
	{
	   // For example, x=10 and w=20 accept 10 to 30 inclusive, and a click at 30.5 is rejected.
	   if (xpos < x || xpos > (x+w) || ypos < y || ypos > (y+h))
	   {
			return false;
	   }

	   return true;
	}

	/***********
	 * UPDATE
	 * *********/
	public void Update ()
	{
		// A frame can run no fixed step or several, so a press is kept here until the next fixed
		// step reads it, once. A press on a popup is the popup's.
		if (gR.showPopUpStatus == 0 && Input.GetMouseButtonDown(0))
		{
			clickDown = true;
		}

		// During a replay, once the ragdoll passes x 105 the far camera flag latches on. The
		// camera is then snapped to the far point every frame until a reset sets the flag back to
		// 0.
		if (game.replayStuntStatus > 0)
		{
			if (ragdoll.ragdollGO.transform.position.x > 105)
			{
				game.replayCamFarStatus = 1;
			}
			
			if (game.replayCamFarStatus == 1)
			{
 				replayCam.transform.position = replayCamFarPos.transform.position;
			}
		}

		//=>REPLAY BUTTON
		if (game.allowRecording == 1 && instantReplayButtonDown == 1)
		{
			// A press acts only after 0.3 s of accumulated Time.deltaTime. This is scaled time, so
			// a slowed timeScale stretches the delay.
			buttonDownTime += Time.deltaTime;
			if (buttonDownTime > 0.3f)
			{
				// Clearing the flag first makes the replay start run only once per press.
				instantReplayButtonDown = 0;
				gR.ReposStarsToOffscreen();
				
				//=>START REPLAY!!!
				bikeGO.rigidbody.velocity = new Vector3(0, 0, 0);
				// The replay restarts the run from the start pose with replayStuntStatus 1, so
				// FixedUpdate replays the tricks at their recorded times.
				gR.holdFailIndex = 0;
				Time.timeScale = 1.0f;
				replayCam.active = true;
				if (gR.qualityLevel == 0)
				{	batch.SwitchCamera(replayCam);}
				replayCam.transform.position = replayCamMidPos.transform.position;
				game.replayCamFarStatus = 0;
				game.replayStuntStatus = 1;
				bikeGO.transform.position = startPos;
				bikeGO.transform.rotation = startRot;
				lastPos = startPos;
				
				speed = 0;
				game.gameMode = game.GM_IDLE;
				ragdoll.Reset();	
				game.displayRestartBtn = false;
				gR.totalStuntTime = 0;
				// This calls the rider's KickStart directly with startBikeUp already 5, because
				// this class's KickStart acts only from 0. The approach starts when the "Speed 1
				// Approach" animation is seen in FixedUpdate.
				game.startBikeUp = 5;	
				riderBikeScript.KickStart();
			}
		}
		

		//=>CAMERA BUTTON
		if (game.cameraButtonDown == 1)
		{
			// Camera state 1 is a held press. After 0.3 s it counts and saves a photo and moves to
			// state 2, which hides the camera and end buttons in OnGUI.
			buttonDownTime += Time.deltaTime;
			if (buttonDownTime > 0.3f)
			{
				// The count is saved right away, so a photo counts even if the scene is left
				// before the achievement check.
				trophyCountPhoto++;
				PlayerPrefs.SetInt("trophyCountPhoto",trophyCountPhoto);
				game.cameraButtonDown = 2;
				cameraManager.TakeScreenshot();
			}
		}
		else if (game.cameraButtonDown == 2)
		{
			// buttonDownTime keeps counting from the press, so state 2 ends about 1 s after the
			// screenshot call (1.3 s in total). Only then is the achievement checked.
			buttonDownTime += Time.deltaTime;
			if (buttonDownTime > 1.3f)
			{
				game.cameraButtonDown = 0;
				//=>Achievement
				CheckForCameraAchievement();
			}
		}

		//SELECT A STUNT BUTTON
		if (stuntSelectButtonDown == 1)
		{
			buttonDownTime += Time.deltaTime;
			if (buttonDownTime > 0.3f)
			{
				stuntSelectButtonDown = 0;
				// The scene switch itself is left to gR, which reads these two fields.
				gR.sceneToSwitchTo = 20;
				gR.switchingScene = true;
			}
		}

		//TRY AGAIN BUTTON
		if (tryAgainButtonDown == 1)
		{
			buttonDownTime += Time.deltaTime;
			if (buttonDownTime > 0.3f)
			{
				// Try again clears the replay state and rebuilds an idle bike, then kick-starts it
				// straight away without waiting for a click.
				tryAgainButtonDown = 0;
				gR.ReposStarsToOffscreen();
				bikeGO.rigidbody.velocity = new Vector3(0, 0, 0);
				gR.holdFailIndex = 0;
				game.replayStuntStatus = 0;
				Time.timeScale = 1.0f;
				bikeGO.transform.position = startPos;
				bikeGO.transform.rotation = startRot;
				lastPos = startPos;
				bikeData.bikeStatus = bikeData.stopped;
				bikeData.lastBikeStatus = bikeData.bikeStatus;
				speed = 0;
				
				// gR.Reset runs while the pose and bike status are back at stopped, so the run's
				// gesture state is cleared before the new attempt.
				gR.Reset();
				game.gameMode = game.GM_IDLE;
				
				//=>animations
				riderBikeScript.IdleRevving();
				riderBikeScript.riderRagdollAnim.Play("Idle before Kick Start");
				riderBikeScript.bikeAnim.Play("Idle before Kick Start");
				
				ragdoll.Reset();	
				print("4.==>game.displayRestartBtn = FALSE");
 				game.displayRestartBtn = false;
				replayCam.active = false;
				if (gR.qualityLevel == 0)
				{	batch.SwitchCamera(gestureCam);}
				game.replayCamFarStatus = 0;
				// startBikeUp must be 0 before KickStart, or that method's guard skips the kick
				// start.
				game.startBikeUp = 0;
				KickStart();
				musicSfx.PlayBikeStartOff();
			}
		}
	
		//=>NEXT (COMPETITION) BUTTON
		if (nextButtonDown == 1)
		{
			buttonDownTime += Time.deltaTime;
			if (buttonDownTime > 0.3f)
			{
		    	// Clearing the flag here, together with the switchingScene check, keeps one press
		    	// from advancing the competition twice.
		    	nextButtonDown = 0;
				if (!gR.switchingScene)
				{
					print("->gR.stuntSelectStatus = " + gR.stuntSelectStatus);

					//=>STUNT IS BEING PERFORMED
					if (gR.stuntSelectStatus == 6 || gR.stuntSelectStatus == 7)
					{				
						// Only statuses 6 and 7 advance, which are a stunt selected and a run
						// started. These clear the panel offsets and flash state for the next
						// stunt.
						gR.camFlashStatus = 3;
						gR.panelOffsetX1 = 0;
						gR.panelOffsetX2 = 0;
						gR.panelOffsetX3 = 0;
						gR.panelOffsetX4 = 0;
						gR.panelOffsetX5 = 0;
						//=>NEXT STUNT!!!
						bikeGO.rigidbody.velocity = new Vector3(0, 0, 0);
						gR.holdFailIndex = 0;
						Time.timeScale = 1.0f;

						print("5.==>game.displayRestartBtn = FALSE");
						game.displayRestartBtn = false;
						replayCam.active = false;
						game.replayCamFarStatus = 0;
 						game.startBikeUp = 0;
		
						// For example, finishing the sixth stunt makes competitionStunt 6. That is
						// over 5, so the competition ends and the bike is not reset.
						gR.competitionStunt = gR.competitionStunt + 1;
						
						print("==>NEXT: competitionStunt[" + gR.competitionStunt + "]");
						print("==>NEXT: licenseSelected[" + gR.licenseSelected + "]");
						
						// At the end the trophy check runs and the bike is left where it stopped.
						if (gR.competitionStunt > 5)
						{
							gR.camFlashStatus = 4;
							gR.alphaLevel = 0;
							gR.count = 0;
							gR.competitionCompleted = 1;
							gR.CheckOnTrophyAwarded();
						}
						else
						{
							//=>RESET COMPONENTS
							
							bikeGO.transform.position = startPos;
							// For the next stunt the bike goes idle at the start pose with
							// startBikeUp 0, and no kick start is made here.
							bikeGO.transform.rotation = startRot;
							lastPos = startPos;
							speed = 0;
							game.gameMode = game.GM_IDLE;
							
							//=>animations
							riderBikeScript.IdleRevving();
							riderBikeScript.riderRagdollAnim.Play("Idle before Kick Start");
							riderBikeScript.bikeAnim.Play("Idle before Kick Start");
							
							ragdoll.Reset();
						}
					}
				} // END CHECK TO VERIFY NEXT BUTTON IS NOT PRESSED TWICE
			}
		}
	}
	
	
	
	
	/***********************************
	 * FIXED UPDATE
	 * *********************************/
	public void FixedUpdate ()
	{
		
 		//=>==REPLAY STUNT!!!==
		if (game.replayStuntStatus > 0)
		{		
					
			//=>Step 1.
			if (game.replayStuntStatus == 1)
			{
				// Replay step 1 waits until the replay clock passes the end time of trick 1. An
				// end time of 0 means the step never fires.
				if (sD.stuntData.trick1EndElapsedTime > 0 && gR.totalStuntTime > sD.stuntData.trick1EndElapsedTime)
				{
					//=>ATTACH TRICK 1 - success
					if (gR.stuntCheckStatus1 == 1)
					{  
						riderBikeScript.PlayStuntSection(game.stuntType,1,true);
					}
					//=>FAILS - REPLAY BAD GESTURE
					else
					{
						print ("REPLAY BAD GESTURE 1.==>TurnOnRagdoll");
						gR.FallOffBike();
					}
					
					// Step 1 moves on after either outcome. A failed first trick throws the rider
					// through gR.FallOffBike rather than the ragdoll call used by the later steps.
					game.replayStuntStatus = 2;
				}
			}
			//=>Step 2.
			else if (game.replayStuntStatus == 2)
			{
 				// For example, with trick2EndElapsedTime 1.8, the step fires on the first fixed
 				// step where totalStuntTime is past 1.8.
 				if (sD.stuntData.trick2EndElapsedTime > 0 && gR.totalStuntTime > sD.stuntData.trick2EndElapsedTime)
				{
					//=>ATTACH TRICK 2 - success
					if (gR.stuntCheckStatus2 == 1)
					{  
						riderBikeScript.PlayStuntSection(game.stuntType,2,true);
						// Only success continues to step 3.
						game.replayStuntStatus = 3;
					}
					//=>FAILS - REPLAY BAD GESTURE
					else
					{
						print ("REPLAY BAD GESTURE 2.==>TurnOnRagdoll");
						ragdoll.TurnOnRagdoll(1);
						// A failed second trick goes straight to 4, so step 3 is skipped and trick
						// 3 is never attached.
						game.replayStuntStatus = 4;
					}
				}
			}
			//=>Step 3.
			else if (game.replayStuntStatus == 3)
			{
				// Step 3 always ends at 4, which means all tricks are handled. Landing later turns
				// that into 10.
				if (sD.stuntData.trick3EndElapsedTime > 0 && gR.totalStuntTime > sD.stuntData.trick3EndElapsedTime)
				{
					//=>ATTACH TRICK 3 - success
					if (gR.stuntCheckStatus3 == 1)
					{  
						riderBikeScript.PlayStuntSection(game.stuntType,3,true);
					}
					//=>FAILS - REPLAY BAD GESTURE
					else
					{
						print ("REPLAY BAD GESTURE 3.==>TurnOnRagdoll");
						ragdoll.TurnOnRagdoll(1);
					}
					
 					// Status 4 matches no step, so nothing more is attached during this replay.
 					game.replayStuntStatus = 4;
				}
			}
		}

		
		//=>get difference in positions as speed
 		currentPos = bikeGO.transform.position;

		// Speed is the distance covered in one fixed step. For example, 0.1 units gives a
		// bikeSpeed of 0.2.
		lastDistanceDiff = Vector3.Distance(currentPos, lastPos);

		bikeData.bikeSpeed = lastDistanceDiff * 2;
		
		//=>SAVE LAST POSITION
		lastPos = currentPos;
		
		
		//=>ROTATE BOTH FRONT&REAR WHEELS  
		rpm = lastDistanceDiff * rotFactor; 

		// The wheel turn is distance times rotFactor, in degrees around local z. For example, 0.1
		// with a rotFactor of 300 gives 30 degrees per step. A still bike does not turn its
		// wheels.
		frontWheelGO.transform.Rotate(Vector3.forward * -rpm);
		rearWheelGO.transform.Rotate(Vector3.forward * -rpm);
		
		
		//=>CHECK IF IN AIR!!!
		if (bikeData.bikeStatus >= bikeData.airborne && speed <= 0)
		{
			// A status at or above airborne's value, with no speed left, is forced to stopped.
			// This relies on the numeric order of bikeData's status values.
			bikeData.bikeStatus = bikeData.stopped;
		}

		
		//=>CLICK BUTTON
		//=>BUTTON DIALOG POPUPS 
		bool clicked = clickDown;
		// The click is cleared as soon as it is read, so a single press is handled by exactly one
		// fixed step.
		clickDown = false;
		if (gR.showPopUpStatus == 0 && clicked == true)
		{
			// Input.mousePosition counts y from the bottom and GUI rectangles count from the top,
			// so mouseY is the flipped value passed to IsInside. clickY is kept unflipped.
			mouseY = Screen.height - Input.mousePosition.y;
			clickX = Input.mousePosition.x;
			clickY = Input.mousePosition.y;

			//=>TAKE A PHOTO
			if (gR.showPopUpStatus == 0 && game.replayStuntStatus >= 1 && game.cameraButtonDown != 2 && game.cameraButtonDown == 0 && IsInside(clickX, mouseY, Screen.width - 80 * scaleFactorX, (Screen.height / 2) - 134 * scaleFactorX, 80 * scaleFactorX, 268 * scaleFactorX) == true)
			{
				// Photos are only offered during a replay and while the camera is idle. The hit
				// rectangle matches the camera image drawn in OnGUI.
				print ("=>TAKE A PICTURE!!!");
				buttonDownTime = 0;
				game.cameraButtonDown = 1;
				musicSfx.PlayButtonGo();
			}

			//=>RESTART BUTTON
 			if (game.displayRestartBtn == true)
			{
				//=>REPLAY
 				if (game.allowRecording == 1 && game.stopRecordingStatus == 0 && IsInside(clickX, mouseY, (Screen.width / 2) - ((267 * scaleFactorX) * 0.5f), Screen.height - (80 * scaleFactorX), 267 * scaleFactorX, 80 * scaleFactorX) == true && instantReplayButtonDown == 0)
				{
					//=>TAP PRESS BUTTON REPLAY
					if (game.isRecording == 2 || game.isRecording == 3)
					{
						// Replay needs a finished recording (isRecording 2 or 3) and a tap on the
						// centred 267x80 scaled button. Its music starts only when no replay is
						// already running.
						instantReplayButtonDown = 1;
						buttonDownTime = 0;
						
						if (game.replayStuntStatus == 0)
						{
							musicSfx.PlayReplayMusic();
						}
					}
				}
				
				//=>TRY AGAIN
				if (compMode == 1)
				{
					// Try again sits at the bottom right, 166x80 scaled. It also needs isRecording
					// 2 or 3.
					if (IsInside(clickX, mouseY, Screen.width - 166 * scaleFactorX, Screen.height - (80 * scaleFactorX), 166 * scaleFactorX, 80 * scaleFactorX) == true && tryAgainButtonDown == 0)
					{
						//=>TAP PRESS BUTTON TRY AGAIN
						if (game.isRecording == 2 || game.isRecording == 3)
						{
							print ("==>>TRY AGAIN!!!");
							tryAgainButtonDown = 1;
							buttonDownTime = 0;
						}
					}
					
					//=>STUNT SELECT
					if (IsInside(clickX, mouseY, 0 * scaleFactorX, Screen.height - (80 * scaleFactorX), 166 * scaleFactorX, 80 * scaleFactorX) == true && stuntSelectButtonDown == 0)
					{
		       			// Stunt select sits at the bottom left and needs no recording state.
		       			stuntSelectButtonDown = 1;
						buttonDownTime = 0;
					}
				}
				
				//=>NEXT
				if (compMode == 2)
				{
					// Next uses the same rectangle as try again, but only in mode 2 and only with
					// isRecording 2. It clears replayStuntStatus at the moment of the tap, before
					// the hold delay in Update.
					if (IsInside(clickX, mouseY, Screen.width - 166 * scaleFactorX, Screen.height - (80 * scaleFactorX), 166 * scaleFactorX, 80 * scaleFactorX) == true && nextButtonDown == 0)
					{
						//=>TAP PRESS BUTTON NEXT
						if (game.isRecording == 2)
						{
							print ("MSXBikeControl:nextButtonDown");
							
							print ("****MSXBikeControl: CALL PlayStuntSelectMusic");
							
							musicSfx.PlayStuntSelectMusic();
							
							game.replayStuntStatus = 0;
							nextButtonDown = 1;
							buttonDownTime = 0;
						}
					}
				}
			}
			
			
			
			//=>START BIKE - STUNT SELECT & READY SCREENS (APPLIES TO COMP MODE 1 AND 2 (not 2 when required to select a stunt mode)
			print ("stuntSelectStatus = " + gR.stuntSelectStatus );
			// A click in mode 1, or in mode 2 once a stunt is selected (6), starts the run. Status
			// 7 stops mode 2 from starting it again. A click only starts a bike that has not been
			// kick started, during the opening close-up or after it; once it runs, or a replay
			// does, clicks leave it be.
			if (compMode == 1 || (compMode == 2 && gR.stuntSelectStatus == 6))
			{
				// The start only fires while startBikeUp is 0. KickStart moves it to 5, so later
				// clicks fall through to the music check.
				if (game.startBikeUp == 0)
				{
					directorCam.SwitchToGameCam();
					musicSfx.PlayRaceMusic();
					musicSfx.PlayBikeStartOff();
					displayStartBtn = true;
					game.startBikeUp = 0;
					this.KickStart();
					gR.stuntSelectStatus = 7;
				}
				else if (directorCam.closeupRiderStatus == 3 && musicSfx.audioSourceMusic1.volume == 0)
				{
					// This restarts the race music only if the close-up has reached status 3 and
					// the music source was silenced.
					musicSfx.PlayRaceMusic();
				}
			}
		}


		//=>APPROACH
		if (accelerating == true) 
		{
			// This adds 0.5 per fixed step up to maxSpeed. For example, with a maxSpeed of 20 and
			// a 0.02 s step, the cap is reached in 40 steps, or 0.8 s.
			speed += 0.5f;
			if (speed > maxSpeed)
			{
				speed = maxSpeed;
			}
			frontWheel.brakeTorque = 0;
			rearWheel.brakeTorque = 0;
		} 
		//=>APPLY BRAKES
		else if (bikeData.bikeStatus != bikeData.airborne)
		{
			// Braking happens only when not accelerating and not in the air. Speed falls 0.75 per
			// step and stops at zero.
			speed = speed - 0.75f;
			
			if (speed < 0) 
			{	 
				speed = 0;
			}
			
			//=>LANDING
			if (bikeData.bikeStatus == bikeData.landed)
			{
				// A landed bike brakes harder, with the rear stronger than the front. Other ground
				// states get an even 40 on both wheels.
				frontWheel.brakeTorque = 60;
				rearWheel.brakeTorque = 110;
			}
			else
			{
				frontWheel.brakeTorque = 40;
				rearWheel.brakeTorque = 40;
			}
		}
		
		//=>APPLY SPEED TO WHEEL
		frontWheel.motorTorque = (speed / 1);
		

		//=>HOLD POSITION IF NEEDED (AIRBORNE FROM RIDING)
		if (bikeData.bikeStatus == bikeData.airborne)
		{
			// The hold-position check runs on every airborne step, before the transition block
			// reacts to this step's status.
			riderBikeScript.CheckIfNeedsToHoldPosition();
		}

		//=>CHECK IF BIKE STATUS CHANGED!!!
		if (bikeData.bikeStatus != bikeData.lastBikeStatus)
		{
			// Transitions compare against lastBikeStatus, which is saved at the end of every step,
			// so each change is handled once. A change written to both fields at once, as try
			// again does, fires nothing.
			print("bikeStatus changed from '" + bikeData.lastBikeStatus + "' to '" + bikeData.bikeStatus + "'");
			
			//=>STOPPED->RIDING: APPROACHING RAMP
			if (bikeData.bikeStatus == bikeData.riding && bikeData.lastBikeStatus == bikeData.stopped)
			{
				// The move to in play and the ride animation happen only from idle, so a second
				// stopped-to-riding change during a run does not restart them.
				print ("-->NOW RIDING!");
				//=>update game mode status
				if (game.gameMode == game.GM_IDLE)
				{
					game.gameMode = game.GM_INPLAY;
				    riderBikeScript.Ride();
				}
			}
			//=>RIDING->AIRBORNE: JUMPING OFF RAMP
			else if (bikeData.bikeStatus == bikeData.airborne && bikeData.lastBikeStatus == bikeData.riding)
			{
				print ("-->NOW AIRBORNE!");
				
				// Turning off acceleration leaves speed untouched, because braking is skipped
				// while airborne. The motor torque therefore stays at the takeoff value until
				// landing.
				speedTakeoff = speed;

				//=>update game mode status
				game.gameMode = game.GM_INAIR;
				
 				//=>stop accelerating - IMPORTANT!!
				accelerating = false;		
				
				//=>START DIRECTORCAM CLOSEUP RIDER	
				gR.PlayCloseUpRider();
			}
			//=>AIRBORNE->LANDED: LANDING!
			else if (bikeData.bikeStatus == bikeData.landed && bikeData.lastBikeStatus == bikeData.airborne)
			{
				// Landing restores normal time and stops the timing bar and gesture checks before
				// the stunt is judged.
				print ("-->NOW LANDED! - " + System.DateTime.Now.ToString("h:mm:ss:fff"));
				
				//=>update game mode status
				game.gameMode = game.GM_LANDED;
				
				Time.timeScale = 1.0f;
				
				//=>STOP PLAYING TIMING BAR
				game.startTimingBar = 0;
				gR.okToStartLookingForGesture = false;

				musicSfx.PlayBikeIdle();
								
 				//=>check if stunt done correctly - shows being mid stunt
				if (!IsStuntCompleted())
				{
					//=>STUNT WAS NOT COMPLETED!!!
					musicSfx.PlayCrowdFail();
					
					// The switch only tests the first trick, and every trick count treats status 0
					// or 2 the same way: the failed landing animation and zero stars. A failure on
					// a later trick, or a trick count other than 1 to 3, falls to the crash below.
					bool firstTrickFailed = false;
					switch(sD.stuntData.stunt[game.stuntType].numTricks) 	
					{
					    case 1:
							if(gR.stuntCheckStatus1 == 0 || gR.stuntCheckStatus1 == 2)
							{
								print ("-->STUNT INCOMPLETE! num Tricks = 1");
								riderBikeScript.Landed(0);
								gR.currentStars = 0;
								firstTrickFailed = true;
							}
							break;
					    case 2:
							if(gR.stuntCheckStatus1 == 0 || gR.stuntCheckStatus1 == 2)
							{
								print ("-->STUNT INCOMPLETE! num Tricks = 2");
								riderBikeScript.Landed(0);
								gR.currentStars = 0;
								firstTrickFailed = true;
							}
 							break;
					    case 3:
							if(gR.stuntCheckStatus1 == 0 || gR.stuntCheckStatus1 == 2)
							{
								print ("-->STUNT INCOMPLETE! num Tricks = 3");
								riderBikeScript.Landed(0);
								gR.currentStars = 0;
								firstTrickFailed = true;
							}
							break;
					}
					
					// The crash uses ragdoll mode 0 in normal play, which also counts a crash
					// trophy, and mode 1 during a replay. Either way it sets landingFail and zero
					// stars.
					if (!firstTrickFailed)
					{
						print ("-->STUNT INCOMPLETE! num Tricks = 2 or 3");
						 //=>normal (black)
						if (game.replayStuntStatus == 0)
						{
							ragdoll.TurnOnRagdoll(0);		
							//=>Trophy check
 							gR.trophyCountCrash++;
							gR.CheckForCrashTrophy();
						}
						//=>replay (game changing)
						else
						{
							ragdoll.TurnOnRagdoll(1);
						}
 						
						//=>Cheap shot - faster than collision
						gR.landingFail = 1;
						gR.currentStars = 0;
						print ("BC 1.=========> landingFail = " + gR.landingFail);
					}
				
				}
				//=>STUNT WAS COMPLETED - now check if still performing stunt (still pressing)	
				else
				{
					print ("==>HAS FINISHED GESTURES BUT IS STILL PERFORMING STUNT?");
					
					//CHECK DID STUNT CORRECT
					if (riderBikeScript.IsMidStunt() == true)
					{
						// All gestures passed but the rider was still mid stunt on landing, so
						// this crashes like a failed later trick and also shows the timing prompt.
						print ("-->MID STUNT FAIL!");
						//=>normal (black)
						if (game.replayStuntStatus == 0)
						{
							ragdoll.TurnOnRagdoll(0);
							//=>Trophy check
		 					gR.trophyCountCrash++;
							gR.CheckForCrashTrophy();
							gR.ShowTimingPrompt();
						}
						//=>replay (game changing)
						else
						{
							ragdoll.TurnOnRagdoll(1);
						}
 						
						//=>Cheap shot - faster than collision
						musicSfx.PlayCrowdFail();
						gR.currentStars = 0;
						gR.landingFail = 1;
						print ("BC 2.=========> landingFail = " + gR.landingFail);
					}
					//=>STUNT COMPLETED WITH HOLD - CELEBRATE!!			
					else
					{
						print ("-->COMPLETED AND LANDED STUNT OK: - " + System.DateTime.Now.ToString("h:mm:ss:fff"));
						
						// The score is calculated first, because stuntTotalPercent below depends
						// on it.
						gR.CalculateStuntScore();
 						
						// One saved counter paces the prompt. It is shown only when the counter is
						// 0, and each qualifying group then advances the counter and wraps it.
						int currentValue = PlayerPrefs.GetInt("timesSincePromptedToCompete");
								
						//=>Complte a free stunt prompt
						//=>if a player completes and level 1, 2 or 3 stunts then show a prompt if those licenses have not been won
						if (gR.compMode == 1)
						{
							// Group one wraps at 3. For example, a counter of 0 shows the prompt
							// and moves to 1, then 2, and the third landing after that shows it
							// again. If several groups qualify, the shared counter is advanced
							// more than once in the same landing.
							if (
								PlayerPrefs.GetInt("stuntStars1") > 0 &&
								PlayerPrefs.GetInt("stuntStars2") > 0 &&
								PlayerPrefs.GetInt("stuntStars3") > 0 &&
								PlayerPrefs.GetInt("stuntStars4") > 0 &&
								PlayerPrefs.GetInt("stuntStars5") > 0 &&
								PlayerPrefs.GetInt("trophyLevelLicense1") == 0
							   )
							{
								
								if (currentValue == 0)
								{
									gR.ShowPopup("Awesome moves!","Now go to Competition mode\nto unlock more stunts.");
								}
								
								currentValue = currentValue + 1;
								
								if (currentValue == 3)
								{
									currentValue = 0;
								}
								
								PlayerPrefs.SetInt("timesSincePromptedToCompete", currentValue);
							}
						
		 					// The second group wraps at 4, on the counter the first group may
		 					// already have moved.
		 					if (
								PlayerPrefs.GetInt("stuntStars6") > 0 &&
								PlayerPrefs.GetInt("stuntStars7") > 0 &&
								PlayerPrefs.GetInt("stuntStars8") > 0 &&
								PlayerPrefs.GetInt("stuntStars9") > 0 &&
								PlayerPrefs.GetInt("stuntStars10") > 0 &&
								PlayerPrefs.GetInt("trophyLevelLicense2") == 0
							   )
							{
								if (currentValue == 0)
								{
									gR.ShowPopup("Awesome moves!","Now go to Competition mode\nto unlock more stunts.");
								}
		
								currentValue = currentValue + 1;
								
								if (currentValue == 4)
								{
									currentValue = 0;
								}
								
								PlayerPrefs.SetInt("timesSincePromptedToCompete", currentValue);
							}
							
							// The third group wraps at 5.
							if (
								PlayerPrefs.GetInt("stuntStars11") > 0 &&
								PlayerPrefs.GetInt("stuntStars12") > 0 &&
								PlayerPrefs.GetInt("stuntStars13") > 0 &&
								PlayerPrefs.GetInt("stuntStars14") > 0 &&
								PlayerPrefs.GetInt("stuntStars15") > 0 &&
								PlayerPrefs.GetInt("trophyLevelLicense3") == 0
							   )
							{
								if (currentValue == 0)
								{
									gR.ShowPopup("Awesome moves!","Now go to Competition mode\nto unlock more stunts.");
								}
								currentValue = currentValue + 1;
								
								if (currentValue == 5)
								{
									currentValue = 0;
								}
						
			 					PlayerPrefs.SetInt("timesSincePromptedToCompete", currentValue);
							}
						}
						//=>Score 85% or more = excellent, else good
						if (gR.stuntTotalPercent >= 85)
						{
							//=>Excellent
							riderBikeScript.Landed(2);
						}
						else
						{
							//=>Good
							riderBikeScript.Landed(1);
						}
						
						// landingFail is cleared only on a clean landing. Every failure path above
						// sets it to 1.
						gR.landingFail = 0;
					}
				}
				
 				//=>set flag for bike has landed!!!
				bikeData.hasLanded = true;
 			}
			//=>LANDED->STOPPED - FALLING/SIDETRACKING!
			else if (bikeData.bikeStatus == bikeData.stopped && bikeData.lastBikeStatus == bikeData.landed)
			{
				// The end buttons appear only once the bike stops after a landing. A replay is
				// marked 10 (finished) so OnGUI shows the buttons again.
				print ("-->NOW STOPPED AFTER LANDING!");

				//=>DISPLAY PROMPT TO RESTART OR NEXT STUNT
				game.displayRestartBtn = true;
				// Status 10 keeps the replay apart from a normal run for the recording step below.
				if (game.replayStuntStatus > 0)
				{
					game.replayStuntStatus = 10;
				}
 				else
				{
					game.replayStuntStatus = 0;
				}
				
				//=>STOP RIDE
				if (!riderBikeScript.riderRagdollAnim.IsPlaying("Celebrate 1") &&
				    !riderBikeScript.riderRagdollAnim.IsPlaying("Celebrate 2a") &&
				    !riderBikeScript.riderRagdollAnim.IsPlaying("Celebrate 2b"))
				{	
					// The ride stops unless a celebration is still playing.
					print ("BIKE CONTROL->STOP RIDE!");
					riderBikeScript.StopRide();
				}
				
				//=>STOP RECORDING
				if (game.replayStuntStatus == 0)
				{
					// A normal run marks the recording as finished (2), which enables the replay,
					// try again and next taps. A replay sets stopRecordingStatus 1, which hides
					// and blocks the replay button.
					game.isRecording = 2;
					game.stopRecordingStatus = 0;
				}
				else
				{
					game.stopRecordingStatus = 1;
				}
				
			}	
			
		}	
	
		
		//=>UPDATE BIKE STATUS MACHINE
		if (bikeData.bikeStatus == bikeData.riding)
		{
			// Dividing by timeScale turns each fixed step's game time into real time. For example,
			// 0.02 at a timeScale of 0.5 counts as 0.04.
			elapsedToTakeoff = elapsedToTakeoff + (Time.deltaTime * (1/Time.timeScale));
		} 
 	
        if (bikeData.bikeStatus == bikeData.landed)
        {
			elapsedTimeLanded = elapsedTimeLanded + (Time.deltaTime * (1/Time.timeScale));
		} 
		
		if (bikeData.bikeStatus == bikeData.airborne)
		{
			elapsedTimeAirborne = elapsedTimeAirborne + (Time.deltaTime * (1/Time.timeScale));
		}
		
		//=>RevUpBike
		if (game.startBikeUp == 5 && riderBikeScript.riderRagdollAnim.IsPlaying("Speed 1 Approach") == true)
		{
			// Once the rider's approach animation is playing, after a kick start set the value to
			// 5, the value moves to 6 so this runs once. The bike accelerates with its status set
			// to riding, and the timing bar starts.
			game.startBikeUp = 6;
			//=>START HOLD POSITION/APPROACH
			accelerating = true;
			bikeData.bikeStatus = bikeData.riding;	
			//=>POSITION THE TIMING BAR JUST BEFORE THE RAMP
			timingBar.BeginTiming();
		}
  
		//=>LAST STEP!!!
		bikeData.lastBikeStatus = bikeData.bikeStatus;
	}
	
	
	/// <summary>
	/// Photo trophies are given at counts of exactly 5, 12 and 20, for levels 1, 2 and 3. A level
	/// is only written if it is higher than the saved one, so repeated calls never lower a trophy.
	/// </summary>
	public void CheckForCameraAchievement ()
	{
		print ("=>CheckForCameraAchievement: trophyCountPhoto[" + trophyCountPhoto + "]");
		
		if (trophyCountPhoto == 5)
		{
			if (PlayerPrefs.GetInt("trophyLevelAchieve5") < 1)
			{
				PlayerPrefs.SetInt("trophyLevelAchieve5", 1);
				gR.ShowPopup("Congratulations!","You have eaned a BRONZE\ntrophy for Taking Photos.");
			}
		}
		else if (trophyCountPhoto == 12)
		{
			if (PlayerPrefs.GetInt("trophyLevelAchieve5") < 2)
			{
				PlayerPrefs.SetInt("trophyLevelAchieve5", 2);
				gR.ShowPopup("Congratulations!","You have eaned a SILVER\ntrophy for Taking Photos.");
			}
		}
		else if (trophyCountPhoto == 20)
		{
			if (PlayerPrefs.GetInt("trophyLevelAchieve5") < 3)
			{
				PlayerPrefs.SetInt("trophyLevelAchieve5", 3);
				gR.ShowPopup("Congratulations!","You have eaned a GOLD\ntrophy for Taking Photos.");
			}
		}
	}
	
	
	/// <summary>
	/// A stunt is complete only when every trick up to its numTricks has status 1. For example, two
	/// tricks with statuses 1 and 2 return false, and any trick count other than 1 to 3 returns
	/// false.
	/// </summary>
	public bool IsStuntCompleted ()
	{
		print ("->IsStuntCompleted: game.stuntType[" + game.stuntType + "] numTricks = " + sD.stuntData.stunt[game.stuntType].numTricks);
		print ("->IsStuntCompleted: gR.stuntCheckStatus1[" + gR.stuntCheckStatus1 + "]  gR.stuntCheckStatus2[" + gR.stuntCheckStatus2 + "]  gR.stuntCheckStatus3[" + gR.stuntCheckStatus3 + "]");
		
		if (sD.stuntData.stunt[game.stuntType].numTricks == 1 && gR.stuntCheckStatus1 == 1)
		{
			return true;
		}
		
		if (sD.stuntData.stunt[game.stuntType].numTricks == 2 && gR.stuntCheckStatus1 == 1 && gR.stuntCheckStatus2 == 1)
		{
			return true;
		}
		
		if (sD.stuntData.stunt[game.stuntType].numTricks == 3 && gR.stuntCheckStatus1 == 1 && gR.stuntCheckStatus2 == 1 && gR.stuntCheckStatus3 == 1)
		{
			return true;
		}
		
		return false;
	}
	
	
	/// <summary>
	/// Acts only when startBikeUp is 0: it sets 5 and starts the rider's kick-start animation.
	/// Calls at any other value only print.
	/// </summary>
	public void KickStart ()
	{
		print ("===>>>MSXBikeControl:-->KICK START[" + game.startBikeUp + "]");
		
		if (game.startBikeUp == 0)
		{
			game.startBikeUp = 5;
			riderBikeScript.KickStart();
			displayStartBtn = false;
		}
	}
	
	
	/// <summary>
	/// Each rectangle drawn here repeats a hit rectangle from FixedUpdate, so the two must be
	/// changed together.
	/// </summary>
	public void OnGUI ()
	{
		// The camera button shows only during a replay and hides in state 2, after the photo was
		// taken.
		if (game.replayStuntStatus >= 1 && game.cameraButtonDown != 2)
		{
			if (game.cameraButtonDown == 0) 
			{	GUI.DrawTexture(new Rect(Screen.width - 80 * scaleFactorX, (Screen.height / 2) - 134 * scaleFactorX, 80 * scaleFactorX, 268 * scaleFactorX), cameraLoImage);}
			if (game.cameraButtonDown == 1) 
			{	GUI.DrawTexture(new Rect(Screen.width - 80 * scaleFactorX, (Screen.height / 2) - 134 * scaleFactorX, 80 * scaleFactorX, 268 * scaleFactorX), cameraHiImage);}
		}

		//=>ENABLED REPLAY AFTER COMPLETING STUNT - TRY AGAIN & NEXT (STUNT OR REPLAY) OPTIONS
		
		//=>STUNT DISPLAY - DURING COUNTDOWN
		gR.DrawStuntDisplay();
		
 		//=>REPLAY BUTTONS
		if (game.cameraButtonDown != 2 && game.displayRestartBtn == true)
	  	{
			//=>COMPETITION
			if (compMode == 1)
			{  
		  		//=>TRY AGAIN COMPETITION MODE
				if (game.replayStuntStatus == 0 || game.replayStuntStatus == 10)
				{
					if (tryAgainButtonDown == 0) 
					{	GUI.DrawTexture(new Rect(Screen.width - 166 * scaleFactorX, Screen.height - 80 * scaleFactorX, 166 * scaleFactorX, 80 * scaleFactorX), tryAgainLoImage);}
					else 
					{	GUI.DrawTexture(new Rect(Screen.width - 166 * scaleFactorX, Screen.height - 80 * scaleFactorX, 166 * scaleFactorX, 80 * scaleFactorX), tryAgainHiImage);}
				
					//=>STUNT SELECT
	   				if (stuntSelectButtonDown == 0) 
					{	GUI.DrawTexture(new Rect(0, Screen.height - 80 * scaleFactorX, 166 * scaleFactorX, 80 * scaleFactorX), stuntSelectLoImage);}
					else 
					{	GUI.DrawTexture(new Rect(0, Screen.height - 80 * scaleFactorX, 166 * scaleFactorX, 80 * scaleFactorX), stuntSelectHiImage);}
				}
			}
			
			//=>REPLAY
			if (game.allowRecording == 1 && (game.replayStuntStatus == 0 || game.replayStuntStatus == 10) && game.stopRecordingStatus == 0)
			{
				//=>normal or pressed
				if (instantReplayButtonDown == 0) 
				{	
					// The replay button shows only before or after a replay, never during one, and
					// not once stopRecordingStatus is 1.
					GUI.DrawTexture(new Rect(Screen.width / 2 - ((267 * scaleFactorX) * 0.5f), Screen.height - 80 * scaleFactorX, 267 * scaleFactorX, 80 * scaleFactorX), instantReplayLoImage);
				}
				else 
				{	
					GUI.DrawTexture(new Rect(Screen.width / 2 - ((267 * scaleFactorX) * 0.5f), Screen.height - 80 * scaleFactorX, 267 * scaleFactorX, 80 * scaleFactorX), instantReplayHiImage);
				}
			}	
			
			//=>NEXT (COMPETITION MODE)
			if (compMode == 2)
			{
				// The next button sits where try again would be. The two never appear together,
				// because they depend on different compMode values.
				if (game.replayStuntStatus == 0 || game.replayStuntStatus == 10)
				{
 					if (nextButtonDown == 0) 
					{	
		 				GUI.DrawTexture(new Rect(Screen.width - 166 * scaleFactorX, Screen.height - 80 * scaleFactorX, 166 * scaleFactorX, 80 * scaleFactorX), nextLoImage);
					}
					else
			 		{	
 						GUI.DrawTexture(new Rect(Screen.width - 166 * scaleFactorX, Screen.height - 80 * scaleFactorX, 166 * scaleFactorX, 80 * scaleFactorX), nextHiImage);
					}
				}
			}	
		}		
	}
}
