/*
 * Plays a close-up pan of the rider before handing the view to the gesture camera. Start reads
 * CompMode and may begin the pan. Update then moves closeUpCam through closeupRiderStatus 1 (front
 * left to right), 2 (rear left to right) and 3 (close-up off, gesture camera on). At status 0 or
 * 3, Update leaves the camera where it is.
 */
using UnityEngine;

[System.Serializable]
public class DirectorCamScript : MonoBehaviour
{

	public GamePlayData game;



	public Camera gestureCam;

	public Camera closeUpCam;
		
	public GameObject closeupRiderFrontLeftPos;
	
	public GameObject closeupRiderFrontRightPos;
	
	public GameObject closeupRiderRearLeftPos;
	
	public GameObject closeupRiderRearRightPos;
	
	public int closeupRiderStatus;
	
	float elapsedTime = 0;
	
	float startTime = 0;
	
	public float lerpTimeCloseupRiderPanLeftToRight = 0f;
	
	float journeyLength = 0;
	
	float distCovered = 0;
	
	float fracJourney = 0;
	
	float speed = 0;






    public virtual void OnGUI(){}
	
	float scaleFactorX;
	
	float scaleFactorY;

	int compMode;
	
	public virtual void Start(){
		scaleFactorX = Screen.width /  1024.0F;
		scaleFactorY = Screen.height /  768.0F; 
		
		closeupRiderStatus = 0;



		game.gameMode = game.GM_IDLE;

		// PlayerPrefs.GetInt returns 0 for a missing key, so without a stored CompMode neither
		// intro starts.
		compMode = PlayerPrefs.GetInt("CompMode");

		if(compMode == 1)
			PlayCloseUpRiderFront();

		if(compMode == 2)
			PlayStadiumPan();

		print("DirectorCam:compMode["+ compMode + "]");
		
		print("DirectorCam:closeupRiderStatus["+ closeupRiderStatus + "]");
	}
	
	/// <summary>
	/// Puts the close-up back at the front-left mark with status 0, so Update leaves it there until
	/// a pan is started.
	/// </summary>
	public virtual void Reset()
	{
		
		
		closeUpCam.active = true;
		
		gestureCam.active = false;
		
		closeupRiderStatus = 0;
		
		closeUpCam.transform.position = closeupRiderFrontLeftPos.transform.position;
		
		closeUpCam.transform.rotation = closeupRiderFrontLeftPos.transform.rotation;

	}
	
	public virtual void Update(){

		// Pan progress is measured from Time.time, so time spent in screens mode still counts once
		// the pan resumes.
		if(game.gameMode == game.GM_SCREENS)
		{
			//do nothing
		}
		else
		{
			if(closeupRiderStatus == 1){
				
				speed = journeyLength / lerpTimeCloseupRiderPanLeftToRight;
				
				distCovered = (Time.time - startTime) * speed;
				
				// speed cancels against journeyLength, so fracJourney is elapsed time over
				// lerpTimeCloseupRiderPanLeftToRight; with a 4 second pan, 2 seconds in gives 0.5,
				// the midpoint.
				fracJourney = distCovered / journeyLength;
				
				closeUpCam.transform.position = Vector3.Lerp(closeupRiderFrontLeftPos.transform.position, closeupRiderFrontRightPos.transform.position, fracJourney);
				
				// Vector3.Lerp clamps its fraction to 1, so once the pan time has passed the
				// camera sits on the end mark and this test succeeds.
				if(closeUpCam.transform.position == closeupRiderFrontRightPos.transform.position)
				{
					closeupRiderStatus = 2;

					closeUpCam.transform.position = closeupRiderRearLeftPos.transform.position;
				
					closeUpCam.transform.rotation = closeupRiderRearLeftPos.transform.rotation;

					startTime = Time.time;
			
					journeyLength = Vector3.Distance(closeupRiderRearLeftPos.transform.position, closeupRiderRearRightPos.transform.position);
				}
			}
			else if(closeupRiderStatus == 2)
			{
				
				speed = journeyLength / lerpTimeCloseupRiderPanLeftToRight;
				
				distCovered = (Time.time - startTime) * speed;
				
				fracJourney = distCovered / journeyLength;
				

				closeUpCam.transform.position = Vector3.Lerp(closeupRiderRearLeftPos.transform.position, closeupRiderRearRightPos.transform.position, fracJourney);
				
				// Only the rear pan also blends rotation; the front pan keeps the front-left
				// rotation set at its start.
				closeUpCam.transform.rotation = Quaternion.Lerp(closeupRiderRearLeftPos.transform.rotation, closeupRiderRearRightPos.transform.rotation, fracJourney);
				
				if(closeUpCam.transform.position == closeupRiderRearRightPos.transform.position)
				{
					closeupRiderStatus = 3;
					
					closeUpCam.active = false;
					
					gestureCam.active = true;

				}		
			}
			
		}

	}
	
	//------------------------------------------------------CAMERAS------------------------------------//
	
	public virtual void PlayStadiumPan()
	{

	}
	

	/// <summary>
	/// Skips the rest of the intro; status 3 stops Update from moving the close-up camera.
	/// </summary>
	public virtual void SwitchToGameCam()
	{
		closeupRiderStatus = 3;
		
		closeUpCam.active = false;
		
		gestureCam.active = true;
	}

	/// <summary>
	/// Unlike PlayCloseUpRiderFront, this sets status 1 without setting startTime or journeyLength,
	/// so the pan fraction comes from whatever values they already hold.
	/// </summary>
	public virtual void SetToCloseUpRiderFront()
	{
		closeupRiderStatus = 1;
		
		closeUpCam.transform.position = closeupRiderFrontLeftPos.transform.position;
		
		closeUpCam.transform.rotation = closeupRiderFrontLeftPos.transform.rotation;
		
		closeUpCam.active = true;
		
		gestureCam.active = false;
	}
	
	
	public virtual void PlayCloseUpRiderFront()
	{
		
		closeupRiderStatus = 1;
		
		closeUpCam.transform.position = closeupRiderFrontLeftPos.transform.position;
		
		closeUpCam.transform.rotation = closeupRiderFrontLeftPos.transform.rotation;
		
		closeUpCam.active = true;
		
		gestureCam.active = false;
		
		// Update's status 1 branch measures from startTime and divides by journeyLength, so both
		// must be set here before the pan runs.
		startTime = Time.time;
		
		journeyLength = Vector3.Distance(closeupRiderFrontLeftPos.transform.position, closeupRiderFrontRightPos.transform.position);
	}
}
