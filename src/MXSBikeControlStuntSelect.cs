/*
 * Runs the stunt-select bike in a loop: it accelerates toward a ramp, flies, lands, brakes to a
 * stop and is put back at its start pose to ride again. FixedUpdate derives speed and wheel spin
 * from how far the bike moved and drives the front WheelCollider. It also reacts to changes in
 * bikeData.bikeStatus by setting game.gameMode and calling rider animations; lastBikeStatus holds
 * the previous step's status so each change is handled once.
 */
using UnityEngine;

[System.Serializable]
public class MXSBikeControlStuntSelect : MonoBehaviour
{
	

	
	public GamePlayData game;
	
	public GameObject parentStuntCameraGO;
	
	public RiderBikeAnims riderBikeScript;

	public BikeData bikeData;
	

	
	private float elapsedTimeAirborne = 0f;
	
	private float elapsedTimeLanded = 0f;
	
	private float elapsedToTakeoff = 0f;

	private float speedTakeoff = 0f;

	private int lastBikeStatus = 0;

	public GameObject bikeFrontWheelGO;

	public GameObject bikeBackWheelGO;

	public GameObject takeOffSweetspotGO;

	float distanceToSweetspotTakeoff = 0;

	float startDistanceToSweetspotTakeoff = 0;

	bool stoppedRideFlag = false;

	float stoppedRideElapsedTime = 0;

	float speed = 0;

	public float maxSpeed = 0;

	string textAreaString = "";

	public MXSBikeControlStuntSelect(){
		maxRPM = 60;
	}
    public virtual void Start(){

		scaleFactorX = Screen.width / 1024.0F;
		scaleFactorY = Screen.height /  768.0F;

		// The start pose is kept so the bike can be put back after every stop.
		startPos = bikeGO.transform.position;
		startRot = bikeGO.transform.rotation;

		currentPos = startPos;

		lastPos = startPos;

		lastDistanceDiff = 0f;
		
		elapsedTimeAirborne = 0f;

		startDistanceToSweetspotTakeoff = Vector3.Distance(bikeFrontWheelGO.transform.position, takeOffSweetspotGO.transform.position);

		accelerating = true;

		bikeData.bikeStatus = bikeData.riding;

		game.showSelectStuntScreen = true;

		game.gameMode = game.GM_IDLE;
    }

    public virtual void FixedUpdate(){

		currentPos = bikeGO.transform.position;
		
		lastDistanceDiff = (Vector3.Distance(currentPos, lastPos));

		// This is the distance moved since the last physics step, doubled; moving 0.1 units in one
		// step gives bikeSpeed 0.2.
		bikeData.bikeSpeed = lastDistanceDiff * 2.0f;
			
		lastPos = currentPos;
		
		rpm = lastDistanceDiff * rotFactor;

		
		// These turn the wheel objects by rpm degrees per step, separately from the WheelColliders
		// driven below.
		frontWheelGO.transform.Rotate(Vector3.forward * -rpm);

		rearWheelGO.transform.Rotate(Vector3.forward * -rpm);

		if(game.gameMode < game.GM_INAIR)
		{
		}
		else
		{
			// Once gameMode is GM_INAIR or any mode numbered above it, acceleration stays off
			// until the reset below turns it back on.
			accelerating = false;
		}

		if(game.gameMode == game.GM_LANDED){
			if(rpm <=0)
				bikeData.bikeStatus = bikeData.stopped;
		}


		distanceToSweetspotTakeoff = Vector3.Distance(bikeFrontWheelGO.transform.position, takeOffSweetspotGO.transform.position);


		if(accelerating == true){

			// Speed climbs 0.35 per step up to maxSpeed; with maxSpeed 7 this takes 20 steps.
			speed += 0.35f;

			if(speed >= maxSpeed){
				speed = maxSpeed;
			}

			frontWheel.brakeTorque = 0;

			rearWheel.brakeTorque = 0;

		}
		else{
			// While airborne, speed and brake torque are left as they were; on the ground, speed
			// falls 0.25 per step to 0 with 120 brake torque on both wheels.
			if(bikeData.bikeStatus != bikeData.airborne){
				speed -= 0.25f;

				if(speed <= 0){
					speed = 0;
				}
		
				frontWheel.brakeTorque = 120;

				rearWheel.brakeTorque = 120;
			}
		}

		frontWheel.motorTorque = speed * 1;
		
		
		if(bikeData.bikeStatus != lastBikeStatus){
			
			if (bikeData.bikeStatus == bikeData.riding && lastBikeStatus == bikeData.stopped && game.gameMode == game.GM_IDLE){
				game.gameMode = game.GM_INPLAY;	
				riderBikeScript.Ride();
			}

			if (bikeData.bikeStatus == bikeData.airborne && lastBikeStatus == bikeData.riding)
				{
					speedTakeoff = speed;
					game.gameMode = game.GM_INAIR;
			}
			else if (bikeData.bikeStatus == bikeData.landed && lastBikeStatus == bikeData.airborne) 
			{
				print("-->NOW LANDED STUNT MODE!");

				game.gameMode = game.GM_LANDED;
				// The stopped status that follows comes from the GM_LANDED check above once rpm
				// reaches 0.
				riderBikeScript.Landed(0);

			}
			else if (bikeData.bikeStatus == bikeData.stopped && lastBikeStatus == bikeData.landed)
			{
				
				riderBikeScript.StopRide();

				stoppedRideFlag = true;

				stoppedRideElapsedTime = 0;
			}
				
		}

		if(stoppedRideFlag == true){

			stoppedRideElapsedTime += Time.deltaTime;

			// Time.deltaTime inside FixedUpdate is the fixed step, so the bike is reset about 0.7
			// s of game time after it stops.
			if(stoppedRideElapsedTime > 0.7f){

				stoppedRideFlag = false;

				bikeGO.transform.position = startPos;
				bikeGO.transform.rotation = startRot;
				lastPos = startPos;
				
				speed = 0;
				
				game.gameMode = game.GM_IDLE;
				
				
				accelerating = true;
				
				// Status and lastBikeStatus both become riding in this step, so the
				// stopped-to-riding branch never fires for this reset; Ride is called directly
				// instead.
				bikeData.bikeStatus = bikeData.riding;

				elapsedTimeAirborne = 0f;
				
				riderBikeScript.Ride();
			}
		}
		
		if (bikeData.bikeStatus == bikeData.riding)
			elapsedToTakeoff += Time.deltaTime;

		if (bikeData.bikeStatus == bikeData.airborne)
		{
			elapsedTimeAirborne += Time.deltaTime;

			// elapsedTimeAirborne is above 0 after the first airborne step, so PlayCompleteStunt
			// is called on every airborne step.
			if (elapsedTimeAirborne > 0)
			{
				riderBikeScript.PlayCompleteStunt();
			}
		}
		

		
		lastBikeStatus = bikeData.bikeStatus;
    }

	public virtual void PlayButton(){

		// Clears the same flag that DogAssCamScript checks before drawing.
		game.showSelectStuntScreen = false;
		
	}


    public virtual void OnGUI(){
		
		if(game.showSelectStuntScreen){

			

			textAreaString = "speed [" + speed + "] \n";

			textAreaString = textAreaString + "omd [" + accelerating + "] \n";

			textAreaString = textAreaString + "rpm [" + rpm + "] \n";

			textAreaString = textAreaString + "frontWheel.brakeTorque [" + frontWheel.brakeTorque + "] \n";

			// bikeData.names is indexed by the status value, so every status needs an entry there.
			textAreaString = textAreaString + "status [" + bikeData.names[bikeData.bikeStatus] + "] \n";

		}
	}



	public WheelCollider frontWheel; //WheelCollider object
	
	public WheelCollider rearWheel;

	public GameObject frontWheelGO;

	public GameObject rearWheelGO;

	public GameObject bikeGO;

	bool accelerating = false;

	float scaleFactorX;
	
	float scaleFactorY;
	
	float clickX;
	
	float clickY;

	float mouseY;
	
	int maxRPM;

	public float rotFactor;

	float lastDistanceDiff = 0f;	

	float rpm = 0;

	Vector3 lastPos;
	
	Vector3 currentPos;

	Vector3 startPos;

	Quaternion startRot;
}
