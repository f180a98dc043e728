/*
 * Runs a main menu scene. Start loads sound, quality, license and color settings from PlayerPrefs
 * and wipes progress while the "CompletedFTUI" key is 0. OnGUI then draws the menu with a staged
 * intro (logo slide, Big Air pulse, buttons sliding in and blinking), driven by introStatus, which
 * screenIn starts at half fade. Update handles taps only after the fade-in ends. A rider tap
 * cycles the bike color among unlocked licenses. A button tap highlights that button for 0.3 s,
 * then sets sceneToSwitchTo and switchingScene, so OnGUI calls screenOut to fade to black and load
 * the matching scene. Layout is authored for 1024x768 and scaled by scaleFactorX/Y; sounds go
 * through the local AudioSources when qualityLevel > 0 and through musicSfx otherwise.
 */
using UnityEngine;

[System.Serializable]
public class MainMenuScript : MonoBehaviour
{
    /// <summary>
    /// Read from "qualityLevel". Above 0 selects the local AudioSource path gated by
    /// musicStatus/sfxStatus; 0 routes sound through musicSfx and makes screenOut load the
    /// "StuntSelectNew"/"Arena" scenes instead of the interim ones.
    /// </summary>
    public int qualityLevel;
    /// <summary>
    /// Copy of the "CompletedFTUI" key; Start runs ResetData whenever it reads 0.
    /// </summary>
    public int hasAlreadyCompletedFTUE;
    /// <summary>
    /// On the AudioSource path only the value 1 enables music (and sfxStatus 1 enables effects); on
    /// the musicSfx path these are not checked here.
    /// </summary>
    public int musicStatus;
    public int sfxStatus;

    public GUIStyle resultsFontSmallLeftWhite;
    public string debugText;

	//Rider stuff
		public Animation riderAnim;
		public RiderAndBikeColors riderColors;

    //Audio stuff
		public MXSMusicSFX musicSfx;

		public AudioSource audioSourceButton;
		public AudioSource audioSourceMusic;
		public AudioClip sndMainMenu;
		public AudioClip sndMusicMainMenu;
		public AudioClip sndTransition;
		public AudioClip sndBtnGo;
		public AudioClip sndBtnSelect;

		public StuntDetails sD;

    //Textures
		public Texture testButtonImage;
		public Texture flagImage;
		public Texture bigAirLogoImage;
		public Texture competitionHiImage;
		public Texture competitionLoImage;
		public Texture practiceHiImage;
		public Texture practiceLoImage;
		public Texture trophiesHiImage;
		public Texture trophiesLoImage;
		public Texture settingsHiImage;
		public Texture settingsLoImage;
		/// <summary>
		/// Each flag is 0 or 1. A tap sets it to 1, which makes OnGUI draw the Hi texture and
		/// Update count buttonDownTime until the scene switch starts.
		/// </summary>
		private int competitionButtonDown;
		private int practiceButtonDown;
		private int trophiesButtonDown;
		private int settingsButtonDown;
		/// <summary>
		/// Shared by all four buttons and reset to 0 on each new press.
		/// </summary>
		private float buttonDownTime;
		public Texture darkOvarlayImage;
		public Texture mxsLogoImage;
		public Texture riderImage;
		public Texture mockup;


    //Image tap/touch stuff
		private float mouseX;
		private float mouseY;
		private float clickX;
		private float clickY;
		/// <summary>
		/// Screen size over the 1024x768 reference, e.g. 2048x1536 gives 2.0 for both. Heights of
		/// drawn buttons use scaleFactorX so their aspect ratio is kept.
		/// </summary>
		private float scaleFactorX;
		private float scaleFactorY;

    //Tweenable stuff
		public float bigAirLogoX;
		public float bigAirLogoY;
		public float practiceY;
		public float competitionY;
		public float trophiesY;

    //Fading and intro/outro stuff
		private bool screenInFlag;
		public Texture blackout;
		public Texture loadingText;
		private bool switchingScene;
		/// <summary>
		/// Read by screenOut: 10 practice, 20 competition, 30 trophy room, 40 settings, 50 "FTUE".
		/// </summary>
		private int sceneToSwitchTo;
		/// <summary>
		/// Number of 0.042 s fade-out steps taken; screenOut starts loading once it passes 24.
		/// </summary>
		private int count;
		/// <summary>
		/// Step timer used by screenIn and then screenOut; they never run together because taps
		/// that start screenOut need screenInFlag to be false.
		/// </summary>
		private float elapsedTime;
		private float gameElapsedTime;
		/// <summary>
		/// Opacity of the blackout texture: starts at 1, falls by 1/24 per step in screenIn, then
		/// rises again in screenOut.
		/// </summary>
		private float alphaLevel;
		/// <summary>
		/// Intro stage. It stays 0 until screenIn sets it to 1 at half fade; OnGUI advances it
		/// through 9.
		/// </summary>
		private int introStatus;
		private float introLogoOffY;
		private float alphaLevelBigAir;
		private float elapsedTimeAdjust;
		/// <summary>
		/// Pulse multiplier for the Big Air logo size, switched between 1.05 and 1 during stages 3
		/// to 5.
		/// </summary>
		private float scaleFactorBigAir;
		/// <summary>
		/// Offsets added to the resting positions; they start one scaled button width (528) or
		/// height (90) away, so the buttons begin off screen.
		/// </summary>
		private float introPracticeOffX;
		private float introCompetitionOffX;
		private float introTrophiesOffX;
		private float introSettingsOffY;
		/// <summary>
		/// Per-button timers for the single blink played once a button lands.
		/// </summary>
		private float elapsedTimePractice;
		private float elapsedTimeCompetition;
		private float elapsedTimeTrophies;
		private float elapsedTimeSettings;
		/// <summary>
		/// 1 forces the Hi texture. They start at 1, so buttons slide in highlighted, then the
		/// blink toggles them and leaves them at 0.
		/// </summary>
		private int introIsOnPractice;
		private int introIsOnCompetition;
		private int introIsOnTrophies;
		private int introIsOnSettings;
		private float alphaLevelRider;

		/// <summary>
		/// 1-based bike color index persisted under "mxscolor".
		/// </summary>
		private int currentMXSColor;
		private string mxsColor;

    //Object tapping
		private Ray ray;
		public Camera mainCamera;
		private RaycastHit hit;

		/// <summary>
		/// 0 means unlocked; each one is checked when a rider tap picks the color range.
		/// </summary>
		private int license1Locked;
		private int license2Locked;
		private int license3Locked;
		private int license4Locked;
		


    // Use this for initialization
    void Start()
    {
        // GetInt returns 0 for a missing key, so a fresh install resets progress here.
        hasAlreadyCompletedFTUE = PlayerPrefs.GetInt("CompletedFTUI");
        if (hasAlreadyCompletedFTUE == 0) {
            ResetData();
        }

        musicStatus = PlayerPrefs.GetInt("musicStatus");
        sfxStatus = PlayerPrefs.GetInt("sfxStatus");

        // Read after ResetData, which reads these keys but does not write them, so license unlocks
        // survive a reset.
        license1Locked = PlayerPrefs.GetInt("licenseLocked1");
        license2Locked = PlayerPrefs.GetInt("licenseLocked2");
        license3Locked = PlayerPrefs.GetInt("licenseLocked3");
        license4Locked = PlayerPrefs.GetInt("licenseLocked4");

        // Must be set before the intro offsets below, which are scaled by them.
        scaleFactorX = Screen.width / 1024f;
        scaleFactorY = Screen.height / 768f;

        screenInFlag = true;
        alphaLevel = 1.0f;
        count = 0;
        elapsedTime = 0;
        switchingScene = false;

        // Puts the logo one screen height plus 70 scaled units below its resting place; OnGUI
        // raises it 24 scaled units per call, e.g. 768 px at scale 1 gives 838, which takes 35
        // calls.
        introLogoOffY = Screen.height + 70 * scaleFactorY;
        introPracticeOffX = 528 * scaleFactorX;
        introCompetitionOffX = 528 * scaleFactorX;
        introTrophiesOffX = 528 * scaleFactorX;
        introIsOnPractice = 1;
        introIsOnCompetition = 1;
        introIsOnTrophies = 1;
        // Uses scaleFactorX because the settings button height is drawn as 90 * scaleFactorX.
        introSettingsOffY = 90 * scaleFactorX;
        introIsOnSettings = 1;

        currentMXSColor = PlayerPrefs.GetInt("mxscolor");
        // A missing or zero key is treated as color 1 and written back, so the stored index is
        // never 0.
        if (currentMXSColor == 0)
        {
            currentMXSColor = 1;
            PlayerPrefs.SetInt("mxscolor", currentMXSColor);
        }

        riderColors.SetColorsBike();
        // Both rider clips share layer 3 so that playing one replaces the other. The idle clip
        // loops and the look-down plays once, so Update restarts the idle loop when it ends.
        riderAnim["Color Select loop"].layer = 3;
        riderAnim["Color Select loop"].wrapMode = WrapMode.Loop;
        riderAnim["Color Look Down"].layer = 3;
        riderAnim["Color Look Down"].wrapMode = WrapMode.Once;
        riderAnim.Play("Color Select loop");

        qualityLevel = PlayerPrefs.GetInt("qualityLevel");
        // Music starts here only on the AudioSource path and only when musicStatus is 1; otherwise
        // musicSfx plays it.
        if (qualityLevel > 0)
        {
            if (musicStatus == 1)
            {
                audioSourceMusic.clip = sndMusicMainMenu;
                audioSourceMusic.loop = true;
                audioSourceMusic.Play();
            }
        }
        else
        {
            musicSfx.PlayMainMenuMusic();
        }
    }

    /// <summary>
    /// Edges are inclusive: a box at x 0 with width 10 accepts both 0 and 10.
    /// </summary>
    public bool IsInside(float xpos, float ypos, float x, float y, float w, float h)
    {
        if (xpos >= x && xpos <= x + w && ypos >= y && ypos <= y + h)
        {
            return true;
        }
        return false;
    }

    // Update is called once per frame
    void Update()
    {

        // The rider responds only after the fade-in has finished.
        if (screenInFlag == false)
        {
            if (!riderAnim.IsPlaying("Color Select loop") && !riderAnim.IsPlaying("Color Look Down"))
            {
                riderAnim.Play("Color Select loop");
            }

            ray = mainCamera.ScreenPointToRay(Input.mousePosition);
            hit = new RaycastHit();
            // Raycast reaches 100 units and accepts only a collider named "Rider".
            if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit, 100.0f) && hit.collider.name == "Rider")
            {
                // The last unlocked license in the sequence of checks wins, so this is the highest
                // unlocked license number, not a count: licenses 1 and 3 unlocked with 2 locked
                // give 3. With only 1 available the tap does nothing.
                int maxColorAmount = 1;
                if (license1Locked == 0) {
                    maxColorAmount = 1;
                }
                if (license2Locked == 0) {
                    maxColorAmount = 2;
                }
                if (license3Locked == 0) {
                    maxColorAmount = 3;
                }
                if (license4Locked == 0) {
                    maxColorAmount = 4;
                }
                if (maxColorAmount > 1)
                {
                    // Cycles through 1..maxColorAmount, e.g. with 3 allowed, color 3 becomes 4 and
                    // wraps to 1.
                    currentMXSColor += 1;
                    if (qualityLevel > 0)
                    {
                        if (sfxStatus == 1)
                        {
                            audioSourceButton.clip = sndBtnSelect;
                            audioSourceButton.Play();
                        }
                    }
                    else
                    {
                        musicSfx.PlayButtonSelect();
                    }
                    if (currentMXSColor > (maxColorAmount))
                    {
                        currentMXSColor = 1;
                    }
                    PlayerPrefs.SetInt("mxscolor", currentMXSColor);
                    // The one-shot look-down replaces the loop on layer 3, and the check at the
                    // top of Update resumes the loop when it ends.
                    riderAnim.Play("Color Look Down");

                    riderColors.SetColorsBike();
                }
            }
        }



        //BUTTONS
        //COMPETITION
        //Completition Button

        if (competitionButtonDown == 1)
        {
            // Keeps the Hi texture visible for just over 0.3 s before the fade-out begins.
            buttonDownTime += Time.deltaTime;
            if (buttonDownTime > 0.3f)
            {
                competitionButtonDown = 0;
                // screenOut maps 20 to competition; the flag reset above stops this branch from
                // firing again.
                sceneToSwitchTo = 20;
                switchingScene = true;

                if (qualityLevel > 0)
                {
                    if (sfxStatus == 1)
                    {
                        audioSourceButton.clip = sndTransition;
                        audioSourceButton.Play();
                    }
                }
                else
                {
                    // On the musicSfx path all sound is faded before the transition plays; the
                    // AudioSource path only swaps the button source's clip.
                    musicSfx.FadeOutAll();
                    musicSfx.PlayTransition();
                }
            }
        }

        //Practice Button
        if (practiceButtonDown == 1)
        {
            buttonDownTime += Time.deltaTime;
            if (buttonDownTime > 0.3f)
            {
                practiceButtonDown = 0;
                // screenOut maps 10 to practice.
                sceneToSwitchTo = 10;
                switchingScene = true;

                if (qualityLevel > 0)
                {
                    if (sfxStatus == 1)
                    {
                        audioSourceButton.clip = sndTransition;
                        audioSourceButton.Play();
                    }
                }
                else
                {
                    musicSfx.FadeOutAll();
                    musicSfx.PlayTransition();
                }
            }
        }

        //Trophies Button
        if (trophiesButtonDown == 1)
        {
            buttonDownTime += Time.deltaTime;
            if (buttonDownTime > 0.3f)
            {
                trophiesButtonDown = 0;
                // screenOut maps 30 to the trophy room.
                sceneToSwitchTo = 30;
                switchingScene = true;

                if (qualityLevel > 0)
                {
                    if (sfxStatus == 1)
                    {
                        audioSourceButton.clip = sndTransition;
                        audioSourceButton.Play();
                    }
                }
                else
                {
                    musicSfx.FadeOutAll();
                    musicSfx.PlayTransition();
                }
            }
        }

        //Settings Button
        if (settingsButtonDown == 1)
        {
            buttonDownTime += Time.deltaTime;
            if (buttonDownTime > 0.3f)
            {
                settingsButtonDown = 0;
                // screenOut maps 40 to settings.
                sceneToSwitchTo = 40;
                switchingScene = true;

                if (qualityLevel > 0)
                {
                    if (sfxStatus == 1)
                    {
                        audioSourceButton.clip = sndTransition;
                        audioSourceButton.Play();
                    }
                }
                else
                {
                    musicSfx.FadeOutAll();
                    musicSfx.PlayTransition();
                }
            }
        }

        // Menu taps are ignored during the fade-in and, once a button has started it, during the
        // fade-out, so the chosen scene stays chosen.
        if (screenInFlag == false && switchingScene == false)
        {
            if (Input.GetMouseButtonDown(0))
            {

                // Input has its origin at the bottom left and GUI at the top left, so y is
                // flipped: on a 768 px screen, mouse y 700 becomes 68.
                mouseY = Screen.height - Input.mousePosition.y;
                mouseX = Input.mousePosition.x;
                clickX = Input.mousePosition.x;
                clickY = Input.mousePosition.y;

                // Only the middle half of each drawn 183-high button accepts taps. At scale 1 with
                // competitionY 300, the box runs from y 345.75 to 437.25, and x spans the
                // rightmost 528 units. Because of the else-if chain, overlapping boxes favor the
                // earlier button.
                if (IsInside(clickX, mouseY, Screen.width - 528 * scaleFactorX, competitionY * scaleFactorY + (183 * scaleFactorX * 0.25f), 528 * scaleFactorX, 183 * scaleFactorX * 0.50f))
                {
                    // Repeat taps on a button that is already pressed are ignored, so the timer is
                    // not restarted.
                    if (competitionButtonDown == 0)
                    {
                        competitionButtonDown = 1;
                        buttonDownTime = 0;
                        if (qualityLevel > 0)
                        {
                            if (sfxStatus == 1)
                            {
                                audioSourceButton.clip = sndBtnGo;
                                audioSourceButton.Play();
                            }
                        }
                        else
                        {
                            musicSfx.PlayButtonGo();
                        }
                    }
                }
                else if (IsInside(clickX, mouseY, Screen.width - 528 * scaleFactorX, practiceY * scaleFactorY + (183 * scaleFactorX * 0.25f), 528 * scaleFactorX, 183 * scaleFactorX * 0.50f))
                {
                    if (practiceButtonDown == 0)
                    {
                        practiceButtonDown = 1;
                        buttonDownTime = 0;
                        if (qualityLevel > 0)
                        {
                            if (sfxStatus == 1)
                            {
                                audioSourceButton.clip = sndBtnGo;
                                audioSourceButton.Play();
                            }
                        }
                        else
                        {
                            musicSfx.PlayButtonGo();
                        }
                    }
                }
                else if (IsInside(clickX, mouseY, Screen.width - 528 * scaleFactorX, trophiesY * scaleFactorY + (183 * scaleFactorX * 0.25f), 528 * scaleFactorX, 183 * scaleFactorX * 0.50f))
                {
                    if (trophiesButtonDown == 0)
                    {
                        trophiesButtonDown = 1;
                        buttonDownTime = 0;
                        if (qualityLevel > 0)
                        {
                            if (sfxStatus == 1)
                            {
                                audioSourceButton.clip = sndBtnGo;
                                audioSourceButton.Play();
                            }
                        }
                        else
                        {
                            musicSfx.PlayButtonGo();
                        }
                    }
                }
                else if (IsInside(clickX, mouseY, Screen.width - 170 * scaleFactorX, Screen.height - 90 * scaleFactorX, 170 * scaleFactorX, 90 * scaleFactorX))
                {
                    if (settingsButtonDown == 0)
                    {
                        settingsButtonDown = 1;
                        buttonDownTime = 0;
                        if (qualityLevel > 0)
                        {
                            if (sfxStatus == 1)
                            {
                                audioSourceButton.clip = sndBtnGo;
                                audioSourceButton.Play();
                            }
                        }
                        else
                        {
                            musicSfx.PlayButtonGo();
                        }
                    }
                }
            }
        }
    }

    public void screenIn()
    {
        // GUI.color is restored right after drawing so the blackout alpha does not tint later GUI
        // calls.
        GUI.color = new Color(1.0f, 1.0f, 1.0f, alphaLevel);
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blackout);
        GUI.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

        elapsedTime += Time.deltaTime;
        // Every step longer than 0.042 s removes 1/24 of opacity, so the fade takes about 24
        // steps.
        if (elapsedTime > 0.042f)
        {
            elapsedTime = 0;
            alphaLevel -= 0.041666666f;
        }

        // The intro animation begins when the screen is half faded, and only once because stage 0
        // is required.
        if (alphaLevel <= 0.5f)
        {
            if (introStatus == 0)
            {
                introStatus = 1;
            }
        }

        // Clamps to 0 and ends the fade, which enables taps in Update and the rider interaction.
        if (alphaLevel <= 0)
        {
            screenInFlag = false;
            alphaLevel = 0;
        }
    }

    /// <summary>
    /// Starts from the alphaLevel of 0 that screenIn left, adds 1/24 per step and, after 25 steps
    /// (alpha just above 1), shows the loading text and requests the scene load on each call until
    /// the scene changes.
    /// </summary>
    public void screenOut()
    {
        GUI.color = new Color(1.0f, 1.0f, 1.0f, alphaLevel);
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blackout);
        GUI.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

        

        if (count > 24)
        {
            // Centers the 386.5x58 loading text on screen, with both dimensions scaled by
            // scaleFactorX.
            GUI.DrawTexture(new Rect((Screen.width / 2 - 193.25f * scaleFactorX), (Screen.height / 2 - 29 * scaleFactorX), 386.50f * scaleFactorX, 58 * scaleFactorX), loadingText);

            if (sceneToSwitchTo == 10)
            {
                // Practice and competition send the player to "FTUE" until "CompletedFTUI" is 1.
                // Otherwise "CompMode" is stored as 1 for practice or 2 for competition before
                // loading.
                if (PlayerPrefs.GetInt("CompletedFTUI") == 1)
                {
                    PlayerPrefs.SetInt("CompMode", 1);
                    if (qualityLevel == 0)
                    {
                        Application.LoadLevel("StuntSelectNew");
                    }
                    else
                    {
                        Application.LoadLevel("InterimStuntSelect");
                    }
                }
                else
                {
                    Application.LoadLevel("FTUE");
                }
            }
            else if (sceneToSwitchTo == 20)
            {
                if (PlayerPrefs.GetInt("CompletedFTUI") == 1)
                {
                    PlayerPrefs.SetInt("CompMode", 2);
                    if (qualityLevel == 0)
                    {
                        Application.LoadLevel("Arena");
                    }
                    else
                    {
                        Application.LoadLevel("InterimArenaLite");
                    }
                }
                else
                {
                    Application.LoadLevel("FTUE");
                }

            }
            else if (sceneToSwitchTo == 30)
            {
                Application.LoadLevel("TrophyRoom");
            }
            else if (sceneToSwitchTo == 40)
            {
                Application.LoadLevel("Settings");
            }
            else if (sceneToSwitchTo == 50)
            {
                Application.LoadLevel("FTUE");
			}
        }

        elapsedTime += Time.deltaTime;
        if (elapsedTime > 0.042f)
        {
            count += 1;
            elapsedTime = 0;
            alphaLevel += 0.041666666f;
        }
    }

    /// <summary>
    /// Start calls this on every launch while "CompletedFTUI" is 0. It clears stunt data through
    /// sD, resets the bike color to 1 and zeros every trophy key below, but leaves the license keys
    /// unchanged.
    /// </summary>
    public void ResetData()
    {
        sD.stuntData.ResetData();

        currentMXSColor = 1;
        PlayerPrefs.SetInt("mxscolor", currentMXSColor);
        riderColors.SetColorsBike();

        // Writes 0 explicitly so the key exists after a reset.
        PlayerPrefs.SetInt("CompletedFTUI", 0);
        hasAlreadyCompletedFTUE = 0;

        license1Locked = PlayerPrefs.GetInt("licenseLocked1");
        license2Locked = PlayerPrefs.GetInt("licenseLocked2");
        license3Locked = PlayerPrefs.GetInt("licenseLocked3");
        license4Locked = PlayerPrefs.GetInt("licenseLocked4");

        PlayerPrefs.SetInt("trophyLevelLicense1", 0);
        PlayerPrefs.SetInt("trophyLevelLicense2", 0);
        PlayerPrefs.SetInt("trophyLevelLicense3", 0);
        PlayerPrefs.SetInt("trophyLevelLicense4", 0);
        PlayerPrefs.SetInt("trophyLevelAchieve5", 0);
        PlayerPrefs.SetInt("trophyLevelAchieve6", 0);
        PlayerPrefs.SetInt("trophyLevelAchieve7", 0);
        PlayerPrefs.SetInt("trophyLevelAchieve8", 0);
        PlayerPrefs.SetInt("trophyLevelAchieve9", 0);
        PlayerPrefs.SetInt("trophyCountPhoto", 0);
        PlayerPrefs.SetInt("trophyCountCrash", 0);
        // This counter is stored as a float, unlike the others, so it has to be read with
        // GetFloat.
        PlayerPrefs.SetFloat("trophyCountPoints", 0);
        PlayerPrefs.SetInt("trophyCountAttempts", 0);
        PlayerPrefs.SetInt("trophyCountCompletist", 0);

    }

    void OnGUI()
    {

        // Stages run one at a time: 1 logo slide, 2 Big Air fade, 3 to 5 pulse, 6 main buttons
        // slide and blink, 7 settings slide and blink, 8 rider alpha, and 9 holds. Each advance
        // happens per OnGUI call, not per frame.
        if (introStatus == 1)
        {
            introLogoOffY -= 24 * scaleFactorY;
            if (introLogoOffY <= 0)
            {
                introLogoOffY = 0;
                introStatus = 2;

                // The menu sound plays as the logo lands, using the same quality/sfx split as the
                // buttons.
                if (qualityLevel > 0)
                {
                    if (sfxStatus == 1)
                    {
                        audioSourceButton.clip = sndMainMenu;
                        audioSourceButton.Play();
                    }
                }
                else
                {
                    musicSfx.PlayMainMenu();
                }
            }
        }
        else if (introStatus == 2)
        {
            // At 1/12 per call the fade finishes after 12 calls.
            alphaLevelBigAir += 0.083333333f;
            if (alphaLevelBigAir >= 1.0f)
            {
                alphaLevelBigAir = 1.0f;
                introStatus = 3;
                elapsedTimeAdjust = 0;
            }
        }
        else if (introStatus == 3)
        {
            // Stages 3, 4 and 5 each hold for more than 0.15 s, giving a 1.05, 1, 1.05 pulse that
            // ends at normal size.
            scaleFactorBigAir = 1.05f;
            elapsedTimeAdjust += Time.deltaTime;
            if (elapsedTimeAdjust > 0.15f)
            {
                introStatus = 4;
                elapsedTimeAdjust = 0;
            }
        }
        else if (introStatus == 4)
        {
            scaleFactorBigAir = 1;
            elapsedTimeAdjust += Time.deltaTime;
            if (elapsedTimeAdjust > 0.15f)
            {
                introStatus = 5;
                elapsedTimeAdjust = 0;
            }
        }
        else if (introStatus == 5)
        {
            scaleFactorBigAir = 1.05f;
            elapsedTimeAdjust += Time.deltaTime;
            if (elapsedTimeAdjust > 0.15f)
            {
                introStatus = 6;
                elapsedTimeAdjust = 0;
                scaleFactorBigAir = 1f;
            }
        }
        else if (introStatus == 6)
        {
            // The slides are staggered: competition starts moving once practice is under 256
            // scaled units (half a button), and trophies once competition is. At scale 1, practice
            // reaches 240 on its 12th call.
            introPracticeOffX -= 24 * scaleFactorX;
            if (introPracticeOffX < 256*scaleFactorX)
            {
                introCompetitionOffX -= 24 * scaleFactorX;
                if (introCompetitionOffX < 256 * scaleFactorX)
                {
                    introTrophiesOffX -= 24 * scaleFactorX;
                    // After landing, each button blinks once: highlighted until 0.15 s, plain
                    // until 0.30 s, highlighted until 0.45 s, then plain. Trophies starts last,
                    // and its finished blink moves the intro to stage 7.
                    if (introTrophiesOffX <= 0)
                    {
                        introTrophiesOffX = 0;

                        elapsedTimeTrophies += Time.deltaTime;
                        if (elapsedTimeTrophies > 0.45f)
                        {
                            //done
                            introIsOnTrophies = 0;
                            introStatus = 7;
                        }
                        else if (elapsedTimeTrophies > 0.30f)
                        {
                            introIsOnTrophies = 1;
                        }
                        else if (elapsedTimeTrophies > 0.15f)
                        {
                            introIsOnTrophies = 0;
                        }
                    }
                    if (introCompetitionOffX <= 0)
                    {
                        introCompetitionOffX = 0;

                        elapsedTimeCompetition += Time.deltaTime;
                        if (elapsedTimeCompetition > 0.45f)
                        {
                            introIsOnCompetition = 0;
                        }
                        else if (elapsedTimeCompetition > 0.30f)
                        {
                            introIsOnCompetition = 1;
                        }
                        else if (elapsedTimeCompetition > 0.15f)
                        {
                            introIsOnCompetition = 0;
                        }
                    }
                }

                if (introPracticeOffX <= 0)
                {
                    introPracticeOffX = 0;

                    elapsedTimePractice += Time.deltaTime;
                    if (elapsedTimePractice > 0.45f)
                    {
                        introIsOnPractice = 0;
                    }
                    else if (elapsedTimePractice > 0.30f)
                    {
                        introIsOnPractice = 1;
                    }
                    else if (elapsedTimePractice > 0.15f)
                    {
                        introIsOnPractice = 0;
                    }

                }
            }
        }
        else if (introStatus == 7)
        {
            // Rises 8 scaled units per call, so the 90-unit offset takes 12 calls at any scale.
            introSettingsOffY -= 8*scaleFactorX;
            if (introSettingsOffY <= 0)
            {
                introSettingsOffY = 0;

                elapsedTimeSettings += Time.deltaTime;
                if (elapsedTimeSettings > 0.45f)
                {
                    introIsOnSettings = 0;
                    introStatus = 8;
                }
                else if (elapsedTimeSettings > 0.30f)
                {
                    introIsOnSettings = 1;
                }
                else if (elapsedTimeSettings > 0.15f)
                {
                    introIsOnSettings = 0;
                }
            }
        }
        else if (introStatus == 8)
        {
            // Reaches 1 after 12 calls, then the intro holds at stage 9.
            alphaLevelRider += 0.083333333f;
            if (alphaLevelRider >= 1.0f)
            {
                alphaLevelRider = 1.0f;
                introStatus = 9;
            }
        }

        // Centered horizontally with its height scaled by scaleFactorX to keep its aspect ratio;
        // introLogoOffY shifts it down during stage 1.
        GUI.DrawTexture(new Rect(((Screen.width / 2) - (780.5f*scaleFactorX / 2)), 20*scaleFactorY + introLogoOffY, (780.5f * scaleFactorX), (172f * scaleFactorX)), mxsLogoImage);

        ///----- BIG AIR LOGO -----

        GUI.color = new Color(1.0f, 1.0f, 1.0f, alphaLevelBigAir);
        // The rect is centered on bigAirLogoX/Y, so the pulse scales the logo around its center
        // rather than its corner.
        float bigAirWidth = scaleFactorBigAir * (463 * scaleFactorX);
        float bigAirHeight = scaleFactorBigAir * (143 * scaleFactorX);
        GUI.DrawTexture(new Rect(bigAirLogoX * scaleFactorX - bigAirWidth / 2, bigAirLogoY * scaleFactorY - bigAirHeight / 2, bigAirWidth, bigAirHeight), bigAirLogoImage);
        GUI.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);


        ///----- PRACTICE BUTTON -----

        if (practiceButtonDown + introIsOnPractice == 0)
        {
            // Both terms are 0 or 1, so the Lo texture shows only when the button is neither
            // pressed nor highlighted by the intro.
            GUI.DrawTexture(new Rect(Screen.width - (528 * scaleFactorX) + introPracticeOffX, practiceY * scaleFactorY, 528 * scaleFactorX, 183 * scaleFactorX), practiceLoImage);
        }
        else
        {
            GUI.DrawTexture(new Rect(Screen.width - (528 * scaleFactorX) + introPracticeOffX, practiceY * scaleFactorY, 528 * scaleFactorX, 183 * scaleFactorX), practiceHiImage);
        }


        ///----- COMPETITION BUTTON -----


        if (competitionButtonDown + introIsOnCompetition == 0)
        {
            GUI.DrawTexture(new Rect(Screen.width - (528 * scaleFactorX) + introCompetitionOffX, competitionY * scaleFactorY, 528 * scaleFactorX, 183 * scaleFactorX), competitionLoImage);
        }
        else
        {
            GUI.DrawTexture(new Rect(Screen.width - (528 * scaleFactorX) + introCompetitionOffX, competitionY * scaleFactorY, 528 * scaleFactorX, 183 * scaleFactorX), competitionHiImage);
        }


        ///----- TROPHIES BUTTON -----


        if (trophiesButtonDown + introIsOnTrophies == 0)
        {
            GUI.DrawTexture(new Rect(Screen.width - (528 * scaleFactorX) + introTrophiesOffX, trophiesY * scaleFactorY, 528 * scaleFactorX, 183 * scaleFactorX), trophiesLoImage);
        }
        else
        {
            GUI.DrawTexture(new Rect(Screen.width - (528 * scaleFactorX) + introTrophiesOffX, trophiesY * scaleFactorY, 528 * scaleFactorX, 183 * scaleFactorX), trophiesHiImage);
        }


        ///----- SETTINGS BUTTON -----


        if (settingsButtonDown + introIsOnSettings == 0)
        {
            // The settings offset is vertical and pushes the button below the bottom edge until
            // stage 7.
            GUI.DrawTexture(new Rect(Screen.width - (170 * scaleFactorX), (Screen.height - (90 * scaleFactorX)) + introSettingsOffY, (170 * scaleFactorX), (90 * scaleFactorX)), settingsLoImage);
        }
        else
        {
            GUI.DrawTexture(new Rect(Screen.width - (170 * scaleFactorX), (Screen.height - (90 * scaleFactorX)) + introSettingsOffY, (170 * scaleFactorX), (90 * scaleFactorX)), settingsHiImage);
        }

        //Blackout in
        if (screenInFlag)
        {
            // Drawn after the menu so the blackout covers everything beneath it.
            screenIn();
        }

        //Blackout out
        if (switchingScene)
        {
            // The fade-out is also drawn last so it covers the menu while the next scene is
            // requested.
            screenOut();
        }
    }
}
