/*
 * Holds the base class that every test class derives from, which clears Host and the game's static
 * flags before each test, along with helpers that find objects by name and play collisions. It
 * also checks PrefsData and AppController's screen scaling. Because the tests share static state,
 * they are set to run one at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene and the game's shared state as a new run has it.</summary>
public abstract class SceneTest
{
	/// <summary>
	/// Runs before each derived constructor, so state is cleared before any scene is built.
	/// </summary>
	protected SceneTest()
	{
		Host.Reset();
		AppController.isSound = true;
		AppController.isMonyDialogBoxOn = AppController.isDialogue = AppController.isSmokeOn = AppController.isDustOn = false;
		AppController.rollerCount = 0;
		RollerOn.isRollerOn = false;
		CarMovementController.carOnThisPosition = 0;
		Gestures.ups = Gestures.downs = false;
	}

	protected static GameObject Find(string name) => Scenes.Find(name);

	/// <summary>
	/// Both objects are found by name. The collision is sent to the first one with the second as
	/// the other body.
	/// </summary>
	protected static void Hit(string name, string other) =>
		Find(name).SendMessage("OnCollisionEnter2D", new Collision2D(Find(other)));

	protected static GameObject[] Named(string name) => Host.objects.Where(o => o.name == name).ToArray();
}

public class SharedTests : SceneTest
{
	[Fact]
	public void SavedProgressReadsBackPerCarAndKeepsTheCoinBalance()
	{
		// Stickers are saved per car, so car 0 still reads 0. Coins added and taken leave 100 - 30
		// = 70.
		PrefsData.changeCar(1);
		PrefsData.changeCarSticker(3, 1);
		PrefsData.CoinsAddition(100);
		PrefsData.CoinsDetection(30);
		Assert.Equal(1, PrefsData.selectedCar());
		Assert.Equal(3, PrefsData.selectedCarSticker(1));
		Assert.Equal(0, PrefsData.selectedCarSticker(0));
		Assert.Equal(70, PrefsData.getCoinsStatus());
	}

	[Fact]
	public void ScalingMapsTheDesignScreenOntoAnotherAndBack()
	{
		// The numbers fit a 1280 by 720 design screen: 640 × 1920 / 1280 = 960 and 360 × 1080 /
		// 720 = 540, and the reverse mapping gives them back.
		Screen.width = 1920;
		Screen.height = 1080;
		Assert.Equal(960f, AppController.getMWidth(640f), 3);
		Assert.Equal(540f, AppController.getMHeight(360f), 3);
		Assert.Equal(640f, AppController.getRWidth(960f), 3);
		Assert.Equal(360f, AppController.getRHeight(540f), 3);
	}
}
