/*
 * Shows a splash image matched to the screen width, fades a black layer over it, then loads a menu
 * scene. Start writes first-run defaults to PlayerPrefs and sets switchingScene so the fade begins
 * at once. On each GUI pass, OnGUI draws the splash and calls screenOut, which advances count and
 * alpha on a timer and loads the next scene once count passes 24.
 */
using UnityEngine;

[System.Serializable]
public class GUITitleScript : MonoBehaviour
{	


	public Texture loadingText;
	
	public Texture splashTexture480x320;
	
	public Texture splashTexture960x640;

	public Texture splashTexture1136x640;

	public Texture splashTexture1334x750;
	
	public Texture splashTexture1024x768;
	
	public Texture splashTexture2048x1536;

	public Texture blackout;

	public bool switchingScene = false;

	public int count = 0;

	public bool screenInFlag = false;

	public float elapsedTime = 0.0f;

	public float alphaLevel = 0.0f;

	public float scaleFactorX = 0f;

	public float scaleFactorY = 0f;

	public int hasAlreadyCompletedFTUE = 0;

	public int firstTimein = 0;

	
	public virtual void Start(){
		
		screenInFlag = false;
	
		count = 0;

		elapsedTime = 0.0f;
		
		scaleFactorX = Screen.width /  1024.0F;

		scaleFactorY = Screen.height /  768.0F;	

		switchingScene = true;

		// GetInt gives 0 for a missing key, so on a first launch this flag is stored,
		// CompletedFTUI is set to 0, and music and sound effects are turned on.
		firstTimein = PlayerPrefs.GetInt("01firstTimein20150608");

		if(firstTimein == 0){
			
			PlayerPrefs.SetInt("01firstTimein20150608", 1);
			
			PlayerPrefs.SetInt("CompletedFTUI", 0);

			PlayerPrefs.SetInt("musicStatus", 1);
			
			PlayerPrefs.SetInt("sfxStatus", 1);
			
		}
		else
		{
			hasAlreadyCompletedFTUE = PlayerPrefs.GetInt("CompletedFTUI");
			
			// While CompletedFTUI is still 0, music and effects are switched back on at every
			// launch.
			if(hasAlreadyCompletedFTUE == 0){
				
				PlayerPrefs.SetInt("musicStatus", 1);
				
				PlayerPrefs.SetInt("sfxStatus", 1);
				
			}
		}
		
	}
	
	public virtual void Update(){

	}
	
	public virtual void screenIn(){
			
		
		
	}
	
	public virtual void screenOut(){
		
		
		GUI.color = new Color(1, 1, 1, alphaLevel);
		
		GUI.DrawTexture(new Rect( 0, 0 ,Screen.width,Screen.height),blackout);



		
		GUI.color = new Color(1, 1, 1, 1);
		
		if(count > 24){
			
			// The loading text is centred and sized from the width factor only.
			GUI.DrawTexture(new Rect(Screen.width / 2 - 193.25f * scaleFactorX ,Screen.height / 2 - 29 * scaleFactorX,386.5f * scaleFactorX,58 * scaleFactorX), loadingText);

			// qualityLevel 0 picks MainMenu; any other value picks InterimMainMenuLite.
			if(PlayerPrefs.GetInt("qualityLevel") == 0)
				Application.LoadLevel("MainMenu");
			else
				Application.LoadLevel("InterimMainMenuLite");
		}

		elapsedTime += Time.deltaTime;

		// Each tick needs more than 0.042 s and resets the timer, dropping the overshoot, so count
		// 25 takes at least 1.05 s. alpha gains 0.875/21 ≈ 0.042 per tick, reaching 0.875 after 21
		// ticks and about 1.04 by tick 25.
		if(elapsedTime > 0.042f){
			
			count = count + 1;
			
			elapsedTime = 0.0f;
			
			alphaLevel = alphaLevel + (0.875f / 21f);  
			
		}
		
		
	}


	public virtual void OnGUI(){
		

		// Widths are matched exactly; any width not listed uses the 2048x1536 image.
		if(Screen.width == 480)
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), splashTexture480x320);
		else if(Screen.width == 960)
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), splashTexture960x640);
		else if(Screen.width == 1136 ){
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), splashTexture1136x640);
		}
		else if(Screen.width == 1334 )
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), splashTexture1334x750);
		else if(Screen.width == 1024)
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), splashTexture1024x768);
		else
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), splashTexture2048x1536);
		
		
		if(switchingScene)
			screenOut();
		
		
	}
}
