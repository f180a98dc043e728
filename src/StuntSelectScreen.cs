/*
 * Runs a stunt-selection screen with Unity's immediate-mode GUI. It shows a sliding row of 17
 * stunt buttons centred on the chosen stunt, a details panel and trick icons for that stunt, a
 * scaled camera preview block, and black fades in and out. Start scales the inspector sizes from a
 * 1024x768 layout and calls Restart, which places the panels and fills the button slots through
 * SetWorldButtons. Update turns presses in the button band into either a tap, which slides by up
 * to three buttons or starts play, or a drag, which ends in a snap animation; every finished
 * animation moves currentWorld with wraparound and refills the slots. OnGUI draws every button at
 * its slot position plus buttonSlideOffset minus distanceSwiped, the two values Update changes,
 * and the fade-out that loads the next scene runs once switchingScene is set.
 */
using UnityEngine;

[System.Serializable]
public class StuntSelectScreen : MonoBehaviour {
	
	/// <summary>
	/// Only its showSelectStuntScreen is read, to decide whether OnGUI draws the backdrop and
	/// camera preview; the carousel, input and details panel use gameStunt instead.
	/// </summary>
	public GamePlayData gpd; // main script to access that holds pretty much all variables we need throughout the app

	public Texture overlayTopTexture;
	public Texture overlayBotTexture;
	// DOG CAM TEXTURES AND VARIABLES:
	public Texture camTexture;
	public Texture camFrame; // shrinks because the camTexture and the camBG texture are smaller
	public Texture camBg;
	/// <summary>
	/// While true, Update grows camScale by 0.05 per frame up to 1 and runs the blink timer; while
	/// false, it shrinks camScale to a floor of 0.1, and OnGUI skips the preview at that floor.
	/// </summary>
	bool dogCamOn;
	/// <summary>
	/// Full-size preview width in 1024-wide design pixels until Start multiplies it by
	/// scaleFactorX; the drawn camera rectangles shrink from this size around its centre as
	/// camScale drops.
	/// </summary>
	public float dogcamW;
	public float dogcamH;
	/// <summary>
	/// Total inset at full scale between the outer camera rectangle and the inner picture, half on
	/// each side. Example: dogcamW 300 and dogcamF 20 give a 280-wide picture centred in the
	/// 300-wide frame.
	/// </summary>
	public float dogcamF;
	/// <summary>
	/// Size factor of the preview, kept between 0.1 and 1 by Update.
	/// </summary>
	public float camScale;
	public float recordW;
	public float recordH;
	float recordX;
	float recordY;
	float recW;
	float recH;
	float camW;
	float camH;
	float camX;
	float camY;
	float camFW;
	float camFH;
	float camFX;
	float camFY;
	/// <summary>
	/// Scaled by scaleFactorX in Start, so the margin keeps its design proportion on any screen.
	/// </summary>
	public float gap;	    // Width/Height = margin from the top left corner of texture
	
	/// <summary>
	/// Either 0 or 1: Update flips it after onTime seconds in state 0 and after offTime seconds in
	/// state 1, restarting blinkElapsedTime at each flip.
	/// </summary>
	int blinkingStatus;	
	float blinkElapsedTime;		// the blink's own timer: the fades use elapsedTime.
	/// <summary>
	/// Shared by screenIn and screenOut as the accumulator that paces one fade step per 0.042
	/// seconds; Start zeroes it.
	/// </summary>
	float elapsedTime;
	
	
	public float onTime;		// seconds the light is on when blinking.
	public float offTime;		// seconds the light is off when blinking.
	
	
	// Global stuff:
	public GamePlayData gameStunt;
	public GUIStyle mxsFont; 
	public GUIStyle mxsFontInfo; 
	public GUIStyle mxsFontScore; 
	public GUIStyle mxsFontScore2; 
	string displayString;
	/// <summary>
	/// Screen size divided by the 1024x768 layout. Widths and the preview use the X factor for both
	/// axes, so shapes keep their proportions, while panel and button heights and fonts use the Y
	/// factor. Example: a 2048x1536 screen gives 2 for both.
	/// </summary>
	float scaleFactorX;
	float scaleFactorY;

	// GESTURES:
	float mouseX;
	float mouseY;
	float clickX;
	float clickY;
	
	// SELECT STUNT SCREEN:
	public Texture[] stuntDetailsCenterTexture;
	public Texture[] stuntDetailsTopTexture;
	public Texture[] stuntDetailsBaseTexture;
	public Texture[] stuntBtnLoTexture;
	public Texture[] stuntBtnHiTexture;
	public Texture mxsLogoBanner;
	public float mxsBannerW;
	public float mxsBannerH;
	public Texture stuntBtnLockedTexture;
	public Texture stuntBorderBottom;
	/// <summary>
	/// Drag distance in button widths, positive when the pointer moved left. Its whole part and its
	/// fraction (buttonFractionMoved) decide how many buttons a swipe moves and how far the snap
	/// animation still has to travel.
	/// </summary>
	float buttonsMoved;
	/// <summary>
	/// Signed number of buttons the current animation moves; it is added to currentWorld when that
	/// animation ends, and positive values move to higher-numbered stunts.
	/// </summary>
	int slidingStunt;
	float buttonFractionMoved;
	string textAreaString;
	/// <summary>
	/// One-based number of the centred stunt, kept in 1..maxWorld; SetWorldButtons copies it into
	/// gameStunt.stuntType.
	/// </summary>
	public int currentWorld;
	/// <summary>
	/// Number of entries in stuntBtnHiTexture, used as the wrap length of the carousel.
	/// </summary>
	int maxWorld;
	/// <summary>
	/// Seventeen one-based stunt numbers, left to right; entry 8 is the centre button and entry k
	/// lies k-8 positions from it. OnGUI reads them for lock state, and a tap reads entry 8 to
	/// choose what to play.
	/// </summary>
	int[] worldDisplay;
	/// <summary>
	/// Textures for the 17 slots, from eight positions left of centre (world9L) to eight right
	/// (world9R); only world1Texture, the centre, comes from the highlighted set.
	/// </summary>
	Texture world9LTexture;
	Texture world8LTexture;
	Texture world7LTexture;
	Texture world6LTexture;
	Texture world5LTexture;
	Texture world4LTexture;
	Texture world3LTexture;
	Texture world2LTexture;
	Texture world1Texture;
	Texture world2RTexture;
	Texture world3RTexture;
	Texture world4RTexture;
	Texture world5RTexture;
	Texture world6RTexture;
	Texture world7RTexture;
	Texture world8RTexture;
	Texture world9RTexture;
	
	// Stunt Details:
	float stuntDetailsXPos;
	float stuntDetailsYPos;
	public float stuntDetailsW;
	public float stuntDetailsH;
	float stuntDetailsBaseXPos;
	float stuntDetailsBaseYPos;
	public float stuntDetailsBaseW;
	public float stuntDetailsBaseH;
	float stuntDetailsTopXPos;
	float stuntDetailsTopYPos;
	public float stuntDetailsTopW;
	public float stuntDetailsTopH;
	
	
	// BUTTON SLIDES:
	float distanceSwiped;				//value used to keep track of swipe distance in screen coordinates
	public float slideSpeedOriginal;    //used to tweak the speed of the button carousell
	float slideSpeed;    //used to tweak the speed of the button carousell
	public float startSwipe;			//value used ot keep track of where the swipe started
	public bool isSwiping = false;		//used to set if swipe movement is being initiated
	/// <summary>
	/// Added to every button's x in OnGUI; the snap, slide-back and tap animations move it away
	/// from 0, and each resets it to 0 when it finishes.
	/// </summary>
	public float buttonSlideOffset;		//Offset value used during sliding
	public float swipeMax;				// Max swipe distance
	/// <summary>
	/// Set during a drag to record which way the row must snap on release: onward when the fraction
	/// passed half a button in the drag direction, otherwise back to the nearest whole button.
	/// </summary>
	bool shouldShiftLeftFlag = false;
	bool shouldShiftRightFlag = false;
	/// <summary>
	/// Each of the six animation flags below drives one animation in Update, and a new drag can
	/// only start while all six are false.
	/// </summary>
	public bool shiftLeftFlag = false;
	public bool shiftRightFlag = false;
	public bool shiftBackLeftFlag = false;
	public bool shiftBackRightFlag = false;
	public bool instantSlideLeft = false;
	public bool instantSlideRight = false;
	/// <summary>
	/// Press position in screen pixels with origin at the bottom left, compared with the release
	/// position to tell a tap from a drag.
	/// </summary>
	public int startMouseX;
	public int startMouseY;
	public int endMouseX;
	public int endMouseY;
	
	
	//Working on the GUI:
	public float stuntBtnHiH;		//Worlds are 3D, so they end up being about 1.33 taller (height) than width.
	public float stuntBtnW;
	public float stuntBtnH;
	public float txtGapW;
	public float txtGapH;

	/// <summary>
	/// Top of the button row in GUI coordinates (origin top left), so the row sits on the bottom
	/// edge; presses below this line count as carousel presses.
	/// </summary>
	float stuntBgYPos;    //used to adjust GUI height VS screen ratio
	/// <summary>
	/// Top of the taller centre button, also aligned to the bottom edge.
	/// </summary>
	float stuntBgYPosHi;    
	bool isSlidingHorizontal;
	/// <summary>
	/// Half the screen width; the centre slot is drawn from centreX minus half a button width.
	/// </summary>
	float centreX;

	
	// Gesture Training Screen:
	public Texture[] gestureTypeImage;
	public TrailData trailData;
	public StuntData stuntData;
	public TrickData trickData;
	/// <summary>
	/// Left edge of the first trick icon, set in Restart below the details panel; the second and
	/// third icons follow at steps of gestS plus gapW.
	/// </summary>
	public float startX1;
	float startY1;
	float startX2;
	float startX3;
	public float gestS;
	public float gapW;

	// LOADING SCREEN FADING ANIMATION:
    float originalFontSize;
    /// <summary>
    /// These hold the style sizes read before scaling, so each scaled size is computed from the
    /// inspector value.
    /// </summary>
    float originalFontSizeInfo;
	float originalFontSizeScore;
	/// <summary>
	/// True from Start until screenIn has faded alphaLevel to 0.
	/// </summary>
	bool screenInFlag;
	public Texture blackout;
	/// <summary>
	/// Once true, it stays true: it blocks a second play or menu request and keeps OnGUI calling
	/// screenOut.
	/// </summary>
	bool switchingScene = false;
	/// <summary>
	/// A value of 10 loads Arena and 20 loads MainMenu in screenOut.
	/// </summary>
	int sceneToSwitchTo;
	/// <summary>
	/// Number of fade-out steps taken; screenOut loads the scene after the 25th.
	/// </summary>
	int count;
	/// <summary>
	/// Opacity of the full-screen blackout, from 1 (black) to 0.
	/// </summary>
	float alphaLevel;
	
	
	// Use this for initialization
	public void Start () {
		// The scale factors must be set before the sizes below and before Restart, which
		// multiplies more fields by them.
		dogCamOn = true;
		camScale = 1f;
		scaleFactorX = (float)Screen.width / 1024;
		scaleFactorY = (float)Screen.height / 768;

		// The preview sizes use the width factor for both axes, so the block keeps its design
		// shape on any aspect ratio.
		dogcamW *= scaleFactorX;
		dogcamH *= scaleFactorX;
		dogcamF *= scaleFactorX;
		gap *= scaleFactorX;
		recordW *= scaleFactorX;
		recordH *= scaleFactorX;
		
		// Restart runs first, and the fade then starts fully black (alphaLevel 1), so the screen
		// fades in from black.
		Restart();
		screenInFlag = true;
		alphaLevel = 1;
		count = 0;
		elapsedTime = 0;
		switchingScene = false;
	}
	
	
	/// <summary>
	/// Lays out the screen for the current size and resets the carousel to stunt 1. It multiplies
	/// the inspector sizes by the scale factors in place, so it relies on Start having set them.
	/// </summary>
	public void Restart() {
		worldDisplay = new int[17];
		centreX = Screen.width/2;
		
        // Font sizes depending on screen size and script setup:
		originalFontSize = mxsFont.fontSize;
		mxsFont.fontSize = (int)(originalFontSize * scaleFactorY);
		originalFontSizeScore = mxsFontScore.fontSize;
		mxsFontScore.fontSize = (int)(originalFontSizeScore * scaleFactorY);
		mxsFontScore2.fontSize = (int)(originalFontSizeScore * scaleFactorY);
		originalFontSizeInfo = mxsFontInfo.fontSize;
		mxsFontInfo.fontSize = (int)(originalFontSizeInfo * scaleFactorY);
		
		gestS *= scaleFactorX;
		gapW *= scaleFactorX;

		mxsBannerW *= scaleFactorX;
		mxsBannerH *= scaleFactorX;
		
		slideSpeedOriginal *= scaleFactorX;
		slideSpeed = slideSpeedOriginal;
		
		swipeMax *= scaleFactorX;
		stuntDetailsW *= scaleFactorX;
		stuntDetailsH *= scaleFactorY;
		stuntDetailsBaseW *= scaleFactorX;
		stuntDetailsBaseH *= scaleFactorY;
		stuntDetailsTopW *= scaleFactorX;
		stuntDetailsTopH *= scaleFactorY;
		
		// The three detail panels stack up from 144 scaled pixels above the bottom edge, flush
		// with the right edge: base first, centre panel 16 scaled pixels above it, top panel
		// directly above the centre. Example at 1024x768 with base height 100 and centre height
		// 200: base y 524, centre y 524-16-200 = 308.
		stuntDetailsBaseYPos = Screen.height - 144 * scaleFactorX - stuntDetailsBaseH;
		stuntDetailsBaseXPos = Screen.width - stuntDetailsBaseW;
		stuntDetailsYPos = stuntDetailsBaseYPos - 16 * scaleFactorX - stuntDetailsH;
		stuntDetailsXPos = Screen.width - stuntDetailsW;		
		stuntDetailsTopYPos = stuntDetailsYPos - stuntDetailsTopH;
		stuntDetailsTopXPos = Screen.width - stuntDetailsTopW;
		
		//Set-up things:
		currentWorld = 1;
		// maxWorld must be known before SetWorldButtons, which indexes both texture arrays with
		// values up to maxWorld - 1.
		maxWorld = stuntBtnHiTexture.Length;
		print("maxWorld = " + maxWorld);
		SetWorldButtons();
		
		// Rescale variables based on device screen resolution:
		stuntBtnW *= scaleFactorX;
		stuntBtnH *= scaleFactorY;
		stuntBtnHiH *= scaleFactorY;
		txtGapW *= scaleFactorX;
		txtGapH *= scaleFactorX;
		
		// BG Images for buttons:
		stuntBgYPos = Screen.height - stuntBtnH;
		// Both row tops are measured up from the bottom edge, so the normal buttons and the taller
		// centre button share their bottom line.
		stuntBgYPosHi = Screen.height - stuntBtnHiH;
		

		// Gestures Training Screen:
		startX1 = stuntDetailsXPos + gapW * 1.5f;
		// The trick icons start one and a half gaps in from the centre panel's left edge and one
		// gap below its bottom.
		startY1 = stuntDetailsYPos + stuntDetailsH + gapW;
		
		// Inits:
		trickData.SetUpTrickData();
		// Stunt data is set up here, and OnGUI and Update read stuntData.stunt on every frame
		// after.
		stuntData.SetUpStuntData();
		trailData.SetUpTrailData();
		
	}	 
 	 
 	 
	/// <summary>
	/// Fills the 17 slots from currentWorld: slot k shows the stunt k-8 positions away, wrapped
	/// once around maxWorld, first as a zero-based texture index and then shifted to one-based
	/// numbers at the end. It also copies currentWorld into gameStunt.stuntType, which the details
	/// panel reads. The single wrap stays in range while currentWorld is 1..maxWorld and maxWorld
	/// is at least 8.
	/// </summary>
	public void SetWorldButtons () {
		print ("-->currentWorld = " + currentWorld);
		gameStunt.stuntType = currentWorld;
		//Set Buttons:
		if (currentWorld-9 < 0) {
			// Example with maxWorld 10 and currentWorld 3: currentWorld-9 is -6, so the slot wraps
			// to index 4, shown as stunt 5; counting left from centre stunt 3 gives 2, 1, 10, 9,
			// 8, 7, 6, 5.
			world9LTexture = stuntBtnLoTexture[maxWorld + (currentWorld-9)];
			worldDisplay[0] = maxWorld + (currentWorld-9);
		} else {
			world9LTexture = stuntBtnLoTexture[currentWorld-9];
			worldDisplay[0] = currentWorld-9;
		}
		
		if (currentWorld-8 < 0) {
			world8LTexture = stuntBtnLoTexture[maxWorld + (currentWorld-8)];
			worldDisplay[1] = maxWorld + (currentWorld-8);
		} else {
			world8LTexture = stuntBtnLoTexture[currentWorld-8];
			worldDisplay[1] = currentWorld-8;
		}
		
		if (currentWorld-7 < 0) {
			world7LTexture = stuntBtnLoTexture[maxWorld + (currentWorld-7)];
			worldDisplay[2] = maxWorld + (currentWorld-7);
		} else {
			world7LTexture = stuntBtnLoTexture[currentWorld-7];
			worldDisplay[2] = currentWorld-7;
		}

		if (currentWorld-6 < 0) {
			world6LTexture = stuntBtnLoTexture[maxWorld + (currentWorld-6)];
			worldDisplay[3] = maxWorld + (currentWorld-6);
		} else {
			world6LTexture = stuntBtnLoTexture[currentWorld-6];
			worldDisplay[3] = currentWorld-6;
		}
		
		if (currentWorld-5 < 0) {
			world5LTexture = stuntBtnLoTexture[maxWorld + (currentWorld-5)];
			worldDisplay[4] = maxWorld + (currentWorld-5);
		} else {
			world5LTexture = stuntBtnLoTexture[currentWorld-5];
			worldDisplay[4] = currentWorld-5;
		}
		
		if (currentWorld-4 < 0) {
			world4LTexture = stuntBtnLoTexture[maxWorld + (currentWorld-4)];
			worldDisplay[5] = maxWorld + (currentWorld-4);
		} else {
			world4LTexture = stuntBtnLoTexture[currentWorld-4];
			worldDisplay[5] = currentWorld-4;
		}
		
		if (currentWorld-3 < 0) {
			world3LTexture = stuntBtnLoTexture[maxWorld + (currentWorld-3)];
			worldDisplay[6] = maxWorld + (currentWorld-3);
		} else {
			world3LTexture = stuntBtnLoTexture[currentWorld-3];
			worldDisplay[6] = currentWorld-3;
		}
		
		// Only currentWorld 1 makes this negative, and maxWorld - currentWorld then gives the last
		// index.
		if (currentWorld-2 < 0) {
			world2LTexture = stuntBtnLoTexture[maxWorld - currentWorld];
			worldDisplay[7] = maxWorld - currentWorld;
		} else {
			world2LTexture = stuntBtnLoTexture[currentWorld-2];
			worldDisplay[7] = currentWorld-2;
		}
		// The centre slot never wraps, and it is the only slot taken from the highlighted
		// textures.
		world1Texture = stuntBtnHiTexture[currentWorld-1];
		worldDisplay[8] = currentWorld-1;
		
		// This branch is taken only when currentWorld equals maxWorld, giving index 0, the first
		// stunt.
		if (currentWorld >= maxWorld) {
			world2RTexture = stuntBtnLoTexture[maxWorld - currentWorld];
			worldDisplay[9] = maxWorld - currentWorld;
		} else {
			world2RTexture = stuntBtnLoTexture[currentWorld];	
			worldDisplay[9] = currentWorld;
		}
		
		// Two cases wrap here, both landing on the stunt two to the right: currentWorld one below
		// maxWorld gives index 0, and currentWorld equal to maxWorld gives index 1.
		if (currentWorld+1 == maxWorld) {
			world3RTexture = stuntBtnLoTexture[maxWorld - (currentWorld+1)];
			worldDisplay[10] = maxWorld - (currentWorld+1);
		} else if (currentWorld+1 > maxWorld) {
			world3RTexture = stuntBtnLoTexture[maxWorld - (currentWorld) + 1];
			worldDisplay[10] = maxWorld - (currentWorld) + 1;
		} else {
			world3RTexture = stuntBtnLoTexture[currentWorld+1];		
			worldDisplay[10] = currentWorld+1;
		}
		
		// From here on, one subtraction wraps. Example with maxWorld 10 and currentWorld 9: 9+2-10
		// gives index 1, stunt 2, three to the right of stunt 9.
		if (currentWorld+2 >= maxWorld) {
			world4RTexture = stuntBtnLoTexture[currentWorld+2 - maxWorld];
			worldDisplay[11] = currentWorld+2 - maxWorld;
		} else {
			world4RTexture = stuntBtnLoTexture[currentWorld+2];		
			worldDisplay[11] = currentWorld+2;
		}
		
		if (currentWorld+3 >= maxWorld) {
			world5RTexture = stuntBtnLoTexture[currentWorld+3 - maxWorld];
			worldDisplay[12] = currentWorld+3 - maxWorld;
		} else {
			world5RTexture = stuntBtnLoTexture[currentWorld+3];
			worldDisplay[12] = currentWorld+3;
		}
		
		if (currentWorld+4 >= maxWorld) {
			world6RTexture = stuntBtnLoTexture[currentWorld+4 - maxWorld];
			worldDisplay[13] = currentWorld+4 - maxWorld;
		} else {
			world6RTexture = stuntBtnLoTexture[currentWorld+4];
			worldDisplay[13] = currentWorld+4;
		}
		
		if (currentWorld+5 >= maxWorld) {
			world7RTexture = stuntBtnLoTexture[currentWorld+5 - maxWorld];
			worldDisplay[14] = currentWorld+5 - maxWorld;
		} else {
			world7RTexture = stuntBtnLoTexture[currentWorld+5];
			worldDisplay[14] = currentWorld+5;
		}
		
		if (currentWorld+6 >= maxWorld) {
			world8RTexture = stuntBtnLoTexture[currentWorld+6 - maxWorld];
			worldDisplay[15] = currentWorld+6 - maxWorld;
		} else {
			world8RTexture = stuntBtnLoTexture[currentWorld+6];
			worldDisplay[15] = currentWorld+6;
		}
		
		if (currentWorld+7 >= maxWorld) {
			world9RTexture = stuntBtnLoTexture[currentWorld+7 - maxWorld];
			worldDisplay[16] = currentWorld+7 - maxWorld;
		} else {
			world9RTexture = stuntBtnLoTexture[currentWorld+7];
			worldDisplay[16] = currentWorld+7;
		}
		
		// Converts every slot from a zero-based texture index to the one-based stunt number that
		// stuntData.stunt and the currentStunt pref use here.
		for (int pos = 0; pos < 17; pos++) {
			worldDisplay[pos] += 1;
		}
	}

	/// <summary>
	/// True when (xpos, ypos) lies in the rectangle with top left (x, y), edges included; callers
	/// pass GUI coordinates with y measured down from the top.
	/// </summary>
	public bool IsInside(float xpos, float ypos, float x, float y, float w, float h) {
		return (xpos >= x && xpos <= x + w && ypos >= y && ypos <= y + h);
	}
	
	/// <summary>
	/// Straight-line distance; the argument order is both x values, then both y values. Example:
	/// (0, 3, 0, 4) gives 5.
	/// </summary>
	public float DistanceFrom(float x1, float x2, float y1, float y2) {	
	   	float xMinusX;
	   	float yMinusY;
	   	float dist;
   		xMinusX = x1 - x2;
   		yMinusY = y1 - y2;
   		dist = Mathf.Sqrt((xMinusX*xMinusX)+(yMinusY*yMinusY));
		return dist;
	}

	// Update is called once per frame
	public void Update () {

		// The preview grows or shrinks by a fixed 0.05 per frame, so the change is counted in
		// frames, not seconds: 18 frames from 0.1 to 1.
		if (dogCamOn == true) {
			camScale += 0.05f;
			if (camScale >= 1)
				camScale = 1;
			blinkElapsedTime += Time.deltaTime;
			if (blinkingStatus == 0) {
				if (blinkElapsedTime > onTime) {
					blinkingStatus = 1;
					blinkElapsedTime = 0;
				}		
			} else if (blinkingStatus == 1) {
				if (blinkElapsedTime > offTime) {
					blinkingStatus = 0;
					blinkElapsedTime = 0;
				}		
			}
		}
		if (dogCamOn == false) {	
			camScale -= 0.05f;
			if (camScale <= 0.1f)
				camScale = 0.1f;
		}
		// All gestures and carousel animations run only while gameStunt says the screen is shown.
		if (gameStunt.showSelectStuntScreen == true) {
			// Detecting swipes:
			if (isSwiping == true) {
				// Positive when the pointer has moved left of the press point. Example with
				// stuntBtnW 100: a 260-pixel drag left gives buttonsMoved 2.6, whole part 2 and
				// fraction 0.6, so roundUp makes slidingStunt 3 with a snap onward; a 230-pixel
				// drag gives 2 with a snap back to the right.
				distanceSwiped = startSwipe - Input.mousePosition.x;
			
				buttonsMoved = distanceSwiped / stuntBtnW;
				int roundUp = 0;
				// The cast truncates toward zero, so on a drag right the whole part and the
				// fraction are both negative: -1.3 gives -1 and -0.3.
				int wholeButtonsMoved = (int)buttonsMoved;
				buttonFractionMoved = buttonsMoved - wholeButtonsMoved;

				if (buttonsMoved > 0) {
					if (buttonFractionMoved > 0.5f) {
						roundUp = 1;
						shouldShiftLeftFlag = true;
						shouldShiftRightFlag = false;
					} else {
						shouldShiftRightFlag = true;
						shouldShiftLeftFlag = false;
					}
					slidingStunt = wholeButtonsMoved + roundUp;
				} else if (buttonsMoved < 0) {
					// Example: a 130-pixel drag right with stuntBtnW 100 has fraction magnitude
					// 0.3, so slidingStunt is -1 and the row snaps left by the remaining 30 pixels
					// to rest one button over.
					if (Mathf.Abs(buttonFractionMoved) > 0.5f) {
						roundUp = 1;
						shouldShiftRightFlag = true;
						shouldShiftLeftFlag = false;
					} else {
						shouldShiftLeftFlag = true;
						shouldShiftRightFlag = false;
					}
					slidingStunt = 0 - Mathf.Abs(wholeButtonsMoved) - roundUp;
				}		
			}
			
			// START GESTURES:
			// SWIPE GESTURES FOR SELECT STUNT SCREEN

			if (Input.GetMouseButtonDown(0)) {
				// Input.mousePosition has its origin at the bottom left and GUI rectangles at the
				// top left, so y is flipped before it is compared with stuntBgYPos.
				mouseY = Screen.height - Input.mousePosition.y;		
				mouseX = Input.mousePosition.x;		
				clickX = Input.mousePosition.x;		
				clickY = Input.mousePosition.y;		
				print ("mouseY["+mouseY+"] stuntBgYPos["+stuntBgYPos+"]");

				// Only presses inside the carousel band start a drag, and not while a shift, tap or
				// slide-back animation runs, so a running animation is not restarted.
				if (mouseY > stuntBgYPos) {
					if (shiftRightFlag == false && shiftLeftFlag == false && instantSlideLeft == false && instantSlideRight == false && shiftBackLeftFlag == false && shiftBackRightFlag == false) {
						startSwipe = Input.mousePosition.x;
						isSwiping = true;	
					}
					
					// Recorded for any press in the band, even while an animation blocks a new
					// drag.
					startMouseX = (int)Input.mousePosition.x;
					startMouseY = (int)Input.mousePosition.y;
				}
				
			}
			if (Input.GetMouseButtonUp(0)) {

				endMouseX = (int)Input.mousePosition.x;
				endMouseY = (int)Input.mousePosition.y;
				
				mouseY = Screen.height - Input.mousePosition.y;		
				mouseX = Input.mousePosition.x;		
				clickX = Input.mousePosition.x;		
				clickY = Input.mousePosition.y;		
				
				// A release only acts if its press started a drag; otherwise the running animation
				// keeps going.
				if (isSwiping == true) {

					// A release within 20 scaled pixels of the press, in any direction, is a tap.
					// Example: on a 2048-wide screen the limit is 40 pixels.
					if (DistanceFrom(startMouseX, Input.mousePosition.x, startMouseY, Input.mousePosition.y) < 20f * scaleFactorX) {
						print ("-->CLICKED NOT SWIPED");
						// The hit tests use the same x positions OnGUI draws, three buttons on
						// each side of centre; a tap anywhere else in the band, the centre button
						// included, falls through to play.
						if (instantSlideLeft == false && instantSlideRight == false)
						if (IsInside(clickX, mouseY, centreX-(stuntBtnW*3.5f) + buttonSlideOffset-distanceSwiped, stuntBgYPos, stuntBtnW, stuntBtnH) == true){
							// A left-side button moves the row right, so slidingStunt is negative
							// and currentWorld goes down by that many.
							print ("MINUS 3 BUTTON");
							instantSlideRight = true;
							slidingStunt = -3;
						} else if (IsInside(clickX, mouseY, centreX-(stuntBtnW*2.5f) + buttonSlideOffset-distanceSwiped, stuntBgYPos, stuntBtnW, stuntBtnH) == true) {
							print ("MINUS 2 BUTTON");
							instantSlideRight = true;
							slidingStunt = -2;
						} else if (IsInside(clickX, mouseY, centreX-(stuntBtnW*1.5f) + buttonSlideOffset-distanceSwiped, stuntBgYPos, stuntBtnW, stuntBtnH) == true) {
							print ("MINUS 1 BUTTON");
							instantSlideRight = true;
							slidingStunt = -1;
						} else if (IsInside(clickX, mouseY, centreX+(stuntBtnW*0.5f) + buttonSlideOffset-distanceSwiped, stuntBgYPos, stuntBtnW, stuntBtnH) == true) {
							print ("PLUS 1 BUTTON");
							instantSlideLeft = true;
							slidingStunt = 1;
						} else if (IsInside(clickX, mouseY, centreX+(stuntBtnW*1.5f) + buttonSlideOffset-distanceSwiped, stuntBgYPos, stuntBtnW, stuntBtnH) == true) {
							print ("PLUS 2 BUTTON");
							instantSlideLeft = true;
							slidingStunt = 2;
						} else if (IsInside(clickX, mouseY, centreX+(stuntBtnW*2.5f) + buttonSlideOffset-distanceSwiped, stuntBgYPos, stuntBtnW, stuntBtnH) == true) {
							print ("PLUS 3 BUTTON");
							instantSlideLeft = true;
							slidingStunt = 3;
						} else {
							print ("PLAY BUTTON!! worldDisplay[8] = ["+worldDisplay[8]+"]");
							// Only an unlocked centre stunt (locked 0) starts play: its number is
							// saved under currentStunt and the fade to scene 10 begins, just once.
							if (stuntData.stunt[worldDisplay[8]].locked == 0) {
								print ("==>Let's play: " + worldDisplay[8]);

								if (switchingScene == false) {
									PlayerPrefs.SetInt("currentStunt", worldDisplay[8]);
									sceneToSwitchTo = 10;
									switchingScene = true;
								}
							}
						}
						// The few pixels a tap moved are dropped, so the buttons settle back.
						distanceSwiped = 0;
					} else {
						// A drag: the chosen snap animation takes over from here, starting
						// buttonSlideOffset at 0 while distanceSwiped keeps the dragged amount.
						if (shouldShiftLeftFlag == true) {
							shiftLeftFlag = true;
							buttonSlideOffset = 0;
							isSwiping = false;
						} else if (shouldShiftRightFlag == true) {
							shiftRightFlag = true;
							buttonSlideOffset = 0;
							isSwiping = false;
						} else if (distanceSwiped > 0) {
							// The slide-back branches run only when neither snap flag was set
							// during the drag.
							print ("NOT ENOUGHT SWIPING, SLIDE BACK to POSITION -> RIGHT!");
							if (shiftRightFlag == false && shiftLeftFlag == false) {
								print ("BACK RIGHT ->");
								buttonSlideOffset = 0;
								shiftBackRightFlag = true;
								isSwiping = false;
							}
						} else if (distanceSwiped < 0) {
							print ("NOT ENOUGHT SWIPING, SLIDE BACK to POSITION -> LEFT!");
							if (shiftRightFlag == false && shiftLeftFlag == false) {
								print ("BACK LEFT ->");
								buttonSlideOffset = 0;
								shiftBackLeftFlag = true;
								isSwiping = false;
							}
						}
					}
					isSwiping = false;
				}
				// START WORLD CAROUSELL ANIMATION!								
			}
							
			// BUTTONS MOTION ANIMATIONS:
			if (shiftBackLeftFlag == true) {
				// Slide-back animations move at a fixed 1200 scaled pixels per second until
				// buttonSlideOffset passes distanceSwiped, which brings the drawn offset
				// (buttonSlideOffset minus distanceSwiped) back to about 0, then clear both
				// values.
				buttonSlideOffset -= Time.deltaTime * (1200*scaleFactorX);
				if (buttonSlideOffset < distanceSwiped) {
					shiftBackLeftFlag = false;
					buttonSlideOffset = 0;
					distanceSwiped = 0;
				}
			}
			
			if (shiftBackRightFlag == true) {
				buttonSlideOffset += Time.deltaTime * (1200*scaleFactorX);
				if (buttonSlideOffset > distanceSwiped) {
					shiftBackRightFlag = false;
					buttonSlideOffset = 0;
					distanceSwiped = 0;
				}
			}
			
			// The left snap ends after the rest of the partial button. Example from the 2.6 drag
			// with stuntBtnW 100: the end is -40, so the drawn offset reaches -260-40 = -300,
			// exactly three buttons; the row then resets to 0 with currentWorld moved by
			// slidingStunt, which shows the same picture.
			if (shiftLeftFlag == true) {
				buttonSlideOffset -= Time.deltaTime * slideSpeed;
				float slideEndOffset = 0;
				if (buttonsMoved < 0) {
					slideEndOffset = 0 - stuntBtnW * Mathf.Abs(buttonFractionMoved);
				} else {
					slideEndOffset = 0 - stuntBtnW * (1 - Mathf.Abs(buttonFractionMoved));
				}
				if (buttonSlideOffset < slideEndOffset) { 
					shiftLeftFlag = false;
					buttonSlideOffset = 0;
					// The wrap adds or subtracts maxWorld once, which keeps currentWorld in
					// 1..maxWorld while slidingStunt is smaller than maxWorld in size. Example
					// with maxWorld 10: 9 plus 3 gives 2, and 2 minus 3 gives 9.
					if (currentWorld + slidingStunt > maxWorld) 
						currentWorld = 0 + (currentWorld + slidingStunt) - maxWorld;
					else if (currentWorld + slidingStunt < 1)
						currentWorld = maxWorld + currentWorld + slidingStunt;
					else	
						currentWorld += slidingStunt;
							
					print ("1.-->NEW CURRENTWORLD = " + currentWorld);
					// The slots are refilled in the same frame that the offsets return to 0, so
					// the row does not jump.
					SetWorldButtons();
					distanceSwiped = 0;
				}
			}
			
			// The right snap mirrors the left one. Example from the 2.3 drag: the end is +30, so
			// the drawn offset reaches -230+30 = -200, two buttons, matching slidingStunt 2.
			if (shiftRightFlag == true) {
				buttonSlideOffset += Time.deltaTime * slideSpeed;
				float slideEndOffset = 0;				
				if (buttonsMoved < 0) {
					slideEndOffset = 0 + stuntBtnW * (1 - Mathf.Abs(buttonFractionMoved));
				} else {
					slideEndOffset = 0 + stuntBtnW * Mathf.Abs(buttonFractionMoved);
				}
				if (buttonSlideOffset > slideEndOffset) {
					shiftRightFlag = false;
					buttonSlideOffset = 0;
					if (currentWorld + slidingStunt > maxWorld) 
						currentWorld = 0 + (currentWorld + slidingStunt) - maxWorld;
					else if (currentWorld + slidingStunt < 1)
						currentWorld = maxWorld + currentWorld + slidingStunt;
					else	
						currentWorld += slidingStunt;
					SetWorldButtons();
					distanceSwiped = 0;
				}
			}
			
			// MANUAL CLICKING SCROLLING
			if (instantSlideLeft == true) {
				// Tap slides move |slidingStunt| buttons at |slidingStunt| times slideSpeed, so a
				// jump of one, two or three buttons takes the same time. Example: slideSpeed 800
				// and stuntBtnW 200 give 0.25 seconds each.
				float slideEndOffset = (0 - stuntBtnW * Mathf.Abs(slidingStunt));
				buttonSlideOffset -= Time.deltaTime * (slideSpeed * Mathf.Abs(slidingStunt)); 
				if (buttonSlideOffset < slideEndOffset) {
					instantSlideLeft = false;
					buttonSlideOffset = 0;
					if (currentWorld + slidingStunt > maxWorld) 
						currentWorld = 0 + (currentWorld + slidingStunt) - maxWorld;
					else if (currentWorld + slidingStunt < 1)
						currentWorld = maxWorld + currentWorld + slidingStunt;
					else	
						currentWorld += slidingStunt;
					print ("1.-->NEW CURRENTWORLD = " + currentWorld);
					SetWorldButtons();
					distanceSwiped = 0;
				}
			}
			// This mirrors the case above for taps on the left side, where slidingStunt is
			// negative and the offset grows.
			if (instantSlideRight == true) {
				float slideEndOffset = (0 + stuntBtnW * Mathf.Abs(slidingStunt));
				buttonSlideOffset += Time.deltaTime * (slideSpeed * Mathf.Abs(slidingStunt));
				if (buttonSlideOffset > slideEndOffset) {
					instantSlideRight = false;
					buttonSlideOffset = 0;
					if (currentWorld + slidingStunt > maxWorld) 
						currentWorld = 0 + (currentWorld + slidingStunt) - maxWorld;
					else if (currentWorld + slidingStunt < 1)
						currentWorld = maxWorld + currentWorld + slidingStunt;
					else	
						currentWorld += slidingStunt;
					SetWorldButtons();
					distanceSwiped = 0;

				}
			}
			// END WORLD CAROUSELL ANIMATION!			
			
		}//END GESTURES
	}
	
		
	/// <summary>
	/// Draws the blackout at alphaLevel and lowers it by 1/24 each time more than 0.042 seconds
	/// have built up, at most once per call, so it takes at least 24 steps to reach 0; then it
	/// clears screenInFlag.
	/// </summary>
	public void screenIn () {
		// GUI.color tints every later draw, so it is set back to opaque white straight after the
		// blackout.
		GUI.color = new Color(1,1,1,alphaLevel);
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), blackout);
		GUI.color = new Color(1,1,1,1);
		elapsedTime += Time.deltaTime;
		if(elapsedTime > 0.042f)
		{
			elapsedTime = 0;
			alphaLevel -= 0.041666668f;
		}
		if(alphaLevel <= 0)
		{
			screenInFlag = false;
			alphaLevel = 0;
		}
	}
	
	
	/// <summary>
	/// Raises alphaLevel by 1/24 per 0.042-second step, reaching black after 24 steps, and loads
	/// the scene once count passes 24, one step later. It starts from whatever alphaLevel the
	/// fade-in left, and sceneToSwitchTo values other than 10 and 20 load nothing.
	/// </summary>
	public void screenOut () {
		GUI.color = new Color(1,1,1,alphaLevel);
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), blackout); 
		GUI.color = new Color(1,1,1,1);
		if(count > 24)
        {
			if (sceneToSwitchTo == 10)
				Application.LoadLevel("Arena");
			if (sceneToSwitchTo == 20)
				Application.LoadLevel("MainMenu");
		}
		elapsedTime += Time.deltaTime;
		if(elapsedTime > 0.042f)
		{
			count++;
			elapsedTime = 0;
			alphaLevel += 0.041666668f;
		}
	}


	/// <summary>
	/// Draws back to front, since later draws cover earlier ones: backdrop and preview first, then
	/// the details panel, carousel, trick icons and borders, then the menu button and any fade on
	/// top.
	/// </summary>
	public void OnGUI() {		
		// DogCam texture for preview:
		if (gpd.showSelectStuntScreen == true) {
			// The backdrop uses camBg at full screen, and the same texture is drawn again behind
			// the scaled preview.
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), camBg );

			// At camScale 0.1 the preview and both overlays are skipped. Each scaled rectangle is
			// centred on the full-size one: example dogcamW 300 and camScale 0.5 give camW 150 and
			// camX gap+75.
			if (camScale > 0.1f) {
				recW = recordW * camScale;
				recH = recordH * camScale;
				camW = dogcamW * camScale;
				camH = dogcamH * camScale;
				camFW = camW - dogcamF * camScale;
				camFH = camH - dogcamF * camScale;
				camX = gap + dogcamW / 2 - camW / 2;
				camY = (dogcamH / 2) + gap - camH / 2;
				camFX = gap + dogcamW / 2 - camFW / 2;
				camFY = (dogcamH / 2) + gap - camFH / 2;
				GUI.DrawTexture(new Rect(camX, camY, camW, camH), camBg );
				GUI.DrawTexture(new Rect(camFX, camFY, camFW, camFH), camTexture);
				GUI.DrawTexture(new Rect(camX, camY, camW, camH), camFrame);
				GUI.DrawTexture(new Rect(0, 0, 488*scaleFactorX, 181*scaleFactorX), overlayTopTexture);
				GUI.DrawTexture(new Rect(Screen.width - 1024*scaleFactorX, Screen.height - 334*scaleFactorX, 1024*scaleFactorX, 334*scaleFactorX), overlayBotTexture);
			}
		}
		// Controls made while GUI.enabled is false take no input, so the text areas below only
		// display; it is turned back on for the menu button.
		GUI.enabled = false;
			
		// SELECT STUNT SCREEN:
		if (gameStunt.showSelectStuntScreen == true) {
			// Panel art is chosen by license 1, 2 or 3, shifted to a zero-based array index.
			GUI.DrawTexture(new Rect(stuntDetailsBaseXPos,stuntDetailsBaseYPos,stuntDetailsBaseW,stuntDetailsBaseH), stuntDetailsBaseTexture[stuntData.stunt[gameStunt.stuntType].license - 1] );
			GUI.DrawTexture(new Rect(stuntDetailsXPos,stuntDetailsYPos,stuntDetailsW,stuntDetailsH), stuntDetailsCenterTexture[stuntData.stunt[gameStunt.stuntType].license - 1] );
			GUI.DrawTexture(new Rect(stuntDetailsTopXPos,stuntDetailsTopYPos,stuntDetailsTopW,stuntDetailsTopH), stuntDetailsTopTexture[stuntData.stunt[gameStunt.stuntType].license - 1] );
		
			displayString = "" + stuntData.stunt[gameStunt.stuntType].name;
			displayString = GUI.TextArea (new Rect (stuntDetailsTopXPos + txtGapW*3, stuntDetailsTopYPos+txtGapH, stuntDetailsTopW-txtGapW*3, stuntDetailsTopH), displayString, mxsFont);

			// Labels and values are two text areas on the same rows, each label line matched by a
			// value line drawn in a second style.
			displayString = "LICENSE TYPE:";
			displayString += "\nDIFFICULTY: "; 
			displayString += "\nBEST SCORE: "; 
			displayString = GUI.TextArea (new Rect (stuntDetailsXPos + txtGapW*2, stuntDetailsYPos+txtGapH*5f, stuntDetailsW, stuntDetailsH), displayString, mxsFontScore);
			
			if (stuntData.stunt[gameStunt.stuntType].license == 1) {
				displayString = "BASIC"; 
			} else if (stuntData.stunt[gameStunt.stuntType].license == 2) {
				displayString = "ADVANCED"; 
			} else if (stuntData.stunt[gameStunt.stuntType].license == 3) {
				displayString = "PRO"; 
			}
			displayString += "\n" + stuntData.stunt[gameStunt.stuntType].trickDifficulty; 
			displayString += "\n" + stuntData.stunt[gameStunt.stuntType].bestScore.ToString("F1"); 
			displayString = GUI.TextArea (new Rect (stuntDetailsXPos, stuntDetailsYPos+txtGapH*5f, stuntDetailsW-txtGapW*2, stuntDetailsH), displayString, mxsFontScore2);
			
			// Slot k of the 17 is drawn at centreX + (k - 8.5) button widths, shifted by
			// buttonSlideOffset minus distanceSwiped, so slot 8 is centred; the lock overlay
			// covers any slot whose stunt has locked 1.
			GUI.DrawTexture(new Rect((centreX-(stuntBtnW*8.5f)) + buttonSlideOffset - distanceSwiped,stuntBgYPos,stuntBtnW,stuntBtnH), world9LTexture );
			if (stuntData.stunt[worldDisplay[0]].locked == 1)
				GUI.DrawTexture(new Rect((centreX-(stuntBtnW*8.5f)) + buttonSlideOffset - distanceSwiped,stuntBgYPos,stuntBtnW,stuntBtnH), stuntBtnLockedTexture );
			
			GUI.DrawTexture(new Rect((centreX-(stuntBtnW*7.5f)) + buttonSlideOffset - distanceSwiped,stuntBgYPos,stuntBtnW,stuntBtnH), world8LTexture );
			if (stuntData.stunt[worldDisplay[1]].locked == 1)
				GUI.DrawTexture(new Rect((centreX-(stuntBtnW*7.5f)) + buttonSlideOffset - distanceSwiped,stuntBgYPos,stuntBtnW,stuntBtnH), stuntBtnLockedTexture );
			
			GUI.DrawTexture(new Rect((centreX-(stuntBtnW*6.5f)) + buttonSlideOffset - distanceSwiped,stuntBgYPos,stuntBtnW,stuntBtnH), world7LTexture );
			if (stuntData.stunt[worldDisplay[2]].locked == 1)
				GUI.DrawTexture(new Rect((centreX-(stuntBtnW*6.5f)) + buttonSlideOffset - distanceSwiped,stuntBgYPos,stuntBtnW,stuntBtnH), stuntBtnLockedTexture );		
				
			GUI.DrawTexture(new Rect((centreX-(stuntBtnW*5.5f)) + buttonSlideOffset - distanceSwiped,stuntBgYPos,stuntBtnW,stuntBtnH), world6LTexture );		
			if (stuntData.stunt[worldDisplay[3]].locked == 1)
				GUI.DrawTexture(new Rect((centreX-(stuntBtnW*5.5f)) + buttonSlideOffset - distanceSwiped,stuntBgYPos,stuntBtnW,stuntBtnH), stuntBtnLockedTexture );
				
			GUI.DrawTexture(new Rect((centreX-(stuntBtnW*4.5f)) + buttonSlideOffset - distanceSwiped,stuntBgYPos,stuntBtnW,stuntBtnH), world5LTexture );
			if (stuntData.stunt[worldDisplay[4]].locked == 1)
				GUI.DrawTexture(new Rect((centreX-(stuntBtnW*4.5f)) + buttonSlideOffset - distanceSwiped,stuntBgYPos,stuntBtnW,stuntBtnH), stuntBtnLockedTexture );
				
			GUI.DrawTexture(new Rect((centreX-(stuntBtnW*3.5f)) + buttonSlideOffset - distanceSwiped,stuntBgYPos,stuntBtnW,stuntBtnH), world4LTexture );
			if (stuntData.stunt[worldDisplay[5]].locked == 1)
				GUI.DrawTexture(new Rect((centreX-(stuntBtnW*3.5f)) + buttonSlideOffset - distanceSwiped,stuntBgYPos,stuntBtnW,stuntBtnH), stuntBtnLockedTexture );
				
			GUI.DrawTexture(new Rect((centreX-(stuntBtnW*2.5f)) + buttonSlideOffset - distanceSwiped,stuntBgYPos,stuntBtnW,stuntBtnH), world3LTexture );
			if (stuntData.stunt[worldDisplay[6]].locked == 1)
				GUI.DrawTexture(new Rect((centreX-(stuntBtnW*2.5f)) + buttonSlideOffset - distanceSwiped,stuntBgYPos,stuntBtnW,stuntBtnH), stuntBtnLockedTexture );
				
			GUI.DrawTexture(new Rect((centreX-(stuntBtnW*1.5f)) + buttonSlideOffset - distanceSwiped,stuntBgYPos,stuntBtnW,stuntBtnH), world2LTexture );		
			if (stuntData.stunt[worldDisplay[7]].locked == 1)
				GUI.DrawTexture(new Rect((centreX-(stuntBtnW*1.5f)) + buttonSlideOffset - distanceSwiped,stuntBgYPos,stuntBtnW,stuntBtnH), stuntBtnLockedTexture );		
				
			// The centre button is taller and uses the Hi row top, while its lock overlay keeps
			// the normal height; this slot's lock state also sets showSelectStuntPlayBtn every
			// frame.
			GUI.DrawTexture(new Rect((centreX-(stuntBtnW*0.5f)) + buttonSlideOffset - distanceSwiped,stuntBgYPosHi,stuntBtnW,stuntBtnHiH), world1Texture );		
			if (stuntData.stunt[worldDisplay[8]].locked == 1) {
				gameStunt.showSelectStuntPlayBtn = false;
				GUI.DrawTexture(new Rect((centreX-(stuntBtnW*0.5f)) + buttonSlideOffset - distanceSwiped,stuntBgYPos,stuntBtnW,stuntBtnH), stuntBtnLockedTexture );		
			} else 
				gameStunt.showSelectStuntPlayBtn = true;
				
			GUI.DrawTexture(new Rect((centreX+(stuntBtnW*0.5f)) + buttonSlideOffset - distanceSwiped,stuntBgYPos,stuntBtnW,stuntBtnH), world2RTexture );		
			if (stuntData.stunt[worldDisplay[9]].locked == 1)
				GUI.DrawTexture(new Rect((centreX+(stuntBtnW*0.5f)) + buttonSlideOffset - distanceSwiped,stuntBgYPos,stuntBtnW,stuntBtnH), stuntBtnLockedTexture );		
				
			GUI.DrawTexture(new Rect((centreX+(stuntBtnW*1.5f)) + buttonSlideOffset - distanceSwiped,stuntBgYPos,stuntBtnW,stuntBtnH), world3RTexture );		
			if (stuntData.stunt[worldDisplay[10]].locked == 1)
				GUI.DrawTexture(new Rect((centreX+(stuntBtnW*1.5f)) + buttonSlideOffset - distanceSwiped,stuntBgYPos,stuntBtnW,stuntBtnH), stuntBtnLockedTexture );		
				
			GUI.DrawTexture(new Rect((centreX+(stuntBtnW*2.5f)) + buttonSlideOffset - distanceSwiped,stuntBgYPos,stuntBtnW,stuntBtnH), world4RTexture );		
			if (stuntData.stunt[worldDisplay[11]].locked == 1)
				GUI.DrawTexture(new Rect((centreX+(stuntBtnW*2.5f)) + buttonSlideOffset - distanceSwiped,stuntBgYPos,stuntBtnW,stuntBtnH), stuntBtnLockedTexture );		
			
			GUI.DrawTexture(new Rect((centreX+(stuntBtnW*3.5f)) + buttonSlideOffset - distanceSwiped,stuntBgYPos,stuntBtnW,stuntBtnH), world5RTexture );		
			if (stuntData.stunt[worldDisplay[12]].locked == 1)
				GUI.DrawTexture(new Rect((centreX+(stuntBtnW*3.5f)) + buttonSlideOffset - distanceSwiped,stuntBgYPos,stuntBtnW,stuntBtnH), stuntBtnLockedTexture );		
				
			GUI.DrawTexture(new Rect((centreX+(stuntBtnW*4.5f)) + buttonSlideOffset - distanceSwiped,stuntBgYPos,stuntBtnW,stuntBtnH), world6RTexture );		
			if (stuntData.stunt[worldDisplay[13]].locked == 1)
				GUI.DrawTexture(new Rect((centreX+(stuntBtnW*4.5f)) + buttonSlideOffset - distanceSwiped,stuntBgYPos,stuntBtnW,stuntBtnH), stuntBtnLockedTexture );					
				
			GUI.DrawTexture(new Rect((centreX+(stuntBtnW*5.5f)) + buttonSlideOffset - distanceSwiped,stuntBgYPos,stuntBtnW,stuntBtnH), world7RTexture );		
			if (stuntData.stunt[worldDisplay[14]].locked == 1)
				GUI.DrawTexture(new Rect((centreX+(stuntBtnW*5.5f)) + buttonSlideOffset - distanceSwiped,stuntBgYPos,stuntBtnW,stuntBtnH), stuntBtnLockedTexture );		
				
			GUI.DrawTexture(new Rect((centreX+(stuntBtnW*6.5f)) + buttonSlideOffset - distanceSwiped,stuntBgYPos,stuntBtnW,stuntBtnH), world8RTexture );		
			if (stuntData.stunt[worldDisplay[15]].locked == 1)
				GUI.DrawTexture(new Rect((centreX+(stuntBtnW*6.5f)) + buttonSlideOffset - distanceSwiped,stuntBgYPos,stuntBtnW,stuntBtnH), stuntBtnLockedTexture );					
				
			GUI.DrawTexture(new Rect((centreX+(stuntBtnW*7.5f)) + buttonSlideOffset - distanceSwiped,stuntBgYPos,stuntBtnW,stuntBtnH), world9RTexture );		
			if (stuntData.stunt[worldDisplay[16]].locked == 1)
				GUI.DrawTexture(new Rect((centreX+(stuntBtnW*7.5f)) + buttonSlideOffset - distanceSwiped,stuntBgYPos,stuntBtnW,stuntBtnH), stuntBtnLockedTexture );					

			// Gesture Training Screen
			if (stuntData.stunt[gameStunt.stuntType].numTricks == 1) 
				GUI.DrawTexture(new Rect(startX1, startY1, gestS, gestS), gestureTypeImage[stuntData.stunt[gameStunt.stuntType].trick1-1]);
			// One to three trick icons are drawn according to numTricks; trick numbers are
			// one-based indices into gestureTypeImage.
			if (stuntData.stunt[gameStunt.stuntType].numTricks == 2) {
				GUI.DrawTexture(new Rect(startX1, startY1, gestS, gestS), gestureTypeImage[stuntData.stunt[gameStunt.stuntType].trick1-1]);
				startX2 = startX1 + gestS*1 + gapW*1;
				GUI.DrawTexture(new Rect(startX2, startY1, gestS, gestS), gestureTypeImage[stuntData.stunt[gameStunt.stuntType].trick2-1]);
			}
			if (stuntData.stunt[gameStunt.stuntType].numTricks == 3) { 
				GUI.DrawTexture(new Rect(startX1, startY1, gestS, gestS), gestureTypeImage[stuntData.stunt[gameStunt.stuntType].trick1-1]);
				startX2 = startX1 + gestS*1 + gapW*1;
				GUI.DrawTexture(new Rect(startX2, startY1, gestS, gestS), gestureTypeImage[stuntData.stunt[gameStunt.stuntType].trick2-1]);
				startX3 = startX1 + gestS*2 + gapW*2;
				GUI.DrawTexture(new Rect(startX3, startY1, gestS, gestS), gestureTypeImage[stuntData.stunt[gameStunt.stuntType].trick3-1]);
			}
			
			GUI.DrawTexture(new Rect(0,Screen.height - 23*scaleFactorX,Screen.width, 33*scaleFactorX), stuntBorderBottom);
			GUI.DrawTexture(new Rect(0,Screen.height - 23*scaleFactorX,Screen.width, 33*scaleFactorX), stuntBorderBottom);
			// The logo banner sits in the top right corner at its scaled size.
			GUI.DrawTexture(new Rect(Screen.width - mxsBannerW, 0, mxsBannerW, mxsBannerH), mxsLogoBanner);			

			textAreaString = "buttonsMoved = " + buttonsMoved + "\n";
			textAreaString = textAreaString + "gameStunt.stuntType = " + gameStunt.stuntType + "\n";
			textAreaString = textAreaString + "buttonFractionMoved = " + buttonFractionMoved + "\n";
			textAreaString = textAreaString + "gameStunt.stuntType = " + gameStunt.stuntType + "\n";
			textAreaString = textAreaString + "slidingStunt = " + slidingStunt + "\n";
			textAreaString = textAreaString + "shouldShiftLeftFlag = " + shouldShiftLeftFlag + "\n";
			textAreaString = textAreaString + "shouldShiftRightFlag = " + shouldShiftRightFlag + "\n";
		}
		
		
		// Main Menu Button
		GUI.enabled = true;
		// GUI.Button is evaluated first, so the button is drawn every frame; a click only counts
		// before a scene switch has begun.
		if (GUI.Button (new Rect (20*scaleFactorX,20*scaleFactorX,120*scaleFactorX,80*scaleFactorX), "MAIN MENU") && switchingScene == false) {
			sceneToSwitchTo = 20;
			switchingScene = true;
		}
		// Make sure we don't do fade in/out on game Restart:
		if (screenInFlag == true)
			screenIn();
		// The fade-in runs until screenIn clears its flag, and the fade-out runs on every call
		// once switching has begun; both draw over everything else.
		if (switchingScene == true)
			screenOut();
	}
}
