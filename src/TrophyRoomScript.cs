/// <summary>
/// Runs a trophy carousel screen: nine trophies, each with a cloth object, are shown three at a
/// time in left, centre and right slots, and the player moves between them by dragging sideways or
/// tapping a next button. Three slot objects are animated between three fixed anchor objects, and
/// after every movement UpdateWorldButtons copies the slots' transforms onto the trophies chosen by
/// currentWorld. Update handles input and advances one slide animation at a time through a set of
/// flags; each place that sets one flag clears the others. When a slide reaches its end,
/// currentWorld steps with wrap-around and SetWorldButtons snaps the slots back to their anchors.
/// OnGUI draws the fixed overlay art and buttons and runs a fade from black on entry, and Update
/// ignores input until that fade ends; the home button starts a fade to black that loads a menu
/// scene.
/// </summary>
[System.Serializable]
public class TrophyRoomScript : UnityEngine.MonoBehaviour {
    public MXSMusicSFX musicSfx;
    /// <summary>
    /// Read from PlayerPrefs in Start; only the value 1 lets menu music play, and sfxStatus
    /// likewise gates every button sound.
    /// </summary>
    private int musicStatus;
    private int sfxStatus;
    /// <summary>
    /// Counts fade-in steps so that screenIn can start the menu music on the first one.
    /// </summary>
    private int fadeInCount;
    /// <summary>
    /// Read from PlayerPrefs; screenOut loads MainMenu when it is 0 and InterimMainMenuLite for any
    /// other value.
    /// </summary>
    public int qualityLevel;
    /// <summary>
    /// Receives the 1-based number of the centred trophy in licenseSelected, and in
    /// showDisplayResults whether to show its text: 1 once the fade-in ends, 0 from the start of
    /// the fade-out.
    /// </summary>
    public TrophyDisplayText displayText;
    public UnityEngine.Texture overlayBotLeft;
    public UnityEngine.Texture overlayBotRight;
    public UnityEngine.Texture singleStar;
    public UnityEngine.Texture trophyTitle;
    public UnityEngine.Texture nextLoImage;
    public UnityEngine.Texture nextHiImage;
    /// <summary>
    /// 1 while the next button is drawn highlighted; Update sets it back to 0 after 0.3 seconds.
    /// </summary>
    private int nextButtonDown;
    public UnityEngine.Texture blackOverlay;
    /// <summary>
    /// True from a press outside both buttons until the release; while it is set, the slots follow
    /// the pointer.
    /// </summary>
    private bool isSwiping;
    private float startTime;
    /// <summary>
    /// Speed in world units per second of the snap animations that run after a swipe; the
    /// next-button slide uses a fixed 2.5 instead.
    /// </summary>
    public float speed;
    private float journeyLength2;
    private float journeyLength;
    /// <summary>
    /// Distances from the centre anchor to the left and right anchors. A release reuses them as the
    /// remaining distance of the snap, and they divide the drag offset or the elapsed distance into
    /// Lerp fractions.
    /// </summary>
    private float journeyLengthL;
    private float journeyLengthR;
    private float distCovered;
    private float fracJourney;
    /// <summary>
    /// Fraction of the way toward the left or right anchor that the current drag has reached; on
    /// release it is compared with 0.3.
    /// </summary>
    private float fracJourneyL;
    private float fracJourneyR;
    /// <summary>
    /// The three moving slots, left, centre and right; trophies are placed on them each time the
    /// slots move.
    /// </summary>
    public UnityEngine.GameObject world2LGO;
    public UnityEngine.GameObject world1GO;
    public UnityEngine.GameObject world2RGO;
    /// <summary>
    /// Fixed anchors where the left, centre and right slots rest; this class only reads them.
    /// </summary>
    public UnityEngine.GameObject world2LPosGO;
    public UnityEngine.GameObject world1PosGO;
    public UnityEngine.GameObject world2RPosGO;
    /// <summary>
    /// Slot poses at the start of a snap animation. The animations lerp from these values, so they
    /// are captured together with the start time before a slide flag is acted on.
    /// </summary>
    private UnityEngine.Vector3 currentPos1;
    private UnityEngine.Quaternion currentRot1;
    private UnityEngine.Vector3 currentPos2L;
    private UnityEngine.Quaternion currentRot2L;
    private UnityEngine.Vector3 currentPos2R;
    private UnityEngine.Quaternion currentRot2R;
    private float distCovered1;
    /// <summary>
    /// Time.time at the start of the current snap; elapsed time multiplied by the speed gives the
    /// distance covered.
    /// </summary>
    private float startTime1;
    private float fracJourney1;
    private float distCovered2L;
    private float startTime2L;
    private float fracJourney2L;
    private float distCovered2R;
    private float startTime2R;
    private float fracJourney2R;
    /// <summary>
    /// Animation states: slideRightForwardNext is the next-button slide, slideRightForward and
    /// slideLeftForward finish a committed swipe, and slideRightBack and slideLeftBack return an
    /// uncommitted one. New presses are refused while any of them is set.
    /// </summary>
    private bool slideRightForwardNext;
    private bool slideRightForward;
    private bool slideRightBack;
    private bool slideLeftForward;
    private bool slideLeftBack;
    /// <summary>
    /// Indexed by trophy number; UpdateWorldButtons reads indices 0 through 8, so each array needs
    /// at least nine entries, and trophyClothGO[i] is moved together with trophyGO[i].
    /// </summary>
    public UnityEngine.GameObject[] trophyGO;
    public UnityEngine.GameObject[] trophyClothGO;
    /// <summary>
    /// Index of the centred trophy, kept in 0 to 8 by wrap-around after each completed slide.
    /// </summary>
    private int currentWorld;
    /// <summary>
    /// Raw screen x where the drag began; the drag offset is measured from here.
    /// </summary>
    private float startSwipeX;
    private float currentSwipeX;
    public UnityEngine.Texture homeHiImage;
    public UnityEngine.Texture homeLoImage;
    public UnityEngine.Texture testButtonImage;
    public UnityEngine.Texture mxsLogoImage;
    private int homeButtonDown;
    /// <summary>
    /// One timer shared by both button highlights and reset to 0 on each press.
    /// </summary>
    private float buttonDownTime;
    /// <summary>
    /// Pointer y in GUI space, origin top-left, so the hit tests match the rectangles that OnGUI
    /// draws.
    /// </summary>
    private float mouseX;
    private float mouseY;
    private float clickX;
    private float clickY;
    /// <summary>
    /// Screen size divided by the 1024 by 768 reference layout. The layout uses scaleFactorX for
    /// both width and height, so the art keeps its proportions.
    /// </summary>
    private float scaleFactorX;
    private float scaleFactorY;
    /// <summary>
    /// True during the fade from black; while it is set, Update ignores all input.
    /// </summary>
    private bool screenInFlag;
    public UnityEngine.Texture blackout;
    public UnityEngine.Texture loadingText;
    /// <summary>
    /// Set when the home button's highlight time ends; from then on, OnGUI calls screenOut on every
    /// pass.
    /// </summary>
    private bool switchingScene;
    private int sceneToSwitchTo;
    /// <summary>
    /// Number of fade-out steps taken; the scene loads once this passes 24.
    /// </summary>
    private int count;
    private float elapsedTime;
    private float gameElapsedTime;
    /// <summary>
    /// Opacity of the black overlay: it starts at 1, falls to 0 during the fade-in and rises again
    /// during the fade-out.
    /// </summary>
    private float alphaLevel;

    /// <summary>
    /// Prepares the screen: reads the stored settings, starts the fade-in at full black and seats
    /// trophy 0 in the centre. PlayerPrefs.GetInt returns 0 for a missing key, so with no saved
    /// settings music and sound stay off and qualityLevel is 0.
    /// </summary>
    public virtual void Start()
    {
        this.fadeInCount = 0;
        // Example: a 2048 by 1536 screen gives 2 for both factors, so a 175-pixel-wide reference
        // button is drawn 350 pixels wide.
        this.scaleFactorX = UnityEngine.Screen.width / 1024f;
        this.scaleFactorY = UnityEngine.Screen.height / 768f;
        this.musicStatus = UnityEngine.PlayerPrefs.GetInt("musicStatus");
        this.sfxStatus = UnityEngine.PlayerPrefs.GetInt("sfxStatus");
        this.screenInFlag = true;
        this.alphaLevel = 1f;
        this.count = 0;
        this.elapsedTime = 0;
        this.switchingScene = false;
        this.currentWorld = 0;
        // licenseSelected is 1-based, so trophy 0 shows as 1.
        this.displayText.licenseSelected = this.currentWorld + 1;
        this.SetWorldButtons();
        this.qualityLevel = UnityEngine.PlayerPrefs.GetInt("qualityLevel");
    }

    /// <summary>
    /// Resets the carousel at start and after each completed slide. It snaps the three slots onto
    /// their anchors, places the trophies around currentWorld, and recomputes both full journey
    /// lengths. The snap must come first because UpdateWorldButtons copies the slots' current
    /// transforms.
    /// </summary>
    public virtual void SetWorldButtons()
    {
        this.world2LGO.transform.position = this.world2LPosGO.transform.position;
        this.world1GO.transform.position = this.world1PosGO.transform.position;
        this.world2RGO.transform.position = this.world2RPosGO.transform.position;
        this.world2LGO.transform.rotation = this.world2LPosGO.transform.rotation;
        this.world1GO.transform.rotation = this.world1PosGO.transform.rotation;
        this.world2RGO.transform.rotation = this.world2RPosGO.transform.rotation;
        this.UpdateWorldButtons();
        this.journeyLengthL = UnityEngine.Vector3.Distance(this.world1PosGO.transform.position, this.world2LPosGO.transform.position);
        this.journeyLengthR = UnityEngine.Vector3.Distance(this.world1PosGO.transform.position, this.world2RPosGO.transform.position);
        // Keeps the displayed number in step with the new centre trophy.
        this.displayText.licenseSelected = this.currentWorld + 1;
    }

    /// <summary>
    /// Puts trophy currentWorld and its cloth on the centre slot, the next trophy on the left slot
    /// and the previous one on the right, wrapping past 8 to 0 and below 0 to 8. For currentWorld 0
    /// that is 1 left, 0 centre and 8 right. It runs on every frame of a drag or slide, so the
    /// placed trophies follow the moving slots. Trophies not named for the current value keep their
    /// last transforms, and a value outside 0 to 8 moves none.
    /// </summary>
    public virtual void UpdateWorldButtons()
    {
        if (this.currentWorld == 0)
        {
            // The left slot holds the next trophy, so a right slide, which brings the left slot to
            // the centre, ends by raising currentWorld by one.
            this.trophyClothGO[1].transform.position = this.world2LGO.transform.position;
            this.trophyClothGO[0].transform.position = this.world1GO.transform.position;
            this.trophyClothGO[8].transform.position = this.world2RGO.transform.position;
            this.trophyClothGO[1].transform.rotation = this.world2LGO.transform.rotation;
            this.trophyClothGO[0].transform.rotation = this.world1GO.transform.rotation;
            this.trophyClothGO[8].transform.rotation = this.world2RGO.transform.rotation;
            this.trophyGO[1].transform.position = this.world2LGO.transform.position;
            this.trophyGO[0].transform.position = this.world1GO.transform.position;
            this.trophyGO[8].transform.position = this.world2RGO.transform.position;
            this.trophyGO[1].transform.rotation = this.world2LGO.transform.rotation;
            this.trophyGO[0].transform.rotation = this.world1GO.transform.rotation;
            this.trophyGO[8].transform.rotation = this.world2RGO.transform.rotation;
        }
        if (this.currentWorld == 1)
        {
            this.trophyClothGO[2].transform.position = this.world2LGO.transform.position;
            this.trophyClothGO[1].transform.position = this.world1GO.transform.position;
            this.trophyClothGO[0].transform.position = this.world2RGO.transform.position;
            this.trophyClothGO[2].transform.rotation = this.world2LGO.transform.rotation;
            this.trophyClothGO[1].transform.rotation = this.world1GO.transform.rotation;
            this.trophyClothGO[0].transform.rotation = this.world2RGO.transform.rotation;
            this.trophyGO[2].transform.position = this.world2LGO.transform.position;
            this.trophyGO[1].transform.position = this.world1GO.transform.position;
            this.trophyGO[0].transform.position = this.world2RGO.transform.position;
            this.trophyGO[2].transform.rotation = this.world2LGO.transform.rotation;
            this.trophyGO[1].transform.rotation = this.world1GO.transform.rotation;
            this.trophyGO[0].transform.rotation = this.world2RGO.transform.rotation;
        }
        if (this.currentWorld == 2)
        {
            this.trophyClothGO[3].transform.position = this.world2LGO.transform.position;
            this.trophyClothGO[2].transform.position = this.world1GO.transform.position;
            this.trophyClothGO[1].transform.position = this.world2RGO.transform.position;
            this.trophyClothGO[3].transform.rotation = this.world2LGO.transform.rotation;
            this.trophyClothGO[2].transform.rotation = this.world1GO.transform.rotation;
            this.trophyClothGO[1].transform.rotation = this.world2RGO.transform.rotation;
            this.trophyGO[3].transform.position = this.world2LGO.transform.position;
            this.trophyGO[2].transform.position = this.world1GO.transform.position;
            this.trophyGO[1].transform.position = this.world2RGO.transform.position;
            this.trophyGO[3].transform.rotation = this.world2LGO.transform.rotation;
            this.trophyGO[2].transform.rotation = this.world1GO.transform.rotation;
            this.trophyGO[1].transform.rotation = this.world2RGO.transform.rotation;
        }
        if (this.currentWorld == 3)
        {
            this.trophyClothGO[4].transform.position = this.world2LGO.transform.position;
            this.trophyClothGO[3].transform.position = this.world1GO.transform.position;
            this.trophyClothGO[2].transform.position = this.world2RGO.transform.position;
            this.trophyClothGO[4].transform.rotation = this.world2LGO.transform.rotation;
            this.trophyClothGO[3].transform.rotation = this.world1GO.transform.rotation;
            this.trophyClothGO[2].transform.rotation = this.world2RGO.transform.rotation;
            this.trophyGO[4].transform.position = this.world2LGO.transform.position;
            this.trophyGO[3].transform.position = this.world1GO.transform.position;
            this.trophyGO[2].transform.position = this.world2RGO.transform.position;
            this.trophyGO[4].transform.rotation = this.world2LGO.transform.rotation;
            this.trophyGO[3].transform.rotation = this.world1GO.transform.rotation;
            this.trophyGO[2].transform.rotation = this.world2RGO.transform.rotation;
        }
        if (this.currentWorld == 4)
        {
            this.trophyClothGO[5].transform.position = this.world2LGO.transform.position;
            this.trophyClothGO[4].transform.position = this.world1GO.transform.position;
            this.trophyClothGO[3].transform.position = this.world2RGO.transform.position;
            this.trophyClothGO[5].transform.rotation = this.world2LGO.transform.rotation;
            this.trophyClothGO[4].transform.rotation = this.world1GO.transform.rotation;
            this.trophyClothGO[3].transform.rotation = this.world2RGO.transform.rotation;
            this.trophyGO[5].transform.position = this.world2LGO.transform.position;
            this.trophyGO[4].transform.position = this.world1GO.transform.position;
            this.trophyGO[3].transform.position = this.world2RGO.transform.position;
            this.trophyGO[5].transform.rotation = this.world2LGO.transform.rotation;
            this.trophyGO[4].transform.rotation = this.world1GO.transform.rotation;
            this.trophyGO[3].transform.rotation = this.world2RGO.transform.rotation;
        }
        if (this.currentWorld == 5)
        {
            this.trophyClothGO[6].transform.position = this.world2LGO.transform.position;
            this.trophyClothGO[5].transform.position = this.world1GO.transform.position;
            this.trophyClothGO[4].transform.position = this.world2RGO.transform.position;
            this.trophyClothGO[6].transform.rotation = this.world2LGO.transform.rotation;
            this.trophyClothGO[5].transform.rotation = this.world1GO.transform.rotation;
            this.trophyClothGO[4].transform.rotation = this.world2RGO.transform.rotation;
            this.trophyGO[6].transform.position = this.world2LGO.transform.position;
            this.trophyGO[5].transform.position = this.world1GO.transform.position;
            this.trophyGO[4].transform.position = this.world2RGO.transform.position;
            this.trophyGO[6].transform.rotation = this.world2LGO.transform.rotation;
            this.trophyGO[5].transform.rotation = this.world1GO.transform.rotation;
            this.trophyGO[4].transform.rotation = this.world2RGO.transform.rotation;
        }
        if (this.currentWorld == 6)
        {
            this.trophyClothGO[7].transform.position = this.world2LGO.transform.position;
            this.trophyClothGO[6].transform.position = this.world1GO.transform.position;
            this.trophyClothGO[5].transform.position = this.world2RGO.transform.position;
            this.trophyClothGO[7].transform.rotation = this.world2LGO.transform.rotation;
            this.trophyClothGO[6].transform.rotation = this.world1GO.transform.rotation;
            this.trophyClothGO[5].transform.rotation = this.world2RGO.transform.rotation;
            this.trophyGO[7].transform.position = this.world2LGO.transform.position;
            this.trophyGO[6].transform.position = this.world1GO.transform.position;
            this.trophyGO[5].transform.position = this.world2RGO.transform.position;
            this.trophyGO[7].transform.rotation = this.world2LGO.transform.rotation;
            this.trophyGO[6].transform.rotation = this.world1GO.transform.rotation;
            this.trophyGO[5].transform.rotation = this.world2RGO.transform.rotation;
        }
        if (this.currentWorld == 7)
        {
            this.trophyClothGO[8].transform.position = this.world2LGO.transform.position;
            this.trophyClothGO[7].transform.position = this.world1GO.transform.position;
            this.trophyClothGO[6].transform.position = this.world2RGO.transform.position;
            this.trophyClothGO[8].transform.rotation = this.world2LGO.transform.rotation;
            this.trophyClothGO[7].transform.rotation = this.world1GO.transform.rotation;
            this.trophyClothGO[6].transform.rotation = this.world2RGO.transform.rotation;
            this.trophyGO[8].transform.position = this.world2LGO.transform.position;
            this.trophyGO[7].transform.position = this.world1GO.transform.position;
            this.trophyGO[6].transform.position = this.world2RGO.transform.position;
            this.trophyGO[8].transform.rotation = this.world2LGO.transform.rotation;
            this.trophyGO[7].transform.rotation = this.world1GO.transform.rotation;
            this.trophyGO[6].transform.rotation = this.world2RGO.transform.rotation;
        }
        // Wrap case: the trophy after 8 is 0.
        if (this.currentWorld == 8)
        {
            this.trophyClothGO[0].transform.position = this.world2LGO.transform.position;
            this.trophyClothGO[8].transform.position = this.world1GO.transform.position;
            this.trophyClothGO[7].transform.position = this.world2RGO.transform.position;
            this.trophyClothGO[0].transform.rotation = this.world2LGO.transform.rotation;
            this.trophyClothGO[8].transform.rotation = this.world1GO.transform.rotation;
            this.trophyClothGO[7].transform.rotation = this.world2RGO.transform.rotation;
            this.trophyGO[0].transform.position = this.world2LGO.transform.position;
            this.trophyGO[8].transform.position = this.world1GO.transform.position;
            this.trophyGO[7].transform.position = this.world2RGO.transform.position;
            this.trophyGO[0].transform.rotation = this.world2LGO.transform.rotation;
            this.trophyGO[8].transform.rotation = this.world1GO.transform.rotation;
            this.trophyGO[7].transform.rotation = this.world2RGO.transform.rotation;
        }
    }

    /// <summary>
    /// Tests whether (xpos, ypos) lies in the rectangle with top-left corner (x, y), width w and
    /// height h, edges included. Example: x 100 and w 50 accept 100 and 150 but not 150.5. Callers
    /// pass GUI-space coordinates, with y measured down from the top.
    /// </summary>
    public virtual bool IsInside(float xpos, float ypos, float x, float y, float w, float h)
    {
        return !(xpos < x) && !(xpos > x + w) && !(ypos < y) && !(ypos > y + h);
    }

    /// <summary>
    /// Runs once per frame. It first times out the button highlights; once the fade-in is over, it
    /// handles press, release and drag in that order and then advances whichever slide is active.
    /// Because the release is handled before the drag step, the decision on release uses the
    /// fraction from the previous frame.
    /// </summary>
    public virtual void Update()
    {
        if (this.nextButtonDown == 1)
        {
            // The highlight lasts 0.3 seconds; for the next button, nothing else depends on this
            // timer.
            this.buttonDownTime += UnityEngine.Time.deltaTime;
            if (this.buttonDownTime > 0.3f)
            {
                this.nextButtonDown = 0;
            }
        }
        if (this.homeButtonDown == 1)
        {
            this.buttonDownTime += UnityEngine.Time.deltaTime;
            // After the highlight, the home press becomes a fade-out; 10 is the scene value that
            // screenOut acts on.
            if (this.buttonDownTime > 0.3f)
            {
                this.homeButtonDown = 0;
                this.sceneToSwitchTo = 10;
                this.switchingScene = true;
            }
        }
        if (!this.screenInFlag)
        {
            if (UnityEngine.Input.GetMouseButtonDown(0))
            {
                // Input.mousePosition has its origin at the bottom-left and GUI rectangles have
                // theirs at the top-left, so y is flipped here.
                this.mouseY = UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y;
                this.mouseX = UnityEngine.Input.mousePosition.x;
                this.clickX = UnityEngine.Input.mousePosition.x;
                this.clickY = UnityEngine.Input.mousePosition.y;
                // Home button: 175 by 90 reference pixels at the top-right, the same rectangle
                // that OnGUI draws.
                if (this.IsInside(this.clickX, this.mouseY, UnityEngine.Screen.width - 175 * this.scaleFactorX, 0, 175 * this.scaleFactorX, 90 * this.scaleFactorX))
                {
                    // Repeat presses are ignored while the highlight runs.
                    if (this.homeButtonDown == 0)
                    {
                        this.homeButtonDown = 1;
                        this.buttonDownTime = 0;
                        if (this.sfxStatus == 1)
                        {
                            this.musicSfx.PlayButtonSelect();
                            this.musicSfx.FadeOutAll();
                            this.musicSfx.PlayTransition();
                        }
                    }
                }
                else if (this.IsInside(this.clickX, this.mouseY, UnityEngine.Screen.width - 166 * this.scaleFactorX, UnityEngine.Screen.height - 80 * this.scaleFactorX, 166 * this.scaleFactorX, 80 * this.scaleFactorX))
                {
                    // Next button: 166 by 80 reference pixels at the bottom-right. It is accepted
                    // only when no drag and no slide is running, so an animation is never
                    // restarted midway.
                    if (!this.isSwiping)
                    {
                        if (!this.slideLeftForward)
                        {
                            if (!this.slideLeftBack)
                            {
                                if (!this.slideRightForward)
                                {
                                    if (!this.slideRightForwardNext)
                                    {
                                        if (!this.slideRightBack)
                                        {
                                            if (this.nextButtonDown == 0)
                                            {
                                                this.nextButtonDown = 1;
                                                this.buttonDownTime = 0;
                                                // Full right distance, because the slide starts from
                                                // the resting slots.
                                                this.journeyLengthR = UnityEngine.Vector3.Distance(this.world1PosGO.transform.position, this.world2RPosGO.transform.position);
                                                this.slideLeftForward = false;
                                                this.slideLeftBack = false;
                                                this.slideRightForward = false;
                                                this.slideRightBack = false;
                                                // The next-button slide runs as a right slide: the
                                                // centre trophy moves right and the left one comes
                                                // to the centre.
                                                this.slideRightForwardNext = true;
                                                // Start poses and start time for the lerp in the
                                                // slideRightForwardNext step.
                                                this.currentPos1 = this.world1GO.transform.position;
                                                this.currentRot1 = this.world1GO.transform.rotation;
                                                this.currentPos2L = this.world2LGO.transform.position;
                                                this.currentRot2L = this.world2LGO.transform.rotation;
                                                this.currentPos2R = this.world2RGO.transform.position;
                                                this.currentRot2R = this.world2RGO.transform.rotation;
                                                this.startTime1 = UnityEngine.Time.time;
                                                if (this.sfxStatus == 1)
                                                {
                                                    this.musicSfx.PlayButtonSelect();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (!this.isSwiping)
                {
                    // Any other press starts a drag, again only when nothing is animating.
                    if (!this.slideLeftForward)
                    {
                        if (!this.slideLeftBack)
                        {
                            if (!this.slideRightForward)
                            {
                                if (!this.slideRightForwardNext)
                                {
                                    if (!this.slideRightBack)
                                    {
                                        this.isSwiping = true;
                                        // mouseX is the raw screen x, the same kind of value that
                                        // the drag step subtracts it from.
                                        this.startSwipeX = this.mouseX;
                                        this.currentSwipeX = 0;
                                        // Recomputed from the anchors because a previous release
                                        // may have left these fields holding a remaining distance.
                                        this.journeyLengthL = UnityEngine.Vector3.Distance(this.world1PosGO.transform.position, this.world2LPosGO.transform.position);
                                        this.journeyLengthR = UnityEngine.Vector3.Distance(this.world1PosGO.transform.position, this.world2RPosGO.transform.position);
                                        this.slideLeftForward = false;
                                        this.slideLeftBack = false;
                                        this.slideRightForward = false;
                                        this.slideRightForwardNext = false;
                                        this.slideRightBack = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (UnityEngine.Input.GetMouseButtonUp(0))
            {
                // The drag direction picks the side, and a fraction above 0.3 commits to the
                // slide; otherwise the slots return. With an offset of exactly 0, neither branch
                // runs and no slide starts.
                if (this.isSwiping)
                {
                    if (this.currentSwipeX > 0)
                    {
                        // Example: with journeyLengthR 2, a 240-pixel drag gives 240 × 0.005 / 2 =
                        // 0.6 and commits, while a 100-pixel drag gives 0.25 and springs back.
                        if (this.fracJourneyR > 0.3f)
                        {
                            this.slideRightForward = true;
                            this.slideRightForwardNext = false;
                            this.slideRightBack = false;
                            this.slideLeftForward = false;
                            this.slideLeftBack = false;
                            // Now holds the remaining distance from where the centre slot was let
                            // go. Since fracJourney1 = elapsed × speed / remaining, the slot moves
                            // at speed units per second and arrives when the fraction reaches 1.
                            this.journeyLengthR = UnityEngine.Vector3.Distance(this.currentPos1, this.world2RPosGO.transform.position);
                        }
                        else
                        {
                            this.slideRightForward = false;
                            this.slideRightForwardNext = false;
                            this.slideRightBack = true;
                            this.slideLeftForward = false;
                            this.slideLeftBack = false;
                            // Remaining distance back to the centre anchor.
                            this.journeyLengthR = UnityEngine.Vector3.Distance(this.currentPos1, this.world1PosGO.transform.position);
                        }
                    }
                    if (this.currentSwipeX < 0)
                    {
                        if (this.fracJourneyL > 0.3f)
                        {
                            this.slideLeftForward = true;
                            this.slideLeftBack = false;
                            this.slideRightForward = false;
                            this.slideRightForwardNext = false;
                            this.slideRightBack = false;
                            // Remaining distance to the left anchor, used in the same way as on
                            // the right.
                            this.journeyLengthL = UnityEngine.Vector3.Distance(this.currentPos1, this.world2LPosGO.transform.position);
                        }
                        else
                        {
                            this.slideLeftForward = false;
                            this.slideLeftBack = true;
                            this.slideRightForward = false;
                            this.slideRightForwardNext = false;
                            this.slideRightBack = false;
                            this.journeyLengthL = UnityEngine.Vector3.Distance(this.currentPos1, this.world1PosGO.transform.position);
                        }
                    }
                }
                this.isSwiping = false;
            }
            if (this.isSwiping)
            {
                // Offset in reference pixels, positive to the right. It becomes a Lerp fraction at
                // 0.005 world units per reference pixel divided by the journey length.
                // Vector3.Lerp and Quaternion.Lerp clamp the fraction to 0..1, so a long drag
                // stops the slots at the anchors.
                this.currentSwipeX = (UnityEngine.Input.mousePosition.x - this.startSwipeX) / this.scaleFactorX;
                if (this.currentSwipeX > 0)
                {
                    // Dragging right moves the centre slot toward the right anchor and the left
                    // slot toward the centre; the right slot does not move.
                    this.fracJourneyR = this.currentSwipeX * 0.005f / this.journeyLengthR;
                    this.world1GO.transform.position = UnityEngine.Vector3.Lerp(this.world1PosGO.transform.position, this.world2RPosGO.transform.position, this.fracJourneyR);
                    this.world1GO.transform.rotation = UnityEngine.Quaternion.Lerp(this.world1PosGO.transform.rotation, this.world2RPosGO.transform.rotation, this.fracJourneyR);
                    this.world2LGO.transform.position = UnityEngine.Vector3.Lerp(this.world2LPosGO.transform.position, this.world1PosGO.transform.position, this.fracJourneyR);
                    this.world2LGO.transform.rotation = UnityEngine.Quaternion.Lerp(this.world2LPosGO.transform.rotation, this.world1PosGO.transform.rotation, this.fracJourneyR);
                }
                if (this.currentSwipeX < 0)
                {
                    // Mirror case for a left drag, which moves the right slot toward the centre.
                    this.fracJourneyL = UnityEngine.Mathf.Abs(this.currentSwipeX) * 0.005f / this.journeyLengthL;
                    this.world1GO.transform.position = UnityEngine.Vector3.Lerp(this.world1PosGO.transform.position, this.world2LPosGO.transform.position, this.fracJourneyL);
                    this.world1GO.transform.rotation = UnityEngine.Quaternion.Lerp(this.world1PosGO.transform.rotation, this.world2LPosGO.transform.rotation, this.fracJourneyL);
                    this.world2RGO.transform.position = UnityEngine.Vector3.Lerp(this.world2RPosGO.transform.position, this.world1PosGO.transform.position, this.fracJourneyL);
                    this.world2RGO.transform.rotation = UnityEngine.Quaternion.Lerp(this.world2RPosGO.transform.rotation, this.world1PosGO.transform.rotation, this.fracJourneyL);
                }
                // The snapshots follow the drag every frame and the start time is reset each
                // frame, so the snap after release starts from the dragged pose at the moment of
                // release.
                this.currentPos1 = this.world1GO.transform.position;
                this.currentRot1 = this.world1GO.transform.rotation;
                this.currentPos2L = this.world2LGO.transform.position;
                this.currentRot2L = this.world2LGO.transform.rotation;
                this.currentPos2R = this.world2RGO.transform.position;
                this.currentRot2R = this.world2RGO.transform.rotation;
                this.startTime1 = UnityEngine.Time.time;
                this.UpdateWorldButtons();
            }
            // Next-button slide at a fixed 2.5 units per second over the full right distance; a
            // distance of 5 takes 2 seconds.
            if (this.slideRightForwardNext)
            {
                this.distCovered1 = (UnityEngine.Time.time - this.startTime1) * 2.5f;
                this.fracJourney1 = this.distCovered1 / this.journeyLengthR;
                print("=>slideRightForwardNext: fracJourney1[" + this.fracJourney1 + "] distCovered1[" + this.distCovered1 + "] journeyLengthR[" + this.journeyLengthR + "]");
                this.world1GO.transform.position = UnityEngine.Vector3.Lerp(this.currentPos1, this.world2RPosGO.transform.position, this.fracJourney1);
                this.world1GO.transform.rotation = UnityEngine.Quaternion.Lerp(this.currentRot1, this.world2RPosGO.transform.rotation, this.fracJourney1);
                this.world2LGO.transform.position = UnityEngine.Vector3.Lerp(this.currentPos2L, this.world1PosGO.transform.position, this.fracJourney1);
                this.world2LGO.transform.rotation = UnityEngine.Quaternion.Lerp(this.currentRot2L, this.world1PosGO.transform.rotation, this.fracJourney1);
                this.UpdateWorldButtons();
                print("=>slideRightForwardNext: world1GO.transform.position[" + this.world1GO.transform.position + "] world2RPosGO.transform.position[" + this.world2RPosGO.transform.position + "]");
                // Ends when the clamped fraction reaches 1 and the slot sits on the right anchor;
                // Unity's Vector3 equality allows a tiny tolerance.
                if (this.world1GO.transform.position == this.world2RPosGO.transform.position)
                {
                    // The left trophy is now centred, so the index steps up, wrapping 8 to 0.
                    // SetWorldButtons then snaps the slots back to their anchors and places the
                    // trophies again, so the slots are back in their starting poses but the next
                    // trophy is in the middle.
                    this.currentWorld++;
                    if (this.currentWorld > 8)
                    {
                        this.currentWorld = 0;
                    }
                    this.SetWorldButtons();
                    this.slideRightForwardNext = false;
                }
            }
            // Finishes a committed right swipe at speed units per second, with the left slot
            // arriving at the centre at the same moment.
            if (this.slideRightForward)
            {
                this.distCovered1 = (UnityEngine.Time.time - this.startTime1) * this.speed;
                this.fracJourney1 = this.distCovered1 / this.journeyLengthR;
                this.world1GO.transform.position = UnityEngine.Vector3.Lerp(this.currentPos1, this.world2RPosGO.transform.position, this.fracJourney1);
                this.world1GO.transform.rotation = UnityEngine.Quaternion.Lerp(this.currentRot1, this.world2RPosGO.transform.rotation, this.fracJourney1);
                this.world2LGO.transform.position = UnityEngine.Vector3.Lerp(this.currentPos2L, this.world1PosGO.transform.position, this.fracJourney1);
                this.world2LGO.transform.rotation = UnityEngine.Quaternion.Lerp(this.currentRot2L, this.world1PosGO.transform.rotation, this.fracJourney1);
                this.UpdateWorldButtons();
                print("=>slideRightForward: world1GO.transform.position[" + this.world1GO.transform.position + "] world2RPosGO.transform.position[" + this.world2RPosGO.transform.position + "]");
                if (this.world1GO.transform.position == this.world2RPosGO.transform.position)
                {
                    this.currentWorld++;
                    if (this.currentWorld > 8)
                    {
                        this.currentWorld = 0;
                    }
                    this.SetWorldButtons();
                    this.slideRightForward = false;
                }
            }
            else if (this.slideRightBack)
            {
                // Returns an uncommitted right swipe: the centre and left slots go back to their
                // own anchors, and currentWorld is unchanged.
                this.distCovered1 = (UnityEngine.Time.time - this.startTime1) * this.speed;
                this.fracJourney1 = this.distCovered1 / this.journeyLengthR;
                this.world1GO.transform.position = UnityEngine.Vector3.Lerp(this.currentPos1, this.world1PosGO.transform.position, this.fracJourney1);
                this.world1GO.transform.rotation = UnityEngine.Quaternion.Lerp(this.currentRot1, this.world1PosGO.transform.rotation, this.fracJourney1);
                this.world2LGO.transform.position = UnityEngine.Vector3.Lerp(this.currentPos2L, this.world2LPosGO.transform.position, this.fracJourney1);
                this.world2LGO.transform.rotation = UnityEngine.Quaternion.Lerp(this.currentRot2L, this.world2LPosGO.transform.rotation, this.fracJourney1);
                this.UpdateWorldButtons();
                // Only the flag is cleared, because the slots already sit on their anchors.
                if (this.world1GO.transform.position == this.world1PosGO.transform.position)
                {
                    this.slideRightBack = false;
                }
            }
            else if (this.slideLeftForward)
            {
                // Finishes a committed left swipe; the right slot comes to the centre, so on
                // arrival the index steps down, wrapping 0 to 8.
                this.distCovered1 = (UnityEngine.Time.time - this.startTime1) * this.speed;
                this.fracJourney1 = this.distCovered1 / this.journeyLengthL;
                this.world1GO.transform.position = UnityEngine.Vector3.Lerp(this.currentPos1, this.world2LPosGO.transform.position, this.fracJourney1);
                this.world1GO.transform.rotation = UnityEngine.Quaternion.Lerp(this.currentRot1, this.world2LPosGO.transform.rotation, this.fracJourney1);
                this.world2RGO.transform.position = UnityEngine.Vector3.Lerp(this.currentPos2R, this.world1PosGO.transform.position, this.fracJourney1);
                this.world2RGO.transform.rotation = UnityEngine.Quaternion.Lerp(this.currentRot2R, this.world1PosGO.transform.rotation, this.fracJourney1);
                this.UpdateWorldButtons();
                if (this.world1GO.transform.position == this.world2LPosGO.transform.position)
                {
                    this.currentWorld--;
                    if (this.currentWorld < 0)
                    {
                        this.currentWorld = 8;
                    }
                    this.SetWorldButtons();
                    this.slideLeftForward = false;
                }
            }
            else if (this.slideLeftBack)
            {
                // Returns an uncommitted left swipe, with the right slot going back to its own
                // anchor.
                this.distCovered1 = (UnityEngine.Time.time - this.startTime1) * this.speed;
                this.fracJourney1 = this.distCovered1 / this.journeyLengthL;
                this.world1GO.transform.position = UnityEngine.Vector3.Lerp(this.currentPos1, this.world1PosGO.transform.position, this.fracJourney1);
                this.world1GO.transform.rotation = UnityEngine.Quaternion.Lerp(this.currentRot1, this.world1PosGO.transform.rotation, this.fracJourney1);
                this.world2RGO.transform.position = UnityEngine.Vector3.Lerp(this.currentPos2R, this.world2RPosGO.transform.position, this.fracJourney1);
                this.world2RGO.transform.rotation = UnityEngine.Quaternion.Lerp(this.currentRot2R, this.world2RPosGO.transform.rotation, this.fracJourney1);
                this.UpdateWorldButtons();
                if (this.world1GO.transform.position == this.world1PosGO.transform.position)
                {
                    this.slideLeftBack = false;
                }
            }
        }
    }

    /// <summary>
    /// Draws the screen's fixed 2D layer on each GUI pass: corner overlays, logo and title, then
    /// the home and next buttons in their pressed or idle images. The fade overlays come last so
    /// that the black covers everything. Sizes are reference pixels multiplied by scaleFactorX on
    /// both axes.
    /// </summary>
    public virtual void OnGUI()
    {
        // Anchored to the bottom edge: y = height − 768 × scale, so the 768-tall overlay ends at
        // the bottom of the screen whatever its aspect ratio.
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, UnityEngine.Screen.height - 768 * this.scaleFactorX, 176 * this.scaleFactorX, 768 * this.scaleFactorX), this.overlayBotLeft);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width - 649 * this.scaleFactorX, UnityEngine.Screen.height - 768 * this.scaleFactorX, 649 * this.scaleFactorX, 768 * this.scaleFactorX), this.overlayBotRight);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(15 * this.scaleFactorX, 15 * this.scaleFactorX, 390.5f * this.scaleFactorX, 86 * this.scaleFactorX), this.mxsLogoImage);
        // The title begins where the 390.5-wide logo ends.
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(15 * this.scaleFactorX + 390.5f * this.scaleFactorX, 15 * this.scaleFactorX, 451 * this.scaleFactorX, 94 * this.scaleFactorX), this.trophyTitle);
        if (this.homeButtonDown == 1)
        {
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width - 175 * this.scaleFactorX, 0, 175 * this.scaleFactorX, 90 * this.scaleFactorX), this.homeHiImage);
        }
        else
        {
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width - 175 * this.scaleFactorX, 0, 175 * this.scaleFactorX, 90 * this.scaleFactorX), this.homeLoImage);
        }
        if (this.nextButtonDown == 0)
        {
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width - 166 * this.scaleFactorX, UnityEngine.Screen.height - 80 * this.scaleFactorX, 166 * this.scaleFactorX, 80 * this.scaleFactorX), this.nextLoImage);
        }
        else
        {
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width - 166 * this.scaleFactorX, UnityEngine.Screen.height - 80 * this.scaleFactorX, 166 * this.scaleFactorX, 80 * this.scaleFactorX), this.nextHiImage);
        }
        if (this.screenInFlag)
        {
            this.screenIn();
        }
        if (this.switchingScene)
        {
            this.screenOut();
        }
    }

    /// <summary>
    /// Fades in from black by drawing the blackout at alphaLevel and lowering it by 1/24 each time
    /// more than 0.042 seconds have accumulated. The fade therefore takes about 24 steps of roughly
    /// 1/24 second each, around one second in all.
    /// </summary>
    public virtual void screenIn()
    {
        UnityEngine.GUI.color = new UnityEngine.Color(1, 1, 1, this.alphaLevel);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), this.blackout);
        // Restores full opacity so that later GUI drawing is not faded.
        UnityEngine.GUI.color = new UnityEngine.Color(1, 1, 1, 1);
        this.elapsedTime += UnityEngine.Time.deltaTime;
        if (this.elapsedTime > 0.042f)
        {
            this.elapsedTime = 0;
            this.alphaLevel -= 0.041666668f;
            this.fadeInCount++;
        }
        // fadeInCount equals 1 only after the first fade step, so the menu music starts once, early in
        // the fade, when music is switched on.
        if (this.fadeInCount == 1)
        {
            if (this.musicStatus == 1)
            {
                this.musicSfx.PlayMainMenuMusic();
            }
            this.fadeInCount++;
        }
        // Clamped to 0 because the last step can go below zero. From here on, Update accepts input
        // and the trophy text is shown.
        if (this.alphaLevel <= 0)
        {
            this.screenInFlag = false;
            this.alphaLevel = 0;
            this.displayText.showDisplayResults = 1;
        }
    }

    /// <summary>
    /// Fades to black after the home press: alphaLevel rises from 0 by 1/24 per step. Once the
    /// screen is fully black, it draws the loading text and loads a menu scene. It hides the trophy
    /// text first.
    /// </summary>
    public virtual void screenOut()
    {
        this.displayText.showDisplayResults = 0;
        UnityEngine.GUI.color = new UnityEngine.Color(1, 1, 1, this.alphaLevel);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), this.blackout);
        UnityEngine.GUI.color = new UnityEngine.Color(1, 1, 1, 1);
        // count above 24 means at least 25 steps have run, so alpha has reached about 1.
        if (this.count > 24)
        {
            // Centred by subtracting half of the 386.5 by 58 text size from the screen centre.
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 193.25f * this.scaleFactorX, UnityEngine.Screen.height / 2 - 29 * this.scaleFactorX, 386.5f * this.scaleFactorX, 58 * this.scaleFactorX), this.loadingText);
            // Only the value 10 leads to a scene load here.
            if (this.sceneToSwitchTo == 10)
            {
                if (this.qualityLevel == 0)
                {
                    UnityEngine.Application.LoadLevel("MainMenu");
                }
                else
                {
                    UnityEngine.Application.LoadLevel("InterimMainMenuLite");
                }
            }
        }
        this.elapsedTime += UnityEngine.Time.deltaTime;
        if (this.elapsedTime > 0.042f)
        {
            this.count++;
            this.elapsedTime = 0;
            this.alphaLevel += 0.041666668f;
        }
    }
}
