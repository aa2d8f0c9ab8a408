/*
 * Runs the two race scenes, checking driving to the finish, the progress saved there, lives and
 * game over, and where obstacles and coins are spawned. Race1 changes between three lanes by
 * swipe, and Race3 jumps on taps and runs over hurdles. Most tests step a fixed number of times
 * and read positions, draw orders, drawn labels and saved values.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : SceneTest
{
	/// <summary>
	/// isGameOver is not among the flags that SceneTest resets, so it is cleared here.
	/// </summary>
	public RaceTests()
	{
		Race3LifeController.isGameOver = false;
	}

	static GameObject Body => Find("Car0Body");
	static float X => Body.transform.position.x;

	/// <summary>
	/// Obstacles are the clones of both the Cone and the Barrel objects.
	/// </summary>
	static GameObject[] Obstacles() => Named("Cone(Clone)").Concat(Named("Barrel(Clone)")).ToArray();

	/// <summary>
	/// Steps until the body passes x, or at most 2000 steps, so a car that never arrives cannot
	/// hang the test.
	/// </summary>
	static void DriveTo(float x)
	{
		for (int i = 0; i < 2000 && X < x; i++)
			Host.Step();
	}

	[Fact]
	public void Race1CarDrivesToTheFinishShowsTheCompleteDialogOnceAndSavesMaintenance()
	{
		// Maintenance saved as 2 becomes 3 once the finish is reached. The dialog, once hidden,
		// must not come back, which shows it is raised only once.
		PrefsData.changeMaintainanceStatus(2);
		Scenes.Race1();
		Host.Step(1100);
		Assert.True(X > 100f);
		Assert.True(Find("GameComplete").activeSelf && AppController.isRacingEndDialogDone);
		Assert.Equal(3, PrefsData.getMaintainanceStatus());
		Find("GameComplete").SetActive(false);
		Host.Step(10);
		Assert.False(Find("GameComplete").activeSelf);
	}

	[Fact]
	public void SpeedLevelWidensBothMotorLimitsByTwentyALevel()
	{
		// At speed level 3 both limits are 760, negative forward, and after 100 steps the motor
		// runs at the forward limit.
		PrefsData.changeSpeedStatus(3);
		Scenes.Race1();
		Host.Step(100);
		Race1CarMovement movement = Body.GetComponent<Race1CarMovement>();
		Assert.Equal(-760f, movement.maxFwdSpeed);
		Assert.Equal(760f, movement.maxBwdSpeed);
		Assert.Equal(-760f, Body.GetComponent<WheelJoint2D>().motor.motorSpeed);
	}

	[Fact]
	public void MaintenanceAndRepairFromFiveAreSavedAsZero()
	{
		// A status of 5 goes back to 0 at the finish, for maintenance in Race1 and for repair in
		// Race3. The extra step lets the finish be handled after the car passes 100.
		PrefsData.changeMaintainanceStatus(5);
		Scenes.Race1();
		DriveTo(100.01f);
		Host.Step();
		Assert.Equal(0, PrefsData.getMaintainanceStatus());
		Host.Reset();
		PrefsData.changeRepairStatus(5);
		Scenes.Race3();
		DriveTo(100.01f);
		Host.Step();
		Assert.Equal(0, PrefsData.getRepairStatus());
	}

	[Fact]
	public void Race1GameOverStopsTheCarShowsTheDialogOnceAndIgnoresSwipes()
	{
		Scenes.Race1();
		Host.Step(100);
		// With no lives left, within two steps the body turns kinematic and the dialog shows. A
		// later swipe moves neither the car nor its lane, and the hidden dialog stays hidden.
		Race3LifeController.lifeLeft = 0;
		Host.Step(2);
		float stopped = X;
		Assert.True(Find("GameOver").activeSelf && Body.rigidbody2D.isKinematic);
		Find("GameOver").SetActive(false);
		Scenes.Swipe(true);
		Host.Step(20);
		Assert.Equal(stopped, X);
		Assert.False(Find("GameOver").activeSelf);
		Assert.Equal(0f, Find("CarParent").transform.position.y);
	}

	[Fact]
	public void SwipesChangeLanesAndTheDrawOrder()
	{
		Scenes.Race1();
		Host.Step();
		// Twelve steps complete one lane change to y 1.5. The upper lane draws the body, front
		// tyre and mirror at orders 1, 2 and 3.
		Scenes.Swipe(true);
		Host.Step(12);
		Assert.Equal(1.5f, Find("CarParent").transform.position.y);
		Assert.Equal(1, Body.renderer.sortingOrder);
		Assert.Equal(2, Find("Car0FrontTyre").renderer.sortingOrder);
		Assert.Equal(3, Find("Car0Mirror").renderer.sortingOrder);
		Scenes.Swipe(false);
		Host.Step(12);
		Assert.Equal(0f, Find("CarParent").transform.position.y);
	}

	[Fact]
	public void SwipeDuringALaneChangeIsUsedUpAndNoLaneLiesBeyondTheEdges()
	{
		Scenes.Race1();
		Host.Step();
		// The down swipe made during the change is used up: downs is cleared and the car still
		// ends in the upper lane. Further swipes past either edge leave the lane as it is, and the
		// bottom lane draws the body at 9.
		Scenes.Swipe(true);
		Scenes.Swipe(false);
		Host.Step(12);
		Assert.False(Gestures.downs);
		Assert.Equal(1.5f, Find("CarParent").transform.position.y);
		Scenes.Swipe(true);
		Host.Step(12);
		Assert.Equal(1.5f, Find("CarParent").transform.position.y);
		for (int i = 0; i < 3; i++)
		{
			Scenes.Swipe(false);
			Host.Step(12);
		}
		Assert.Equal(-1.5f, Find("CarParent").transform.position.y);
		Assert.Equal(9, Body.renderer.sortingOrder);
	}

	[Fact]
	public void Race1PlacesAnObstacleAndCoinsInTheOtherLanesAheadOfTheCamera()
	{
		Scenes.Race1();
		// After 101 steps there is one obstacle and six coins, all ahead of the camera. No coin
		// shares the obstacle's lane.
		Host.Step(101);
		float camera = Find("MainCamera").transform.position.x;
		GameObject obstacle = Assert.Single(Obstacles());
		GameObject[] coins = Named("Coin(Clone)");
		Assert.Equal(6, coins.Length);
		Assert.True(obstacle.transform.position.x > camera && coins.All(c => c.transform.position.x > camera));
		Assert.DoesNotContain(coins, c => c.transform.position.y == obstacle.transform.position.y);
	}

	/// <summary>The lanes of the obstacles and of the coins that the next steps add.</summary>
	static (float[] obstacles, float[] coins, int count) Batch(int steps)
	{
		var old = Host.objects.ToList();
		Host.Step(steps);
		GameObject[] obstacles = Obstacles().Except(old).ToArray();
		float[] Lanes(GameObject[] added) => added.Select(o => o.transform.position.y).Distinct().ToArray();
		return (Lanes(obstacles), Lanes(Named("Coin(Clone)").Except(old).ToArray()), obstacles.Length);
	}

	[Fact]
	public void ObstacleRowsStartPastAnEighthTwoRowsPastAQuarterCoinsInTheFreeLanesAndSpawningStopsOnGameOver()
	{
		Scenes.Race1();
		// The kinematic body does not drive itself, so the test sets its position by hand.
		Body.rigidbody2D.isKinematic = true;
		Host.Step(150);
		Body.transform.position = new Vector3(13f, 0f, 0f);
		// At x 13, one obstacle appears in 50 steps. The next step adds a row of 5 to 9 obstacles
		// in a single lane, with coins in the two other lanes.
		Assert.Equal(1, Batch(50).count);
		var row = Batch(1);
		Assert.Single(row.obstacles);
		Assert.InRange(row.count, 5, 9);
		Assert.Equal(2, row.coins.Length);
		Assert.DoesNotContain(row.obstacles[0], row.coins);
		// From x 30, every 200-step batch fills two lanes with obstacles and puts coins only in
		// the lane left free.
		Body.transform.position = new Vector3(30f, 0f, 0f);
		for (int i = 0; i < 12; i++)
		{
			var rows = Batch(200);
			Assert.Equal(2, rows.obstacles.Length);
			Assert.DoesNotContain(Assert.Single(rows.coins), rows.obstacles);
		}
		// 400 steps let game over take hold. The next 400 steps must add no obstacles.
		Race3LifeController.lifeLeft = 0;
		Host.Step(400);
		Assert.Equal(0, Batch(400).count);
	}

	[Fact]
	public void Race1HitsCostLivesUntilTheGameIsOver()
	{
		Scenes.Race1();
		// 460 steps give at least four obstacles. Four hits use up every life, and the lives label
		// then reads 0.
		Host.Step(460);
		foreach (GameObject obstacle in Obstacles().Take(4))
			obstacle.SendMessage("OnCollisionEnter2D", new Collision2D(Body));
		Host.Step(2);
		Assert.Contains("label 0 at (60, 40) size 40", Host.drawn);
		Assert.True(Race3LifeController.isGameOver && Find("GameOver").activeSelf);
	}

	[Fact]
	public void Race3CarDrivesToTheFinishAndSavesRepair()
	{
		Scenes.Race3();
		Host.Step(1100);
		Assert.True(X > 100f && Find("GameComplete").activeSelf);
		Assert.Equal(1, PrefsData.getRepairStatus());
	}

	[Fact]
	public void TapsJumpTwiceAtMostUntilTheTyresLand()
	{
		// Each accepted tap adds 1000 of upward force. The third tap in the air is refused, and
		// the back tyre touching the ground allows jumping again.
		Scenes.Race3();
		Host.Step();
		Scenes.Click(0f, 0f);
		Assert.Equal(1000f, Body.rigidbody2D.force.y);
		Scenes.Click(0f, 0f);
		Scenes.Click(0f, 0f);
		Assert.Equal(2000f, Body.rigidbody2D.force.y);
		Hit("Ground", "Car0BackTyre");
		Scenes.Click(0f, 0f);
		Assert.Equal(3000f, Body.rigidbody2D.force.y);
	}

	[Fact]
	public void Race3PlacesCoinsAndHurdlesAheadOfTheCamera()
	{
		Scenes.Race3();
		// After 51 steps there are 4 to 6 hurdles at y -0.5 and 9 to 12 coins at y 0.5, all more
		// than 12 units past the camera.
		Host.Step(51);
		float ahead = Find("MainCamera").transform.position.x + 12f;
		GameObject[] hurdles = Named("Hurdle(Clone)"), coins = Named("Coin(Clone)");
		Assert.InRange(hurdles.Length, 4, 6);
		Assert.InRange(coins.Length, 9, 12);
		Assert.True(hurdles.All(h => h.transform.position.x > ahead && h.transform.position.y == -0.5f));
		Assert.True(coins.All(c => c.transform.position.x > ahead && c.transform.position.y == 0.5f));
	}

	[Fact]
	public void HurdleHitTwiceCostsOneLifeAndFourHitsEndTheGame()
	{
		Scenes.Race3();
		Host.Step(51);
		// Two hits on the same hurdle cost only one life, taking 4 to 3, and leave it a trigger.
		// Each loop ends the hurdle's animation and hits again, so three more hits reach 0 and the
		// car stops.
		Hit("Hurdle(Clone)", "Car0Body");
		Hit("Hurdle(Clone)", "Car0Body");
		Assert.Equal(3, Race3LifeController.lifeLeft);
		Assert.True(Find("Hurdle(Clone)").collider2D.isTrigger);
		Assert.Contains("on", Body.GetComponent<Animator>().triggers);
		for (int i = 0; i < 3; i++)
		{
			Find("Hurdle(Clone)").SendMessage("atAnimEnd");
			Host.Step();
			Assert.False(Race3LifeController.isGameOver);
			Hit("Hurdle(Clone)", "Car0Body");
		}
		Host.Step(2);
		float stopped = X;
		Host.Step(10);
		Assert.True(Race3LifeController.isGameOver && Find("GameOver").activeSelf);
		Assert.Equal(stopped, X);
	}
}
