/*
 * Runs a stunt-selection screen drawn with Unity's immediate-mode GUI: a vertically scrolling list
 * of 20 stunt panels in four groups, a detail area with the chosen stunt's gesture icons and best
 * score, and two hold-to-confirm buttons that leave the scene. Start scales the layout to the
 * current resolution and builds a scroll target for each stunt. Update turns mouse input into drag
 * scrolling, taps, easing slides and button timers. OnGUI draws everything and records each
 * panel's on-screen centre, which Update measures against a fixed marker row. The choice is kept
 * in the "currentStunt" PlayerPrefs key, and stunts 6 to 20 are stored there only when unlocked.
 */
using UnityEngine;

[System.Serializable]
public class StuntSelectPractice : MonoBehaviour
{

	public int qualityLevel;

	public RiderBikeAnims riderBikeAnims;

	/// <summary>
	/// Indexed by a stunt's trick value minus one, so trick values run from 1 to the array length.
	/// </summary>
	public Texture[] gestureTypeImage;

	/// <summary>
	/// Given in 1024-wide reference pixels and multiplied by scaleFactorX in Start; it is the x of
	/// the first gesture icon and of the personal-best box.
	/// </summary>
	public float startX1;

	/// <summary>
	/// Any Inspector value is replaced in Start by a position derived from the screen height.
	/// </summary>
	public float startY1;

	/// <summary>
	/// Side of each square gesture icon, in reference pixels until Start multiplies it by
	/// scaleFactorX.
	/// </summary>
	public float gestS;

	/// <summary>
	/// Horizontal gap between neighbouring gesture icons, scaled the same way as gestS.
	/// </summary>
	public float gapW;

	private float startX2;

	private float startX3;

	public GUIStyle bigFont;

	public Texture pbBgImage;

	public Texture homeHiImage;

	public Texture homeLoImage;

	public Texture goHiImage;

	public Texture goLoImage;

	public Texture topFlagImage;

	public Texture botFlagImage;

	public Texture mxsLogoImage;

	public Texture camOverlayImage;

	/// <summary>
	/// Read at indices 1 to 20 by OnGUI, so the array needs at least 21 entries; entry 0 is never
	/// drawn.
	/// </summary>
	public Texture[] stuntNumImage;

	/// <summary>
	/// Same indexing as stuntNumImage: indices 1 to 20.
	/// </summary>
	public Texture[] stuntNameImage;

	public StuntDetails sD;

	public Texture licenseNoviceImage;

	public Texture licenseAmateurImage;

	public Texture licenseAdvancedImage;

	public Texture licenseProfessionalImage;

	public Texture licenseEndcapImage;

	public Texture panelNoviceImage;

	public Texture panelAmateurImage;

	public Texture panelAdvancedImage;

	public Texture panelProfessionalImage;

	public Texture panelHiImage;

	public Texture panelMarkerImage;

	/// <summary>
	/// Indexed directly by a stunt's stars value.
	/// </summary>
	public Texture[] starsImage;

	/// <summary>
	/// True until the fade-in reaches zero alpha; Update ignores all mouse input while it is set.
	/// </summary>
	private bool screenInFlag;

	public Texture blackout;

	public Texture loadingText;

	private bool switchingScene;

	/// <summary>
	/// 10 loads the arena scene and 40 the main menu; screenOut ignores any other value.
	/// </summary>
	private int sceneToSwitchTo;

	/// <summary>
	/// Number of fade-out steps taken; the scene load begins once it exceeds 24.
	/// </summary>
	private int count;

	private float elapsedTime;

	private float gameElapsedTime;

	/// <summary>
	/// Opacity of the blackout overlay, from 1 (opaque) down to 0.
	/// </summary>
	private float alphaLevel;

	private float mouseX;

	private float lastMouseY;

	private float mouseY;

	private float clickX;

	private float clickY;

	/// <summary>
	/// Press position in Unity's bottom-up screen coordinates, used only for the 20-pixel
	/// tap-versus-swipe test.
	/// </summary>
	private float startMouseX;

	private float startMouseY;

	private float scaleFactorX;

	private float scaleFactorY;

	/// <summary>
	/// Top of the list area; the logo drawn over the screen top is exactly this tall.
	/// </summary>
	private float panelStartY;

	/// <summary>
	/// Height of one group strip, which holds five panels of panelH each.
	/// </summary>
	private float licenseH;

	private float licenseAngle;

	private float panelH;

	/// <summary>
	/// Scroll offset captured at the press, so a drag moves the list relative to where it was
	/// rather than accumulating.
	/// </summary>
	private float currentScrollOffsetY;

	/// <summary>
	/// Vertical shift of the whole list; a drag keeps it between -3 * licenseH and 0, and more
	/// negative moves content up.
	/// </summary>
	private float scrollOffsetY;

	/// <summary>
	/// Press y in top-down GUI coordinates.
	/// </summary>
	private float startScrollY;

	private float scrollAmountY;

	private bool isScrolling;

	private bool shouldShiftLeftFlag;

	private bool shouldShiftRightFlag;

	private bool shiftLeftFlag;

	private bool shiftRightFlag;

	private bool shiftBackLeftFlag;

	private bool shiftBackRightFlag;

	/// <summary>
	/// Set by CheckInstantSlide and cleared by Update once the offset reaches targetScrollOffsetY.
	/// </summary>
	private bool instantSlideUp;

	private bool instantSlideDown;

	/// <summary>
	/// Selected stunt, 1 to 20, mirrored in the "currentStunt" PlayerPrefs key.
	/// </summary>
	private int currentStunt;

	private float targetScrollOffsetY;

	private float[] panelPositionsY;

	/// <summary>
	/// Centre y of each panel as last drawn by OnGUI, filled at indices 1 to 20.
	/// </summary>
	private float[] panelScreenY;

	/// <summary>
	/// Centre y of the row that snapping aligns panels to, set by OnGUI.
	/// </summary>
	private float panelMarkerMidY;

	/// <summary>
	/// Stunt whose panel the list slides to; it can name a locked stunt while currentStunt keeps
	/// its old value.
	/// </summary>
	private int nearest;

	/// <summary>
	/// Shared by both buttons and reset by each press.
	/// </summary>
	private float buttonDownTime;

	/// <summary>
	/// 0 or 1; while 1, Update's timer runs and OnGUI shows the highlighted image.
	/// </summary>
	private int homeButtonDown;

	private int goButtonDown;

	public Texture camTexture;

	public Texture camBg;

	private bool dogCamOn;

	public float dogcamW;

	public float dogcamH;

	public float dogcamF;

	public float camX;

	public float camY;

	public float gap;

	public virtual void Start()
	{
		int mainStunt;
		// GetInt returns 0 when the key is absent, so 0 is treated as no saved choice and stunt 1
		// is stored instead.
		mainStunt = PlayerPrefs.GetInt("currentStunt");
		if (mainStunt == 0)
		{
			currentStunt = 1;
			PlayerPrefs.SetInt("currentStunt", currentStunt);
		}
		else
		{
			currentStunt = mainStunt;
		}
		print("=>StuntSelectPractice::currentStunt[" + currentStunt + "]");
		// Seeding nearest lets the CheckInstantSlide call at the end of Start slide the list from
		// offset 0 to the saved stunt.
		nearest = currentStunt;
		// Layout is scaled from a 1024x768 reference; most sizes use scaleFactorX only, so they
		// keep the reference aspect ratio.
		scaleFactorX = Screen.width / 1024f;
		scaleFactorY = Screen.height / 768f;
		screenInFlag = true;
		alphaLevel = 1f;
		count = 0;
		elapsedTime = 0;
		switchingScene = false;
		gestS *= scaleFactorX;
		gapW *= scaleFactorX;
		startX1 *= scaleFactorX;
		// Example at 1024x768 with gestS 100: startY1 = 768 - 128 - 100 - 10 = 530, so the icons
		// and a 10-pixel margin end where the go button's 128-pixel band begins.
		startY1 = Screen.height - 128 * scaleFactorX - gestS - 10 * scaleFactorX;
		panelStartY = 172 * scaleFactorX;
		licenseH = 444 * scaleFactorX;
		panelH = 85 * scaleFactorX;
		camX = Screen.width - dogcamW;
		camY *= scaleFactorX;
		panelScreenY = new float[21];
		int i;
		for (i = 0; i < panelScreenY.Length; i++)
		{
			panelScreenY[i] = 0;
		}
		// Stunt k in group g at row p (0 to 4) has its top at panelStartY + g*licenseH + p*panelH
		// + scroll, and the marker is row 2, so the needed offset is -(g*licenseH + (p-2)*panelH).
		// Example: stunt 7 is g=1, p=1, giving licenseH - panelH. Stunts 1 to 3 are held at 0 and
		// 18 to 20 at 3*licenseH, the two ends of the drag clamp.
		panelPositionsY = new float[21];
		panelPositionsY[0] = 0;
		panelPositionsY[1] = 0;
		panelPositionsY[2] = 0;
		panelPositionsY[3] = 0;
		panelPositionsY[4] = panelH * 1;
		panelPositionsY[5] = panelH * 2;
		panelPositionsY[6] = licenseH - panelH * 2;
		panelPositionsY[7] = licenseH - panelH * 1;
		panelPositionsY[8] = licenseH;
		panelPositionsY[9] = licenseH + panelH * 1;
		panelPositionsY[10] = licenseH + panelH * 2;
		panelPositionsY[11] = licenseH * 2 - panelH * 2;
		panelPositionsY[12] = licenseH * 2 - panelH * 1;
		panelPositionsY[13] = licenseH * 2;
		panelPositionsY[14] = licenseH * 2 + panelH * 1;
		panelPositionsY[15] = licenseH * 2 + panelH * 2;
		panelPositionsY[16] = licenseH * 3 - panelH * 2;
		panelPositionsY[17] = licenseH * 3 - panelH * 1;
		panelPositionsY[18] = licenseH * 3;
		panelPositionsY[19] = licenseH * 3;
		panelPositionsY[20] = licenseH * 3;
		CheckInstantSlide();
		riderBikeAnims.musicSfx.PlayStuntSelectMusic();
		// Read once here; screenOut compares it with 0 to choose between the full and Lite
		// scenes.
		qualityLevel = PlayerPrefs.GetInt("qualityLevel");
	}

	/// <summary>
	/// Draws the blackout at alphaLevel and lowers it by 1/24 once more than 0.042 seconds of
	/// Time.deltaTime have built up, at most one step per call, so full transparency takes 24
	/// steps. OnGUI calls it until screenInFlag clears.
	/// </summary>
	public virtual void screenIn()
	{
		GUI.color = new Color(1, 1, 1, alphaLevel);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blackout, ScaleMode.StretchToFill);
		GUI.color = new Color(1, 1, 1, 1);
		elapsedTime += Time.deltaTime;
		if (elapsedTime > 0.042f)
		{
			elapsedTime = 0;
			alphaLevel -= 1f / 24f;
		}
		// Clearing the flag ends the fade and lets Update start reading the mouse.
		if (alphaLevel <= 0)
		{
			screenInFlag = false;
			alphaLevel = 0;
		}
	}

	/// <summary>
	/// Counterpart of screenIn: raises alphaLevel by 1/24 per step, and once more than 24 steps
	/// have passed, draws the loading text and calls Application.LoadLevel on every following call.
	/// </summary>
	public virtual void screenOut()
	{
		GUI.color = new Color(1, 1, 1, alphaLevel);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blackout, ScaleMode.StretchToFill);
		GUI.color = new Color(1, 1, 1, 1);
		if (count > 24)
		{
			GUI.DrawTexture(new Rect(Screen.width / 2 - 193.25f * scaleFactorX, Screen.height / 2 - 29 * scaleFactorX, 386.5f * scaleFactorX, 58 * scaleFactorX), loadingText);
			// qualityLevel 0 picks the full scene; any other value picks the Lite interim scene.
			if (sceneToSwitchTo == 10)
			{
				if (qualityLevel == 0)
				{
					Application.LoadLevel("Arena");
				}
				else
				{
					Application.LoadLevel("InterimArenaLite");
				}
			}
			if (sceneToSwitchTo == 40)
			{
				if (qualityLevel == 0)
				{
					Application.LoadLevel("MainMenu");
				}
				else
				{
					Application.LoadLevel("InterimMainMenuLite");
				}
			}
		}
		// Shares elapsedTime with screenIn; the two never run together, because the presses that
		// lead here are read only after screenInFlag clears.
		elapsedTime += Time.deltaTime;
		if (elapsedTime > 0.042f)
		{
			count++;
			elapsedTime = 0;
			alphaLevel += 1f / 24f;
		}
	}

	/// <summary>
	/// Inclusive on all four edges, in top-down GUI coordinates; a point on the border between two
	/// stacked panels matches both.
	/// </summary>
	public virtual bool IsInside(float xpos, float ypos, float x, float y, float w, float h)
	{
		return xpos >= x && (xpos <= x + w && (ypos >= y && ypos <= y + h));
	}

	/// <summary>
	/// Parameter order is both x values, then both y values, so callers pass (startX, currentX,
	/// startY, currentY).
	/// </summary>
	public virtual float DistanceFrom(float x1, float x2, float y1, float y2)
	{
		float dx;
		float dy;
		dx = x1 - x2;
		dy = y1 - y2;
		return Mathf.Sqrt(dx * dx + dy * dy);
	}

	/// <summary>
	/// Picks the panel whose last drawn centre lies closest to the marker row, using panelScreenY
	/// from the previous OnGUI pass. The scan starts at 3: the scroll clamp at 0 already puts stunt
	/// 3 on the marker, so stunts 1 and 2 are never closer. Strict &lt; keeps the lower index on
	/// ties. nearest is always updated, but currentStunt and PlayerPrefs change only when that
	/// stunt is unlocked.
	/// </summary>
	public virtual void CheckForNearestPanel()
	{
		nearest = 3;
		float distance;
		float distanceNearest;
		distance = 0;
		// If no panel centre is within Screen.height of the marker, nearest stays 3.
		distanceNearest = Screen.height;
		int i;
		for (i = 3; i < panelPositionsY.Length; i++)
		{
			distance = Mathf.Abs(panelScreenY[i] - panelMarkerMidY);
			print("ind[" + i + "] distance[" + distance + "] distanceNearest[" + distanceNearest + "]");
			if (distance < distanceNearest)
			{
				distanceNearest = distance;
				nearest = i;
			}
		}
		if (sD.stuntData.stunt[nearest].locked == 0)
		{
			currentStunt = nearest;
			PlayerPrefs.SetInt("currentStunt", currentStunt);
		}
	}

	/// <summary>
	/// Sets the slide target for stunt nearest and raises the flag for the direction of travel;
	/// when the list is already at the target, neither flag is set. The rider's complete-stunt
	/// animation plays on every call.
	/// </summary>
	public virtual void CheckInstantSlide()
	{
		targetScrollOffsetY = -panelPositionsY[nearest];
		if (targetScrollOffsetY < scrollOffsetY)
		{
			instantSlideUp = true;
		}
		else if (targetScrollOffsetY > scrollOffsetY)
		{
			instantSlideDown = true;
		}
		riderBikeAnims.PlayCompleteStunt();
	}

	/// <summary>
	/// Handles the button hold timers, then, after the fade-in, pointer input, dragging and the
	/// easing slides. The order matters only in that a drag frame writes scrollOffsetY before the
	/// slide code reads it.
	/// </summary>
	public virtual void Update()
	{
		// Home and go are hold-to-confirm: a press sets the flag, and 0.3 seconds of
		// Time.deltaTime later the transition starts even if the button was released.
		if (homeButtonDown == 1)
		{
			buttonDownTime += Time.deltaTime;
			if (buttonDownTime > 0.3f)
			{
				homeButtonDown = 0;
				// From here switchingScene makes OnGUI call screenOut on every pass, and the music
				// fades out.
				sceneToSwitchTo = 40;
				switchingScene = true;
				riderBikeAnims.musicSfx.FadeOutAll();
				riderBikeAnims.musicSfx.PlayTransition();
			}
		}
		if (goButtonDown == 1)
		{
			buttonDownTime += Time.deltaTime;
			if (buttonDownTime > 0.3f)
			{
				goButtonDown = 0;
				sceneToSwitchTo = 10;
				switchingScene = true;
				riderBikeAnims.musicSfx.FadeOutAll();
				riderBikeAnims.musicSfx.PlayTransition();
			}
		}
		// Both mouse handling and the slide animation wait for the fade-in to finish.
		if (!screenInFlag)
		{
			if (Input.GetMouseButtonDown(0))
			{
				// mouseY flips Unity's bottom-up mousePosition into the top-down space used by
				// IsInside and the drawn rects; clickY keeps the raw value.
				mouseY = Screen.height - Input.mousePosition.y;
				mouseX = Input.mousePosition.x;
				clickX = Input.mousePosition.x;
				clickY = Input.mousePosition.y;
				// Home hit area is the 175x90 top-right corner and go the 250x128 bottom-right
				// corner, the same rects OnGUI draws them in; a press anywhere else starts a drag.
				if (IsInside(clickX, mouseY, Screen.width - (175 * scaleFactorX), 0, 175 * scaleFactorX, 90 * scaleFactorX))
				{
					// Pressing the same button again while its timer runs does not restart the
					// timer.
					if (homeButtonDown == 0)
					{
						homeButtonDown = 1;
						buttonDownTime = 0;
						riderBikeAnims.musicSfx.PlayButtonGo();
					}
				}
				else if (IsInside(clickX, mouseY, Screen.width - (250 * scaleFactorX), Screen.height - (128 * scaleFactorX), 250 * scaleFactorX, 128 * scaleFactorX))
				{
					if (goButtonDown == 0)
					{
						goButtonDown = 1;
						buttonDownTime = 0;
						riderBikeAnims.musicSfx.PlayButtonGo();
					}
				}
				else
				{
					startMouseX = Input.mousePosition.x;
					startMouseY = Input.mousePosition.y;
					isScrolling = true;
					startScrollY = mouseY;
					currentScrollOffsetY = scrollOffsetY;
				}
			}
			if (Input.GetMouseButtonUp(0))
			{
				mouseY = Screen.height - Input.mousePosition.y;
				mouseX = Input.mousePosition.x;
				clickX = Input.mousePosition.x;
				clickY = Input.mousePosition.y;
				// Releases at or above panelStartY end the drag with no tap test and no snap.
				if (isScrolling && mouseY > panelStartY)
				{
					// Less than 20 scaled pixels of travel counts as a tap; anything more counts
					// as a swipe.
					if (DistanceFrom(startMouseX, Input.mousePosition.x, startMouseY, Input.mousePosition.y) < 20 * scaleFactorX)
					{
						print("-->CLICKED NOT SWIPED: instantSlideUp[" + instantSlideUp + "] instantSlideDown[" + instantSlideDown + "]");
						// Taps select nothing while either slide is still running.
						if (!instantSlideUp && !instantSlideDown)
						{
							// Each panel's hit rect runs from x 90 to 540 scaled pixels and is one
							// panelH tall, at the y the panel is drawn. Example at 1024 wide with
							// scroll 0: stunt 2 spans y 257 to 342. The tests are independent ifs,
							// so a tap on a shared edge runs two blocks and the later one wins.
							if (IsInside(clickX, mouseY, 90 * scaleFactorX, panelStartY + scrollOffsetY, 450 * scaleFactorX, panelH))
							{
								print("->CLICKED ON NOVICE STUNT 01");
								currentStunt = 1;
								PlayerPrefs.SetInt("currentStunt", currentStunt);
								nearest = 1;
								CheckInstantSlide();
								riderBikeAnims.musicSfx.PlayButtonSelect();
							}
							if (IsInside(clickX, mouseY, 90 * scaleFactorX, panelStartY + panelH * 1 + scrollOffsetY, 450 * scaleFactorX, panelH))
							{
								print("->CLICKED ON NOVICE STUNT 02");
								currentStunt = 2;
								PlayerPrefs.SetInt("currentStunt", currentStunt);
								nearest = 2;
								CheckInstantSlide();
								riderBikeAnims.musicSfx.PlayButtonSelect();
							}
							if (IsInside(clickX, mouseY, 90 * scaleFactorX, panelStartY + panelH * 2 + scrollOffsetY, 450 * scaleFactorX, panelH))
							{
								print("->CLICKED ON NOVICE STUNT 03");
								currentStunt = 3;
								PlayerPrefs.SetInt("currentStunt", currentStunt);
								nearest = 3;
								CheckInstantSlide();
								riderBikeAnims.musicSfx.PlayButtonSelect();
							}
							if (IsInside(clickX, mouseY, 90 * scaleFactorX, panelStartY + panelH * 3 + scrollOffsetY, 450 * scaleFactorX, panelH))
							{
								print("->CLICKED ON NOVICE STUNT 04");
								currentStunt = 4;
								PlayerPrefs.SetInt("currentStunt", currentStunt);
								nearest = 4;
								CheckInstantSlide();
								riderBikeAnims.musicSfx.PlayButtonSelect();
							}
							if (IsInside(clickX, mouseY, 90 * scaleFactorX, panelStartY + panelH * 4 + scrollOffsetY, 450 * scaleFactorX, panelH))
							{
								print("->CLICKED ON NOVICE STUNT 05");
								currentStunt = 5;
								PlayerPrefs.SetInt("currentStunt", currentStunt);
								nearest = 5;
								CheckInstantSlide();
								riderBikeAnims.musicSfx.PlayButtonSelect();
							}
							// From stunt 6 on, a tapped locked panel still slides to the marker
							// through nearest, while currentStunt and the saved key keep their old
							// values; stunts 1 to 5 above are stored with no lock check.
							if (IsInside(clickX, mouseY, 90 * scaleFactorX, panelStartY + licenseH * 1 + scrollOffsetY, 450 * scaleFactorX, panelH))
							{
								print("->CLICKED ON AMATUER STUNT 06");
								if (sD.stuntData.stunt[6].locked == 0)
								{
									currentStunt = 6;
									PlayerPrefs.SetInt("currentStunt", currentStunt);
								}
								nearest = 6;
								CheckInstantSlide();
								riderBikeAnims.musicSfx.PlayButtonSelect();
							}
							if (IsInside(clickX, mouseY, 90 * scaleFactorX, panelStartY + licenseH * 1 + panelH * 1 + scrollOffsetY, 450 * scaleFactorX, panelH))
							{
								print("->CLICKED ON AMATUER STUNT 07");
								if (sD.stuntData.stunt[7].locked == 0)
								{
									currentStunt = 7;
									PlayerPrefs.SetInt("currentStunt", currentStunt);
								}
								nearest = 7;
								CheckInstantSlide();
								riderBikeAnims.musicSfx.PlayButtonSelect();
							}
							if (IsInside(clickX, mouseY, 90 * scaleFactorX, panelStartY + licenseH * 1 + panelH * 2 + scrollOffsetY, 450 * scaleFactorX, panelH))
							{
								print("->CLICKED ON AMATUER STUNT 08");
								if (sD.stuntData.stunt[8].locked == 0)
								{
									currentStunt = 8;
									PlayerPrefs.SetInt("currentStunt", currentStunt);
								}
								nearest = 8;
								CheckInstantSlide();
								riderBikeAnims.musicSfx.PlayButtonSelect();
							}
							if (IsInside(clickX, mouseY, 90 * scaleFactorX, panelStartY + licenseH * 1 + panelH * 3 + scrollOffsetY, 450 * scaleFactorX, panelH))
							{
								print("->CLICKED ON AMATUER STUNT 09");
								if (sD.stuntData.stunt[9].locked == 0)
								{
									currentStunt = 9;
									PlayerPrefs.SetInt("currentStunt", currentStunt);
								}
								nearest = 9;
								CheckInstantSlide();
								riderBikeAnims.musicSfx.PlayButtonSelect();
							}
							if (IsInside(clickX, mouseY, 90 * scaleFactorX, panelStartY + licenseH * 1 + panelH * 4 + scrollOffsetY, 450 * scaleFactorX, panelH))
							{
								print("->CLICKED ON AMATUER STUNT 10");
								if (sD.stuntData.stunt[10].locked == 0)
								{
									currentStunt = 10;
									PlayerPrefs.SetInt("currentStunt", currentStunt);
								}
								nearest = 10;
								CheckInstantSlide();
								riderBikeAnims.musicSfx.PlayButtonSelect();
							}
							// Rows for stunts 11 to 20 follow the same pattern, with licenseH*2
							// and licenseH*3 as the group tops.
							if (IsInside(clickX, mouseY, 90 * scaleFactorX, panelStartY + licenseH * 2 + scrollOffsetY, 450 * scaleFactorX, panelH))
							{
								print("->CLICKED ON PROFESSIONAL STUNT 11");
								if (sD.stuntData.stunt[11].locked == 0)
								{
									currentStunt = 11;
									PlayerPrefs.SetInt("currentStunt", currentStunt);
								}
								nearest = 11;
								CheckInstantSlide();
								riderBikeAnims.musicSfx.PlayButtonSelect();
							}
							if (IsInside(clickX, mouseY, 90 * scaleFactorX, panelStartY + licenseH * 2 + panelH * 1 + scrollOffsetY, 450 * scaleFactorX, panelH))
							{
								print("->CLICKED ON PROFESSIONAL STUNT 12");
								if (sD.stuntData.stunt[12].locked == 0)
								{
									currentStunt = 12;
									PlayerPrefs.SetInt("currentStunt", currentStunt);
								}
								nearest = 12;
								CheckInstantSlide();
								riderBikeAnims.musicSfx.PlayButtonSelect();
							}
							if (IsInside(clickX, mouseY, 90 * scaleFactorX, panelStartY + licenseH * 2 + panelH * 2 + scrollOffsetY, 450 * scaleFactorX, panelH))
							{
								print("->CLICKED ON PROFESSIONAL STUNT 13");
								if (sD.stuntData.stunt[13].locked == 0)
								{
									currentStunt = 13;
									PlayerPrefs.SetInt("currentStunt", currentStunt);
								}
								nearest = 13;
								CheckInstantSlide();
								riderBikeAnims.musicSfx.PlayButtonSelect();
							}
							if (IsInside(clickX, mouseY, 90 * scaleFactorX, panelStartY + licenseH * 2 + panelH * 3 + scrollOffsetY, 450 * scaleFactorX, panelH))
							{
								print("->CLICKED ON PROFESSIONAL STUNT 14");
								if (sD.stuntData.stunt[14].locked == 0)
								{
									currentStunt = 14;
									PlayerPrefs.SetInt("currentStunt", currentStunt);
								}
								nearest = 14;
								CheckInstantSlide();
								riderBikeAnims.musicSfx.PlayButtonSelect();
							}
							if (IsInside(clickX, mouseY, 90 * scaleFactorX, panelStartY + licenseH * 2 + panelH * 4 + scrollOffsetY, 450 * scaleFactorX, panelH))
							{
								print("->CLICKED ON PROFESSIONAL STUNT 15");
								if (sD.stuntData.stunt[15].locked == 0)
								{
									currentStunt = 15;
									PlayerPrefs.SetInt("currentStunt", currentStunt);
								}
								nearest = 15;
								CheckInstantSlide();
								riderBikeAnims.musicSfx.PlayButtonSelect();
							}
							if (IsInside(clickX, mouseY, 90 * scaleFactorX, panelStartY + licenseH * 3 + scrollOffsetY, 450 * scaleFactorX, panelH))
							{
								print("->CLICKED ON ADVANCED STUNT 16");
								if (sD.stuntData.stunt[16].locked == 0)
								{
									currentStunt = 16;
									PlayerPrefs.SetInt("currentStunt", currentStunt);
								}
								nearest = 16;
								CheckInstantSlide();
								riderBikeAnims.musicSfx.PlayButtonSelect();
							}
							if (IsInside(clickX, mouseY, 90 * scaleFactorX, panelStartY + licenseH * 3 + panelH * 1 + scrollOffsetY, 450 * scaleFactorX, panelH))
							{
								print("->CLICKED ON ADVANCED STUNT 17");
								if (sD.stuntData.stunt[17].locked == 0)
								{
									currentStunt = 17;
									PlayerPrefs.SetInt("currentStunt", currentStunt);
								}
								nearest = 17;
								CheckInstantSlide();
								riderBikeAnims.musicSfx.PlayButtonSelect();
							}
							if (IsInside(clickX, mouseY, 90 * scaleFactorX, panelStartY + licenseH * 3 + panelH * 2 + scrollOffsetY, 450 * scaleFactorX, panelH))
							{
								print("->CLICKED ON ADVANCED STUNT 18");
								if (sD.stuntData.stunt[18].locked == 0)
								{
									currentStunt = 18;
									PlayerPrefs.SetInt("currentStunt", currentStunt);
								}
								nearest = 18;
								CheckInstantSlide();
								riderBikeAnims.musicSfx.PlayButtonSelect();
							}
							if (IsInside(clickX, mouseY, 90 * scaleFactorX, panelStartY + licenseH * 3 + panelH * 3 + scrollOffsetY, 450 * scaleFactorX, panelH))
							{
								print("->CLICKED ON ADVANCED STUNT 19");
								if (sD.stuntData.stunt[19].locked == 0)
								{
									currentStunt = 19;
									PlayerPrefs.SetInt("currentStunt", currentStunt);
								}
								nearest = 19;
								CheckInstantSlide();
								riderBikeAnims.musicSfx.PlayButtonSelect();
							}
							if (IsInside(clickX, mouseY, 90 * scaleFactorX, panelStartY + licenseH * 3 + panelH * 4 + scrollOffsetY, 450 * scaleFactorX, panelH))
							{
								print("->CLICKED ON ADVANCED STUNT 20");
								if (sD.stuntData.stunt[20].locked == 0)
								{
									currentStunt = 20;
									PlayerPrefs.SetInt("currentStunt", currentStunt);
								}
								nearest = 20;
								CheckInstantSlide();
								riderBikeAnims.musicSfx.PlayButtonSelect();
							}
						}
					}
					else
					{
						// Swipe release: snap to the panel CheckForNearestPanel last chose during
						// the drag; if it never ran, nearest still holds the previous target.
						CheckInstantSlide();
					}
				}
				isScrolling = false;
			}
			if (isScrolling)
			{
				mouseY = Screen.height - Input.mousePosition.y;
				lastMouseY = mouseY;
				// The offset follows the pointer one-to-one: moving 50 pixels up from the press
				// makes scrollAmountY 50 and the offset 50 lower than at the press, so the list
				// moves up with the pointer.
				scrollAmountY = startScrollY - (Screen.height - Input.mousePosition.y);
				scrollOffsetY = currentScrollOffsetY - scrollAmountY;
				// Keeps the list between its top (0) and the point where the last group's top
				// reaches panelStartY (-3*licenseH).
				if (scrollOffsetY > 0)
				{
					scrollOffsetY = 0;
				}
				else if (scrollOffsetY < 0 - licenseH * 3)
				{
					scrollOffsetY = 0 - licenseH * 3;
				}
				// Once travel passes the tap threshold, the selection follows whichever panel is
				// on the marker every frame, writing PlayerPrefs as it goes.
				if (DistanceFrom(startMouseX, Input.mousePosition.x, startMouseY, Input.mousePosition.y) > 20 * scaleFactorX)
				{
					CheckForNearestPanel();
				}
			}
			float speed;
			// Eased slide measured per frame, not per second: each frame covers 10% of the
			// remaining gap, but at least 5 reference pixels, and then lands exactly on the
			// target. Example at scale 1 with 200 pixels to go: it moves 20, then 18, and so on
			// until the steps bottom out at 5.
			if (instantSlideUp)
			{
				if (scrollOffsetY > targetScrollOffsetY)
				{
					speed = Mathf.Abs(scrollOffsetY - targetScrollOffsetY) * 0.1f;
					if (speed < 5)
					{
						speed = 5;
					}
					scrollOffsetY -= speed * scaleFactorX;
					if (scrollOffsetY <= targetScrollOffsetY)
					{
						scrollOffsetY = targetScrollOffsetY;
						instantSlideUp = false;
					}
				}
				else if (scrollOffsetY == targetScrollOffsetY)
				{
					instantSlideUp = false;
				}
			}
			float speed2;
			// Mirror of the upward slide, for a target above the current offset, which moves the
			// list back toward its first panels.
			if (instantSlideDown)
			{
				if (scrollOffsetY < targetScrollOffsetY)
				{
					speed2 = Mathf.Abs(targetScrollOffsetY - scrollOffsetY) * 0.1f;
					if (speed2 < 5)
					{
						speed2 = 5;
					}
					scrollOffsetY += speed2 * scaleFactorX;
					if (scrollOffsetY >= targetScrollOffsetY)
					{
						scrollOffsetY = targetScrollOffsetY;
						instantSlideDown = false;
					}
				}
				else if (scrollOffsetY == targetScrollOffsetY)
				{
					instantSlideDown = false;
				}
			}
		}
	}

	/// <summary>
	/// Draws back to front, since later IMGUI calls paint on top: background and flags, then the
	/// group strips and panels that move with scrollOffsetY, the selected stunt's details, the
	/// logo, the buttons, and the fades last. It also fills panelScreenY and panelMarkerMidY, so
	/// Update's nearest-panel test always uses the positions from the previous pass.
	/// </summary>
	public virtual void OnGUI()
	{
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), camOverlayImage, ScaleMode.StretchToFill);
		GUI.DrawTexture(new Rect(0, 0, 1024 * scaleFactorX, 476 * scaleFactorY), topFlagImage, ScaleMode.StretchToFill);
		GUI.DrawTexture(new Rect(0, Screen.height - 264 * scaleFactorY, 1024 * scaleFactorX, 264 * scaleFactorY), botFlagImage, ScaleMode.StretchToFill);
		// The strips are each licenseH tall and stacked, so group g starts at panelStartY +
		// g*licenseH, plus the scroll.
		GUI.DrawTexture(new Rect(0, scrollOffsetY + panelStartY, 78 * scaleFactorX, licenseH), licenseNoviceImage, ScaleMode.StretchToFill);
		GUI.DrawTexture(new Rect(0, scrollOffsetY + panelStartY + licenseH * 1, 78 * scaleFactorX, licenseH), licenseAmateurImage, ScaleMode.StretchToFill);
		GUI.DrawTexture(new Rect(0, scrollOffsetY + panelStartY + licenseH * 2, 78 * scaleFactorX, licenseH), licenseAdvancedImage, ScaleMode.StretchToFill);
		GUI.DrawTexture(new Rect(0, scrollOffsetY + panelStartY + licenseH * 3, 78 * scaleFactorX, licenseH), licenseProfessionalImage, ScaleMode.StretchToFill);
		GUI.DrawTexture(new Rect(0, scrollOffsetY + panelStartY + licenseH * 4, 59.5f * scaleFactorX, 59.5f * scaleFactorX), licenseEndcapImage, ScaleMode.StretchToFill);
		// Centre of the third row (rows 0 to 4 counted from panelStartY), the row panelPositionsY
		// is built to align with.
		panelMarkerMidY = panelStartY + panelH * 2 + panelH / 2;
		// offsetY is an int, so each accumulation truncates to whole pixels; a row can sit up to
		// one pixel per preceding row short of its exact multiple of panelH.
		int offsetY;
		offsetY = 0;
		Texture currentPanelImage;
		currentPanelImage = panelNoviceImage;
		int i;
		for (i = 0; i < 20; i++)
		{
			// Loop index i draws stunt i + 1. Rows 0, 5, 10 and 15 start a group at a multiple of
			// licenseH, and every other row adds panelH to the one before.
			if (i == 5)
			{
				offsetY = (int)licenseH;
			}
			else if (i == 10)
			{
				offsetY = (int)(licenseH * 2);
			}
			else if (i == 15)
			{
				offsetY = (int)(licenseH * 3);
			}
			else if (i > 0)
			{
				offsetY = (int)(offsetY + panelH);
			}
			// currentPanelImage starts as the Novice image and is switched at each group boundary,
			// so rows 0 to 4 keep the starting image.
			if (i > 4 && i <= 9)
			{
				currentPanelImage = panelAmateurImage;
			}
			if (i > 9 && i <= 14)
			{
				currentPanelImage = panelAdvancedImage;
			}
			if (i > 14 && i <= 19)
			{
				currentPanelImage = panelProfessionalImage;
			}
			// Centre y of this panel as drawn, saved for CheckForNearestPanel.
			panelScreenY[i + 1] = offsetY + scrollOffsetY + panelStartY + panelH / 2;
			// An unlocked panel shows the highlight image if it is the current stunt, drawn 7
			// scaled pixels lower, and otherwise its group's image; a locked panel shows
			// panelMarkerImage.
			if (sD.stuntData.stunt[i + 1].locked == 0)
			{
				if (currentStunt == i + 1)
				{
					GUI.DrawTexture(new Rect(78 * scaleFactorX, offsetY + scrollOffsetY + panelStartY + 7 * scaleFactorX, 450 * scaleFactorX, panelH), panelHiImage, ScaleMode.StretchToFill);
				}
				else
				{
					GUI.DrawTexture(new Rect(78 * scaleFactorX, offsetY + scrollOffsetY + panelStartY, 450 * scaleFactorX, panelH), currentPanelImage, ScaleMode.StretchToFill);
				}
			}
			else
			{
				GUI.DrawTexture(new Rect(78 * scaleFactorX, offsetY + scrollOffsetY + panelStartY, 450 * scaleFactorX, panelH), panelMarkerImage, ScaleMode.StretchToFill);
			}
			// Number, name and stars overlays are drawn for locked panels too; the stars image is
			// picked by the stunt's stars count.
			GUI.DrawTexture(new Rect(78 * scaleFactorX, offsetY + scrollOffsetY + panelStartY, 156.5f * scaleFactorX, panelH), stuntNumImage[i + 1], ScaleMode.StretchToFill);
			GUI.DrawTexture(new Rect(78 * scaleFactorX + 30 * scaleFactorX, offsetY + scrollOffsetY + panelStartY, 390 * scaleFactorX, panelH), stuntNameImage[i + 1], ScaleMode.StretchToFill);
			GUI.DrawTexture(new Rect(78 * scaleFactorX + 400 * scaleFactorX, offsetY + scrollOffsetY + panelStartY, 78 * scaleFactorX, 75 * scaleFactorX), starsImage[sD.stuntData.stunt[i + 1].stars], ScaleMode.StretchToFill);
		}
		// Gesture icons for the selected stunt: numTricks 1 to 3 draws that many icons, gestS +
		// gapW apart, with 1-based trick values; any other count draws none.
		if (sD.stuntData.stunt[currentStunt].numTricks == 1)
		{
			GUI.DrawTexture(new Rect(startX1, startY1, gestS, gestS), gestureTypeImage[sD.stuntData.stunt[currentStunt].trick1 - 1], ScaleMode.StretchToFill);
		}
		if (sD.stuntData.stunt[currentStunt].numTricks == 2)
		{
			GUI.DrawTexture(new Rect(startX1, startY1, gestS, gestS), gestureTypeImage[sD.stuntData.stunt[currentStunt].trick1 - 1], ScaleMode.StretchToFill);
			startX2 = startX1 + gestS * 1 + gapW * 1;
			GUI.DrawTexture(new Rect(startX2, startY1, gestS, gestS), gestureTypeImage[sD.stuntData.stunt[currentStunt].trick2 - 1], ScaleMode.StretchToFill);
		}
		if (sD.stuntData.stunt[currentStunt].numTricks == 3)
		{
			GUI.DrawTexture(new Rect(startX1, startY1, gestS, gestS), gestureTypeImage[sD.stuntData.stunt[currentStunt].trick1 - 1], ScaleMode.StretchToFill);
			startX2 = startX1 + gestS * 1 + gapW * 1;
			GUI.DrawTexture(new Rect(startX2, startY1, gestS, gestS), gestureTypeImage[sD.stuntData.stunt[currentStunt].trick2 - 1], ScaleMode.StretchToFill);
			startX3 = startX1 + gestS * 2 + gapW * 2;
			GUI.DrawTexture(new Rect(startX3, startY1, gestS, gestS), gestureTypeImage[sD.stuntData.stunt[currentStunt].trick3 - 1], ScaleMode.StretchToFill);
		}
		// Personal-best box under the icons, with bestScore shown to one decimal place by the "F1"
		// format.
		GUI.DrawTexture(new Rect(startX1 + 25 * scaleFactorX, startY1 + gestS + 10 * scaleFactorX, 220.5f * scaleFactorX, 61 * scaleFactorX), pbBgImage, ScaleMode.StretchToFill);
		string bestVal;
		bestVal = sD.stuntData.stunt[currentStunt].bestScore.ToString("F1");
		GUI.Label(new Rect(startX1 + 110 * scaleFactorX, startY1 + gestS + 20 * scaleFactorX + 10 * scaleFactorX, 40 * scaleFactorX, 200 * scaleFactorX), bestVal, bigFont);
		// Drawn after the panels and exactly panelStartY tall, so it hides panels scrolled above
		// the top of the list.
		GUI.DrawTexture(new Rect(0, 0, 780.5f * scaleFactorX, 172 * scaleFactorX), mxsLogoImage, ScaleMode.StretchToFill);
		// The highlighted image shows while a hold timer is running; the rects match the hit areas
		// Update tests.
		if (homeButtonDown == 1)
		{
			GUI.DrawTexture(new Rect(Screen.width - (175 * scaleFactorX), 0, 175 * scaleFactorX, 90 * scaleFactorX), homeHiImage, ScaleMode.StretchToFill);
		}
		else
		{
			GUI.DrawTexture(new Rect(Screen.width - (175 * scaleFactorX), 0, 175 * scaleFactorX, 90 * scaleFactorX), homeLoImage, ScaleMode.StretchToFill);
		}
		if (goButtonDown == 1)
		{
			GUI.DrawTexture(new Rect(Screen.width - (250 * scaleFactorX), Screen.height - (128 * scaleFactorX), 250 * scaleFactorX, 128 * scaleFactorX), goHiImage, ScaleMode.StretchToFill);
		}
		else
		{
			GUI.DrawTexture(new Rect(Screen.width - (250 * scaleFactorX), Screen.height - (128 * scaleFactorX), 250 * scaleFactorX, 128 * scaleFactorX), goLoImage, ScaleMode.StretchToFill);
		}
		// The fades come last, so the blackout covers everything drawn before it.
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
