/*
 * Drives a 2D bike each frame from left mouse input and shows a debug readout. A press releases
 * the wheels and sets the shared bikeData to riding with full throttle and torque; a release
 * zeroes both. Update then centres the camera on the bike and compares bikeData's status with last
 * frame's to catch transitions, recording takeoff speed and switching the game mode to in-air or
 * landed. It also applies braking and timers by status. This class itself sets only riding and
 * stopped.
 */
using UnityEngine;

public class BikeGameController : MonoBehaviour {

	public GamePlayData game;
	public GestureRecognition gR;
	public Vehicle2D vehicle;

	private string speedText;
	private float mouseY;
	private float clickX;
	private float torque;
	public BikeData bikeData;
	private float elapsedTimeAirborne;
	private float elapsedTimeLanded;
	private float elapsedToTakeoff;
	private float speedTakeoff;
	/// <summary>
	/// Defaults to 0 and is updated at the end of every Update, so each transition branch fires
	/// only once.
	/// </summary>
	private int lastBikeStatus;

	// For the _Scenes version of the Rider....
	public GameObject bikeFrontWheelGO;
	public GameObject bikeBackWheelGO;
	public GameObject takeOffSweetspotGO;
	private float distanceToSweetspotTakeoff;
	private float startDistanceToSweetspotTakeoff;
	public GameObject cameraGO;
	public GameObject bikeGO;

	void Start () {
		elapsedTimeAirborne = 0f;
		// Measured once so the readout can set it against the distance taken each frame below.
		startDistanceToSweetspotTakeoff = Vector3.Distance (bikeFrontWheelGO.transform.position, takeOffSweetspotGO.transform.position);
	}

	void Update () {
		// Applies the torque set on an earlier frame, since the click handling below runs after
		// this call.
		vehicle.SetTorque(this.torque);
		if (Input.GetMouseButtonDown(0))
		{
			// Flips y so it counts down from the top of the screen.
			this.mouseY = Screen.height - Input.mousePosition.y;
			this.clickX = Input.mousePosition.x;

			vehicle.ReleaseWheels();
			bikeData.bikeStatus = bikeData.riding;
			bikeData.bikeThrottle = 1;
			this.torque = 1f;
		}
		if (Input.GetMouseButtonUp(0))
		{
			this.torque = 0f;
			bikeData.bikeThrottle = 0;
		}

		// Runs after the click handling; while the throttle is held the bike stays riding, so a
		// press at zero speed is not undone before the torque moves it.
		if (vehicle.speed <= 0 && bikeData.bikeThrottle == 0) {
			bikeData.bikeStatus = bikeData.stopped;
		}

		// Camera Focus
		float bikeX = bikeGO.transform.position.x;
		float bikeY = bikeGO.transform.position.y;
		Vector3 tempCamPos = new Vector3 (bikeX, bikeY, cameraGO.transform.position.z);
		cameraGO.transform.position = tempCamPos;


		// Bike Status
		distanceToSweetspotTakeoff = Vector3.Distance (bikeFrontWheelGO.transform.position, takeOffSweetspotGO.transform.position);
		// A change that matches no listed pair, such as stopped straight to airborne, only updates
		// lastBikeStatus.
		if (bikeData.bikeStatus != lastBikeStatus) {
			if (bikeData.bikeStatus == bikeData.riding && lastBikeStatus == bikeData.stopped) {
				print ("-->NOW RIDING!");
			}
			if (bikeData.bikeStatus == bikeData.airborne && lastBikeStatus == bikeData.riding) {
				print ("-->NOW AIRBORNE!");
				speedTakeoff = vehicle.speed;
				game.gameMode = game.GM_INAIR;
			}
			else if (bikeData.bikeStatus == bikeData.landed && lastBikeStatus == bikeData.airborne) {
				print ("-->NOW LANDED!");
				game.gameMode = game.GM_LANDED;
			}
			else if (bikeData.bikeStatus == bikeData.stopped && lastBikeStatus == bikeData.landed) {
				print ("-->NOW STOPPED AFTER LANDING!");
			}
		}

		if (bikeData.bikeStatus == bikeData.riding) {
			elapsedToTakeoff += Time.deltaTime;
			// Releasing the throttle while riding brakes at once rather than coasting.
			if (bikeData.bikeThrottle == 0) {
				vehicle.StepOnBrake();
			}
		}
		if (bikeData.bikeStatus == bikeData.landed) {
			elapsedTimeLanded += Time.deltaTime;
			// The timer is not reset in this class, so it keeps accumulating across landings.
			if (elapsedTimeLanded > 1.5f) {
				vehicle.StepOnBrake();
			}
		}
		if (bikeData.bikeStatus == bikeData.airborne) {
			elapsedTimeAirborne += Time.deltaTime;
		}
		lastBikeStatus = bikeData.bikeStatus;
	}
				
	void OnGUI() {
		speedText = string.Empty + vehicle.speed + " MPH \n";
		speedText = speedText + "speedTakeoff[" +  speedTakeoff + "] MPH \n";
		speedText = speedText + "elapsedToTakeoff[" + elapsedToTakeoff + "] \n";
		speedText = speedText + "elapsedTimeAirborne[" + elapsedTimeAirborne + "] \n";

		speedText = speedText + "startDistanceToSweetspotTakeoff[" + startDistanceToSweetspotTakeoff + "] \n";
		speedText = speedText + "distanceToSweetspotTakeoff[" + distanceToSweetspotTakeoff + "] \n";

		// The status and throttle values must be valid indices into names and names2.
		speedText = speedText + "status [" + bikeData.names[bikeData.bikeStatus] + "] \n";
		speedText = speedText + "bikeData.bikeThrottle [" + bikeData.names2[bikeData.bikeThrottle] + "] \n";

		// The edited text is returned, but it is rebuilt on the next call.
		speedText = GUI.TextArea(new Rect(Screen.width / 2  - 150, Screen.height - 150, 300, 150), speedText);
	}

}
