/*
 * Shows a swipeable carousel of three world pages and tracks which one is current. A mouse drag
 * moves the pages with the finger. A drag past swipeMax slides one full page to the neighbouring
 * world, and a shorter drag slides back to rest. Update turns input into one of four slide flags
 * and animates buttonSlideOffset until the slide ends. It then resets the offset and drag and
 * rotates the three page textures through SetWorldButtons. OnGUI draws five page slots from the
 * same offset and drag.
 */
using UnityEngine;

[System.Serializable]
public class PageSelectScreen : MonoBehaviour
{
	/// <summary>
	/// Ratios of the screen size to a 1024x768 layout. Start multiplies the inspector sizes and
	/// speeds by them once, so those fields hold screen pixels afterwards.
	/// </summary>
	float scaleFactorX;
	float scaleFactorY;
	
	public int mouseX, mouseY;
	public int clickX, clickY;
	
	public float scrollX, scrollY;
	public float scrollSpeed;
	
	// textures for the title pictures
	Texture world1Texture; 
	Texture world2Texture;
	Texture world3Texture;
	public Texture fadeBlackTexture;
	public Texture stuntBgTexture;
	public Texture stunt1Texture;
	public Texture stunt2Texture;
	public Texture stunt3Texture;
	public Texture[] stuntBarTexture;
	
	// current world
	public int currentWorld;
	/// <summary>
	/// Horizontal drag in pixels, found as start x minus current x, so it is positive when the
	/// finger moves left. It stays frozen while an automatic slide runs and is cleared to 0 when
	/// that slide ends.
	/// </summary>
	public float distanceSwiped;
	public float slideSpeed;
	public float startSwipe;
	public bool isSwiping;
	/// <summary>
	/// Extra shift added on top of the drag during an automatic slide. It is set to 0 when each
	/// slide begins and again when it finishes.
	/// </summary>
	public float buttonSlideOffset;
	public float swipeMax;
	/// <summary>
	/// The left and right flags advance to the neighbouring world, and the back flags return an
	/// unfinished drag to rest. Each flag drives one animation block in Update.
	/// </summary>
	public bool shiftLeftFlag;
	public bool shiftRightFlag;
	public bool shiftBackLeftFlag;
	public bool shiftBackRightFlag;
	
	public int startMouseX, startMouseY;
	public int endMouseX, endMouseY;
	
	public float screenBgW;
	public float screenBgH;
	
	public float stuntBarW;
	public float stuntBarH;
	
	float stuntBgYPos;
	
	public float panelGapW;
	
	bool isSlidingHorizontal;
		
	public virtual void Start() 
	{
		// At 2048x1536 both ratios are 2.0, which doubles slideSpeed, swipeMax, panelGapW and the
		// page size.
		scaleFactorX = Screen.width/1024.0f;
		scaleFactorY = Screen.height/768.0f;
		
		slideSpeed = slideSpeed * scaleFactorX;
		swipeMax = swipeMax * scaleFactorX;
		
		panelGapW = panelGapW * scaleFactorX;
		
		currentWorld = 1;
		// Same assignment SetWorldButtons makes for world 1, so the first frame shows
		// stunt1Texture in the centre.
		world1Texture = stunt3Texture;
		world2Texture = stunt1Texture;
		world3Texture = stunt2Texture;
		
		screenBgW = screenBgW * scaleFactorX;
		screenBgH = screenBgH * scaleFactorY;
		
		// Screen.height / 2 is integer division before the float subtraction, so on an odd height
		// the page sits half a pixel higher.
		stuntBgYPos = Screen.height / 2 - (screenBgH / 2);		
	}
	
	
	// assigns the textures to the respective pages
	public virtual void SetWorldButtons () 
	{
		// Rotates the textures so the centre slot (world2Texture) shows stunt texture number
		// currentWorld, world1Texture the previous one and world3Texture the next, wrapping within
		// 1..3. Any other currentWorld leaves them unchanged.
		if (currentWorld == 1)
		{
			world1Texture = stunt3Texture;
			world2Texture = stunt1Texture;
			world3Texture = stunt2Texture;
		}
		else if (currentWorld == 2)
		{
			world1Texture = stunt1Texture;
			world2Texture = stunt2Texture;
			world3Texture = stunt3Texture;
		}
		else if (currentWorld == 3) 
		{
			world1Texture = stunt2Texture;
			world2Texture = stunt3Texture;
			world3Texture = stunt1Texture;
		}
	}
	
	public virtual void Update() 
	{
		
		// While the button is held, a drag beyond swipeMax in either direction commits to a full
		// slide before release and ends the swipe.
		if (isSwiping == true)	
		{
			distanceSwiped = startSwipe - Input.mousePosition.x;
			if (distanceSwiped > swipeMax) 
			{
                print("continue LEFT to next button");
                if (!shiftRightFlag == true && !shiftLeftFlag == true) 
				{
                    print("LEFT ->");
                    buttonSlideOffset = 0;
                    shiftLeftFlag = true;
                    isSwiping = false;
                }
            }
			else if (distanceSwiped < -swipeMax) 
			{
                print("continue RIGHT to next button");
                if (!shiftRightFlag == true && !shiftLeftFlag == true) 
				{
                    print("RIGHT ->");
                    buttonSlideOffset = 0;
                    shiftRightFlag = true;
                    isSwiping = false;
                }
            }
		}
		
		if (Input.GetMouseButtonDown(0))
   		{
			mouseY = (int)(Screen.height - Input.mousePosition.y);
			mouseX = (int)Input.mousePosition.x;
			clickX = (int)Input.mousePosition.x;
        	clickY = (int)Input.mousePosition.y;
			
			// A new swipe starts only when no forward slide is running.
			if (!shiftRightFlag == true && !shiftLeftFlag == true) 
			{
				startSwipe = Input.mousePosition.x;
				isSwiping = true;
			}
			
			
			startMouseX = (int) Input.mousePosition.x;
			startMouseY = (int) Input.mousePosition.y;
   		}
     
		if (Input.GetMouseButtonUp(0))
		{
			endMouseX = (int) Input.mousePosition.x;
			endMouseY = (int) Input.mousePosition.y;
				
			mouseY = (int)(Screen.height - Input.mousePosition.y);
			mouseX = (int)Input.mousePosition.x;
			clickX = (int)Input.mousePosition.x;
			clickY = (int)Input.mousePosition.y;
			
			// Released before reaching swipeMax, so the pages slide back to rest. A leftward
			// (positive) drag slides back right and a rightward one slides back left. A drag of
			// exactly 0 just ends the swipe.
			if (isSwiping == true) 
			{
				if (distanceSwiped > 0)
				{
					print("NOT ENOUGHT SWIPING, SLIDE BACK to POSITION -> RIGHT!");	
					if (!shiftRightFlag == true && !shiftLeftFlag == true) 
					{
                    print("BACK RIGHT ->");
                    buttonSlideOffset = 0;
                    shiftBackRightFlag = true;
                    isSwiping = false;
                }
				}
				else if (distanceSwiped < 0) 
				{
					print("NOT ENOUGHT SWIPING, SLIDE BACK to POSITION -> LEFT!");	
					if (!shiftRightFlag == true && !shiftLeftFlag == true) 
					{
                    print("BACK LEFT ->");
                    buttonSlideOffset = 0;
                    shiftBackLeftFlag = true;
                    isSwiping = false;
                }
				}
				isSwiping = false;
			}
		}
		
		
		// ---------- GO to next button	
		if (shiftLeftFlag == true) 
		{
			// Ends once the total movement, offset minus the frozen drag, passes one page width
			// plus gap. Example: with width 300, gap 20 and drag 150, the limit is -170, so the
			// pages move 150 + 170 = 320 pixels. Resetting to 0 while rotating the textures makes
			// the jump invisible.
			buttonSlideOffset -= Time.deltaTime * slideSpeed;
			
			if (buttonSlideOffset < -((screenBgW) + panelGapW) + distanceSwiped)
			{
				shiftLeftFlag = false;
				
				buttonSlideOffset = 0;
				
				// *****update pages based on world click here*****
				currentWorld = currentWorld + 1;
				if (currentWorld > 3) currentWorld = 1;
				
				// refresh page textures
				SetWorldButtons();
				
				distanceSwiped = 0;
			}
			
		}
		
		// ----------- go back and slide to the original position
		if (shiftBackLeftFlag == true) 
		{
			// Return speed is a fixed 1200 reference pixels per second, independent of slideSpeed.
			// The slide stops when offset minus drag reaches 0, the rest position.
			buttonSlideOffset -= Time.deltaTime * (1200*scaleFactorX);
			
			if (buttonSlideOffset < distanceSwiped)
			{
				shiftBackLeftFlag = false;
				
				buttonSlideOffset = 0;
				
				distanceSwiped = 0;
			}
			
		}
		// ----------- go back and slide to the original position
		if (shiftBackRightFlag == true) 
		{
			// Mirror of the block above for a leftward drag: the offset grows until it passes the
			// positive drag.
			buttonSlideOffset += Time.deltaTime * (1200*scaleFactorX);
			
			if (buttonSlideOffset > distanceSwiped)
			{
				shiftBackRightFlag = false;
				buttonSlideOffset = 0;
				distanceSwiped = 0;
			}
			
		}
		
		
		// ---------- GO to next button
		if (shiftRightFlag == true) 
		{

			// Mirror of the left shift. After one page width plus gap to the right, the previous
			// world becomes current, wrapping from 1 to 3.
			buttonSlideOffset += Time.deltaTime * slideSpeed;
			
			if (buttonSlideOffset > (0 + (screenBgW) + panelGapW) + distanceSwiped)
			{
				shiftRightFlag = false;
				buttonSlideOffset = 0;
				// *****update pages based on world click here*****
				currentWorld = currentWorld - 1;
				if (currentWorld < 1) currentWorld = 3;
				
				// refresh page textures
				SetWorldButtons();
				distanceSwiped = 0;
			}
			
		}
		
		
		
		
	}
	
	public virtual void OnGUI() 
	{
		// Five pages sit at slots -2..2 around the centre, each one page width plus gap apart. The
		// outer slots repeat world3Texture and world1Texture so a slide never shows an empty edge.
		// Every rect moves by offset minus drag.
		GUI.DrawTexture(new Rect(Screen.width/2-screenBgW*2.5f - panelGapW*2 + buttonSlideOffset - distanceSwiped, stuntBgYPos, screenBgW,screenBgH), world3Texture);
		
		GUI.DrawTexture(new Rect(Screen.width/2-screenBgW*1.5f - panelGapW + buttonSlideOffset - distanceSwiped, stuntBgYPos, screenBgW, screenBgH), world1Texture);
		GUI.DrawTexture(new Rect(Screen.width/2-screenBgW*0.5f  + buttonSlideOffset - distanceSwiped, stuntBgYPos, screenBgW, screenBgH), world2Texture);
		GUI.DrawTexture(new Rect(Screen.width/2+screenBgW*0.5f + panelGapW + buttonSlideOffset - distanceSwiped, stuntBgYPos, screenBgW, screenBgH), world3Texture);
		GUI.DrawTexture(new Rect(Screen.width/2+screenBgW*1.5f + panelGapW*2 + buttonSlideOffset - distanceSwiped, stuntBgYPos, screenBgW, screenBgH), world1Texture);
		
	}
}
