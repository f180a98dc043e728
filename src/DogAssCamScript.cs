/*
 * Draws a camera picture-in-picture box and a bottom overlay while the stunt select screen is
 * shown. Update grows or shrinks camScale by 0.05 per frame, between 0.1 and 1 depending on
 * dogCamOn, and runs a blink timer. OnGUI sizes the box from camScale and centres it in a dogcamW
 * by dogcamH slot offset by gap.
 */
using UnityEngine;

[System.Serializable]
public class DogAssCamScript : MonoBehaviour
{
	
public GamePlayData gpd;
 
	public Texture overlayTopTexture;

	public Texture overlayBotTexture;

	public Texture camTexture;

	public Texture camFrame;
	
	public Texture camBg;

	bool dogCamOn = true;

	

	public float dogcamW;
	
	public float dogcamH;

	public float dogcamF;
	
	public float camScale;

	public float recordW;

	public float recordH;

	float recordX = 0;

	float recordY = 0;

	

	float scaleFactorX;
	
	float scaleFactorY;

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

	float mouseY;
	
	float clickX;

	public float gap;

	int blinkingStatus = 0;

	float elapsedTime = 0;

	public float onTime;

	public float offTime;
	
	
	
	public virtual void Start(){
		
		dogCamOn = true;

		camScale = 1f;
		
		scaleFactorX = Screen.width / 1024.0F;
		scaleFactorY = Screen.height /  768.0F;
		
		// All sizes use the width factor, heights included, so they keep their aspect ratio on any
		// screen shape.
		dogcamW *= scaleFactorX;
		dogcamH *= scaleFactorX;
		dogcamF *= scaleFactorX;
		gap *= scaleFactorX;

		recordW *= scaleFactorX;
		recordH *= scaleFactorX;

	}
	
	public virtual void Update(){

		if(dogCamOn){


			camScale += 0.05F;

			if(camScale >= 1){
				camScale = 1;
			}


			elapsedTime += Time.deltaTime;

			// blinkingStatus stays 0 for onTime seconds, then 1 for offTime seconds, and repeats.
			if(blinkingStatus == 0){

				if(elapsedTime > onTime){

					blinkingStatus = 1;

					elapsedTime = 0;

				}
			}
			else if(blinkingStatus == 1)
			{
				if(elapsedTime > offTime){
				
					blinkingStatus = 0;
					
					elapsedTime = 0;
					
				}
			}
		}

		if(dogCamOn == false){


			camScale -= 0.05F;

			if(camScale <= 0.10f){
				camScale = 0.1f;
			}
		}	

	}
 
	
	public virtual void OnGUI(){


		if(gpd.showSelectStuntScreen){


		// At the 0.1 floor nothing is drawn, so a fully shrunk box disappears.
		if(camScale > 0.1f){

			recW = recordW * camScale;

			recH = recordH * camScale;

			
			camW = dogcamW * camScale;

			camH = dogcamH * camScale;

			camFW = camW - (dogcamF * camScale);

			camFH = camH - (dogcamF * camScale);
			
			camX = gap + (dogcamW/2) - (camW/2);

			camY = (dogcamH/2) + gap - (camH/2);


			// Example: dogcamW 200, dogcamF 20, gap 10 and camScale 1 give camFW 180 and camFX 10
			// + 100 − 90 = 20, which centres the inner frame in the slot.
			camFX = gap + (dogcamW/2) - (camFW/2);
			
			camFY = (dogcamH/2) + gap - (camFH/2);
		

			GUI.DrawTexture(new Rect(camFX,camFY,camFW,camFH), camTexture);



			// Since scaleFactorX is Screen.width / 1024, x works out to 0 and the overlay spans
			// the full width along the bottom; at 2048×1536 the rect is (0, 868, 2048, 668).
			GUI.DrawTexture(new Rect(Screen.width - 1024 * scaleFactorX,Screen.height - 334 * scaleFactorX,1024 * scaleFactorX,334 * scaleFactorX), overlayBotTexture);
		}

		}
	}
}
