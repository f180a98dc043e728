/*
 * Runs small scene scripts on a scripted host. Each test builds a fresh scene, wires components by
 * hand, steps frames, injects presses and taps, and then checks fields, GUI calls, written text
 * and loaded levels.
 */
using UnityEngine;
using Xunit;

public class SmallScriptTests
{
	[Fact]
	public void NarratorSlidesOnShowsEachPageSkipsAndSlidesOffAfterTheLast()
	{
		Scene.New();
		NarrativeScoring narrator = Scene.Add<NarrativeScoring>();
		narrator.speechData = Scene.Add<SpeechData>();
		narrator.speed = 100;
		Host.Frame();
		Assert.Empty(Host.guiCalls);

		// Two pages are set, so currentPage reaches 1 on the first tap and stays 1 when the next
		// tap ends the script.
		narrator.SetScript(new int[] { 1, 4 });
		narrator.SlideOn();
		Host.Frame();
		Assert.Equal(1, narrator.displayStatus);
		// Status 1 is the slide on: the background starts at GUI y 668 and no SKIP label is
		// written yet.
		Assert.Equal(668, Host.guiCalls.Find(c => c.texture == narrator.narratorBg).rect.y);
		Assert.False(Scene.Wrote("SKIP"));
		// Seven more frames at speed 100 bring the background to y 0 and status 2, with the first
		// page's text written.
		Host.Frames(7);
		Assert.Equal(2, narrator.displayStatus);
		Assert.Equal(0, Host.guiCalls.Find(c => c.texture == narrator.narratorBg).rect.y);
		Assert.True(Scene.Wrote("Tap to kick start the bike"));

		Scene.TapGui(900, 640);
		Assert.Equal(1, narrator.currentPage);
		Assert.True(Scene.Wrote("Stunt landed!"));
		// A tap on the last page starts the slide off (status 3) without advancing currentPage.
		Scene.TapGui(900, 640);
		Assert.Equal(3, narrator.displayStatus);
		Assert.Equal(1, narrator.currentPage);
		Host.Frames(8);
		Assert.Equal(0, narrator.displayStatus);
		Assert.Empty(Host.guiCalls);
	}

	[Fact]
	public void EnginePitchIsOnePlusBikeSpeed()
	{
		Scene.New();
		MXSSFX sfx = Scene.Add<MXSSFX>();
		sfx.bikeData = Scene.Add<BikeData>();
		sfx.audioBikeEngine = Scene.Add<AudioSource>();
		Host.Frame();
		Assert.Equal(1f, sfx.audioBikeEngine.pitch);
		// Pitch is 1 plus bikeSpeed: 0 gives 1, and 0.5 gives 1.5.
		sfx.bikeData.bikeSpeed = 0.5f;
		Host.Frame();
		Assert.Equal(1.5f, sfx.audioBikeEngine.pitch);
	}

	/// <summary>
	/// Wires a controller to a vehicle, shared data and marker objects: camera at z -10, front
	/// wheel at x 1, sweetspot at x 50.
	/// </summary>
	static BikeGameController Bike2D()
	{
		Vehicle2D vehicle = Scene.Add<Vehicle2D>("Bike");
		BikeGameController controller = Scene.Add<BikeGameController>();
		controller.game = Scene.Add<GamePlayData>();
		controller.bikeData = Scene.Add<BikeData>();
		controller.vehicle = vehicle;
		controller.bikeGO = controller.vehicle.gameObject;
		controller.cameraGO = Scene.At("Camera", 0, 0, -10);
		controller.bikeFrontWheelGO = Scene.At("Front wheel", 1, 0);
		controller.takeOffSweetspotGO = Scene.At("Sweetspot", 50, 0);
		return controller;
	}

	[Fact]
	public void BikeRidesFromAStandstillOnPressAndBrakesToAStopOnRelease()
	{
		Scene.New();
		BikeGameController controller = Bike2D();
		BikeData bikeData = controller.bikeData;
		Vehicle2D vehicle = controller.vehicle;
		Host.Frame();
		Host.Press(500, 300);
		Host.Frame();
		// The press at a standstill rides on, though the speed is still zero in this frame.
		Assert.Equal(0, vehicle.speed);
		Assert.Equal(bikeData.riding, bikeData.bikeStatus);
		Assert.True(Scene.Wrote("status [RIDING]"));
		Assert.True(Scene.Wrote("bikeData.bikeThrottle [ON]"));
		Host.Frames(10);
		Assert.Equal(bikeData.riding, bikeData.bikeStatus);
		float speed = vehicle.speed;
		Host.Frame();
		Assert.True(vehicle.speed > speed);
		Assert.True(vehicle.transform.position.x > 0);
		// The camera follows the bike's x while keeping y 0 and its own z of -10.
		Assert.Equal(new Vector3(vehicle.transform.position.x, 0, -10), controller.cameraGO.transform.position);

		// After release the throttle-off message appears within three frames, speed then falls
		// each frame, and twenty more frames reach 0 and the stopped status.
		Host.Release(500, 300);
		Host.Frames(3);
		Assert.True(Scene.Wrote("bikeData.bikeThrottle [OFF]"));
		speed = vehicle.speed;
		Host.Frame();
		Assert.True(vehicle.speed < speed);
		Host.Frames(20);
		Assert.Equal(0, vehicle.speed);
		Assert.Equal(bikeData.stopped, bikeData.bikeStatus);
		Assert.True(Scene.Wrote("status [STOPPED]"));
	}

	[Fact]
	public void BikeInTheAirAndLandedSetsGameModesAndBrakesOnlyAfterLandingSettles()
	{
		Scene.New();
		BikeGameController controller = Bike2D();
		BikeData bikeData = controller.bikeData;
		Host.Frame();
		Host.Press(500, 300);
		Host.Frames(5);
		Host.Press(500, 300);
		Host.Frame();
		// Setting bikeStatus directly drives the game mode: airborne gives GM_INAIR on the next
		// frame.
		bikeData.bikeStatus = bikeData.airborne;
		Host.Frame();
		Assert.Equal(controller.game.GM_INAIR, controller.game.gameMode);
		Host.Release(500, 300);
		Host.Frames(2);

		// Landed gives GM_LANDED; speed and status hold for 70 frames, and only within the next
		// ten does braking lower speed.
		bikeData.bikeStatus = bikeData.landed;
		Host.Frame();
		Assert.Equal(controller.game.GM_LANDED, controller.game.gameMode);
		float speed = controller.vehicle.speed;
		Host.Frames(70);
		Assert.Equal(speed, controller.vehicle.speed);
		Assert.Equal(bikeData.landed, bikeData.bikeStatus);
		Host.Frames(10);
		Assert.True(controller.vehicle.speed < speed);
	}

	[Fact]
	public void VehicleChoiceShowsTheBikeAtTheSpawnPointAndTheBikeButtonReloadsTheLevel()
	{
		Scene.New(level: "Bike2D");
		VehicleChoose choose = Scene.Add<VehicleChoose>();
		choose.Bike = Scene.At("Bike", 0, 0);
		choose.Bike.SetActive(false);
		choose.spawnPoint = Scene.At("Spawn", 3, 4, 5);
		Host.Frame();
		Assert.True(choose.Bike.active);
		Assert.Equal(new Vector3(3, 4, 5), choose.Bike.transform.position);
		Assert.Empty(Host.levelsLoaded);

		// GUI y 738 is 30 up from the bottom of the 768 high screen, where the bike button sits.
		Scene.TapGui(150, 768 - 30);
		Assert.Equal(new[] { "Bike2D" }, Host.levelsLoaded);
	}

	[Fact]
	public void TeleportMovesOnlyThePlayerAndCanSendBackToTheMainMenu()
	{
		Scene.New();
		AS_teleport teleport = Scene.Add<AS_teleport>();
		teleport.teleportHere = Scene.At("Here", 7, 8, 9);
		Collider player = Scene.Add<Collider>("Rider");
		player.gameObject.tag = "Player";
		Collider ball = Scene.Add<Collider>("Ball");
		// Only the collider tagged Player moves to (7, 8, 9); the untagged ball stays at the
		// origin and no level loads.
		teleport.gameObject.SendMessage("OnTriggerEnter", ball);
		teleport.gameObject.SendMessage("OnTriggerEnter", player);
		Assert.Equal(new Vector3(0, 0, 0), ball.transform.position);
		Assert.Equal(new Vector3(7, 8, 9), player.transform.position);
		Assert.Empty(Host.levelsLoaded);

		// With backToMainMenu set, even the untagged ball triggers a load of level "0".
		teleport.backToMainMenu = true;
		teleport.gameObject.SendMessage("OnTriggerEnter", ball);
		Assert.Equal(new[] { "0" }, Host.levelsLoaded);
	}

	[Fact]
	public void RotateTurnsAboutZAtItsRpmAndFlipbookRunsAtAboutTwelveFpsAndLoops()
	{
		Scene.New();
		Rotate rotate = Scene.Add<Rotate>();
		// 20 turns a minute: 120 degrees a second.
		rotate.rotationsPerMinute = 20;
		ParticleTest flipbook = Scene.Add<ParticleTest>();
		ParticleTest looping = new GameObject("Looping").AddComponent<ParticleTest>();
		// With three frames this flipbook wraps: at about 12 fps one second reaches frame 12, and
		// 12 mod 3 is 0.
		Scene.Blank(looping, 3);
		// Half a second turns the rotor 60 degrees about Z, so up is (-sin 60, cos 60) = (-0.866,
		// 0.5), and the flipbook shows frame 6.
		Host.Frames(30, 1 / 60f);
		Assert.Equal(-0.866f, rotate.transform.up.x, 0.001);
		Assert.Equal(0.5f, rotate.transform.up.y, 0.001);
		Assert.True(Scene.Drew(flipbook.particleImage[6]));
		// At one second the turn is 120 degrees, giving up (-0.866, -0.5), and the flipbook
		// reaches frame 12.
		Host.Frames(30, 1 / 60f);
		Assert.Equal(-0.866f, rotate.transform.up.x, 0.001);
		Assert.Equal(-0.5f, rotate.transform.up.y, 0.001);
		Assert.True(Scene.Drew(flipbook.particleImage[12]));
		Assert.True(Scene.Drew(looping.particleImage[0]));
	}
}
