/*
 * Shows a settings screen with a logo, a title and a MAIN MENU button, framed by black fades. On
 * start a full-screen black overlay fades out. Pressing the button starts a fade back to black,
 * after which a loading caption is drawn and the MainMenu scene is loaded. OnGUI drives both fades
 * on each GUI pass, and they share alphaLevel and elapsedTime.
 */
using UnityEngine;

[System.Serializable]
public class SettingsScript : MonoBehaviour
{
	public Texture testButtonImage;
	public Texture darkOvarlayImage;
	public Texture mxsLogoImage;
	public Texture titleImage;
	 
	float mouseX, mouseY;
	float clickX, clickY;
	
	float scaleFactorX;
	float scaleFactorY;
	
	bool screenInFlag;
	public Texture blackout;
	public Texture loadingText;
	bool switchingScene;
	int sceneToSwitchTo;
	int count;
	float elapsedTime;
	float gameElapsedTime;
	float alphaLevel;
	
	public virtual void Start() 
	{
		scaleFactorX = Screen.width/1024.0f;
		scaleFactorY = Screen.height/768.0f;
		screenInFlag = true;
		alphaLevel = 1.0f;	
		count = 0; 	
		elapsedTime = 0;
		switchingScene = false;
	}
	
	/// <summary>
	/// Inclusive point-in-rectangle test. With x 10 and w 20, xpos 30 is inside and 30.5 is not.
	/// </summary>
	public virtual bool IsInside(float xpos, float ypos, float x, float y, float w, float h) 
	{
		return xpos >= x && xpos <= x+w && ypos >= y && ypos <= y+h;
	}
	
	
		
	public virtual void Update() 
	{
		
		// Clicks are recorded only after the fade-in finishes. mouseY is flipped to GUI
		// coordinates, where y grows downward.
		if (screenInFlag == false)
		{
			if (Input.GetMouseButtonDown(0))
	   		{
				mouseY = Screen.height - Input.mousePosition.y;
				mouseX = Input.mousePosition.x;
				clickX = Input.mousePosition.x;
	        	clickY = Input.mousePosition.y;
	   		 }
		}
     	
	 
	}
	
	public virtual void screenIn() {
		GUI.color = new Color(1, 1, 1, alphaLevel);
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), blackout);
		GUI.color = new Color(1, 1, 1, 1);
		
		elapsedTime = elapsedTime + Time.deltaTime;
		// Roughly every 0.042 seconds alpha drops by 1/24, so the fade-in takes about 24 steps,
		// near one second, and alpha is then clamped at 0.
		if (elapsedTime > 0.042f)
		{
			elapsedTime = 0;
			alphaLevel -= 0.041666668f;
		}
		
		if (alphaLevel <= .0f)
		{
			screenInFlag = false;
			alphaLevel = 0;
		}
	}	
	
	// the case of having only 1 screen OUT effect, otherwise, we can reuse the IN above in each case instead
	public virtual void screenOut() 
	{
		GUI.color = new Color(1, 1, 1, alphaLevel);
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), blackout);
		GUI.color = new Color(1, 1, 1, 1);
		
		// The caption keeps its 386.5x58 aspect because both sides scale by scaleFactorX. It
		// appears, and scene code 10 loads MainMenu, only after count passes 24 steps.
		if (count > 24) GUI.DrawTexture(new Rect(Screen.width/2-193.25f*scaleFactorX,Screen.height/2-29*scaleFactorX, 386.5f*scaleFactorX,58*scaleFactorX), loadingText);
		
		if (count > 24)
		{
			if (sceneToSwitchTo == 10) Application.LoadLevel("MainMenu");	
		}
		
		elapsedTime = elapsedTime + Time.deltaTime;
		if (elapsedTime > 0.042f)
		{
			count++;
			
			elapsedTime = 0;
			alphaLevel += 0.041666668f;
		}
	}


	
	public virtual void OnGUI() 
	{
		
		
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), darkOvarlayImage);
	
		GUI.DrawTexture(new Rect(Screen.width/2-780.5f*scaleFactorX/2, 70*scaleFactorY, 780.5f*scaleFactorX, 172*scaleFactorX), mxsLogoImage);	
		
		GUI.DrawTexture(new Rect(Screen.width/2-512*scaleFactorX/2, Screen.height/2-64*scaleFactorY, 512*scaleFactorX, 128*scaleFactorX), titleImage);
				
		
		if(GUI.Button(new Rect(20*scaleFactorX, 20*scaleFactorX, 120*scaleFactorX, 80*scaleFactorX), "MAIN MENU")) 
		{
			// Keeps the first chosen scene if the button is pressed again during the fade-out.
			if (switchingScene == false)
			{
				sceneToSwitchTo = 10;
				switchingScene = true;
			}
		}
		
		// screen in/out effect
		if (screenInFlag == true) screenIn();
		if (switchingScene == true) screenOut();
	}
}
