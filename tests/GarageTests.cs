/*
 * Builds the garage scene and plays it through Host steps, Scenes clicks and messages sent by
 * name, then checks what the game's scripts did. The areas covered are the car driving between
 * stations, station clicks refused while something else is busy, looks saved through PrefsData,
 * the repair, petrol, money and quit dialogs, the bonus wheel, the Escape fade, camera follow and
 * screen set-up. Animation ends and collisions are played by sending the script method's name with
 * SendMessage, so no animation has to run. Every test starts after SceneTest has cleared shared
 * state and this constructor has built the scene and run one step.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GarageTests : SceneTest
{
	/// <summary>
	/// The base constructor has already reset Host and the static flags, so the garage is built
	/// into an empty scene. One step runs before any test acts.
	/// </summary>
	public GarageTests()
	{
		Scenes.Garage();
		Host.Step();
	}

	/// <summary>
	/// Looked up on each use, so it follows whichever object holds that name at the time, including
	/// after a test rebuilds the scene.
	/// </summary>
	static GameObject Body => Find("Car0Body");
	static float Motor => Body.GetComponent<WheelJoint2D>().motor.motorSpeed;

	[Fact]
	public void CarAcceleratesEasesAfterThreeQuartersStopsAtTheClickedStationAndReportsIt()
	{
		// A click on the ground row at x 20 asks for the station the test later expects as number
		// 4. The move must already have begun when the click returns.
		Scenes.Click(20f, -3f);
		Assert.True(CarMovementController.isCarOnMove);
		var trip = new List<(float x, float speed)>();
		for (int i = 0; i < 400; i++)
		{
			Host.Step();
			trip.Add((Body.transform.position.x, Motor));
		}
		// While the car drives right its motor speed is negative. So b <= a means the speed's size
		// never drops over the first 15 units, and Min gives the top speed.
		var accelerating = trip.TakeWhile(s => s.x < 15f).Select(s => s.speed).ToList();
		Assert.True(accelerating.Zip(accelerating.Skip(1), (a, b) => b <= a).All(faster => faster));
		float top = accelerating.Min();
		// The first recorded step past x 15.5 should run at about 0.299 of top speed, checked to
		// one decimal place.
		Assert.Equal(0.299f * top, trip.First(s => s.x > 15.5f).speed, 1);
		// A precision of 0 compares after rounding to whole units, so the car only has to stop
		// within half a unit of 20.
		Assert.Equal(20f, Body.transform.position.x, 0);
		Assert.Equal(0f, Motor);
		Assert.Equal(4, CarMovementController.carOnThisPosition);
		Assert.False(CarMovementController.isCarOnMove);

		Scenes.Click(5f, -3f);
		Host.Step(400);
		Assert.Equal(5f, Body.transform.position.x, 0);
		Assert.Equal(1, CarMovementController.carOnThisPosition);
	}

	[Fact]
	public void StationClickIsIgnoredWhileTheCarMovesTheMoneyDialogIsUpOrTheWheelIsOpen()
	{
		// The second click comes while the first move is still under way and is dropped, so the
		// car ends at station 2, not 4.
		Scenes.Click(10f, -3f);
		Scenes.Click(20f, -3f);
		Host.Step(300);
		Assert.Equal(2, CarMovementController.carOnThisPosition);
		// Each flag on its own must block the click. The dir of 0 afterwards shows that no move
		// began.
		AppController.isMonyDialogBoxOn = true;
		Scenes.Click(0f, -3f);
		AppController.isMonyDialogBoxOn = false;
		RollerOn.isRollerOn = true;
		Scenes.Click(0f, -3f);
		Assert.False(CarMovementController.isCarOnMove);
		Assert.Equal(0f, Body.GetComponent<CarMovement>().dir);
	}

	[Fact]
	public void VariantsDriveToTheirTargetWithTheirDirSet()
	{
		// CarMovement is switched off so that only the variant added next sets the motor. Its
		// fields are filled by hand in place of scene set-up.
		Body.GetComponent<CarMovement>().enabled = false;
		CarMovement1 variant = Body.AddComponent<CarMovement1>();
		variant.centerOfMass = Body.transform;
		variant.finalPosition = 10f;
		variant.dir = 1f;
		variant.finalPositionNo = 2;
		Host.Step(300);
		Assert.Equal(10f, Body.transform.position.x, 0);
		Assert.Equal(2, CarMovementController.carOnThisPosition);

		// After 99 steps the car is still short of x 3. Two steps later it sits exactly on 3 and
		// direction has been reset to 0.
		CarMovementByForce byForce = Body.AddComponent<CarMovementByForce>();
		byForce.carBody = Body;
		byForce.currentPosition = Body.transform.position;
		byForce.finalPosition = new Vector3(3f, -1f, 0f);
		byForce.direction = 1;
		Host.Step(99);
		Assert.NotEqual(3f, Body.transform.position.x);
		Host.Step(2);
		Assert.Equal(3f, Body.transform.position.x);
		Assert.Equal(0, byForce.direction);
	}

	[Fact]
	public void ArrivalAnimationHandsTheCameraToTheSelectedCar()
	{
		// The scene is rebuilt after car 1 is saved as the selected car, so the garage shows that
		// car and not car 0.
		Host.Reset();
		PrefsData.changeCar(1);
		Scenes.Garage();
		Host.Step();
		// The two animation-end events run in this order: the intro's forward end, then the car's
		// backward end. After them the intro is hidden and the animation flag is clear.
		Find("CarIntro").SendMessage("atForWardAnimEnd");
		Find("Car1").SendMessage("atBackWardAnimEnd");
		Assert.False(Find("CarIntro").activeSelf);
		Assert.False(SelectingCar.isAnimOn);
		Scenes.Click(10f, -3f);
		Host.Step(300);
		Assert.Equal(Find("Car1Body").transform.position.x, Find("MainCamera").transform.position.x, 1);
	}

	[Fact]
	public void CarShowsItsSavedLooksAndTheColourChange()
	{
		// Looks are saved for car 1 before the scene is built, so the sprites must come from saved
		// data. The sticker was never saved and reads 0.
		Host.Reset();
		PrefsData.changeCar(1);
		PrefsData.changeCarColor(2, 1);
		PrefsData.changeCarTyres(1, 1);
		PrefsData.changeCarMirror(3, 1);
		Scenes.Garage();
		Host.Step();
		string Sprite(string name) => Find(name).GetComponent<SpriteRenderer>().sprite.name;
		Assert.Equal("Car1Color2", Sprite("Car1Body"));
		Assert.Equal("Car1Tyre1", Sprite("Car1BackTyre"));
		Assert.Equal("Car1Mirror3", Sprite("Car1Mirror"));
		Assert.Equal("Car1Sticker0", Sprite("Car1Sticker"));
		Assert.True(Find("Car1").audio.isPlaying);
		// A new colour is saved first. The colour-change object then gets its changeColor and
		// atAnimEnd events in that order, and the body shows the new colour.
		PrefsData.changeCarColor(1, 1);
		Find("ColorChange").SendMessage("changeColor");
		Find("ColorChange").SendMessage("atAnimEnd");
		Assert.Equal("Car1Color1", Sprite("Car1Body"));
		Assert.False(Find("ColorChange").activeSelf);
	}

	[Fact]
	public void RepairStationFixesTheSmokingCar()
	{
		// The smoke flag has to be set before the scene is built so that the car's smoke starts
		// playing.
		Host.Reset();
		AppController.isSmokeOn = true;
		Scenes.Garage();
		Host.Step();
		ParticleSystem smoke = Find("Car0Smoke").GetComponent<ParticleSystem>();
		Assert.True(smoke.isPlaying);
		// The click at (5, 3) starts the repair: the repair animation shows, the hammer sits at
		// height 1.5, the planks' "on" bool is set and the off button hides.
		Scenes.Click(5f, 3f);
		Assert.True(Find("FixingAnim").activeSelf);
		Assert.Equal(1.5f, Find("Hammer").transform.position.y);
		Assert.True(Find("Planks").GetComponent<Animator>().bools["on"]);
		Assert.False(Find("FixOffButton").activeSelf);
		Find("FixingAnim").SendMessage("atAnimEnd");
		Assert.False(smoke.isPlaying);
		Assert.False(AppController.isSmokeOn);
		Assert.False(Find("Hammer").activeSelf || Find("FixingAnim").activeSelf);
		Assert.True(Find("FixOffButton").activeSelf);
	}

	[Fact]
	public void PetrolFillingEndShowsTheIdleFillerAndClearsItsFlags()
	{
		// Sets up the state of a filling in progress by hand, so the animation end can be checked
		// on its own.
		Find("PetrolIdle").SetActive(false);
		Find("PetrolFilling").SetActive(true);
		fillingPetrol.isFillingOn = AppController.isFillingNotDone = true;
		Find("PetrolFilling").SendMessage("atAnimEnd");
		Assert.True(Find("PetrolIdle").activeSelf);
		Assert.False(Find("PetrolFilling").activeSelf || fillingPetrol.isFillingOn || AppController.isFillingNotDone);
	}

	[Fact]
	public void MoneyDialogShowsThePriceAndCancelClosesIt()
	{
		// With the dialog up, one step must draw a label that starts with the price 500.
		GameObject dialog = Find("NotEnoughDialog");
		dialog.SetActive(true);
		AppController.isMonyDialogBoxOn = true;
		Host.Step();
		Assert.Contains(Host.drawn, label => label.StartsWith("label 500"));
		// The click at (2, 1) only triggers the closing animation. The dialog closes and its flag
		// clears on atAnimEnd, and after that a station click moves the car again.
		Scenes.Click(2f, 1f);
		Assert.Contains("on", dialog.GetComponent<Animator>().triggers);
		dialog.SendMessage("atAnimEnd");
		Assert.False(dialog.activeSelf || AppController.isMonyDialogBoxOn);
		Scenes.Click(10f, -3f);
		Assert.True(CarMovementController.isCarOnMove);
	}

	[Fact]
	public void BonusWheelOpensTurnsToTheTouchAndCloses()
	{
		// The click at (-5, 3) opens the wheel, and the click at (0, 3) touches it. The test
		// expects it turned to 90 degrees about z and pushed with a torque of 36000.
		Scenes.Click(-5f, 3f);
		Assert.True(RollerOn.isRollerOn && Find("Roller").activeSelf);
		Scenes.Click(0f, 3f);
		GameObject wheel = Find("Wheel");
		Assert.Equal(90f, wheel.transform.rotation.eulerAngles.z, 1);
		Assert.Equal(36000f, wheel.rigidbody2D.torque, 0);
		Find("Roller").SendMessage("atAnimEnd");
		Assert.False(RollerOn.isRollerOn || Find("Roller").activeSelf || wheel.GetComponent<rotate>().wheelTouched);
	}

	[Fact]
	public void BonusWheelDoesNotOpenAtThreeUses()
	{
		// After three uses the wheel button refuses to open and shows the off sprite.
		AppController.rollerCount = 3;
		Scenes.Click(-5f, 3f);
		Assert.False(RollerOn.isRollerOn || Find("Roller").activeSelf);
		Assert.Equal("RollerOff", Find("RollerButton").GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void RacingStationPlaysItsVoiceOnlyWhileTheCarIsThere()
	{
		// The voice plays while the car waits at x 20 and stops once the car has been sent to x
		// 15.
		AudioSource voice = Find("RacingGirl").audio;
		Scenes.Click(20f, -3f);
		Host.Step(300);
		Assert.True(voice.isPlaying);
		Scenes.Click(15f, -3f);
		Host.Step(300);
		Assert.False(voice.isPlaying);
	}

	[Fact]
	public void EscapeFadesOutLoadsTheLevelAndFadesBack()
	{
		// Two steps after Escape, a black full-screen texture is being drawn. No level is loaded
		// by step 50, level 1 is loaded by step 53, and the fade object is gone by step 154.
		Host.KeyUp(KeyCode.Escape);
		Host.Step(2);
		Assert.Contains(Host.drawn, d => d.StartsWith("texture 1280x720 rgba(0, 0, 0,"));
		Host.Step(48);
		Assert.Equal(-1, Host.loadedLevel);
		Host.Step(3);
		Assert.Equal(1, Host.loadedLevel);
		Host.Step(101);
		Assert.Null(Find("AutoFade"));
	}

	[Fact]
	public void EscapeIsIgnoredWhileTheWheelOrADialogIsOpen()
	{
		// Each flag is tried on its own. Neither Escape may create the fade object.
		RollerOn.isRollerOn = true;
		Host.KeyUp(KeyCode.Escape);
		Host.Step();
		RollerOn.isRollerOn = false;
		AppController.isDialogue = true;
		Host.KeyUp(KeyCode.Escape);
		Host.Step();
		Assert.Null(Find("AutoFade"));
	}

	[Fact]
	public void QuitYesQuitsAfterQuitTimeOrLoadsSceneTwo()
	{
		// While isDialogue is set, the yes click does nothing. Once it is cleared, the same click
		// starts the closing animation and sets isQuit. The quit request comes between steps 95
		// and 105.
		Find("QuitDialog").SetActive(true);
		AppController.isDialogue = true;
		Scenes.Click(-2f, 1f);
		Assert.False(AppController.isQuit);
		AppController.isDialogue = false;
		Scenes.Click(-2f, 1f);
		Assert.Contains("on", Find("QuitDialog").GetComponent<Animator>().triggers);
		Assert.True(AppController.isQuit);
		Host.Step(95);
		Assert.False(Host.quitAsked);
		Host.Step(10);
		Assert.True(Host.quitAsked);

		// With sceneNo 2 and quitTime 0, the yes click loads scene 2 at once and clears all three
		// flags.
		Find("QuitYes").GetComponent<YesQuitDialog>().sceneNo = 2;
		Find("QuitYes").GetComponent<YesQuitDialog>().quitTime = 0f;
		EscapeScriptMainGame.isQuitDialogOn = EscapeScript.isRatus = true;
		Scenes.Click(-2f, 1f);
		Assert.Equal(2, Host.loadedLevel);
		Assert.False(AppController.isQuit || EscapeScriptMainGame.isQuitDialogOn || EscapeScript.isRatus);
	}

	[Fact]
	public void NewCameraFollowMovesOutsideItsMarginsWithinItsBounds()
	{
		// The car drives to x 20, but the camera must stop at maxXAndY.x of 12. Its y stays at 0
		// because the car's y lies within the vertical bounds.
		GameObject camera = Find("MainCamera");
		NewCameraFollow follow = camera.AddComponent<NewCameraFollow>();
		follow.player = Body.transform;
		follow.minXAndY = new Vector2(-2f, -1f);
		follow.maxXAndY = new Vector2(12f, 1f);
		Scenes.Click(20f, -3f);
		Host.Step(300);
		Assert.Equal(12f, camera.transform.position.x, 3);
		Assert.Equal(0f, camera.transform.position.y);
	}

	[Fact]
	public void DisableObjectPlaysWithSoundOnAndHidesItsParent()
	{
		// playAudio plays only while sound is on. atAnimEnd hides the parent StationLights, which
		// makes the flash inactive in the hierarchy too.
		GameObject flash = Find("Flash");
		AppController.isSound = false;
		flash.SendMessage("playAudio");
		Assert.False(flash.audio.isPlaying);
		AppController.isSound = true;
		flash.SendMessage("playAudio");
		Assert.True(flash.audio.isPlaying);
		flash.SendMessage("atAnimEnd");
		Assert.False(Find("StationLights").activeSelf || flash.activeInHierarchy);
	}

	[Fact]
	public void ScreenSetUpKeepsItAwakeAndForcesSixteenByNine()
	{
		// The screen is changed to 1024 by 768 after the scene was built. The sleep timeout of -1
		// and the 16:9 aspect set at build time must still read back.
		Screen.width = 1024;
		Screen.height = 768;
		Assert.Equal(-1, Screen.sleepTimeout);
		Assert.Equal(16f / 9f, Camera.main.aspect);
	}
}
