/*
 * Checks the camera scripts on scenes wired by hand: DirectorCamScript's competition close-up and
 * its hand-over to the game camera, CamFollowDog and CamLookAt tracking, and the two
 * picture-in-picture overlays. Each test steps frames through Host with a chosen delta. It then
 * reads back transforms, the active flags of the camera objects and Host.guiCalls.
 */
using UnityEngine;
using Xunit;

public class CameraTests
{
	/// <summary>
	/// Four close-up points sit either side of x 0, the front pair at z 5 and the rear pair at z
	/// -5. The rear pair is rolled +30 and -30 degrees about z, so panning across them also rolls
	/// the camera. Each pan takes 1 s.
	/// </summary>
	static DirectorCamScript Director()
	{
		DirectorCamScript director = Scene.Add<DirectorCamScript>();
		director.game = Scene.Add<GamePlayData>();
		director.gestureCam = Scene.Add<Camera>("Game cam");
		director.closeUpCam = Scene.Add<Camera>("Close-up cam");
		director.closeupRiderFrontLeftPos = Scene.At("Front left", -2, 1, 5);
		director.closeupRiderFrontRightPos = Scene.At("Front right", 2, 1, 5);
		director.closeupRiderRearLeftPos = Scene.At("Rear left", -2, 1, -5);
		director.closeupRiderRearRightPos = Scene.At("Rear right", 2, 1, -5);
		director.closeupRiderRearLeftPos.transform.Rotate(0, 0, 30);
		director.closeupRiderRearRightPos.transform.Rotate(0, 0, -30);
		director.lerpTimeCloseupRiderPanLeftToRight = 1;
		return director;
	}

	[Fact]
	public void CompetitionCloseUpPansFrontThenRearAndHandsOverToTheGameCamera()
	{
		Scene.New();
		PlayerPrefs.SetInt("CompMode", 1);
		DirectorCamScript director = Director();
		Transform cam = director.closeUpCam.transform;
		// Frames are 0.25 s long; with CompMode 1, the first frame starts the close-up at status 1
		// and switches the active camera.
		Host.Frame(0.25f);
		Assert.Equal(1, director.closeupRiderStatus);
		Assert.True(director.closeUpCam.gameObject.active);
		Assert.False(director.gestureCam.gameObject.active);
		Host.Frames(2, 0.25f);
		// Halfway between front left (-2, 1, 5) and front right (2, 1, 5).
		Assert.Equal(new Vector3(0, 1, 5), cam.position);

		Host.Frames(2, 0.25f);
		Assert.Equal(2, director.closeupRiderStatus);
		Assert.Equal(new Vector3(-2, 1, -5), cam.position);
		// The rear left point's 30 degree roll turns up to (-sin 30, cos 30, 0), so up.x is -0.5.
		Assert.Equal(-0.5f, cam.up.x, 0.001);
		Host.Frames(2, 0.25f);
		// Halfway across the rear pair, the +30 and -30 degree rolls cancel and up points straight
		// up.
		Assert.Equal(new Vector3(0, 1, -5), cam.position);
		Assert.Equal(new Vector3(0, 1, 0), cam.up);
		Assert.Equal(2, director.closeupRiderStatus);

		Host.Frames(2, 0.25f);
		Assert.Equal(3, director.closeupRiderStatus);
		Assert.False(director.closeUpCam.gameObject.active);
		Assert.True(director.gestureCam.gameObject.active);
	}

	[Fact]
	public void WithoutCompetitionModeNoCloseUpPlays()
	{
		Scene.New();
		DirectorCamScript director = Director();
		// Scene.New cleared PlayerPrefs, so CompMode is unset and the close-up camera never leaves
		// its start position.
		Host.Frames(100);
		Assert.Equal(0, director.closeupRiderStatus);
		Assert.Equal(new Vector3(0, 0, 0), director.closeUpCam.transform.position);
		Assert.True(director.gestureCam.gameObject.active);
	}

	[Fact]
	public void FollowCameraKeepsItsDepthAndLookAtCameraTurnsToTheTarget()
	{
		Scene.New();
		GameObject rider = Scene.At("Rider", 3, 2, 7);
		CamFollowDog follow = Scene.Add<CamFollowDog>();
		follow.transform.position = new Vector3(0, 0, -10);
		follow.cameraTargetGO1 = rider.transform;
		CamLookAt look = Scene.Add<CamLookAt>();
		look.target = Scene.At("Target", 0, 1, 1).transform;
		Host.Frame();
		// The follow camera takes the rider's x and y but keeps its own z of -10.
		Assert.Equal(new Vector3(3, 2, -10), follow.transform.position);
		// The look-at camera sits at the origin and faces (0, 1, 1), so its up is (0, 0.707,
		// -0.707), at right angles to that direction.
		Assert.Equal(0.707f, look.transform.up.y, 0.001);
		Assert.Equal(-0.707f, look.transform.up.z, 0.001);

		rider.transform.position = new Vector3(-4, 6, 0);
		look.target.position = new Vector3(5, 0, 0);
		Host.Frame();
		Assert.Equal(new Vector3(-4, 6, -10), follow.transform.position);
		// Once the camera faces along x, its up vector returns to world up.
		Assert.Equal(new Vector3(0, 1, 0), look.transform.up);
	}

	[Fact]
	public void PictureInPictureOverlaysDrawWhileTheirFlagIsOnAndGrowToFullSize()
	{
		Scene.New();
		GamePlayData game = Scene.Add<GamePlayData>();
		DogAssCamScript dogCam = Scene.Add<DogAssCamScript>();
		dogCam.gpd = game;
		GoProCamScript goPro = Scene.Add<GoProCamScript>();
		goPro.gpd = game;
		goPro.dogcamW = dogCam.dogcamW = 200;
		goPro.dogcamH = dogCam.dogcamH = 100;
		goPro.dogcamF = dogCam.dogcamF = 10;
		Host.Frame();
		// Neither showSelectStuntScreen nor goProCamFlag is set yet, so neither overlay draws
		// anything.
		Assert.Empty(Host.guiCalls);

		game.showSelectStuntScreen = true;
		goPro.goProCamFlag = true;
		Host.Frame();
		Assert.True(Scene.Drew(dogCam.camTexture));
		Assert.True(Scene.Drew(dogCam.overlayBotTexture));
		Assert.True(Scene.Drew(goPro.camTexture));
		Assert.Equal(200, Host.guiCalls.Find(c => c.texture == goPro.camFrame).rect.width);

		goPro.camScale = 0.1f;
		dogCam.camScale = 0.1f;
		Host.Frame();
		// At camScale 0.1 the GoPro frame is 30 wide and the dog cam texture 28.5; 20 frames later
		// the GoPro frame is back to its full 200.
		Assert.Equal(30, Host.guiCalls.Find(c => c.texture == goPro.camFrame).rect.width, 0.01);
		Assert.Equal(28.5f, Host.guiCalls.Find(c => c.texture == dogCam.camTexture).rect.width, 0.01);
		Host.Frames(20);
		Assert.Equal(200, Host.guiCalls.Find(c => c.texture == goPro.camFrame).rect.width);
	}
}
