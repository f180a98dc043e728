/*
 * Runs an animated main menu. Start reads saved settings and licence flags from PlayerPrefs,
 * scales a 1024x768 layout to the screen, and places the logo and buttons off screen. OnGUI draws
 * the menu on every GUI call and steps an introStatus state machine that slides in the logo,
 * pulses the second logo, then slides in and blinks the buttons. Update accepts clicks only after
 * screenIn has finished fading the black overlay. A click arms a button, and 0.3 s later Update
 * starts screenOut, which fades to black and loads the chosen scene; clicking the rider collider
 * cycles through the unlocked colours.
 */
using System;
using UnityEngine;

[Serializable]
public class MainMenuScriptLite : MonoBehaviour
{
	public int qualityLevel;

	public int hasAlreadyCompletedFTUE;

	public int musicStatus;

	public int sfxStatus;

	public GUIStyle resultsFontSmallLeftWhite;

	public string debugText;

	public RiderAndBikeColors riderColors;

	public AudioSource audioSourceButton;

	public AudioSource audioSourceMusic;

	public AudioClip sndMainMenu;

	public AudioClip sndMusicMainMenu;

	public AudioClip sndTransition;

	public AudioClip sndBtnGo;

	public AudioClip sndBtnSelect;

	public StuntDetails sD;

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
	/// Each button-down flag is 0 or 1. OnGUI adds it to the matching introIsOn flag to choose the
	/// highlighted image, and all four flags share buttonDownTime.
	/// </summary>
	private int competitionButtonDown;

	private int practiceButtonDown;

	private int trophiesButtonDown;

	private int settingsButtonDown;

	private float buttonDownTime;

	public Texture darkOvarlayImage;

	public Texture mxsLogoImage;

	public Texture riderImage;

	public Texture mockup;

	private float mouseX;

	private float mouseY;

	private float clickX;

	private float clickY;

	private float scaleFactorX;

	private float scaleFactorY;

	public float bigAirLogoX;

	public float bigAirLogoY;

	public float practiceY;

	public float competitionY;

	public float trophiesY;

	/// <summary>
	/// True while the opening fade runs; Update ignores rider clicks and button clicks until
	/// screenIn clears it.
	/// </summary>
	private bool screenInFlag;

	public Texture blackout;

	public Texture loadingText;

	private bool switchingScene;

	/// <summary>
	/// Update sets 10, 20, 30 or 40 from the four buttons; screenOut also handles 50, which loads
	/// FTUE.
	/// </summary>
	private int sceneToSwitchTo;

	/// <summary>
	/// Counts the fade-out steps in screenOut; loading starts once the count passes 24.
	/// </summary>
	private int count;

	private float elapsedTime;

	private float gameElapsedTime;

	private float alphaLevel;

	/// <summary>
	/// Intro state: 0 waits for the fade, 1 to 8 are animation stages in OnGUI, and 9 is idle.
	/// </summary>
	private int introStatus;

	private float introLogoOffY;

	private float alphaLevelBigAir;

	private float elapsedTimeAdjust;

	private float scaleFactorBigAir;

	private float introPracticeOffX;

	private float introCompetitionOffX;

	private float introTrophiesOffX;

	private float introSettingsOffY;

	private float elapsedTimePractice;

	private float elapsedTimeCompetition;

	private float elapsedTimeTrophies;

	private float elapsedTimeSettings;

	/// <summary>
	/// These start at 1, so the buttons slide in highlighted; the blink sequence in OnGUI leaves
	/// each one at 0.
	/// </summary>
	private int introIsOnPractice;

	private int introIsOnCompetition;

	private int introIsOnTrophies;

	private int introIsOnSettings;

	private float alphaLevelRider;

	private int currentMXSColor;

	private string mxsColor;

	private Ray ray;

	public Camera mainCamera;

	private RaycastHit hit;

	private int license1Locked;

	private int license2Locked;

	private int license3Locked;

	private int license4Locked;

	public virtual void Start()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so a first run always goes through
		// ResetData.
		hasAlreadyCompletedFTUE = PlayerPrefs.GetInt("CompletedFTUI");
		if (hasAlreadyCompletedFTUE == 0)
		{
			ResetData();
		}
		// Audio only plays when a status equals 1, so missing keys (read as 0) mean silence.
		musicStatus = PlayerPrefs.GetInt("musicStatus");
		sfxStatus = PlayerPrefs.GetInt("sfxStatus");
		license1Locked = PlayerPrefs.GetInt("licenseLocked1");
		license2Locked = PlayerPrefs.GetInt("licenseLocked2");
		license3Locked = PlayerPrefs.GetInt("licenseLocked3");
		license4Locked = PlayerPrefs.GetInt("licenseLocked4");
		// For example, a 2048x1536 screen gives 2.0 for both. Most heights below are scaled by
		// scaleFactorX so images keep their aspect ratio.
		scaleFactorX = Screen.width / 1024f;
		scaleFactorY = Screen.height / 768f;
		screenInFlag = true;
		alphaLevel = 1f;
		count = 0;
		elapsedTime = 0f;
		switchingScene = false;
		// The logo starts below the bottom edge. At a height of 768 the offset is 838, and OnGUI
		// subtracts 24 per call, so it arrives after 35 calls.
		introLogoOffY = Screen.height + 70f * scaleFactorY;
		// An offset of 528 scaled equals the button width, so each button starts fully past the
		// right edge.
		introPracticeOffX = 528f * scaleFactorX;
		introCompetitionOffX = 528f * scaleFactorX;
		introTrophiesOffX = 528f * scaleFactorX;
		introIsOnPractice = 1;
		introIsOnCompetition = 1;
		introIsOnTrophies = 1;
		// The offset equals the settings button's scaled height, which hides it below the bottom
		// edge.
		introSettingsOffY = 90f * scaleFactorX;
		introIsOnSettings = 1;
		// A stored 0 means no colour was ever saved; it is forced to 1 because OnGUI draws a rider
		// only for values 1 to 4.
		currentMXSColor = PlayerPrefs.GetInt("mxscolor");
		if (currentMXSColor == 0)
		{
			currentMXSColor = 1;
			PlayerPrefs.SetInt("mxscolor", currentMXSColor);
		}
		riderColors.SetColorsBike();
		qualityLevel = PlayerPrefs.GetInt("qualityLevel");
		if (musicStatus == 1)
		{
			audioSourceMusic.clip = sndMusicMainMenu;
			audioSourceMusic.loop = true;
			audioSourceMusic.Play();
		}
	}

	/// <summary>
	/// The bounds are inclusive, and y is measured from the top, matching the GUI coordinates
	/// passed in by Update.
	/// </summary>
	public virtual bool IsInside(float xpos, float ypos, float x, float y, float w, float h)
	{
		return !(xpos < x || xpos > x + w || ypos < y || ypos > y + h);
	}

	public virtual void Update()
	{
		if (!screenInFlag)
		{
			ray = mainCamera.ScreenPointToRay(Input.mousePosition);
			hit = default(RaycastHit);
			if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit, 100f) && hit.collider.name == "Rider")
			{
				// maxColorAmount ends as the highest licence index whose locked flag is 0, because later
				// checks override earlier ones. With licences 1 and 2 open, clicks cycle 1, 2, 1.
				// With only licence 1 or none open, the colour never changes.
				int maxColorAmount = 1;
				if (license1Locked == 0)
				{
					maxColorAmount = 1;
				}
				if (license2Locked == 0)
				{
					maxColorAmount = 2;
				}
				if (license3Locked == 0)
				{
					maxColorAmount = 3;
				}
				if (license4Locked == 0)
				{
					maxColorAmount = 4;
				}
				if (maxColorAmount > 1)
				{
					currentMXSColor++;
					if (sfxStatus == 1)
					{
						audioSourceButton.clip = sndBtnSelect;
						audioSourceButton.Play();
					}
					if (currentMXSColor > maxColorAmount)
					{
						currentMXSColor = 1;
					}
					PlayerPrefs.SetInt("mxscolor", currentMXSColor);
				}
			}
		}
		// A button held for more than 0.3 s is disarmed and starts the fade-out. This delay lets
		// the highlight and the go sound show before the transition.
		if (competitionButtonDown == 1)
		{
			buttonDownTime += Time.deltaTime;
			if (buttonDownTime > 0.3f)
			{
				competitionButtonDown = 0;
				sceneToSwitchTo = 20;
				switchingScene = true;
				if (sfxStatus == 1)
				{
					audioSourceButton.clip = sndTransition;
					audioSourceButton.Play();
				}
			}
		}
		if (practiceButtonDown == 1)
		{
			buttonDownTime += Time.deltaTime;
			if (buttonDownTime > 0.3f)
			{
				practiceButtonDown = 0;
				sceneToSwitchTo = 10;
				switchingScene = true;
				if (sfxStatus == 1)
				{
					audioSourceButton.clip = sndTransition;
					audioSourceButton.Play();
				}
			}
		}
		if (trophiesButtonDown == 1)
		{
			buttonDownTime += Time.deltaTime;
			if (buttonDownTime > 0.3f)
			{
				trophiesButtonDown = 0;
				sceneToSwitchTo = 30;
				switchingScene = true;
				if (sfxStatus == 1)
				{
					audioSourceButton.clip = sndTransition;
					audioSourceButton.Play();
				}
			}
		}
		if (settingsButtonDown == 1)
		{
			buttonDownTime += Time.deltaTime;
			if (buttonDownTime > 0.3f)
			{
				settingsButtonDown = 0;
				sceneToSwitchTo = 40;
				switchingScene = true;
				if (sfxStatus == 1)
				{
					audioSourceButton.clip = sndTransition;
					audioSourceButton.Play();
				}
			}
		}
		// Once switchingScene is set, no further clicks are handled, so the scene choice cannot
		// change during the fade.
		if (!screenInFlag && !switchingScene && Input.GetMouseButtonDown(0))
		{
			// Input.mousePosition has its origin at the bottom, while GUI rectangles have theirs
			// at the top, so y is flipped here.
			mouseY = Screen.height - Input.mousePosition.y;
			mouseX = Input.mousePosition.x;
			clickX = Input.mousePosition.x;
			clickY = Input.mousePosition.y;
			// Only the middle half of each button image is clickable. The area starts a quarter of
			// its height below the top and is half as tall. At scale 1 with competitionY 300, that
			// is y 345.75 to 437.25. The else-if chain gives competition priority where areas
			// overlap.
			if (IsInside(clickX, mouseY, Screen.width - 528f * scaleFactorX, competitionY * scaleFactorY + 183f * scaleFactorX * 0.25f, 528f * scaleFactorX, 183f * scaleFactorX * 0.5f))
			{
				if (competitionButtonDown == 0)
				{
					competitionButtonDown = 1;
					buttonDownTime = 0f;
					if (sfxStatus == 1)
					{
						audioSourceButton.clip = sndBtnGo;
						audioSourceButton.Play();
					}
				}
			}
			else if (IsInside(clickX, mouseY, Screen.width - 528f * scaleFactorX, practiceY * scaleFactorY + 183f * scaleFactorX * 0.25f, 528f * scaleFactorX, 183f * scaleFactorX * 0.5f))
			{
				if (practiceButtonDown == 0)
				{
					practiceButtonDown = 1;
					buttonDownTime = 0f;
					if (sfxStatus == 1)
					{
						audioSourceButton.clip = sndBtnGo;
						audioSourceButton.Play();
					}
				}
			}
			else if (IsInside(clickX, mouseY, Screen.width - 528f * scaleFactorX, trophiesY * scaleFactorY + 183f * scaleFactorX * 0.25f, 528f * scaleFactorX, 183f * scaleFactorX * 0.5f))
			{
				if (trophiesButtonDown == 0)
				{
					trophiesButtonDown = 1;
					buttonDownTime = 0f;
					if (sfxStatus == 1)
					{
						audioSourceButton.clip = sndBtnGo;
						audioSourceButton.Play();
					}
				}
			}
			else if (IsInside(clickX, mouseY, Screen.width - 170f * scaleFactorX, Screen.height - 90f * scaleFactorX, 170f * scaleFactorX, 90f * scaleFactorX) && settingsButtonDown == 0)
			{
				settingsButtonDown = 1;
				buttonDownTime = 0f;
				if (sfxStatus == 1)
				{
					audioSourceButton.clip = sndBtnGo;
					audioSourceButton.Play();
				}
			}
		}
	}

	/// <summary>
	/// Each step lowers alpha by 1/24 once more than 0.042 s has built up across calls, so the fade
	/// takes about 24 steps. At alpha 0.5 it starts the intro by setting introStatus to 1.
	/// </summary>
	public virtual void screenIn()
	{
		GUI.color = new Color(1f, 1f, 1f, alphaLevel);
		GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), blackout);
		GUI.color = new Color(1f, 1f, 1f, 1f);
		elapsedTime += Time.deltaTime;
		if (elapsedTime > 0.042f)
		{
			elapsedTime = 0f;
			alphaLevel -= 0.041666668f;
		}
		if (alphaLevel <= 0.5f && introStatus == 0)
		{
			introStatus = 1;
		}
		// Reaching 0 clears screenInFlag, which enables input in Update.
		if (alphaLevel <= 0f)
		{
			screenInFlag = false;
			alphaLevel = 0f;
		}
	}

	/// <summary>
	/// This mirrors screenIn: alpha rises by 1/24 per step. After more than 24 steps the screen is
	/// dark, and every later call draws the loading text and calls LoadLevel again until the scene
	/// changes.
	/// </summary>
	public virtual void screenOut()
	{
		GUI.color = new Color(1f, 1f, 1f, alphaLevel);
		GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), blackout);
		GUI.color = new Color(1f, 1f, 1f, 1f);
		if (count > 24)
		{
			GUI.DrawTexture(new Rect((Screen.width / 2) - 193.25f * scaleFactorX, (Screen.height / 2) - 29f * scaleFactorX, 386.5f * scaleFactorX, 58f * scaleFactorX), loadingText);
			if (sceneToSwitchTo == 10)
			{
				// Until CompletedFTUI is 1, both the practice and competition choices load FTUE
				// instead. qualityLevel 0 picks the first scene name, and any other value picks
				// the Interim one.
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
					// CompMode is stored as 2 for this path and as 1 for sceneToSwitchTo 10.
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
			count++;
			elapsedTime = 0f;
			alphaLevel += 0.041666668f;
		}
	}

	/// <summary>
	/// Clears the stunt data, resets the colour to 1, marks FTUE as not completed and zeroes the
	/// trophy keys. The licence flags are only re-read here, not reset.
	/// </summary>
	public virtual void ResetData()
	{
		sD.stuntData.ResetData();
		currentMXSColor = 1;
		PlayerPrefs.SetInt("mxscolor", currentMXSColor);
		riderColors.SetColorsBike();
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
		PlayerPrefs.SetFloat("trophyCountPoints", 0f);
		PlayerPrefs.SetInt("trophyCountAttempts", 0);
		PlayerPrefs.SetInt("trophyCountCompletist", 0);
	}

	/// <summary>
	/// The background rider image depends on the current colour index; any value outside 1 to 4
	/// draws no rider.
	/// </summary>
	public virtual void OnGUI()
	{
		if (currentMXSColor == 1)
		{
			GUI.DrawTexture(new Rect(0f, 0f, 1024f * scaleFactorX, 768f * scaleFactorX), riderColors.rider01);
		}
		else if (currentMXSColor == 2)
		{
			GUI.DrawTexture(new Rect(0f, 0f, 1024f * scaleFactorX, 768f * scaleFactorX), riderColors.rider02);
		}
		else if (currentMXSColor == 3)
		{
			GUI.DrawTexture(new Rect(0f, 0f, 1024f * scaleFactorX, 768f * scaleFactorX), riderColors.rider03);
		}
		else if (currentMXSColor == 4)
		{
			GUI.DrawTexture(new Rect(0f, 0f, 1024f * scaleFactorX, 768f * scaleFactorX), riderColors.rider04);
		}
		// Stages: 1 slides the logo up, 2 fades in the second logo, 3 to 5 pulse its scale (1.05,
		// 1, 1.05), 6 slides the buttons, 7 slides settings up, and 8 raises alphaLevelRider to 1.
		// These changes are per call rather than per second, except where Time.deltaTime is
		// summed.
		if (introStatus == 1)
		{
			introLogoOffY -= 24f * scaleFactorY;
			if (introLogoOffY <= 0f)
			{
				introLogoOffY = 0f;
				introStatus = 2;
				if (sfxStatus == 1)
				{
					audioSourceButton.clip = sndMainMenu;
					audioSourceButton.Play();
				}
			}
		}
		else if (introStatus == 2)
		{
			// Steps of 1/12 reach 1 after 12 calls.
			alphaLevelBigAir += 0.083333336f;
			if (alphaLevelBigAir >= 1f)
			{
				alphaLevelBigAir = 1f;
				introStatus = 3;
				elapsedTimeAdjust = 0f;
			}
		}
		else if (introStatus == 3)
		{
			scaleFactorBigAir = 1.05f;
			elapsedTimeAdjust += Time.deltaTime;
			if (elapsedTimeAdjust > 0.15f)
			{
				introStatus = 4;
				elapsedTimeAdjust = 0f;
			}
		}
		else if (introStatus == 4)
		{
			scaleFactorBigAir = 1f;
			elapsedTimeAdjust += Time.deltaTime;
			if (elapsedTimeAdjust > 0.15f)
			{
				introStatus = 5;
				elapsedTimeAdjust = 0f;
			}
		}
		else if (introStatus == 5)
		{
			scaleFactorBigAir = 1.05f;
			elapsedTimeAdjust += Time.deltaTime;
			if (elapsedTimeAdjust > 0.15f)
			{
				introStatus = 6;
				elapsedTimeAdjust = 0f;
				scaleFactorBigAir = 1f;
			}
		}
		else if (introStatus == 6)
		{
			// The slide-in is staggered. Competition moves only after practice is past 256 scaled,
			// and trophies only after competition is. Each button blinks once it arrives:
			// highlight, off after 0.15 s, on after 0.3 s, off after 0.45 s. Only the trophies
			// blink finishing advances to state 7.
			introPracticeOffX -= 24f * scaleFactorX;
			if (introPracticeOffX < 256f * scaleFactorX)
			{
				introCompetitionOffX -= 24f * scaleFactorX;
				if (introCompetitionOffX < 256f * scaleFactorX)
				{
					introTrophiesOffX -= 24f * scaleFactorX;
					if (introTrophiesOffX < 0f)
					{
						introTrophiesOffX = 0f;
						elapsedTimeTrophies += Time.deltaTime;
						if (elapsedTimeTrophies > 0.45f)
						{
							introIsOnTrophies = 0;
							introStatus = 7;
						}
						else if (elapsedTimeTrophies > 0.3f)
						{
							introIsOnTrophies = 1;
						}
						else if (elapsedTimeTrophies > 0.15f)
						{
							introIsOnTrophies = 0;
						}
					}
					if (introCompetitionOffX <= 0f)
					{
						introCompetitionOffX = 0f;
						elapsedTimeCompetition += Time.deltaTime;
						if (elapsedTimeCompetition > 0.45f)
						{
							introIsOnCompetition = 0;
						}
						else if (elapsedTimeCompetition > 0.3f)
						{
							introIsOnCompetition = 1;
						}
						else if (elapsedTimeCompetition > 0.15f)
						{
							introIsOnCompetition = 0;
						}
					}
				}
				if (introPracticeOffX <= 0f)
				{
					introPracticeOffX = 0f;
					elapsedTimePractice += Time.deltaTime;
					if (elapsedTimePractice > 0.45f)
					{
						introIsOnPractice = 0;
					}
					else if (elapsedTimePractice > 0.3f)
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
			// It moves 8 scaled units per call, so the 90-unit offset closes in 12 calls.
			introSettingsOffY -= 8f * scaleFactorX;
			if (introSettingsOffY <= 0f)
			{
				introSettingsOffY = 0f;
				elapsedTimeSettings += Time.deltaTime;
				if (elapsedTimeSettings > 0.45f)
				{
					introIsOnSettings = 0;
					introStatus = 8;
				}
				else if (elapsedTimeSettings > 0.3f)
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
			alphaLevelRider += 0.083333336f;
			if (alphaLevelRider >= 1f)
			{
				alphaLevelRider = 1f;
				introStatus = 9;
			}
		}
		// The logo is centred horizontally, and introLogoOffY pushes it down during the slide.
		GUI.DrawTexture(new Rect((Screen.width / 2) - 390.25f * scaleFactorX, 20f * scaleFactorY + introLogoOffY, 780.5f * scaleFactorX, 172f * scaleFactorX), mxsLogoImage);
		GUI.color = new Color(1f, 1f, 1f, alphaLevelBigAir);
		// The second logo is positioned by its centre at bigAirLogoX/Y, so the 1.05 pulse grows
		// evenly around that point.
		float bigAirWidth = scaleFactorBigAir * (463f * scaleFactorX);
		float bigAirHeight = scaleFactorBigAir * (143f * scaleFactorX);
		GUI.DrawTexture(new Rect(bigAirLogoX * scaleFactorX - bigAirWidth / 2f, bigAirLogoY * scaleFactorY - bigAirHeight / 2f, bigAirWidth, bigAirHeight), bigAirLogoImage);
		GUI.color = new Color(1f, 1f, 1f, 1f);
		// The sum is 0 only when the button is neither pressed nor highlighted by the intro;
		// otherwise the Hi image is drawn.
		if (practiceButtonDown + introIsOnPractice == 0)
		{
			GUI.DrawTexture(new Rect(Screen.width - 528f * scaleFactorX + introPracticeOffX, practiceY * scaleFactorY, 528f * scaleFactorX, 183f * scaleFactorX), practiceLoImage);
		}
		else
		{
			GUI.DrawTexture(new Rect(Screen.width - 528f * scaleFactorX + introPracticeOffX, practiceY * scaleFactorY, 528f * scaleFactorX, 183f * scaleFactorX), practiceHiImage);
		}
		if (competitionButtonDown + introIsOnCompetition == 0)
		{
			GUI.DrawTexture(new Rect(Screen.width - 528f * scaleFactorX + introCompetitionOffX, competitionY * scaleFactorY, 528f * scaleFactorX, 183f * scaleFactorX), competitionLoImage);
		}
		else
		{
			GUI.DrawTexture(new Rect(Screen.width - 528f * scaleFactorX + introCompetitionOffX, competitionY * scaleFactorY, 528f * scaleFactorX, 183f * scaleFactorX), competitionHiImage);
		}
		if (trophiesButtonDown + introIsOnTrophies == 0)
		{
			GUI.DrawTexture(new Rect(Screen.width - 528f * scaleFactorX + introTrophiesOffX, trophiesY * scaleFactorY, 528f * scaleFactorX, 183f * scaleFactorX), trophiesLoImage);
		}
		else
		{
			GUI.DrawTexture(new Rect(Screen.width - 528f * scaleFactorX + introTrophiesOffX, trophiesY * scaleFactorY, 528f * scaleFactorX, 183f * scaleFactorX), trophiesHiImage);
		}
		if (settingsButtonDown + introIsOnSettings == 0)
		{
			GUI.DrawTexture(new Rect(Screen.width - 170f * scaleFactorX, Screen.height - 90f * scaleFactorX + introSettingsOffY, 170f * scaleFactorX, 90f * scaleFactorX), settingsLoImage);
		}
		else
		{
			GUI.DrawTexture(new Rect(Screen.width - 170f * scaleFactorX, Screen.height - 90f * scaleFactorX + introSettingsOffY, 170f * scaleFactorX, 90f * scaleFactorX), settingsHiImage);
		}
		// The fades are drawn last, so the black overlay covers everything drawn above.
		if (screenInFlag)
		{
			screenIn();
		}
		if (switchingScene)
		{
			screenOut();
		}
	}
}
