using UnityEngine;

/// <summary>
/// The gesture trainer and the arena as their scenes wire them. The game camera sits at the origin
/// looking along +z, so the screen centre (512, 384) is world (0, 0) and one world unit is 100 pixels:
/// the trick targets lie 200 pixels from the centre.
/// </summary>
class Arena
{
	public GamePlayData game;
	public BikeData bikeData;
	public StuntDetails sD;
	public GestureRecognition gR;
	public MXSBikeControl bike;
	public RiderBikeAnims anims;
	public RagDollAnimation ragdoll;
	public DirectorCamScript director;
	public TimerBarSweetspotReverse timingBar;
	public MXSMusicSFX musicSfx;
	public GameObject bikeGO;

	// The gesture trainer: GestureRecognition and its tables, no bike and no timing bar, so it looks
	// for gestures from the start.
	public static Arena Trainer()
	{
		Arena a = new Arena();
		a.game = Scene.Add<GamePlayData>();
		a.sD = Scene.Add<StuntDetails>();
		a.sD.stuntData = Scene.On<StuntData>(a.sD.gameObject);
		a.sD.trickData = Scene.On<TrickData>(a.sD.gameObject);
		GestureRecognition gR = a.gR = Scene.Add<GestureRecognition>();
		gR.game = a.game;
		gR.stuntData = a.sD.stuntData;
		gR.trickData = a.sD.trickData;
		gR.trailData = Scene.On<TrailData>(gR.gameObject);
		gR.trailPS = Scene.Add<ParticleSystem>();
		gR.trailTrainerPS = Scene.Add<ParticleSystem>();
		gR.gestureGO = new GameObject("Gesture");
		gR.gestureTrainerGO = new GameObject("Gesture Trainer");
		gR.gestTrainerPos1 = Scene.At("Trainer 1", 0, 0);
		gR.gestTrainerPos2 = Scene.At("Trainer 2", 0, -1);
		gR.gestTrainerPos4 = Scene.At("Trainer 4", 1, 0);
		gR.gestTrainerPos6 = Scene.At("Trainer 6", 0, 1);
		gR.gestTrainerPos8 = Scene.At("Trainer 8", -1, 0);
		gR.hitPlane = new GameObject("Hit Plane");
		gR.targetsHitPlane = new GameObject("Targets Hit Plane");
		gR.targetsStart1GO = new GameObject("Targets");
		GameObject cam = new GameObject("Game Camera");
		cam.tag = "MainCamera";
		gR.gameCam = cam.AddComponent<Camera>();
		gR.gestPosStart1 = new GameObject[9];
		for (int i = 0; i < 9; i++) gR.gestPosStart1[i] = new GameObject("Target " + (i + 1));
		gR.gestPosStart1[1].transform.position = new Vector3(0, -2, 0);
		gR.gestPosStart1[3].transform.position = new Vector3(2, 0, 0);
		gR.gestPosStart1[5].transform.position = new Vector3(0, 2, 0);
		gR.gestPosStart1[7].transform.position = new Vector3(-2, 0, 0);
		gR.lastPoints = new Vector2[3];
		gR.gestureBtnW = 100;
		gR.gestureBtnH = 50;
		gR.gestS = 64;
		gR.resultS = 96;
		gR.sweetspotW = 400;
		gR.sweetspotH = 40;
		gR.okToStartLookingForGesture = true;
		return a;
	}

	// The arena: the trainer's recognition joined to the bike, its colliders, rider animations,
	// ragdoll, timing bar, director camera, music and photo camera.
	public static Arena Build(int compMode, int stunt)
	{
		PlayerPrefs.SetInt("CompMode", compMode);
		PlayerPrefs.SetInt("currentStunt", stunt);
		PlayerPrefs.SetInt("musicStatus", 1);
		PlayerPrefs.SetInt("sfxStatus", 1);
		Arena a = Trainer();
		GestureRecognition gR = a.gR;
		gR.okToStartLookingForGesture = false;
		a.bikeData = Scene.Add<BikeData>();

		GameObject audio = new GameObject("Audio");
		a.musicSfx = Scene.On<MXSMusicSFX>(audio);
		a.musicSfx.audioSourceMusic1 = audio.AddComponent<AudioSource>();
		a.musicSfx.audioSourceSfx1 = audio.AddComponent<AudioSource>();
		a.musicSfx.audioSourceBike1 = audio.AddComponent<AudioSource>();

		GameObject rider = Scene.At("Rider", 0, 1, 10);
		a.anims = Scene.Add<RiderBikeAnims>();
		a.anims.riderRagdollAnim = rider.AddComponent<Animation>();
		a.anims.bikeAnim = a.anims.gameObject.AddComponent<Animation>();
		a.anims.musicSfx = a.musicSfx;
		a.ragdoll = Scene.Add<RagDollAnimation>();
		a.ragdoll.riderGO = rider;
		a.ragdoll.ragdollGO = new GameObject("Ragdoll");

		a.director = Scene.Add<DirectorCamScript>();
		a.director.game = a.game;
		a.director.gestureCam = gR.gameCam;
		a.director.closeUpCam = Scene.Add<Camera>("Close Up Camera");
		a.director.closeupRiderFrontLeftPos = Scene.At("Front Left", -1, 1, 8);
		a.director.closeupRiderFrontRightPos = Scene.At("Front Right", 1, 1, 8);
		a.director.closeupRiderRearLeftPos = Scene.At("Rear Left", -1, 1, 12);
		a.director.closeupRiderRearRightPos = Scene.At("Rear Right", 1, 1, 12);
		a.director.lerpTimeCloseupRiderPanLeftToRight = 0.5f;

		gR.sD = a.sD;
		gR.musicSfx = a.musicSfx;
		gR.directorCam = a.director;
		gR.ragdoll = a.ragdoll;
		gR.riderBikeScript = a.anims;

		a.timingBar = Scene.Add<TimerBarSweetspotReverse>();
		a.timingBar.game = a.game;
		a.timingBar.gR = gR;
		a.timingBar.sD = a.sD;
		a.timingBar.accuracyFeedback = Scene.Add<TimingFeedback>();
		a.timingBar.accuracyFeedback.gR = gR;
		a.timingBar.timingIndex = new int[3];
		a.timingBar.gestureS = 64;
		a.timingBar.pixelsPerSecond = 200;

		a.bikeGO = Scene.At("Bike", 0, 0, 10);
		a.bikeGO.AddComponent<Rigidbody>();
		BikeCollider bikeCollider = Scene.On<BikeCollider>(a.bikeGO);
		bikeCollider.gR = gR;
		bikeCollider.bikeData = a.bikeData;
		bikeCollider.riderBikeScript = a.anims;
		bikeCollider.slomoRate = 0.05f;
		bikeCollider.bikeType = 1;
		RiderCollider riderCollider = Scene.On<RiderCollider>(rider);
		riderCollider.gR = gR;
		riderCollider.slomoRate = 0.05f;

		MXSBikeControl bike = a.bike = Scene.Add<MXSBikeControl>();
		bike.batch = Scene.Add<ProFlareBatch>();
		bike.musicSfx = a.musicSfx;
		bike.cameraManager = Scene.Add<CameraManager>();
		bike.gestureCam = gR.gameCam;
		bike.replayCam = Scene.Add<Camera>("Replay Camera");
		bike.replayCamFarPos = Scene.At("Replay Far", 50, 5, 0);
		bike.replayCamMidPos = Scene.At("Replay Mid", 20, 5, 0);
		bike.timingBar = a.timingBar;
		bike.ragdoll = a.ragdoll;
		bike.directorCam = a.director;
		bike.game = a.game;
		bike.gR = gR;
		bike.sD = a.sD;
		bike.riderBikeScript = a.anims;
		bike.bikeData = a.bikeData;
		bike.bikeFrontWheelGO = new GameObject("Front Wheel Position");
		bike.bikeBackWheelGO = new GameObject("Back Wheel Position");
		bike.takeOffSweetspotGO = new GameObject("Take Off Sweetspot");
		bike.bikeGO = a.bikeGO;
		bike.frontWheel = Scene.Add<WheelCollider>("Front Wheel");
		bike.rearWheel = Scene.Add<WheelCollider>("Rear Wheel");
		bike.frontWheelGO = bike.frontWheel.gameObject;
		bike.rearWheelGO = bike.rearWheel.gameObject;
		bike.maxSpeed = 20;
		bike.rotFactor = 10;
		return a;
	}

	public void Frames(int count)
	{
		Host.Frames(count, 0.05f);
	}

	// The physics' part: the bike passes one of the arena's named triggers.
	public void Trigger(string name)
	{
		bikeGO.SendMessage("OnTriggerEnter", Scene.Add<Collider>(name));
		Frames(1);
	}

	// A tap away from every button starts the run; the kick start's clip leads into the approach.
	public void RideToRamp()
	{
		Host.Tap(300, 500);
		Frames(30);
	}

	// A press at the screen centre dragged through each point (Input coordinates), held, then released.
	public static void Swipe(params float[] xy)
	{
		float x = 512, y = 384;
		Host.Press(x, y);
		Host.Frame(0.05f);
		for (int i = 0; i < xy.Length; i += 2)
		{
			for (int step = 1; step <= 10; step++)
			{
				Host.MoveMouse(x + (xy[i] - x) * step / 10, y + (xy[i + 1] - y) * step / 10);
				Host.Frame(0.05f);
			}
			x = xy[i];
			y = xy[i + 1];
		}
		Host.Frame(0.05f);
		Host.Release(x, y);
		Host.Frame(0.05f);
	}

	// Takes off, swipes each of the stunt's tricks to its targets, and stays in the air until every
	// trick's clip has ended.
	public void Jump(params float[][] swipes)
	{
		Trigger("Off Ramp Trigger");
		foreach (float[] swipe in swipes) Swipe(swipe);
		Frames(40);
	}

	// Lands, and rolls to a stop.
	public void Land()
	{
		Trigger("Landing Trigger");
		Frames(60);
	}

	// A tap at GUI coordinates on one of the buttons shown after stopping, and time for it to act.
	public void Button(float x, float guiY)
	{
		Scene.TapGui(x, guiY);
		Frames(10);
	}

	public static readonly float[] Down = { 512, 184 };
	public static readonly float[] Right = { 712, 384 };
	public static readonly float[] Up = { 512, 584 };
}
