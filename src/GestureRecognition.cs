/*
 * Runs a swipe-gesture stunt minigame in which each stunt is a chain of one to three tricks and
 * each trick is a chain of one to three straight swipes toward numbered target markers. While the
 * game mode is GM_INAIR, Update advances a flight timer and the SweetSpotControlStunt methods open
 * a timed window per trick, which also starts the animated trainer in ShowExampleGesture. A mouse
 * press in a window calls StartGesture, and gestureCheck then runs each frame: it finds the swipe
 * direction from a sliding window of points and splits the gesture into segments at direction
 * changes. CheckIsInsideEndPoint scores each segment end against its target circle, and releasing
 * the button finishes the trick. OnGUI reads the shared fields to draw timing bars, per-swipe
 * ticks and percentages, recorded trails and the final result. Start must run first, because it
 * scales every size to the screen and fills the trick and stunt tables.
 */
using System;
using UnityEngine;

[Serializable]
public partial class GestureRecognition : MonoBehaviour
{
   /// <summary>
   /// Holds gameMode and its GM_ constants. Several checks compare against GM_INAIR, GM_LANDED and
   /// GM_RESULTS with &gt;=, so they rely on those constant values rising in that order through a
   /// flight.
   /// </summary>
   public GamePlayData game;
   
   //Gui Control
   public Texture trailPixelImage;
   public Texture stuntSuccessImage;
   public Texture stuntFailureImage;
   /// <summary>
   /// Result panel rectangle. Width and height are scaled in Start, and the Y value is recomputed
   /// every GUI frame in DrawStuntDisplay to centre the panel vertically.
   /// </summary>
   public float stuntResultX;
   public float stuntResultY;
   public float stuntResultW;
   public float stuntResultH;
   /// <summary>
   /// Stunt-select button rectangle. Start scales the width and height, then overwrites X and Y to
   /// pin the button to the top-right corner.
   /// </summary>
   public float gestureBtnX;
   public float gestureBtnY;
   public float gestureBtnW;
   public float gestureBtnH;
   public Texture gestureBtnImage;
   public Texture stuntBtnImage;
   /// <summary>
   /// Side length of each digit drawn by drawGestureStuntNumber. It is multiplied by scaleFactorX
   /// in Start.
   /// </summary>
   public float gestBtnS;
   /// <summary>
   /// Drawn in index order for each timing bar: 0 is the background, 1 is the press-time bar on the
   /// top half, 2 is the live-time bar on the bottom half, and 3 is drawn last over the full bar.
   /// </summary>
   public Texture[] sweetspotImage;
   public float sweetspotW;
   public float sweetspotH;
   public float sweetspotY; 
   /// <summary>
   /// Signed timing score per trick, set by DrawSweetSpotTrickN. The matching text fields carry the
   /// sign, while these values hold magnitudes from 0 to 100.
   /// </summary>
   public float timingSweetSpotPercent1 = 0.0f;
   public float timingSweetSpotPercent2 = 0.0f;
   public float timingSweetSpotPercent3 = 0.0f;
   public string timingSweetSpotText1 = null;
   public string timingSweetSpotText2 = null;
   public string timingSweetSpotText3 = null; 
   /// <summary>
   /// Seconds since the flight started, accumulated from Time.deltaTime in Update while in
   /// GM_INAIR. All trick windows are measured against cumulative sums of the stunt's time1, time2
   /// and time3.
   /// </summary>
   public float totalStuntTime = 0.0f; 
   /// <summary>
   /// When set to 1, every gesture-area press restarts the trailPS particle system.
   /// </summary>
   public int   testingSituation = 0; 
     
   //Gui Buttons
   public GameObject      gestureGO;   
   public ParticleSystem  trailPS;
   public GameObject      gestureTrainerGO;   
   public ParticleSystem  trailTrainerPS;
   /// <summary>
   /// Gesture tracking state. 0 means idle and 1 means just pressed, so the next Update captures
   /// the start point. 2 is the first segment, 3 and 4 mark the first corner (score, then second
   /// segment), 5 and 6 mark the second corner (score, then third segment), and 7 means released
   /// and waiting for final scoring.
   /// </summary>
   public int            gestureStatus = 0;  
   /// <summary>
   /// Trainer demo state. 0 sets up a demo, 1 to 3 animate swipe segments one to three, 4 holds at
   /// the end, and 5 is parked at the start. Setting it to 0 is the only way a demo begins.
   /// </summary>
   public int            showGestureStatus = 0;
   public float          showGestElapsedTime = 0.0f;
   
   /// <summary>
   /// Mouse Y converted to a top-down screen coordinate so it can be compared with GUI-space button
   /// rectangles.
   /// </summary>
   public float         mouseY  = 0.0f;
   public float         clickX = 0.0f;
   public float         clickY = 0.0f;
   
   /// <summary>
   /// Its up axis and position define the plane that the cursor ray is cast onto to place
   /// gestureGO.
   /// </summary>
   public GameObject hitPlane;
   public Camera gameCam;
   /// <summary>
   /// Target marker moved to the world point under the gesture's start and scaled each frame of the
   /// first segment to match the swipe length; it is hidden again by scaling it to zero when a
   /// trick ends.
   /// </summary>
   public GameObject targetsStart1GO;
   public GameObject targetsHitPlane;
   public float xDirection = 0.0f;
   public float yDirection = 0.0f;
   /// <summary>
   /// Screen-pixel distance from startPoint to lastPoint, recomputed each gestureCheck call.
   /// </summary>
   public float distanceSwiped = 0.0f;
   /// <summary>
   /// Both points are in Input.mousePosition space, with the origin at the bottom-left and Y
   /// pointing up.
   /// </summary>
   public Vector2 startPoint;
   public Vector2 lastPoint;
   public float diffX = 0.0f;
   public float diffY = 0.0f;
   public string stuntString = null;
   public string trickString = null;
   public string textAreaStringT = null;
   public string textAreaStringB = null;
   public string dirXString = null;
   public string dirYString = null;
   /// <summary>
   /// Latest horizontal and vertical movement, expressed as D_ direction codes.
   /// </summary>
   public int xDir = 0;
   public int yDir = 0;
   /// <summary>
   /// Needs at least nine entries. StartGesture copies elements 0 to 8 into gestPos1 to gestPos9,
   /// and swipe codes 1, 2, 4, 6 and 8 select the marker with that number as a scoring target.
   /// </summary>
   public GameObject[] gestPosStart1;
   private GameObject gestPos1;
   private GameObject gestPos2;
   private GameObject gestPos3;
   private GameObject gestPos4;
   private GameObject gestPos5;
   private GameObject gestPos6;
   private GameObject gestPos7;
   private GameObject gestPos8;
   private GameObject gestPos9;
   
   //Gesture Trainer Positions
   private Vector3 gestTrainerSwipePosStart;
   private Vector3 gestTrainerSwipePos1;
   private Vector3 gestTrainerSwipePos2;
   private Vector3 gestTrainerSwipePos3;   
   /// <summary>
   /// Trainer anchors keyed by swipe code. Code 1 means returning to the start anchor, which is why
   /// a first swipe is never mapped to gestTrainerPos1.
   /// </summary>
   public GameObject gestTrainerPos1;
   public GameObject gestTrainerPos2;
   public GameObject gestTrainerPos4;
   public GameObject gestTrainerPos6;
   public GameObject gestTrainerPos8;
   
   /// <summary>
   /// Digit images indexed by their numeric value. They are used for the stunt number and the debug
   /// marker labels.
   /// </summary>
   public Texture[] gestureNumImage;
   
   /// <summary>
   /// Ratios of the current screen to a 1024x768 reference. Most sizes, heights included, are
   /// multiplied by the X ratio only, so shapes keep their proportions.
   /// </summary>
   private float scaleFactorX;
   private float scaleFactorY;
   public float numS;
   public float gestS;
   public float resultS;
   public float resultS3; //a third of result size easier to maths
   
    /// <summary>
    /// Index into stuntData.stunt. NextStunt wraps it back to 1, so index 0 is reachable only
    /// through its initial value.
    /// </summary>
    public int stuntType = 0;
   
   //----------------------------- TRICK 1 DEFINITION ------
   public int gestureType = 0;
   /// <summary>
   /// Trick icons indexed by trick number minus one.
   /// </summary>
   public Texture[] gestureTypeImage;
   public Texture tickImage;
   public Texture crossImage;
   public Texture targetCircleImage;
   
   /// <summary>
   /// Hit radius in screen pixels around each target marker. While the first segment is being drawn
   /// it is reset every frame to PI times the swipe length over 4, and it stays fixed for the later
   /// segments.
   /// </summary>
   public float targetR = 0.0f;
   
   //START POINT RADIUS
   public float R1_1 = 0.0f;
   public float R1_2 = 0.0f;
   public float R1_3 = 0.0f;
   
   /// <summary>
   /// Per-trick outcome: 0 not yet judged, 1 every swipe hit, 2 at least one swipe missed.
   /// </summary>
   public int stuntCheckStatus1 = 0;
   public int stuntCheckStatus2 = 0;
   public int stuntCheckStatus3 = 0;

   /// <summary>
   /// Per-swipe check codes. An even value means the swipe was checked but missed, and the odd
   /// value one below it means hit: 2/1 for single swipes, 4/3 and 6/5 for two swipes, and 8/7,
   /// 10/9 and 12/11 for three swipes.
   /// </summary>
   public int gestureCheckStatus1 = 0;
   public int gestureCheckStatus2 = 0;
   public int gestureCheckStatus3 = 0;
   
   /// <summary>
   /// currentDirection and targetDirection are D_ codes, with 0 meaning not yet known.
   /// lastDirection is a float, so it is cast to int wherever it indexes or is compared as a code.
   /// </summary>
   public int currentDirection = 0;
   public int targetDirection = 0;
   public float currentAngle = 0;
   public float lastDirection = 0;
   
   /// <summary>
   /// Sliding window of recent distinct cursor points; its length comes from the inspector. A
   /// direction is derived only once the window is full, so a longer array smooths more but reacts
   /// later.
   /// </summary>
   public Vector2[] lastPoints;
   public int currentPoint = 0;

   public bool showDebug = true;
   public bool autoNextStunt = false;
   public string showDebugText = null;
   public string autoNextStuntText = null;
   public string gameModeText = null;
 
   public GUIStyle largeFont;
   public GUIStyle bigFont;
   
   /// <summary>
   /// Direction codes; they double as indices into dirText, where 0 means unset.
   /// </summary>
   private int D_DOWN = 1;
   private int D_UP = 2;   
   private int D_LEFT = 3;
   private int D_RIGHT = 4;
   
   private string[] dirText;
   
   /// <summary>
   /// Swipe scores named swipePercentS_T, for swipe S of trick T. Each ranges from 100 for a
   /// dead-centre end point down to -100 at the edge of the hit circle.
   /// </summary>
   private float swipePercent1_1 = 0.0f;
   private float swipePercent2_1 = 0.0f;
   private float swipePercent3_1 = 0.0f;

   private float swipePercent1_2 = 0.0f;
   private float swipePercent2_2 = 0.0f;
   private float swipePercent3_2 = 0.0f;

   private float swipePercent1_3 = 0.0f;
   private float swipePercent2_3 = 0.0f;
   private float swipePercent3_3 = 0.0f;

   /// <summary>
   /// Named like swipePercentS_T: 0 means not checked, 1 means hit (tick) and 2 means missed
   /// (cross).
   /// </summary>
   private int swipeSuccess1_1 = 0;
   private int swipeSuccess2_1 = 0;
   private int swipeSuccess3_1 = 0;

   private int swipeSuccess1_2 = 0;
   private int swipeSuccess2_2 = 0;
   private int swipeSuccess3_2 = 0;

   private int swipeSuccess1_3 = 0;
   private int swipeSuccess2_3 = 0;
   private int swipeSuccess3_3 = 0;

   /// <summary>
   /// Per-trick score: the average of that trick's swipe scores, set only when its last swipe hits.
   /// </summary>
   private float trickPercent1 = 0;
   private float trickPercent2 = 0;
   private float trickPercent3 = 0;

   private float stuntPercent = 0;
   private int stuntSuccess = 0;
 
   /// <summary>
   /// Data tables that must be filled by their SetUp calls in Start before any stunt or trick index
   /// is used.
   /// </summary>
   public TrailData trailData;
   public StuntData stuntData;
   public TrickData trickData;

   /// <summary>
   /// Trainer animation clock. startTime marks the start of a segment, speed is in world units per
   /// second, and journeyLength is that segment's length.
   /// </summary>
   private float startTime = 0.0f;
   private float speed = 4.0f;
   private float journeyLength = 0.0f;
   private float distCovered;
   private float fracJourney = 0.0f;

   //How many times the update is loaded
   private int doOnce = 0;
   private int nextGestureStatus = 0;
   
   //START POINT CHECK STATUS
   private int launchStatus = 0;
   private string gestureStartTiming = null;
   private string trick1StartTiming = null;
   private string trick2StartTiming = null;
   private string trick3StartTiming = null;
   
   /// <summary>
   /// Hand-off flags between trick windows. 1 is set when the previous window's demo fires, and 2
   /// once the next window has taken over.
   /// </summary>
   private int startStuntSweetSpot2 = 0;
   private int startStuntSweetSpot3 = 0;
   
   /// <summary>
   /// currentExampleStunt is the trick the trainer last demonstrated, and gestureCheck uses it for
   /// its corner test. currentStunt is the trick being scored and selects which swipe, R1 and trail
   /// slots are written.
   /// </summary>
   private int currentExampleStunt = 0;
   private int currentStunt;
   
   /// <summary>
   /// Width of each of the three result columns across the bottom, leaving room for the button
   /// column on the right.
   /// </summary>
   private float resultDisplayW;
   
   public float stuntTotalPercent = 0;
   
   /// <summary>
   /// Pixel offsets along a timing bar. Three quarters of the bar width marks a 0% timing score,
   /// the full width marks +100% and half the width marks -100%.
   /// </summary>
   private float takeOffSweetSpotZero;
   private float takeOffSweetSpotPlus100;
   private float takeOffSweetSpotMinus100;

   /// <summary>
   /// While above zero, Update appends the cursor to the trail slot for currentStunt every frame. A
   /// scoring hit on a trick's last swipe clears it.
   /// </summary>
   public int recordingTrail = 0;

   /// <summary>
   /// Scratch values for drawTrail. startX1 to startY3 are the icon origins that DrawStuntDisplay
   /// sets before each drawTrail call.
   /// </summary>
   private float scale;
   private float diam;
   private float centerX;
   private float centerY;
   private float offsetX;
   private float offsetY;
   private int ti;
   private float startX1;
   private float startY1;
   private float startX2;
   private float startY2;
   private float startX3;
   private float startY3;
   
   // Use this for initialization
   public virtual void  Start (){
      stuntTotalPercent = 0;
      launchStatus = 0;
      totalStuntTime = 0;

      // The flag is forced on here, so the debug button starts labelled HIDE DEBUG.
      showDebug = true;
      if(showDebug==true)
         showDebugText = "HIDE DEBUG";
      else
         showDebugText =  "SHOW DEBUG";

      autoNextStunt = false;
      if(autoNextStunt==true)
        autoNextStuntText = "AUTO STUNT ON";
      else
        autoNextStuntText =  "AUTO STUNT OFF";

      gestureType = 1;
      SelectStunt();
      // Five slots so that D_ codes 1 to 4 index directly and 0 reads as EMPTY in the debug text.
      dirText = new string[5];

      dirText[0] = "EMPTY";
      dirText[1] = "DOWN";
      dirText[2] = "UP";
      dirText[3] = "LEFT";
      dirText[4] = "RIGHT";
      
      // Hides the trainer particles until a demo sets showGestureStatus to 0.
      trailTrainerPS.active = false;
      trailTrainerPS.Stop();
      
      gestTrainerSwipePosStart = gestTrainerPos1.transform.position;

      //For Calculations in DrawSweet Spot Section
      scaleFactorX = Screen.width/1024.0f;
      scaleFactorY = Screen.height/768.0f;
      
      numS *= scaleFactorX;
      gestS *= scaleFactorX;
      targetR *= scaleFactorX;
      resultS *= scaleFactorX;
      resultS3 = resultS/3.0f;
      
      stuntResultW *= scaleFactorX;
      stuntResultH *= scaleFactorX;
      
      gestureBtnW *= scaleFactorX;
      gestureBtnH *= scaleFactorX;
      // Pins the stunt button to the top-right corner; Update's hit test relies on these values.
      gestureBtnX = Screen.width - gestureBtnW;
      gestureBtnY = 0;
      
      sweetspotW *= scaleFactorX;
      sweetspotH *= scaleFactorX;
      
      // Example: a sweetspotW of 200 gives thresholds of 150 for 0%, 200 for +100% and 100 for
      // -100%.
      takeOffSweetSpotZero = sweetspotW*0.75f;
      takeOffSweetSpotPlus100 = sweetspotW;
      takeOffSweetSpotMinus100 = sweetspotW*0.50f;
      
      // Example: with a 1024-pixel screen and gestureBtnW of 100, each column is (1024 - 125) / 3,
      // about 299.7 pixels.
      resultDisplayW = (Screen.width - gestureBtnW*1.25f)/3;

      gestBtnS *= scaleFactorX;
      
      targetsStart1GO.active = false;
      
      largeFont.fontSize = (int)(20*scaleFactorX);
      
      // Must run before the trick lookups below, which index trickData.trick by gestureType.
      trickData.SetUpTrickData();
      
      // Lists the trick's swipe codes, choosing the text by its swipe count.
      if(trickData.trick[gestureType].numSwipes == 1)
         trickString = "TRICK [" + gestureType + "]: 1-" + trickData.trick[gestureType].swipe1;
      else if(trickData.trick[gestureType].numSwipes == 2)
         trickString = "TRICK [" + gestureType + "]: 1-" + trickData.trick[gestureType].swipe1  + "-" + trickData.trick[gestureType].swipe2;      
      else if(trickData.trick[gestureType].numSwipes == 3)
         trickString = "TRICK [" + gestureType + "]: 1-" + trickData.trick[gestureType].swipe1  + "-" + trickData.trick[gestureType].swipe2 + "-" + trickData.trick[gestureType].swipe3;
      
      print("TRICK [" + gestureType + "]: 1-" + trickData.trick[gestureType].swipe1  + "-" + trickData.trick[gestureType].swipe2 + "-" + trickData.trick[gestureType].swipe3);
      
      stuntData.SetUpStuntData();
      trailData.SetUpTrailData();

      // The stunt table is read here, so SetUpStuntData must have run on the line above.
      if(stuntData.stunt[stuntType].numTricks == 1)
         stuntString = "STUNT [" + stuntType + "]: " + stuntData.stunt[stuntType].trick1;
      else if(stuntData.stunt[stuntType].numTricks == 2)
         stuntString = "STUNT [" + stuntType + "]: " + stuntData.stunt[stuntType].trick1  + "-" + stuntData.stunt[stuntType].trick2;      
      else if(stuntData.stunt[stuntType].numTricks == 3)
         stuntString = "STUNT [" + stuntType + "]: " + stuntData.stunt[stuntType].trick1  + "-" + stuntData.stunt[stuntType].trick2 + "-" + stuntData.stunt[stuntType].trick3;      
      
      print("STUNT [" + stuntType + "]: " + stuntData.stunt[stuntType].trick1  + "-" + stuntData.stunt[stuntType].trick2 + "-" + stuntData.stunt[stuntType].trick3);

      timingSweetSpotText2 = "Timing: 0%";

      // Parks the trainer: state 5 keeps it hidden at its start position until a window opens.
      showGestureStatus = 5;
      game.gameMode = game.GM_IDLE;
   }
   
   /// <summary>
   /// Enters GM_INAIR and clears the timer, launch phase, per-trick checks and window hand-off
   /// flags. Swipe scores are cleared later, on the first SweetSpotControlStunt1 call, when
   /// launchStatus is 0.
   /// </summary>
   public virtual void  BeginStuntCheck (){
      game.gameMode = game.GM_INAIR;
      print("1. START AGAIN! ");

      launchStatus = 0;
      gestureCheckStatus1 = 0;
      gestureCheckStatus2 = 0;
      gestureCheckStatus3 = 0;
      totalStuntTime = 0;

      // Debug labels showing each trick's window length from the stunt table.
      trick1StartTiming = "TARGET 1[" + stuntData.stunt[stuntType].time1 + "]";
      trick2StartTiming = "TARGET 2[" + stuntData.stunt[stuntType].time2 + "]";
      trick3StartTiming = "TARGET 3[" + stuntData.stunt[stuntType].time3 + "]";

      stuntCheckStatus1 = 0;
      stuntCheckStatus2 = 0;
      stuntCheckStatus3 = 0;

      startStuntSweetSpot2 = 0;
      startStuntSweetSpot3 = 0;
   }
   
   /// <summary>
   /// Steps to the next stunt and wraps past the end. Example: with numStunts 10, stuntType 9
   /// becomes 10, fails the bound and resets to 1. The wrap also parks the trainer, and the game
   /// returns to idle in every case.
   /// </summary>
   public virtual void  NextStunt (){
      stuntType++;

      if(stuntType>stuntData.numStunts-1)
      {
         stuntType = 1;
         showGestureStatus = 5;
      }


      // Rebuilds the stunt label for the new index, matching the trick count.
      if(stuntData.stunt[stuntType].numTricks == 1)
         stuntString = "STUNT [" + stuntType + "]: " + stuntData.stunt[stuntType].trick1;
      else if(stuntData.stunt[stuntType].numTricks == 2)
         stuntString = "STUNT [" + stuntType + "]: " + stuntData.stunt[stuntType].trick1  + "-" + stuntData.stunt[stuntType].trick2;      
      else if(stuntData.stunt[stuntType].numTricks == 3)
         stuntString = "STUNT [" + stuntType + "]: " + stuntData.stunt[stuntType].trick1  + "-" + stuntData.stunt[stuntType].trick2 + "-" + stuntData.stunt[stuntType].trick3;      
   
      game.gameMode = game.GM_IDLE;
   }
   
   /// <summary>
   /// Cycles the trick index through 1 to 72 and rebuilds the trick label. Passing 72 resets it to
   /// 1 and parks the trainer.
   /// </summary>
   public virtual void  NextGesture (){
      gestureType++;

      if(gestureType>72)
      {
         gestureType = 1;
         showGestureStatus = 5;
      }

      if(trickData.trick[gestureType].numSwipes == 1)
         trickString = "TRICK [" + gestureType + "]: 1-" + trickData.trick[gestureType].swipe1;
      else if(trickData.trick[gestureType].numSwipes == 2)
         trickString = "TRICK [" + gestureType + "]: 1-" + trickData.trick[gestureType].swipe1  + "-" + trickData.trick[gestureType].swipe2;      
      else if(trickData.trick[gestureType].numSwipes == 3)
         trickString = "TRICK [" + gestureType + "]: 1-" + trickData.trick[gestureType].swipe1  + "-" + trickData.trick[gestureType].swipe2 + "-" + trickData.trick[gestureType].swipe3;      
   }
   
   /// <summary>
   /// Called when a press starts a gesture during flight. It shows the start marker, caches the
   /// nine target markers and sets gestureStatus to 1, so the next gestureCheck records the start
   /// point and target placement.
   /// </summary>
   public virtual void  StartGesture (){
      print("Gesture STARTED!");
      print("----------------");

      targetsStart1GO.active = true;

      //Grab target positions
      gestPos1 = gestPosStart1[0];
      gestPos2 = gestPosStart1[1];
      gestPos3 = gestPosStart1[2];
      gestPos4 = gestPosStart1[3];
      gestPos5 = gestPosStart1[4];
      gestPos6 = gestPosStart1[5];
      gestPos7 = gestPosStart1[6];
      gestPos8 = gestPosStart1[7];
      gestPos9 = gestPosStart1[8];

      gestureStatus = 1;
      currentPoint = 0;
      gestureCheckStatus1 = 0;
      gestureCheckStatus2 = 0;
      gestureCheckStatus3 = 0;

      // Results are wiped only when the first trick starts, so scores from earlier tricks in the
      // same stunt stay on screen while later tricks are drawn.
      if(currentStunt==1)
      {
         swipePercent1_1 = 0.0f;
         swipePercent2_1 = 0.0f;
         swipePercent3_1 = 0.0f;

         swipePercent1_2 = 0.0f;
         swipePercent2_2 = 0.0f;
         swipePercent3_2 = 0.0f;

         swipePercent1_3 = 0.0f;
         swipePercent2_3 = 0.0f;
         swipePercent3_3 = 0.0f;

         swipeSuccess1_1 = 0;
         swipeSuccess2_1 = 0;
         swipeSuccess3_1 = 0;

         swipeSuccess1_2 = 0;
         swipeSuccess2_2 = 0;
         swipeSuccess3_2 = 0;

         swipeSuccess1_3 = 0;
         swipeSuccess2_3 = 0;
         swipeSuccess3_3 = 0;

         trickPercent1 = 0;
         trickPercent2 = 0;
         trickPercent3 = 0;
      
         stuntTotalPercent = 0;
         timingSweetSpotPercent1 = 0;
         timingSweetSpotPercent2 = 0;
         timingSweetSpotPercent3 = 0;         
      }
      
      nextGestureStatus = 0;

      trick1StartTiming = "TARGET 1[" + stuntData.stunt[stuntType].time1 + "]";
      trick2StartTiming = "TARGET 2[" + stuntData.stunt[stuntType].time2 + "]";
      trick3StartTiming = "TARGET 3[" + stuntData.stunt[stuntType].time3 + "]";

      // Per-trick outcomes are kept for later tricks for the same reason as the scores above.
      if(currentStunt==1)
      {
         stuntCheckStatus1 = 0;
         stuntCheckStatus2 = 0;
         stuntCheckStatus3 = 0;
      }

      // Starts appending cursor points to the trail; a hit on the trick's last swipe switches it
      // off.
      recordingTrail = 1;
   }
   
   /// <summary>
   /// Advances the trainer demo by one step each frame, driven from Update. The trick shown is
   /// chosen by currentExampleStunt; while that is 0, the trick at index 0 is used.
   /// </summary>
   public virtual void  ShowExampleGesture (){
   int stuntWanted = 0;
   
   if(currentExampleStunt == 1)
      stuntWanted = stuntData.stunt[stuntType].trick1;
   
   if(currentExampleStunt == 2)
      stuntWanted = stuntData.stunt[stuntType].trick2;
   
   if(currentExampleStunt == 3)
      stuntWanted = stuntData.stunt[stuntType].trick3;

      // State 0 runs once per demo. It resets the clock, restarts the particles and resolves every
      // segment end point from the trick's swipe codes, then moves to state 1.
      if(showGestureStatus == 0)
      {
         startTime = Time.time;
         gestTrainerSwipePosStart = gestTrainerPos1.transform.position;

         trailTrainerPS.active = true;
         trailTrainerPS.Stop();
         trailTrainerPS.Play(); // Play the particle system
      
         // First-swipe codes map to anchors 2, 4, 6 or 8; code 1 is left out because the demo
         // starts at anchor 1.
         if(trickData.trick[stuntWanted].swipe1 == 2)
            gestTrainerSwipePos1 = gestTrainerPos2.transform.position;
         if(trickData.trick[stuntWanted].swipe1 == 4)
            gestTrainerSwipePos1 = gestTrainerPos4.transform.position;
         if(trickData.trick[stuntWanted].swipe1 == 6)
            gestTrainerSwipePos1 = gestTrainerPos6.transform.position;
         if(trickData.trick[stuntWanted].swipe1 == 8)
            gestTrainerSwipePos1 = gestTrainerPos8.transform.position;

         journeyLength = Vector3.Distance(gestTrainerSwipePosStart, gestTrainerSwipePos1);

         // The two-swipe and three-swipe blocks resolve the second point in the same way; the
         // three-swipe block also resolves the third.
         if(trickData.trick[stuntWanted].numSwipes == 2)
         {
            if(trickData.trick[stuntWanted].swipe2 == 1)
               gestTrainerSwipePos2 = gestTrainerPos1.transform.position;
            if(trickData.trick[stuntWanted].swipe2 == 2)
               gestTrainerSwipePos2 = gestTrainerPos2.transform.position;
            if(trickData.trick[stuntWanted].swipe2 == 4)
               gestTrainerSwipePos2 = gestTrainerPos4.transform.position;
            if(trickData.trick[stuntWanted].swipe2 == 6)
               gestTrainerSwipePos2 = gestTrainerPos6.transform.position;
            if(trickData.trick[stuntWanted].swipe2 == 8)
               gestTrainerSwipePos2 = gestTrainerPos8.transform.position;
         }

         if(trickData.trick[stuntWanted].numSwipes == 3)
         {
            if(trickData.trick[stuntWanted].swipe2 == 1)
               gestTrainerSwipePos2 = gestTrainerPos1.transform.position;
            if(trickData.trick[stuntWanted].swipe2 == 2)
               gestTrainerSwipePos2 = gestTrainerPos2.transform.position;
            if(trickData.trick[stuntWanted].swipe2 == 4)
               gestTrainerSwipePos2 = gestTrainerPos4.transform.position;
            if(trickData.trick[stuntWanted].swipe2 == 6)
               gestTrainerSwipePos2 = gestTrainerPos6.transform.position;
            if(trickData.trick[stuntWanted].swipe2 == 8)
               gestTrainerSwipePos2 = gestTrainerPos8.transform.position;

            if(trickData.trick[stuntWanted].swipe3 == 1)
               gestTrainerSwipePos3 = gestTrainerPos1.transform.position;
            if(trickData.trick[stuntWanted].swipe3 == 2)
               gestTrainerSwipePos3 = gestTrainerPos2.transform.position;
            if(trickData.trick[stuntWanted].swipe3 == 4)
               gestTrainerSwipePos3 = gestTrainerPos4.transform.position;
            if(trickData.trick[stuntWanted].swipe3 == 6)
               gestTrainerSwipePos3 = gestTrainerPos6.transform.position;
            if(trickData.trick[stuntWanted].swipe3 == 8)
               gestTrainerSwipePos3 = gestTrainerPos8.transform.position;
         }
         
         showGestureStatus = 1;
      }
      else if(showGestureStatus == 1)
      {
         // Distance moved = time * speed.
         distCovered = (Time.time - startTime) * speed;
         // Fraction of journey completed = current distance divided by total distance.
         fracJourney = distCovered / journeyLength;
         // Set our position as a fraction of the distance between the markers.
         gestureTrainerGO.transform.position = Vector3.Lerp(gestTrainerSwipePosStart, gestTrainerSwipePos1, fracJourney);

         // Unity's Vector3 equality allows a tiny tolerance, and the clamped Lerp lands exactly on
         // the end point, so this test passes once the segment is complete.
         if(gestureTrainerGO.transform.position == gestTrainerSwipePos1)
         {
            if(trickData.trick[stuntWanted].numSwipes == 1)
            {
               showGestureStatus = 4;
               showGestElapsedTime = 0.0f;
            }
            else
            {
               showGestElapsedTime = 0.0f;
               showGestureStatus = 2;
               startTime = Time.time;
               journeyLength = Vector3.Distance(gestTrainerSwipePos1, gestTrainerSwipePos2);
            }
         }
      }
      else if(showGestureStatus == 2)
      {
         // Distance moved = time * speed.
         distCovered = (Time.time - startTime) * speed;
         // Fraction of journey completed = current distance divided by total distance.
         fracJourney = distCovered / journeyLength;
         // Set our position as a fraction of the distance between the markers.
         gestureTrainerGO.transform.position = Vector3.Lerp(gestTrainerSwipePos1, gestTrainerSwipePos2, fracJourney);

         // The end test for this segment only runs once 0.25 seconds have passed in it.
         showGestElapsedTime = showGestElapsedTime + Time.deltaTime;

         if(showGestElapsedTime > 0.25f)
         {
            if(gestureTrainerGO.transform.position == gestTrainerSwipePos2)
            {
               if(trickData.trick[stuntWanted].numSwipes == 2)
               {
                  showGestureStatus = 4;
                  showGestElapsedTime = 0.0f;
               }
               else
               {
                  showGestElapsedTime = 0.0f;
                  showGestureStatus = 3;
                  startTime = Time.time;
                  journeyLength = Vector3.Distance(gestTrainerSwipePos2, gestTrainerSwipePos3);
               }
            }
         }
      }
      else if(showGestureStatus == 3)
      {
         // Distance moved = time * speed.
         distCovered = (Time.time - startTime) * speed;
         // Fraction of journey completed = current distance divided by total distance.
         fracJourney = distCovered / journeyLength;
         // Set our position as a fraction of the distance between the markers.
         gestureTrainerGO.transform.position = Vector3.Lerp(gestTrainerSwipePos2, gestTrainerSwipePos3, fracJourney);

         showGestElapsedTime = showGestElapsedTime + Time.deltaTime;

         if(showGestElapsedTime > 0.25f)
         {
            if(gestureTrainerGO.transform.position == gestTrainerSwipePos3)
            {
               showGestureStatus = 4;
               showGestElapsedTime = 0.0f;
            }
         }
      }
      else if(showGestureStatus == 4)
      {
         // Holds the finished demo on screen for 0.7 seconds before parking it.
         showGestElapsedTime = showGestElapsedTime + Time.deltaTime;
         if(showGestElapsedTime > 0.7f)
         {
            showGestureStatus = 5;
         }
      }
      else if(showGestureStatus == 5)
      {
         // State 5 runs every frame while parked, keeping the particles off and the trainer at its
         // start anchor.
         trailTrainerPS.active = false;
         trailTrainerPS.Stop();
         gestureTrainerGO.transform.position = gestTrainerSwipePosStart;
      }
   }
   
   /// <summary>
   /// Phase driver for trick one, called every flight frame. Phase 0 clears the scores and selects
   /// trick one. Phase 1 triggers the demo when the window opens at time1, and moves to phase 2 at
   /// time1 times 1.33. Phase 2 either sets the final score of a single-trick stunt or hands over
   /// to trick two.
   /// </summary>
   public virtual void  SweetSpotControlStunt1 (){
      if(launchStatus == 0)
      {
         //Start flight
         launchStatus = 1;
         stuntData.trick1StartElapsedTime = 0.0f;
         stuntData.trick2StartElapsedTime = 0.0f;
         stuntData.trick3StartElapsedTime = 0.0f;
         totalStuntTime = 0.0f;
         
         currentExampleStunt = 1;
         currentStunt = 1;
         
         // Clears every swipe score and tick so that a new flight starts with an empty results
         // grid.
         swipePercent1_1 = 0.0f;
         swipePercent2_1 = 0.0f;
         swipePercent3_1 = 0.0f;

         swipePercent1_2 = 0.0f;
         swipePercent2_2 = 0.0f;
         swipePercent3_2 = 0.0f;

         swipePercent1_3 = 0.0f;
         swipePercent2_3 = 0.0f;
         swipePercent3_3 = 0.0f;

         swipeSuccess1_1 = 0;
         swipeSuccess2_1 = 0;
         swipeSuccess3_1 = 0;

         swipeSuccess1_2 = 0;
         swipeSuccess2_2 = 0;
         swipeSuccess3_2 = 0;

         swipeSuccess1_3 = 0;
         swipeSuccess2_3 = 0;
         swipeSuccess3_3 = 0;
      }
      else if(launchStatus == 1)
      {
         // Example: with time1 at 2 seconds, the demo fires at 2.0 seconds, once the trainer is
         // parked in state 5, and phase 2 begins at 2.66 seconds.
         if(totalStuntTime >= stuntData.stunt[stuntType].time1 )     
         {
            if(showGestureStatus == 5)
            {
               print("-->START GESTURE STUNT 1");
               showGestureStatus = 0;
               // Flags the hand-off. In multi-trick stunts, SweetSpotControlStunt2, called right
               // after in the same frame, picks this up and usually moves launchStatus straight to
               // 4.
               startStuntSweetSpot2 =  1;
            }
         }
         
         if(totalStuntTime >= stuntData.stunt[stuntType].time1*1.33f)
         {
            launchStatus = 2;
         }
      }
      else if(launchStatus == 2)
      {
         // For a one-trick stunt the final score is the trick score, but only when the trick
         // succeeded; otherwise it is 0. Recomputed every frame in this phase.
         if(stuntData.stunt[stuntType].numTricks == 1)
         {
            if(stuntCheckStatus1 == 1)
            {
               stuntTotalPercent = trickPercent1;
            }
            else
            {
               stuntTotalPercent = 0;
            }
         }
         else
         {
            // Reaches phase 3 only if the first window never fired its demo, leaving the flag at
            // 0.
            if(startStuntSweetSpot2 == 0)
            {
               launchStatus = 3;
            }
         }
      }
   }
   
   /// <summary>
   /// Phase driver for trick two. It takes over from trick one through phase 3 or the hand-off
   /// flag, and triggers the second demo at time1 plus time2. It ends its window at time1 plus
   /// 1.333 times time2, and then either sets the final score of a two-trick stunt or hands over to
   /// trick three.
   /// </summary>
   public virtual void  SweetSpotControlStunt2 (){
      if(launchStatus == 3 || startStuntSweetSpot2 == 1)
      {
         // Resets trick two's recorded press time so that its timing bar starts empty.
         if(totalStuntTime > stuntData.stunt[stuntType].time1)
         {
            launchStatus = 4;
            stuntData.trick2StartElapsedTime = 0.0f;
            startStuntSweetSpot2 = 2;
            print("1.launchStatus["+launchStatus+"]");
         }
      }
      else if(launchStatus == 4)
      {
         // Example: with time1 at 2 and time2 at 3, the second demo fires at 5 seconds and phase 5
         // begins at about 6.0 seconds.
         if(totalStuntTime >= (stuntData.stunt[stuntType].time1+stuntData.stunt[stuntType].time2) )
         {
            if(showGestureStatus == 5)
            {
               print("-->START GESTURE STUNT 2");
               showGestureStatus = 0;
               startStuntSweetSpot3 =  1;
               currentExampleStunt = 2;
            }
         }
         
         if(totalStuntTime >= (stuntData.stunt[stuntType].time1 + stuntData.stunt[stuntType].time2*1.333f))
         {
            launchStatus = 5;
         }
      }
      else if(launchStatus == 5)
      {
         if(stuntData.stunt[stuntType].numTricks == 2)
         {
            // The final score is the mean of both trick scores only when both tricks succeeded.
            // Example: 80 and 60 give 70.
            if(stuntCheckStatus1 == 1 && stuntCheckStatus2 == 1)
            {
               stuntTotalPercent = (trickPercent1 + trickPercent2)/2;
            }
            else
            {
               stuntTotalPercent = 0;
            }
         }
         else
         {
            if(startStuntSweetSpot3 == 0)
            {
               launchStatus = 6;
            }
         }
      }
   }
   
   /// <summary>
   /// Phase driver for trick three, following the same pattern with all three times summed. Phase 8
   /// keeps the three-trick average, or 0 unless every trick succeeded.
   /// </summary>
   public virtual void  SweetSpotControlStunt3 (){
      if(launchStatus == 6 || startStuntSweetSpot3 == 1)
      {
         if(totalStuntTime > stuntData.stunt[stuntType].time1 +stuntData.stunt[stuntType].time2)
         {
            launchStatus = 7;
            stuntData.trick3StartElapsedTime = 0.0f;
            startStuntSweetSpot3 = 2;
         }
      }
      else if(launchStatus == 7)
      {
         // Example: with times of 2, 3 and 1 seconds, the third demo fires at 6 seconds and phase
         // 8 begins at about 6.33 seconds.
         if(totalStuntTime >= stuntData.stunt[stuntType].time1 + stuntData.stunt[stuntType].time2 + stuntData.stunt[stuntType].time3)
         {
            if(showGestureStatus == 5)
            {
               print("-->START GESTURE STUNT 3");
               showGestureStatus = 0;
               currentExampleStunt = 3;
            }            
         }
         
         if(totalStuntTime >= stuntData.stunt[stuntType].time1 + stuntData.stunt[stuntType].time2 + stuntData.stunt[stuntType].time3*1.333f)
         {
            launchStatus = 8;
         }
      }
      else if(launchStatus == 8)
      {
         if(stuntCheckStatus1 == 1 && stuntCheckStatus2 == 1 && stuntCheckStatus3 == 1)
         {
            stuntTotalPercent = (trickPercent1 + trickPercent2 + trickPercent3)/3;
         }
         else
         {
            stuntTotalPercent = 0;
         }
      }
   }
   
   // Update is called once per frame
   public virtual void  Update (){
      ShowExampleGesture();
      
      //Update Timer
      if(game.gameMode == game.GM_INAIR)
      {
         // The timer and phases run only for stunts with one to three tricks, calling one
         // controller per trick in order.
         if(stuntData.stunt[stuntType].numTricks==1)
         {
            totalStuntTime = totalStuntTime + Time.deltaTime;
            SweetSpotControlStunt1();
         }
         else if(stuntData.stunt[stuntType].numTricks==2)
         {
            totalStuntTime = totalStuntTime + Time.deltaTime;
            SweetSpotControlStunt1();
            SweetSpotControlStunt2();
         }
         else if(stuntData.stunt[stuntType].numTricks==3)
         {
            totalStuntTime = totalStuntTime + Time.deltaTime;
            SweetSpotControlStunt1();
            SweetSpotControlStunt2();
            SweetSpotControlStunt3();
         }
      }

      if(Input.GetMouseButtonDown(0))
      {
         // Input.mousePosition has its origin at the bottom-left, so Y is flipped to match the
         // top-down GUI rectangles.
         mouseY =  Screen.height - Input.mousePosition.y;
         clickX = Input.mousePosition.x;

         // A press on the top-right stunt button switches stunts instead of starting a gesture.
         if(clickX > gestureBtnX && clickX < (gestureBtnX + gestureBtnW) && mouseY > gestureBtnY && mouseY < (gestureBtnY + gestureBtnH))
         {
            NextStunt();
         }
         else if(clickX > (Screen.width - gestureBtnW*1.25f) && clickX < (Screen.width - gestureBtnW*1.25f + gestureBtnW*1.25f) 
            && mouseY > (Screen.height - gestureBtnH*2) && mouseY < (Screen.height - (gestureBtnH*2) + (gestureBtnH*2)))
         {
            print("GUI BUTTONS PRESSED - ignore!");
         }
         else     
         {
            if(testingSituation == 1)
            {
               trailPS.active = true;
               trailPS.Stop();
               trailPS.Play(); // Play the particle system
            }
            
            // Records when the press happened, relative to the start of the current trick's
            // segment of the flight. Example: with time1 at 2, a press at 5.5 seconds during trick
            // two stores 3.5. DrawSweetSpotTrickN turns that into the timing score.
            if(game.gameMode == game.GM_INAIR && okToStartLookingForGesture)
            {
               StartGesture();
               
               if(currentStunt==1)
                  stuntData.trick1StartElapsedTime = totalStuntTime;
               else if(currentStunt==2)
                  stuntData.trick2StartElapsedTime = totalStuntTime - stuntData.stunt[stuntType].time1;
               else if(currentStunt==3)
                  stuntData.trick3StartElapsedTime = totalStuntTime - stuntData.stunt[stuntType].time1 - stuntData.stunt[stuntType].time2;
            }
         }      
      }
      
      // Release moves an active gesture to state 7, both in flight and once landed or later.
      if(Input.GetMouseButtonUp(0))    
      {
         if(game.gameMode == game.GM_INAIR)
         {
            if(gestureStatus >0)
               gestureStatus = 7;
         }
         else if(game.gameMode >= game.GM_LANDED)
         {
            if(gestureStatus >0)
               gestureStatus = 7;         
         }
      }

      if(recordingTrail>0)
      {
         // Stores the point with a top-down Y so drawTrail can plot it directly in GUI space.
         // currentStunt chooses the trail slot.
         trailData.addPoint(Input.mousePosition.x, (Screen.height - Input.mousePosition.y), currentStunt);
      }

      if(gestureStatus > 0)
      {
         clickX = Input.mousePosition.x;
         clickY = Input.mousePosition.y;

         // Projects the cursor onto the world plane through hitPlane so gestureGO follows the
         // finger in 3D.
         Ray line = Camera.main.ScreenPointToRay (Input.mousePosition);
         Plane hitPlaneWorld = new Plane(hitPlane.transform.up, hitPlane.transform.position);
         float dist = 0; 
         if(hitPlaneWorld.Raycast (line, out dist) ) 
         {
            gestureGO.transform.position = line.GetPoint(dist);
         }

         // Runs once per gesture: it records the start point, clears the direction state and moves
         // the start marker under the press, then continues into the same frame's check.
         if(gestureStatus == 1)
         {
            //Start gesture, starting point
            startPoint = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            lastPoint = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

            gestureStatus = 2;
            currentDirection = 0;
            lastDirection = 0;

            Ray line2 = Camera.main.ScreenPointToRay (Input.mousePosition);
            // The start marker uses a horizontal plane through targetsHitPlane rather than
            // hitPlane's own orientation.
            Plane hitPlaneWorld2 = new Plane(Vector3.up, targetsHitPlane.transform.position);
            float dist2 = 0; 
            if(hitPlaneWorld2.Raycast (line2, out dist2) ) 
            {
               targetsStart1GO.transform.position = line2.GetPoint(dist2);
            }
         }

         gestureCheck();
      }

      if(Input.GetMouseButtonUp(0) && (game.gameMode == game.GM_INAIR ) && gestureStatus > 0 )
      {
         print ("OK: OMU!!!");
         gestureStatus = 7;
      }
   }
   
   /// <summary>
   /// Per-frame gesture step. It measures the swipe, sizes the hit radius during the first segment,
   /// derives the direction from the point window, advances gestureStatus at direction changes and
   /// scores each completed segment. On release it scores the last segment and moves on to the next
   /// trick.
   /// </summary>
   public virtual void  gestureCheck (){
   int gestTypeVal = 0;
   
   // The trick index comes from the trick last demonstrated; it is used below only for the corner
   // test.
   if(currentExampleStunt == 1)
      gestTypeVal = stuntData.stunt[stuntType].trick1;
   if(currentExampleStunt == 2)
      gestTypeVal = stuntData.stunt[stuntType].trick2;
   if(currentExampleStunt == 3)
      gestTypeVal = stuntData.stunt[stuntType].trick3;
      
      float diamX = startPoint.x - lastPoint.x;
      float diamY = startPoint.y - lastPoint.y;

      distanceSwiped = Mathf.Sqrt ((diamX * diamX) + (diamY * diamY) );

      diffX = Input.mousePosition.x - lastPoint.x;
      diffY = Input.mousePosition.y - lastPoint.y;
      
      // Start-marker scale relative to a 265-pixel swipe at 1024-pixel width. Example: a 530-pixel
      // swipe at scale factor 1 gives a scale of 2.
      float sizeFactor = distanceSwiped/(265*scaleFactorX);
      
      if(gestureStatus <= 2)
      {
         // Example: a 200-pixel first segment gives a radius of about 157 pixels. Because scoring
         // divides by PI times the same length, an end point exactly on this radius scores -100
         // and a dead-centre end point scores 100.
         targetR = Mathf.PI*distanceSwiped/4;
         
         if(currentStunt==1)
            R1_1 = distanceSwiped;
         else if(currentStunt==2)
            R1_2 = distanceSwiped;
         else if(currentStunt==3)
            R1_3 = distanceSwiped;
      }
      
      if(gestureStatus <= 2)
      {
         targetsStart1GO.transform.localScale = new Vector3(sizeFactor,sizeFactor,sizeFactor);  
      }

      // Only the axis of the current target direction is read. A frame without movement on that
      // axis keeps the last known direction instead of reporting none.
      if(targetDirection == D_LEFT || targetDirection == D_RIGHT)
      {
         if(diffX > 0)
         {
            xDir = D_RIGHT;
         }
         else if(diffX < 0)
         {
            xDir = D_LEFT;
         }
         else
         {
            xDir = (int)lastDirection;
         }
      }
      
      if(targetDirection == D_DOWN || targetDirection == D_UP)
      {
         if(diffY > 0)
         {
            yDir = D_UP;
         }
         else if(diffY < 0)
         {
            yDir = D_DOWN;
         }
         else
         {
            yDir = (int)lastDirection;
         }
      }

      diffX = Input.mousePosition.x - lastPoint.x;
      diffY = Input.mousePosition.y - lastPoint.y;

      float dist = Mathf.Sqrt ((diffX * diffX) + (diffY * diffY) );

      // Skips frames without movement, so repeated identical samples never fill the window.
      if(dist > 0)
      {
         lastPoint = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

         //Add point to array, dropping the oldest once it is full.

         if(currentPoint >= lastPoints.Length)
         {
            for (int i = 0; i < lastPoints.Length-1; i++) 
            {
               lastPoints[i] = lastPoints[i+1];
            }

            lastPoints[currentPoint-1] = lastPoint;
         }
         else
         {
            lastPoints[currentPoint] = lastPoint;
            currentPoint++;
         }

         //Once array is full. Do calculation to find out angle.
         if(currentPoint >= lastPoints.Length)
         {
            // Takes the oldest point minus the newest and adds 180 degrees, which gives the
            // heading of travel from oldest to newest. The result runs from 0 to 360, with 0
            // pointing right and 90 pointing up in screen space.
            diamX = lastPoints[0].x - lastPoints[lastPoints.Length-1].x;
            diamY = lastPoints[0].y - lastPoints[lastPoints.Length-1].y;

            currentAngle = ((Mathf.Atan2(diamY, diamX)*180/Mathf.PI + 180) % 360);
            // Saves the previous direction before SetCurrentDirection overwrites currentDirection,
            // so a change can be detected below.
            lastDirection = currentDirection;
         }
      }


      //Finish Gesture Angle calculations
      if(currentPoint >= lastPoints.Length)
      {
         SetCurrentDirection();
      }

      //Initialize Direction
      if(lastDirection == 0 && currentDirection > 0)
      {
         if(targetDirection == D_LEFT || targetDirection == D_RIGHT)
         {
            if(diffX > 0)
            {
               currentDirection = D_RIGHT;
            }
            else if(diffX < 0)
            {
               currentDirection = D_LEFT;
            }
         }
         
         if(targetDirection == D_DOWN || targetDirection == D_UP)
         {
            if(diffY > 0)
            {
               currentDirection = D_UP;
            }
            else if(diffY < 0)
            {
               currentDirection = D_DOWN;
            }
         }
         
         lastDirection = currentDirection;
      }
      
      // A direction change counts as a corner only for tricks whose index is above 4. It ends
      // segment one in state 2 or segment two in state 4, and clears the window so the next
      // segment's direction is measured fresh.
      if(lastDirection != currentDirection && gestTypeVal > 4)
      {
         if(gestureStatus == 2)
         {
            gestureStatus = 3;
            currentDirection = 0;
            lastDirection = currentDirection;
            currentPoint = 0;
         }
         else if(gestureStatus == 4)
         {
            gestureStatus = 5;
            currentDirection = 0;
            lastDirection = currentDirection;
            currentPoint = 0;
         }
      }

      // Corner states score the segment just finished and then move into the next segment's state,
      // so each segment is scored once.
      if(gestureStatus == 3)
      {
         gestureStatus = 4;
         CheckIsInsideEndPoint();
      }
      
      if(gestureStatus == 5)
      {
         gestureStatus = 6;
         CheckIsInsideEndPoint();
      }

      // On release the last segment is scored and the trick is closed. A two-trick stunt moves to
      // trick 2, a three-trick stunt steps forward but never past 3, and a one-trick stunt stays
      // on trick 1.
      if(gestureStatus == 7)
      {
         CheckIsInsideEndPoint();
         EndTrick();
         gestureStatus = 0;
         targetsStart1GO.transform.localScale = new Vector3(0,0,0);  

         if(stuntData.stunt[stuntType].numTricks == 2)
         {
            currentStunt = 2;
         }
         else if(stuntData.stunt[stuntType].numTricks == 3)
         {
            currentStunt++;
            if(currentStunt>3)
               currentStunt = 3;
         }
      }
   }
   
   /// <summary>
   /// Sets the expected direction for the current segment from the trick's swipe codes: 4 is right,
   /// 2 is down, 6 is up and 8 is left in Y-up screen space. It then copies the matching axis
   /// reading into currentDirection. Single-swipe tricks leave both unchanged.
   /// </summary>
   public virtual void  SetCurrentDirection (){
   int gestTypeVal = 0;
   
   if(currentStunt == 1)
      gestTypeVal = stuntData.stunt[stuntType].trick1;
   else if(currentStunt == 2)
      gestTypeVal = stuntData.stunt[stuntType].trick2;
   else if(currentStunt == 3)
      gestTypeVal = stuntData.stunt[stuntType].trick3;

      // Two-swipe tricks set a direction only for their first segment, since their end comes from
      // release rather than a corner.
      if(trickData.trick[gestTypeVal].numSwipes==2)
      {
         if(gestureStatus == 2)
         {
            if(trickData.trick[gestTypeVal].swipe1 == 4)
            {
               targetDirection = D_RIGHT;
               currentDirection = xDir;
            }
            else if(trickData.trick[gestTypeVal].swipe1 == 2)
            {
               targetDirection = D_DOWN;
               currentDirection = yDir;
            }
            else if(trickData.trick[gestTypeVal].swipe1 == 6)
            {
               targetDirection = D_UP;
               currentDirection = yDir;
            }
            else if(trickData.trick[gestTypeVal].swipe1 == 8)
            {
               targetDirection = D_LEFT;
               currentDirection = xDir;
            }
         }
      }
      else if(trickData.trick[gestTypeVal].numSwipes==3)
      {
         if(gestureStatus == 2)
         {
            if(trickData.trick[gestTypeVal].swipe1 == 4)
            {
               targetDirection = D_RIGHT;
               currentDirection = xDir;
            }
            else if(trickData.trick[gestTypeVal].swipe1 == 2)
            {
               targetDirection = D_DOWN;
               currentDirection = yDir;
            }
            else if(trickData.trick[gestTypeVal].swipe1 == 6)
            {
               targetDirection = D_UP;
               currentDirection = yDir;
            }
            else if(trickData.trick[gestTypeVal].swipe1 == 8)
            {
               targetDirection = D_LEFT;
               currentDirection = xDir;
            }
         }
         else if(gestureStatus == 4)
         {
            if(trickData.trick[gestTypeVal].swipe2 == 4)
            {
               targetDirection = D_RIGHT;
               currentDirection = xDir;
            }
            else if(trickData.trick[gestTypeVal].swipe2 == 2)
            {
               targetDirection = D_DOWN;
               currentDirection = yDir;
            }
            else if(trickData.trick[gestTypeVal].swipe2 == 6)
            {
               targetDirection = D_UP;
               currentDirection = yDir;
            }
            else if(trickData.trick[gestTypeVal].swipe2 == 8)
            {
               targetDirection = D_LEFT;
               currentDirection = xDir;
            }
            else if(trickData.trick[gestTypeVal].swipe2 == 1)
            {
               if(trickData.trick[gestTypeVal].swipe1 == 4)
               {
                  targetDirection = D_LEFT;
                  currentDirection = xDir;
               }
               else if(trickData.trick[gestTypeVal].swipe1 == 2)
               {
                  targetDirection = D_UP;
                  currentDirection = yDir;
               }
               else if(trickData.trick[gestTypeVal].swipe1 == 6)
               {
                  targetDirection = D_DOWN;
                  currentDirection = yDir;
               }
               else if(trickData.trick[gestTypeVal].swipe1 == 8)
               {
                  targetDirection = D_RIGHT;
                  currentDirection = xDir;
               }
            }
         }
      }
   }
   
   /// <summary>
   /// Scores the segment that just ended for the trick selected by currentStunt. Each checked swipe
   /// is first marked as a miss, then the cursor's last point is measured against that swipe's
   /// target marker on screen. A point inside targetR becomes a hit scored with the shared formula,
   /// and the trick's outcome is set once its last swipe is checked.
   /// </summary>
   public virtual void  CheckIsInsideEndPoint (){
   float diffX = 0.0f;
   float diffY = 0.0f;
   float distance = 0.0f;
   Vector2 point = new Vector2();
   int gestTypeVal = 0;
   
   if(currentStunt == 1)
      gestTypeVal = stuntData.stunt[stuntType].trick1;
   else if(currentStunt == 2)
      gestTypeVal = stuntData.stunt[stuntType].trick2;
   else if(currentStunt == 3)
      gestTypeVal = stuntData.stunt[stuntType].trick3;

      if(trickData.trick[gestTypeVal].numSwipes==1)
      {
         gestureCheckStatus1 = 2;

         if(currentStunt==1)
            swipeSuccess1_1 = 2;
         else if(currentStunt==2)
            swipeSuccess1_2 = 2;  
         else if(currentStunt==3)
            swipeSuccess1_3 = 2;

         // WorldToScreenPoint returns Y-up pixel coordinates like lastPoint, so the two can be
         // subtracted directly. A code outside the listed ones leaves point at the screen origin.
         if(trickData.trick[gestTypeVal].swipe1 == 4)
           point = gameCam.WorldToScreenPoint(gestPos4.transform.position);
         else if(trickData.trick[gestTypeVal].swipe1 == 2)
            point = gameCam.WorldToScreenPoint(gestPos2.transform.position);
         else if(trickData.trick[gestTypeVal].swipe1 == 6)
            point = gameCam.WorldToScreenPoint(gestPos6.transform.position);
         else if(trickData.trick[gestTypeVal].swipe1 == 8)
            point = gameCam.WorldToScreenPoint(gestPos8.transform.position);
            
         diffX = lastPoint.x - point.x;
         diffY = lastPoint.y - point.y;

         distance = Mathf.Sqrt ((diffX * diffX) + (diffY * diffY) );

         if((distance) < targetR)
         {
            gestureCheckStatus1 = 1;

            if(currentStunt==1)
            {
               // Example: with R1_1 at 200 and an end point 20 pixels from the marker, the score
               // is -800 × 20 / 628.3 + 100, about 74.5.
               swipePercent1_1 = (-800)*(distance)/(Mathf.PI*R1_1) + 100;
               swipeSuccess1_1 = 1;
               trickPercent1 = swipePercent1_1;
               recordingTrail = 0;
            }
            else if(currentStunt==2)
            {
               swipePercent1_2 = (-800)*(distance)/(Mathf.PI*R1_2) + 100;
               swipeSuccess1_2 = 1;
               trickPercent2 = swipePercent1_2;
               recordingTrail = 0;
            }
            else if(currentStunt==3)
            {
               swipePercent1_3 = (-800)*(distance)/(Mathf.PI*R1_3) + 100;
               swipeSuccess1_3 = 1;
               trickPercent3 = swipePercent1_3;
               recordingTrail = 0;
            }
         }

         // A single-swipe trick succeeds exactly when its one swipe hit.
         if(gestureCheckStatus1 == 1)
         {
            if(currentStunt == 1)
               stuntCheckStatus1 = 1;
            if(currentStunt == 2)
               stuntCheckStatus2 = 1;
            if(currentStunt == 3)
               stuntCheckStatus3 = 1;
         }
         else
         {
         
            if(currentStunt == 1)
               stuntCheckStatus1 = 2;
            if(currentStunt == 2)
               stuntCheckStatus2 = 2;
            if(currentStunt == 3)
               stuntCheckStatus3 = 2;
         }
      }
      else if(trickData.trick[gestTypeVal].numSwipes==2)
      {
         // State 4 is the first corner: swipe one is checked here, and the trick score waits for
         // the second swipe.
         if(gestureStatus == 4)
         {
            gestureCheckStatus1 = 4;

            if(currentStunt==1)
               swipeSuccess1_1 = 2;
            else if(currentStunt==2)
               swipeSuccess1_2 = 2;         
            else if(currentStunt==3)
               swipeSuccess1_3 = 2;         

            if(trickData.trick[gestTypeVal].swipe1 == 4)
               point = gameCam.WorldToScreenPoint(gestPos4.transform.position);
            else if(trickData.trick[gestTypeVal].swipe1 == 2)
              point = gameCam.WorldToScreenPoint(gestPos2.transform.position);
            else if(trickData.trick[gestTypeVal].swipe1 == 6)
              point = gameCam.WorldToScreenPoint(gestPos6.transform.position);
            else if(trickData.trick[gestTypeVal].swipe1 == 8)
              point = gameCam.WorldToScreenPoint(gestPos8.transform.position);
               
            diffX = lastPoint.x - point.x;
            diffY = lastPoint.y - point.y;

            distance = Mathf.Sqrt ((diffX * diffX) + (diffY * diffY) );

            if((distance) < targetR)
            {
               gestureCheckStatus1 = 3;

               if(currentStunt==1)
               {
                  swipePercent1_1 = (-800)*(distance)/(Mathf.PI*R1_1) + 100;
                  swipeSuccess1_1 = 1;
               }
               else if(currentStunt==2)
               {
                  swipePercent1_2 = (-800)*(distance)/(Mathf.PI*R1_2) + 100;
                  swipeSuccess1_2 = 1;
               }
               else if(currentStunt==3)
               {
                  swipePercent1_3 = (-800)*(distance)/(Mathf.PI*R1_3) + 100;
                  swipeSuccess1_3 = 1;
               }
            }
         }
         // Release checks the second swipe; the trick score, the average of both swipes, is set
         // only on a hit.
         if(gestureStatus == 7)
         {
            gestureCheckStatus2 = 6;

            if(currentStunt==1)
               swipeSuccess2_1 = 2;
            else if(currentStunt==2)
               swipeSuccess2_2 = 2;         
            else if(currentStunt==3)
               swipeSuccess2_3 = 2;         
    
            if(trickData.trick[gestTypeVal].swipe2 == 4)
               point = gameCam.WorldToScreenPoint(gestPos4.transform.position);
            else if(trickData.trick[gestTypeVal].swipe2 == 2)
              point = gameCam.WorldToScreenPoint(gestPos2.transform.position);
            else if(trickData.trick[gestTypeVal].swipe2 == 6)
              point = gameCam.WorldToScreenPoint(gestPos6.transform.position);
            else if(trickData.trick[gestTypeVal].swipe2 == 8)
              point = gameCam.WorldToScreenPoint(gestPos8.transform.position);
            else if(trickData.trick[gestTypeVal].swipe2 == 1)
               point = gameCam.WorldToScreenPoint(gestPos1.transform.position);
               
            diffX = lastPoint.x - point.x;
            diffY = lastPoint.y - point.y;

            distance = Mathf.Sqrt ((diffX * diffX) + (diffY * diffY) );

            if((distance) < targetR)
            {
               gestureCheckStatus2 = 5;

               if(currentStunt==1)
               {
                  swipePercent2_1 = (-800)*(distance)/(Mathf.PI*R1_1) + 100;
                  swipeSuccess2_1 = 1;
                  trickPercent1 = (swipePercent1_1 + swipePercent2_1)/2;
                  print("trickPercent1[" +trickPercent1+ "] swipePercent1_1["+swipePercent1_1+"] swipePercent2_1["+swipePercent2_1+"]");
                  recordingTrail = 0;
               }
               else if(currentStunt==2)
               {
                  swipePercent2_2 = (-800)*(distance)/(Mathf.PI*R1_2) + 100;
                  swipeSuccess2_2 = 1;
                  trickPercent2 = (swipePercent1_2 + swipePercent2_2)/2;
                  print("trickPercent2[" +trickPercent2+ "] swipePercent1_2["+swipePercent1_2+"] swipePercent2_2["+swipePercent2_2+"]");
                  recordingTrail = 0;
               }
               else if(currentStunt==3)
               {
                  swipePercent2_3 = (-800)*(distance)/(Mathf.PI*R1_3) + 100;
                  swipeSuccess2_3 = 1;
                  trickPercent3 = (swipePercent1_3 + swipePercent2_3)/2;
                  print("trickPercent3[" +trickPercent3+ "] swipePercent1_3["+swipePercent1_3+"] swipePercent2_3["+swipePercent2_3+"]");
                  recordingTrail = 0;
               }
            }
         
            // Success needs both swipe codes to be hits. Any miss marks the trick as failed, even
            // if a swipe percentage was stored.
            if(gestureCheckStatus1 == 3 && gestureCheckStatus2 == 5)
            {
               if(currentStunt == 1)
                  stuntCheckStatus1 = 1;
               if(currentStunt == 2)
                  stuntCheckStatus2 = 1;
               if(currentStunt == 3)
                  stuntCheckStatus3 = 1;
            }
            else
            {
               if(currentStunt == 1)
                  stuntCheckStatus1 = 2;
               if(currentStunt == 2)
                  stuntCheckStatus2 = 2;
               if(currentStunt == 3)
                  stuntCheckStatus3 = 2;
            }
         }
      }
      else if(trickData.trick[gestTypeVal].numSwipes==3)
      {
         // Three-swipe tricks are checked at state 4 (swipe one), state 6 (swipe two) and release
         // (swipe three).
         if(gestureStatus == 4)
         {
            gestureCheckStatus1 = 8;

            if(currentStunt==1)
               swipeSuccess1_1 = 2;
            else if(currentStunt==2)
               swipeSuccess1_2 = 2;         
            else if(currentStunt==3)
               swipeSuccess1_3 = 2;         
       
            if(trickData.trick[gestTypeVal].swipe1 == 4)
               point = gameCam.WorldToScreenPoint(gestPos4.transform.position);
            else if(trickData.trick[gestTypeVal].swipe1 == 2)
               point = gameCam.WorldToScreenPoint(gestPos2.transform.position);
            else if(trickData.trick[gestTypeVal].swipe1 == 6)
               point = gameCam.WorldToScreenPoint(gestPos6.transform.position);
            else if(trickData.trick[gestTypeVal].swipe1 == 8)
               point = gameCam.WorldToScreenPoint(gestPos8.transform.position);
               
            diffX = lastPoint.x - point.x;
            diffY = lastPoint.y - point.y;

            distance = Mathf.Sqrt ((diffX * diffX) + (diffY * diffY) );

            if((distance) < targetR)
            {
               gestureCheckStatus1 = 7;

               if(currentStunt==1)
               {
                  swipePercent1_1 = (-800)*(distance)/(Mathf.PI*R1_1) + 100;
                  swipeSuccess1_1 = 1;

               }
               else if(currentStunt==2)
               {
                  swipePercent1_2 = (-800)*(distance)/(Mathf.PI*R1_2) + 100;
                  swipeSuccess1_2 = 1;            
               }
               else if(currentStunt==3)
               {
                  swipePercent1_3 = (-800)*(distance)/(Mathf.PI*R1_3) + 100;
                  swipeSuccess1_3 = 1;               
               }
            }
         }
         if(gestureStatus == 6)
         {
            gestureCheckStatus2 = 10;

            if(currentStunt==1)
               swipeSuccess2_1 = 2;
            else if(currentStunt==2)
               swipeSuccess2_2 = 2;         
            else if(currentStunt==3)
               swipeSuccess2_3 = 2;         
       
            if(trickData.trick[gestTypeVal].swipe2 == 4)
               point = gameCam.WorldToScreenPoint(gestPos4.transform.position);
            else if(trickData.trick[gestTypeVal].swipe2 == 2)
              point = gameCam.WorldToScreenPoint(gestPos2.transform.position);
            else if(trickData.trick[gestTypeVal].swipe2 == 6)
              point = gameCam.WorldToScreenPoint(gestPos6.transform.position);
            else if(trickData.trick[gestTypeVal].swipe2 == 8)
              point = gameCam.WorldToScreenPoint(gestPos8.transform.position);
            else if(trickData.trick[gestTypeVal].swipe2 == 1)
               point = gameCam.WorldToScreenPoint(gestPos1.transform.position);
               
            diffX = lastPoint.x - point.x;
            diffY = lastPoint.y - point.y;

            distance = Mathf.Sqrt ((diffX * diffX) + (diffY * diffY) );

            if((distance) < targetR)
            {
               gestureCheckStatus2 = 9;

               if(currentStunt==1)
               {
                  swipePercent2_1 = (-800)*(distance)/(Mathf.PI*R1_1) + 100;
                  swipeSuccess2_1 = 1;
               }
               else if(currentStunt==2)
               {
                  swipePercent2_2 = (-800)*(distance)/(Mathf.PI*R1_2) + 100;
                  swipeSuccess2_2 = 1;            
               }
               else if(currentStunt==3)
               {
                  swipePercent2_3 = (-800)*(distance)/(Mathf.PI*R1_3) + 100;
                  swipeSuccess2_3 = 1;            
               }
            }
         }
         if(gestureStatus == 7)
         {
            gestureCheckStatus3 = 12;

            if(currentStunt==1)
               swipeSuccess3_1 = 2;
            else if(currentStunt==2)
               swipeSuccess3_2 = 2;         
            else if(currentStunt==3)
               swipeSuccess3_3 = 2;         
     
            if(trickData.trick[gestTypeVal].swipe3 == 4)
               point = gameCam.WorldToScreenPoint(gestPos4.transform.position);
            else if(trickData.trick[gestTypeVal].swipe3 == 2)
              point = gameCam.WorldToScreenPoint(gestPos2.transform.position);
            else if(trickData.trick[gestTypeVal].swipe3 == 6)
              point = gameCam.WorldToScreenPoint(gestPos6.transform.position);
            else if(trickData.trick[gestTypeVal].swipe3 == 8)
              point = gameCam.WorldToScreenPoint(gestPos8.transform.position);
            else if(trickData.trick[gestTypeVal].swipe3 == 1)
               point = gameCam.WorldToScreenPoint(gestPos1.transform.position);
               
            diffX = lastPoint.x - point.x;
            diffY = lastPoint.y - point.y;

            distance = Mathf.Sqrt ((diffX * diffX) + (diffY * diffY) );

            if((distance) < targetR)
            {
               gestureCheckStatus3 = 11;

               if(currentStunt==1)
               {
                  swipePercent3_1 = (-800)*(distance)/(Mathf.PI*R1_1) + 100;
                  swipeSuccess3_1 = 1;

                  // The trick score is the plain mean of the three swipe scores, set only when the
                  // final swipe hits.
                  trickPercent1 = (swipePercent3_1 + swipePercent2_1 + swipePercent1_1)/3;
                  print("trickPercent1[" +trickPercent1+ "] swipePercent3_1["+swipePercent3_1+"] swipePercent2_1["+swipePercent2_1+"] swipePercent1_1["+swipePercent1_1+"]");
                  recordingTrail = 0;
               }
               else if(currentStunt==2)
               {
                  swipePercent3_2 = (-800)*(distance)/(Mathf.PI*R1_2) + 100;
                  swipeSuccess3_2 = 1;

                  trickPercent2 = (swipePercent3_2 + swipePercent2_2 + swipePercent1_2)/3;
                  print("trickPercent2[" +trickPercent2+ "] swipePercent3_2["+swipePercent3_2+"] swipePercent2_2["+swipePercent2_2+"] swipePercent1_2["+swipePercent1_2+"]");
                  recordingTrail = 0;
               }
               else if(currentStunt==3)
               {
                  swipePercent3_3 = (-800)*(distance)/(Mathf.PI*R1_3) + 100;
                  swipeSuccess3_3 = 1;

                  trickPercent3 = (swipePercent3_3 + swipePercent2_3 + swipePercent1_3)/3;
                  print("trickPercent3[" +trickPercent3+ "] swipePercent3_3["+swipePercent3_3+"] swipePercent2_3["+swipePercent2_3+"] swipePercent1_3["+swipePercent1_3+"]");
                  recordingTrail = 0;
               }
            }
            // The trick succeeds only if all three swipes hit.
            if(gestureCheckStatus1 == 7 && gestureCheckStatus2 == 9 && gestureCheckStatus3 == 11)
            {
               if(currentStunt == 1)
                  stuntCheckStatus1 = 1;
               if(currentStunt == 2)
                  stuntCheckStatus2 = 1;
               if(currentStunt == 3)
                  stuntCheckStatus3 = 1;
            }
            else
            {
               if(currentStunt == 1)
                  stuntCheckStatus1 = 2;
               if(currentStunt == 2)
                  stuntCheckStatus2 = 2;
               if(currentStunt == 3)
                  stuntCheckStatus3 = 2;
            }
         }
      }
   }
   
   /// <summary>
   /// Draws a two-digit number. tens is the tens digit and units the units digit. For 23 the
   /// output is gestureNumImage[2] then [3], so values above 99 index past ten digits.
   /// </summary>
   public virtual void  drawGestureStuntNumber ( int number  ){
   int units = number%10;
   int tens = number/10;

      // The tens digit sits two digit widths left of the stunt button and the units digit one and
      // a half widths left, so the two images overlap by half.
      GUI.DrawTexture(new Rect(gestureBtnX-gestBtnS*2,gestureBtnY, gestBtnS, gestBtnS), gestureNumImage[tens]);
      GUI.DrawTexture(new Rect(gestureBtnX-gestBtnS*1.5f,gestureBtnY, gestBtnS, gestBtnS), gestureNumImage[units]);
   }

   //http://answers.unity3d.com/questions/153334/any-image-free-2d-progress-bars-any-good-tutorial.html
   public virtual void  DrawSweetSpotTrick1 (){
      GUI.DrawTexture(new Rect(Screen.width/2-sweetspotW/2, sweetspotY, sweetspotW, sweetspotH),  sweetspotImage[0]);

      // Example: with time1 at 2 and sweetspotW at 200, a press at 2.3 seconds gives 2.3 / 2.666 ×
      // 200 = 172.5 pixels.
      float sweetspotNormalW = (stuntData.trick1StartElapsedTime)/(stuntData.stunt[stuntType].time1*1.333f)*sweetspotW;

      if(sweetspotNormalW>sweetspotW)
         sweetspotNormalW = sweetspotW;
      else if(sweetspotNormalW<0)
         sweetspotNormalW = 0;
      
      GUI.DrawTexture(new Rect(Screen.width/2-sweetspotW/2, sweetspotY, sweetspotNormalW, sweetspotH/2), sweetspotImage[1]);

      // The live bar grows with the whole flight time on the same scale and is capped at full
      // width. It needs no lower clamp because the timer never goes negative.
      float sweetspotPerfectW = (totalStuntTime)/(stuntData.stunt[stuntType].time1*1.333f)*sweetspotW;
      if(sweetspotPerfectW>sweetspotW)
         sweetspotPerfectW = sweetspotW;

      if(sweetspotNormalW > takeOffSweetSpotZero && sweetspotNormalW <= takeOffSweetSpotPlus100)
      {
         // Continuing the example, (172.5 - 150) / 50 × 100 gives +45%, and a press at the
         // window's end reaches +100%.
         timingSweetSpotPercent1 = ((sweetspotNormalW-takeOffSweetSpotZero)/(sweetspotW-takeOffSweetSpotZero)*100);
         timingSweetSpotText1 = "Timing: +" + timingSweetSpotPercent1.ToString("0") + "%";
      }
      else if(sweetspotNormalW >= takeOffSweetSpotMinus100 && sweetspotNormalW < takeOffSweetSpotZero)
      {
         // Early presses count down toward zero. A press at 125 pixels gives 100 - 25 / 50 × 100 =
         // 50, shown as -50%; the numeric field keeps the magnitude while the text carries the
         // sign.
         timingSweetSpotPercent1 = (100-((sweetspotNormalW-takeOffSweetSpotMinus100)/(sweetspotW-takeOffSweetSpotZero)*100));
         timingSweetSpotText1 = "Timing: -" + timingSweetSpotPercent1.ToString("0") + "%";
      }
      else if(sweetspotNormalW == takeOffSweetSpotZero)
      {
         timingSweetSpotText1 = "Timing: 0%";
      }
      else if(sweetspotNormalW < takeOffSweetSpotMinus100)
      {
         timingSweetSpotText1 = "Timing: -100%";
      }
      
      GUI.DrawTexture(new Rect(Screen.width/2-sweetspotW/2, sweetspotY+sweetspotH/2, sweetspotPerfectW, sweetspotH/2),  sweetspotImage[2]);
      GUI.DrawTexture(new Rect(Screen.width/2-sweetspotW/2, sweetspotY, sweetspotW,sweetspotH), sweetspotImage[3]);
   }

   /// <summary>
   /// Same bar one row lower for trick two, with times measured from the end of time1 and scaled by
   /// time2.
   /// </summary>
   public virtual void  DrawSweetSpotTrick2 (){
      GUI.DrawTexture(new Rect(Screen.width/2-sweetspotW/2, sweetspotY+sweetspotH*1f, sweetspotW, sweetspotH),  sweetspotImage[0]); //BKG
      
      float sweetspotNormalW = (stuntData.trick2StartElapsedTime)/(stuntData.stunt[stuntType].time2*1.333f)*sweetspotW;
      if(sweetspotNormalW>sweetspotW)
         sweetspotNormalW = sweetspotW;
      else if(sweetspotNormalW<0)
         sweetspotNormalW = 0;



      GUI.DrawTexture(new Rect(Screen.width/2-sweetspotW/2, sweetspotY+sweetspotH*1f, sweetspotNormalW, sweetspotH/2), sweetspotImage[1]); //To show sweetspot will be within detection zone

      // The live bar subtracts time1 and is clamped at 0, because it is negative until trick two's
      // part of the flight begins.
      float sweetspotPerfectW = (totalStuntTime - stuntData.stunt[stuntType].time1)/(stuntData.stunt[stuntType].time2*1.333f)*sweetspotW;
      if(sweetspotPerfectW>sweetspotW)
         sweetspotPerfectW = sweetspotW;
      else if(sweetspotPerfectW<0)
         sweetspotPerfectW = 0;

      if(sweetspotNormalW > takeOffSweetSpotZero && sweetspotNormalW <= takeOffSweetSpotPlus100)
      {
         timingSweetSpotPercent2 = ((sweetspotNormalW-takeOffSweetSpotZero)/(sweetspotW-takeOffSweetSpotZero)*100);
         timingSweetSpotText2 = "Timing: +" + timingSweetSpotPercent2.ToString("0") + "%";
      }
      else if(sweetspotNormalW >= takeOffSweetSpotMinus100 && sweetspotNormalW < takeOffSweetSpotZero)
      {
         timingSweetSpotPercent2 = (100-((sweetspotNormalW-takeOffSweetSpotMinus100)/(sweetspotW-takeOffSweetSpotZero)*100));
         timingSweetSpotText2 = "Timing: -" + timingSweetSpotPercent2.ToString("0") + "%";
      }
      else if(sweetspotNormalW == takeOffSweetSpotZero)
      {
         timingSweetSpotText2 = "Timing: 0%";
      }
      else if(sweetspotNormalW < takeOffSweetSpotMinus100)
      {
         timingSweetSpotText2 = "Timing: -100%";
      }

      GUI.DrawTexture(new Rect(Screen.width/2-sweetspotW/2, sweetspotY+sweetspotH*1.5f, sweetspotPerfectW, sweetspotH/2),  sweetspotImage[2]);
      GUI.DrawTexture(new Rect(Screen.width/2-sweetspotW/2, sweetspotY+sweetspotH*1f, sweetspotW, sweetspotH), sweetspotImage[3]);
   }
   
   /// <summary>
   /// Same bar two rows lower for trick three, with times measured from time1 plus time2 and scaled
   /// by time3.
   /// </summary>
   public virtual void  DrawSweetSpotTrick3 (){
      GUI.DrawTexture(new Rect(Screen.width/2-sweetspotW/2, sweetspotY+sweetspotH*2f, sweetspotW, sweetspotH),  sweetspotImage[0]); //BKG

      float sweetspotNormalW = (stuntData.trick3StartElapsedTime)/(stuntData.stunt[stuntType].time3*1.333f)*sweetspotW;
      if(sweetspotNormalW>sweetspotW)
         sweetspotNormalW = sweetspotW;
      else if(sweetspotNormalW<0)
         sweetspotNormalW = 0;

      GUI.DrawTexture(new Rect(Screen.width/2-sweetspotW/2, sweetspotY+sweetspotH*2f, sweetspotNormalW, sweetspotH/2), sweetspotImage[1]); //To show sweetspot will be within detection zone

      float sweetspotPerfectW = (totalStuntTime - stuntData.stunt[stuntType].time1 - stuntData.stunt[stuntType].time2)/(stuntData.stunt[stuntType].time3*1.333f)*sweetspotW;
      if(sweetspotPerfectW>sweetspotW)
         sweetspotPerfectW = sweetspotW;
      else if(sweetspotPerfectW<0)
         sweetspotPerfectW = 0;

      if(sweetspotNormalW > takeOffSweetSpotZero && sweetspotNormalW <= takeOffSweetSpotPlus100)
      {
         timingSweetSpotPercent3 = ((sweetspotNormalW-takeOffSweetSpotZero)/(sweetspotW-takeOffSweetSpotZero)*100);
         timingSweetSpotText3 = "Timing: +" + timingSweetSpotPercent3.ToString("0") + "%";
      }
      else if(sweetspotNormalW >= takeOffSweetSpotMinus100 && sweetspotNormalW < takeOffSweetSpotZero)
      {
         timingSweetSpotPercent3 = (100-((sweetspotNormalW-takeOffSweetSpotMinus100)/(sweetspotW-takeOffSweetSpotZero)*100));
         timingSweetSpotText3 = "Timing: -" + timingSweetSpotPercent3.ToString("0") + "%";
      }
      else if(sweetspotNormalW == takeOffSweetSpotZero)
      {
         timingSweetSpotText3 = "Timing: 0%";
      }
      else if(sweetspotNormalW < takeOffSweetSpotMinus100)
      {
         timingSweetSpotText3 = "Timing: -100%";
      }      

      GUI.DrawTexture(new Rect(Screen.width/2-sweetspotW/2, sweetspotY+sweetspotH*2.5f, sweetspotPerfectW, sweetspotH/2),  sweetspotImage[2]);
      GUI.DrawTexture(new Rect(Screen.width/2-sweetspotW/2, sweetspotY+sweetspotH*2f, sweetspotW, sweetspotH), sweetspotImage[3]);
   }

   /// <summary>
   /// Plots the recorded trail of one trick as 2-pixel dots over its icon, in results mode or later
   /// only. scale maps the first segment's length to half the icon size. Example: gestS at 100 and
   /// R1 at 200 give 0.25. The first trail point lands at the icon centre, because its own scaled
   /// position is subtracted from every point.
   /// </summary>
   public virtual void  drawTrail ( int stuntNum  ){
   
      if(game.gameMode >= game.GM_RESULTS)
      {
         diam = 2;
         if(stuntNum == 1)
         {
            // R1_1 to R1_3 divide here, so the trail size follows the length of that trick's first
            // segment.
            scale = gestS/2/R1_1;
            centerX = startX1+gestS/2-diam/2;
            centerY = startY1+gestS/2-diam/2;
            offsetX = trailData.trail1[0].x*scale;
            offsetY = trailData.trail1[0].y*scale;
            for(ti = 0; ti < trailData.index1; ti++)
            {
               GUI.DrawTexture(new Rect((centerX+trailData.trail1[ti].x*scale-offsetX), (centerY+trailData.trail1[ti].y*scale-offsetY), diam, diam), trailPixelImage);
            }
         }
         else if(stuntNum == 2)
         {
            scale = gestS/2/R1_2;
            centerX = startX2+gestS/2-diam/2;
            centerY = startY2+gestS/2-diam/2;
            offsetX = trailData.trail2[0].x*scale;
            offsetY = trailData.trail2[0].y*scale;
            for(ti = 0; ti < trailData.index2; ti++)
            {
               GUI.DrawTexture(new Rect((centerX+trailData.trail2[ti].x*scale-offsetX), (centerY+trailData.trail2[ti].y*scale-offsetY), diam, diam), trailPixelImage);
            }
         }
         else if(stuntNum == 3)
         {
            scale = gestS/2/R1_3;
            centerX = startX3+gestS/2-diam/2;
            centerY = startY3+gestS/2-diam/2;
            offsetX = trailData.trail3[0].x*scale;
            offsetY = trailData.trail3[0].y*scale;
            for(ti = 0; ti < trailData.index3; ti++)
            {
               GUI.DrawTexture(new Rect((centerX+trailData.trail3[ti].x*scale-offsetX), (centerY+trailData.trail3[ti].y*scale-offsetY), diam, diam), trailPixelImage);
            }
         }
      }      
   }
   
   /// <summary>
   /// Draws the bottom results strip in three columns, one per trick. From the bottom up, each
   /// column shows three rows of swipe scores with ticks or crosses, then a row for the timing
   /// text. The trick icon and its trail sit beside the rows, with the trick score and outcome mark
   /// to the right; after landing, a success or failure panel is added.
   /// </summary>
   public virtual void  DrawStuntDisplay (){
   string textAreaString = null;

      //NEW GUI Display
      float topBtnOffset = 20*scaleFactorX;
      float topOffset = 10*scaleFactorX;

      float[] posR;
      posR=new float[9];
      // Left edges of the three columns, each one pixel past the previous column's width.
      posR[0] = 1;
      posR[1] = resultDisplayW+1;
      posR[2] = resultDisplayW*2+2;

      if(game.gameMode >= game.GM_INAIR)
      {
         // The tick grid puts swipe one three rows up from the bottom, swipe two two rows up and
         // swipe three on the bottom row; value 1 draws a tick and value 2 a cross.
         if(swipeSuccess1_1 == 1)
         {
            GUI.DrawTexture(new Rect(posR[0]+resultS3+topBtnOffset, Screen.height-resultS3*3, resultS3,resultS3), tickImage);
         }
         else if(swipeSuccess1_1 == 2)
         {
            GUI.DrawTexture(new Rect(posR[0]+resultS3+topBtnOffset, Screen.height-resultS3*3, resultS3,resultS3), crossImage);
         }

         if(swipeSuccess2_1 == 1)
         {
            GUI.DrawTexture(new Rect(posR[0]+resultS3+topBtnOffset, Screen.height-resultS3*2, resultS3,resultS3), tickImage);
         }
         else if(swipeSuccess2_1 == 2)
         {
            GUI.DrawTexture(new Rect(posR[0]+resultS3+topBtnOffset, Screen.height-resultS3*2, resultS3,resultS3), crossImage);
         }

         if(swipeSuccess3_1 == 1)
         {
            GUI.DrawTexture(new Rect(posR[0]+resultS3+topBtnOffset, Screen.height-resultS3*1, resultS3,resultS3), tickImage);
         }
         else if(swipeSuccess3_1 == 2)
         {
            GUI.DrawTexture(new Rect(posR[0]+resultS3+topBtnOffset, Screen.height-resultS3*1, resultS3,resultS3), crossImage);
         }

         if(swipeSuccess1_2 == 1)
         {
            GUI.DrawTexture(new Rect(posR[1]+resultS3+topBtnOffset, Screen.height-resultS3*3, resultS3,resultS3), tickImage);
         }
         else if(swipeSuccess1_2 == 2)
         {
            GUI.DrawTexture(new Rect(posR[1]+resultS3+topBtnOffset, Screen.height-resultS3*3, resultS3,resultS3), crossImage);
         }

         if(swipeSuccess2_2 == 1)
         {
            GUI.DrawTexture(new Rect(posR[1]+resultS3+topBtnOffset, Screen.height-resultS3*2, resultS3,resultS3), tickImage);
         }
         else if(swipeSuccess2_2 == 2)
         {
            GUI.DrawTexture(new Rect(posR[1]+resultS3+topBtnOffset, Screen.height-resultS3*2, resultS3,resultS3), crossImage);
         }

         if(swipeSuccess3_2 == 1)
         {
            GUI.DrawTexture(new Rect(posR[1]+resultS3+topBtnOffset, Screen.height-resultS3*1, resultS3,resultS3), tickImage);
         }
         else if(swipeSuccess3_2 == 2)
         {
            GUI.DrawTexture(new Rect(posR[1]+resultS3+topBtnOffset, Screen.height-resultS3*1, resultS3,resultS3), crossImage);
         }

         if(swipeSuccess1_3 == 1)
         {
            GUI.DrawTexture(new Rect(posR[2]+resultS3+topBtnOffset, Screen.height-resultS3*3, resultS3,resultS3), tickImage);
         }
         else if(swipeSuccess1_3 == 2)
         {
            GUI.DrawTexture(new Rect(posR[2]+resultS3+topBtnOffset, Screen.height-resultS3*3, resultS3,resultS3), crossImage);
         }

         if(swipeSuccess2_3 == 1)
         {
            GUI.DrawTexture(new Rect(posR[2]+resultS3+topBtnOffset, Screen.height-resultS3*2, resultS3,resultS3), tickImage);
         }
         else if(swipeSuccess2_3 == 2)
         {
            GUI.DrawTexture(new Rect(posR[2]+resultS3+topBtnOffset, Screen.height-resultS3*2, resultS3,resultS3), crossImage);
         }

         if(swipeSuccess3_3 == 1)
         {
            GUI.DrawTexture(new Rect(posR[2]+resultS3+topBtnOffset, Screen.height-resultS3*1, resultS3,resultS3), tickImage);
         }
         else if(swipeSuccess3_3 == 2)
         {
            GUI.DrawTexture(new Rect(posR[2]+resultS3+topBtnOffset, Screen.height-resultS3*1, resultS3,resultS3), crossImage);
         }

      }

   
      // The number of columns filled matches the stunt's trick count.
      if(stuntData.stunt[stuntType].numTricks == 1)
      {
         if(game.gameMode >= game.GM_INAIR)
         {
            textAreaString = timingSweetSpotText1;
      
            textAreaString = GUI.TextArea(new Rect(posR[0], Screen.height-resultS3*4, resultDisplayW-resultS3, resultS3), textAreaString, largeFont); //Gesture Start Timing Area

            // For a one-trick stunt the same timing text is also shown in the third column.
            textAreaString = GUI.TextArea(new Rect(posR[2], Screen.height-resultS3*4, resultDisplayW-resultS3, resultS3), textAreaString, largeFont); //Gesture Start Timing Area

            textAreaString = GUI.TextArea(new Rect(posR[0]+resultS3*2+topBtnOffset*3+gestS, Screen.height-gestS/2, 
               gestS/2, gestS/2), trickPercent1.ToString("0"), bigFont); //Gesture Start Timing Area

            textAreaString = GUI.TextArea(new Rect(posR[0], Screen.height-resultS3*3, resultS3, resultS3), string.Empty+swipePercent1_1.ToString("0"), largeFont); //Gesture Start Timing Area
            textAreaString = GUI.TextArea(new Rect(posR[0], Screen.height-resultS3*2, resultS3, resultS3), string.Empty+swipePercent2_1.ToString("0"), largeFont); //Gesture Start Timing Area
            textAreaString = GUI.TextArea(new Rect(posR[0], Screen.height-resultS3*1, resultS3, resultS3), string.Empty+swipePercent3_1.ToString("0"), largeFont); //Gesture Start Timing Area
        }

         // Icon origin stored in a field, because drawTrail reads it to centre the trail.
         startX1 = posR[0]+resultS3*2+topBtnOffset*2;
         startY1 = Screen.height - gestS*1;
         
         // Trick indices start at 1 here, so the icon array is read at the index minus one.
         GUI.DrawTexture(new Rect(startX1,startY1,gestS,gestS), gestureTypeImage[stuntData.stunt[stuntType].trick1-1]);
      
         drawTrail (1);
      }
      else if(stuntData.stunt[stuntType].numTricks == 2)
      {
         if(game.gameMode >= game.GM_INAIR)
         {
            textAreaString = timingSweetSpotText1;
      
            textAreaString = GUI.TextArea(new Rect(posR[0], Screen.height-resultS3*4, resultDisplayW-resultS3, resultS3), textAreaString, largeFont); //Gesture Start Timing Area
      
            textAreaString = timingSweetSpotText2;
            textAreaString = GUI.TextArea(new Rect(posR[1], Screen.height-resultS3*4, resultDisplayW-resultS3, resultS3), textAreaString, largeFont); //Gesture Start Timing Area


            textAreaString = GUI.TextArea(new Rect(posR[0]+resultS3*2+topBtnOffset*3+gestS, Screen.height-gestS/2, 
               gestS/2, gestS/2), trickPercent1.ToString("0"), bigFont); //Gesture Start Timing Area

            textAreaString = GUI.TextArea(new Rect(posR[1]+resultS3*2+topBtnOffset*3+gestS, Screen.height-gestS/2, 
               gestS/2, gestS/2), trickPercent2.ToString("0"), bigFont); //Gesture Start Timing Area

            textAreaString = GUI.TextArea(new Rect(posR[0], Screen.height-resultS3*3, resultS3, resultS3), string.Empty+swipePercent1_1.ToString("0"), largeFont); //Gesture Start Timing Area
            textAreaString = GUI.TextArea(new Rect(posR[0], Screen.height-resultS3*2, resultS3, resultS3), string.Empty+swipePercent2_1.ToString("0"), largeFont); //Gesture Start Timing Area
            textAreaString = GUI.TextArea(new Rect(posR[0], Screen.height-resultS3*1, resultS3, resultS3), string.Empty+swipePercent3_1.ToString("0"), largeFont); //Gesture Start Timing Area

        }

         startX1 = posR[0]+resultS3*2+topBtnOffset*2;
         startY1 = Screen.height - gestS*1;
         
         GUI.DrawTexture(new Rect(startX1,startY1,gestS,gestS), gestureTypeImage[stuntData.stunt[stuntType].trick1-1]);
      
         drawTrail (1);

         if(game.gameMode >= game.GM_INAIR)
         {
            textAreaString = GUI.TextArea(new Rect(posR[1], Screen.height-resultS3*3, resultS3, resultS3), string.Empty+swipePercent1_2.ToString("0"), largeFont); //Gesture Start Timing Area
            textAreaString = GUI.TextArea(new Rect(posR[1], Screen.height-resultS3*2, resultS3, resultS3), string.Empty+swipePercent2_2.ToString("0"), largeFont); //Gesture Start Timing Area
            textAreaString = GUI.TextArea(new Rect(posR[1], Screen.height-resultS3*1, resultS3, resultS3), string.Empty+swipePercent3_2.ToString("0"), largeFont); //Gesture Start Timing Area
        }

         startX2 = posR[1]+resultS3*2+topBtnOffset*2;
         startY2 = Screen.height - gestS*1;
         GUI.DrawTexture(new Rect(startX2,startY2,gestS,gestS), gestureTypeImage[stuntData.stunt[stuntType].trick2-1]);
      
         drawTrail (2);
      }
      else if(stuntData.stunt[stuntType].numTricks == 3)
      {
      
         if(game.gameMode >= game.GM_INAIR)
         {
            textAreaString = timingSweetSpotText1;
            textAreaString = GUI.TextArea(new Rect(posR[0], Screen.height-resultS3*4, resultDisplayW-resultS3, resultS3), textAreaString, largeFont); //Gesture Start Timing Area
      
            textAreaString = timingSweetSpotText2;
            textAreaString = GUI.TextArea(new Rect(posR[1], Screen.height-resultS3*4, resultDisplayW-resultS3, resultS3), textAreaString, largeFont); //Gesture Start Timing Area
      
            textAreaString = timingSweetSpotText3;
            textAreaString = GUI.TextArea(new Rect(posR[2], Screen.height-resultS3*4, resultDisplayW-resultS3, resultS3), textAreaString, largeFont); //Gesture Start Timing Area


            textAreaString = GUI.TextArea(new Rect(posR[0]+resultS3*2+topBtnOffset*3+gestS, Screen.height-gestS/2, 
               gestS/2, gestS/2), trickPercent1.ToString("0"), bigFont); //Gesture Start Timing Area

            textAreaString = GUI.TextArea(new Rect(posR[1]+resultS3*2+topBtnOffset*3+gestS, Screen.height-gestS/2, 
               gestS/2, gestS/2), trickPercent2.ToString("0"), bigFont); //Gesture Start Timing Area

            textAreaString = GUI.TextArea(new Rect(posR[2]+resultS3*2+topBtnOffset*3+gestS, Screen.height-gestS/2, 
               gestS/2, gestS/2), trickPercent3.ToString("0"), bigFont); //Gesture Start Timing Area

            textAreaString = GUI.TextArea(new Rect(posR[0], Screen.height-resultS3*3, resultS3, resultS3), string.Empty+swipePercent1_1.ToString("0"), largeFont); //Gesture Start Timing Area
            textAreaString = GUI.TextArea(new Rect(posR[0], Screen.height-resultS3*2, resultS3, resultS3), string.Empty+swipePercent2_1.ToString("0"), largeFont); //Gesture Start Timing Area
            textAreaString = GUI.TextArea(new Rect(posR[0], Screen.height-resultS3*1, resultS3, resultS3), string.Empty+swipePercent3_1.ToString("0"), largeFont); //Gesture Start Timing Area
         }

         startX1 = posR[0]+resultS3*2+topBtnOffset*2;
         startY1 = Screen.height - gestS*1;
         GUI.DrawTexture(new Rect(startX1,startY1,gestS,gestS), gestureTypeImage[stuntData.stunt[stuntType].trick1-1]);

         drawTrail (1);


         if(game.gameMode >= game.GM_INAIR)
         {
            textAreaString = GUI.TextArea(new Rect(posR[1], Screen.height-resultS3*3, resultS3, resultS3), string.Empty+swipePercent1_2.ToString("0"), largeFont); //Gesture Start Timing Area
            textAreaString = GUI.TextArea(new Rect(posR[1], Screen.height-resultS3*2, resultS3, resultS3), string.Empty+swipePercent2_2.ToString("0"), largeFont); //Gesture Start Timing Area
            textAreaString = GUI.TextArea(new Rect(posR[1], Screen.height-resultS3*1, resultS3, resultS3), string.Empty+swipePercent3_2.ToString("0"), largeFont); //Gesture Start Timing Area
         }

         startX2 = posR[1]+resultS3*2+topBtnOffset*2;
         startY2 = Screen.height - gestS*1;
         
         GUI.DrawTexture(new Rect(startX2,startY2,gestS,gestS), gestureTypeImage[stuntData.stunt[stuntType].trick2-1]);
         drawTrail (2);


         if(game.gameMode >= game.GM_INAIR)
         {
            textAreaString = GUI.TextArea(new Rect(posR[2], Screen.height-resultS3*3, resultS3, resultS3), string.Empty+swipePercent1_3.ToString("0"), largeFont); //Gesture Start Timing Area
            textAreaString = GUI.TextArea(new Rect(posR[2], Screen.height-resultS3*2, resultS3, resultS3), string.Empty+swipePercent2_3.ToString("0"), largeFont); //Gesture Start Timing Area
            textAreaString = GUI.TextArea(new Rect(posR[2], Screen.height-resultS3*1, resultS3, resultS3), string.Empty+swipePercent3_3.ToString("0"), largeFont); //Gesture Start Timing Area
         }

         startX3 = posR[2]+resultS3*2+topBtnOffset*2;
         startY3 = Screen.height - gestS*1;
         
         GUI.DrawTexture(new Rect(startX3,startY3,gestS,gestS), gestureTypeImage[stuntData.stunt[stuntType].trick3-1]);
         drawTrail (3);
      }
      
      
      // Outcome marks sit above the trick score, beside each icon: a tick for success, a cross for
      // failure, nothing while unjudged.
      if(game.gameMode >= game.GM_INAIR)
      {
         if(stuntData.stunt[stuntType].numTricks==1)
         {
            if(stuntCheckStatus1 == 1)
            {
               GUI.DrawTexture(new Rect(posR[0]+resultS3*2+topBtnOffset*3+gestS, Screen.height-gestS, gestS/2, gestS/2),  tickImage);
            }
            else if(stuntCheckStatus1 == 2)
            {
               GUI.DrawTexture(new Rect(posR[0]+resultS3*2+topBtnOffset*3+gestS, Screen.height-gestS, gestS/2, gestS/2),  crossImage);
            }
         }
         else if(stuntData.stunt[stuntType].numTricks==2)
         {
            if(stuntCheckStatus1 == 1)
            {
               GUI.DrawTexture(new Rect(posR[0]+resultS3*2+topBtnOffset*3+gestS, Screen.height-gestS, gestS/2, gestS/2),  tickImage);
            }
            else if(stuntCheckStatus1 == 2)
            {
               GUI.DrawTexture(new Rect(posR[0]+resultS3*2+topBtnOffset*3+gestS, Screen.height-gestS, gestS/2, gestS/2),  crossImage);
            }
            if(stuntCheckStatus2 == 1)
            {
               GUI.DrawTexture(new Rect(posR[1]+resultS3*2+topBtnOffset*3+gestS, Screen.height-gestS, gestS/2, gestS/2),  tickImage);
            }
            else if(stuntCheckStatus2 == 2)
            {
               GUI.DrawTexture(new Rect(posR[1]+resultS3*2+topBtnOffset*3+gestS, Screen.height-gestS, gestS/2, gestS/2),  crossImage);
            }
         }
         else if(stuntData.stunt[stuntType].numTricks==3)
         {
            if(stuntCheckStatus1 == 1)
            {
               GUI.DrawTexture(new Rect(posR[0]+resultS3*2+topBtnOffset*3+gestS, Screen.height-gestS, gestS/2, gestS/2),  tickImage);
            }
            else if(stuntCheckStatus1 == 2)
            {
               GUI.DrawTexture(new Rect(posR[0]+resultS3*2+topBtnOffset*3+gestS, Screen.height-gestS, gestS/2, gestS/2),  crossImage);
            }
            if(stuntCheckStatus2 == 1)
            {
               GUI.DrawTexture(new Rect(posR[1]+resultS3*2+topBtnOffset*3+gestS, Screen.height-gestS, gestS/2, gestS/2),  tickImage);
            }
            else if(stuntCheckStatus2 == 2)
            {
               GUI.DrawTexture(new Rect(posR[1]+resultS3*2+topBtnOffset*3+gestS, Screen.height-gestS, gestS/2, gestS/2),  crossImage);
            }         
            if(stuntCheckStatus3 == 1)
            {
               GUI.DrawTexture(new Rect(posR[2]+resultS3*2+topBtnOffset*3+gestS, Screen.height-gestS, gestS/2, gestS/2),  tickImage);
            }
            else if(stuntCheckStatus3 == 2)
            {
               GUI.DrawTexture(new Rect(posR[2]+resultS3*2+topBtnOffset*3+gestS, Screen.height-gestS, gestS/2, gestS/2),  crossImage);
            }
         }
      }


      if(game.gameMode >= game.GM_LANDED)
      {
         // Centres the result panel vertically every frame, so it follows the current screen
         // height.
         stuntResultY = Screen.height/2-stuntResultH/2;

         // Success is shown only if every trick in the stunt succeeded, matching the rule the
         // phase drivers use for stuntTotalPercent.
         if((stuntData.stunt[stuntType].numTricks==1 && stuntCheckStatus1 == 1) ||
             (stuntData.stunt[stuntType].numTricks==2 && stuntCheckStatus1 == 1 && stuntCheckStatus2 == 1) ||
             (stuntData.stunt[stuntType].numTricks==3 && stuntCheckStatus1 == 1 && stuntCheckStatus2 == 1 && stuntCheckStatus3 == 1))
         {
            GUI.DrawTexture(new Rect(stuntResultX,stuntResultY,stuntResultW,stuntResultH), stuntSuccessImage);

            textAreaString = string.Empty + stuntTotalPercent.ToString("0") +"%";
            textAreaString = GUI.TextArea(new Rect(stuntResultX+stuntResultW/2-(gestS*0.625f),stuntResultY+stuntResultH-gestS/2-topOffset, gestS*1.25f, gestS/2), textAreaString, bigFont); //Gesture Start Timing Area 800x600: W253 H97
         }
         else
         {
            GUI.DrawTexture(new Rect(stuntResultX,stuntResultY,stuntResultW,stuntResultH), stuntFailureImage);
         }
      }
   }

   /// <summary>
   /// Builds the interface each GUI pass. It draws debug target circles during a gesture, then the
   /// stunt number and button, the results strip and, in flight or later, one timing bar per trick.
   /// A debug readout follows, then the START and debug buttons.
   /// </summary>
   public virtual void  OnGUI (){
   
      //DEBUG
      if(game.gameMode >= game.GM_INAIR && gestureStatus > 0 && (showDebug==true))
      {
         Vector2 point;
         point = gameCam.WorldToScreenPoint(gestPos1.transform.position);
         GUI.DrawTexture(new Rect(point.x-numS/2,Screen.height - point.y-numS/2, numS, numS), gestureNumImage[1]);
         GUI.DrawTexture(new Rect(point.x-targetR,Screen.height - point.y-targetR, targetR*2, targetR*2), targetCircleImage);

         point = gameCam.WorldToScreenPoint(gestPos2.transform.position);
         GUI.DrawTexture(new Rect(point.x-numS/2,Screen.height - point.y-numS/2, numS, numS), gestureNumImage[2]);
         GUI.DrawTexture(new Rect(point.x-targetR,Screen.height - point.y-targetR, targetR*2, targetR*2), targetCircleImage);

         point = gameCam.WorldToScreenPoint(gestPos3.transform.position);
         point = gameCam.WorldToScreenPoint(gestPos4.transform.position);
         GUI.DrawTexture(new Rect(point.x-numS/2,Screen.height - point.y-numS/2, numS, numS), gestureNumImage[4]);
         GUI.DrawTexture(new Rect(point.x-targetR,Screen.height - point.y-targetR, targetR*2, targetR*2), targetCircleImage);

         point = gameCam.WorldToScreenPoint(gestPos5.transform.position);
         point = gameCam.WorldToScreenPoint(gestPos6.transform.position);
         GUI.DrawTexture(new Rect(point.x-numS/2,Screen.height - point.y-numS/2, numS, numS), gestureNumImage[6]);
         GUI.DrawTexture(new Rect(point.x-targetR,Screen.height - point.y-targetR, targetR*2, targetR*2), targetCircleImage);

         point = gameCam.WorldToScreenPoint(gestPos7.transform.position);
         point = gameCam.WorldToScreenPoint(gestPos8.transform.position);
         GUI.DrawTexture(new Rect(point.x-numS/2,Screen.height - point.y-numS/2, numS, numS), gestureNumImage[8]);
         GUI.DrawTexture(new Rect(point.x-targetR,Screen.height - point.y-targetR, targetR*2, targetR*2), targetCircleImage);

         point = gameCam.WorldToScreenPoint(gestPos9.transform.position);
      }

      // Shows the current stunt index in two digits beside the stunt button.
      drawGestureStuntNumber(stuntType);
      
      GUI.DrawTexture(new Rect(gestureBtnX,gestureBtnY, gestureBtnW, gestureBtnH), stuntBtnImage);


      DrawStuntDisplay();

      if(game.gameMode >= game.GM_INAIR)
      {
         if(stuntData.stunt[stuntType].numTricks == 1)
         {
            DrawSweetSpotTrick1();
         }
         else if(stuntData.stunt[stuntType].numTricks == 2)
         {
            DrawSweetSpotTrick1();
            DrawSweetSpotTrick2();
         }
         else if(stuntData.stunt[stuntType].numTricks == 3)
         {
            DrawSweetSpotTrick1();
            DrawSweetSpotTrick2();
            DrawSweetSpotTrick3();
         }
      }


      //DEBUG
      textAreaStringT = "lastDirection[" + dirText[(int)lastDirection] + "]\n";
      textAreaStringT += "currentDirection[" + dirText[currentDirection] + "]\n";
      textAreaStringT += "gestureType[" + gestureType + "]\n";
      textAreaStringT += "showGestureStatus[" + showGestureStatus + "]\n";
      
      textAreaStringT += "game.gameMode[" + game.gameMode + "]\n";
      
      textAreaStringT = GUI.TextArea(new Rect(Screen.width/2-200,0, 400, 40), textAreaStringT); //Gesture Start Timing Area
      
    
      // START moves the game from idle to in-play. From results it returns to idle, parks the
      // trainer and empties all three trail buffers so the next flight records fresh trails.
      if( GUI.Button(new Rect(Screen.width-gestureBtnW*1.25f, Screen.height-gestureBtnH*1, gestureBtnW*1.25f, gestureBtnH), "START"))
      {
          if(game.gameMode == game.GM_RESULTS)
          {
            game.gameMode = game.GM_IDLE;
            showGestureStatus = 5;
            trailData.index1 = 0;
            trailData.index2 = 0;
            trailData.index3 = 0;
          }
          else if(game.gameMode == game.GM_IDLE)
          {
            game.gameMode = game.GM_INPLAY;
          }
      }      

      // Toggles the debug circles and swaps the button label to the opposite action.
      if( GUI.Button(new Rect(Screen.width-gestureBtnW*1.25f, Screen.height- gestureBtnH*2, gestureBtnW*1.25f, gestureBtnH), showDebugText))
      {
         if(showDebug==false)
         {
            showDebugText = "HIDE DEBUG";
            showDebug = true;
         }
         else
         {
            showDebugText = "SHOW DEBUG";
            showDebug = false;
         }
      }      

      DrawArenaOverlays();
   }
}
