/*
 * Builds the three scenes from stub GameObjects and the game's scripts, and turns commands into
 * pointer input for them. Garage, Race1 and Race3 each call Cars for two cars and MainCamera for
 * the camera, then fill the scripts' public fields so each script reaches the objects it drives.
 * Arrays such as bodies, smoke and lanes are indexed by car number or lane, and the same array is
 * often handed to several scripts. A new object joins Host.objects as soon as it is made, so its
 * scripts wake on the first Host.Step; Prefab takes its object back out, so its scripts never run.
 * Click and Swipe each spread a gesture over a down step and an up step.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds each scene from the game's own classes, wired as the scene file wires them: two cars,
/// of which PrefsData's saved choice is active, and blank placeholder sprites.
/// </summary>
public static class Scenes
{
	/// <summary>The parts of one car that the scenes' scripts reach.</summary>
	public class Car
	{
		/// <summary>
		/// Each car's objects are named from its number, so car 0 gives Car0, Car0Body,
		/// Car0FrontTyre and so on, and these are the names the send, hit and show commands use.
		/// </summary>
		public GameObject root, body, frontTyre, backTyre, mirror, sticker, dust;
		public Transform center;
		public ParticleSystem smoke;
	}

	static GameObject Make(string name, float x, float y, GameObject parent = null)
	{
		GameObject made = new GameObject(name);
		if (parent != null)
			made.transform.parent = parent.transform;
		made.transform.position = new Vector3(x, y, 0f);
		return made;
	}

	/// <summary>
	/// Returns null when no live object has the name. The command loop then throws
	/// NullReferenceException, which Main catches. With duplicate names the first one in
	/// Host.objects wins.
	/// </summary>
	public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && !Host.destroyed.Contains(o));

	static GameObject Picture(string name, float x, float y, GameObject parent = null)
	{
		GameObject made = Make(name, x, y, parent);
		// The sprite carries the object's name, so Look prints which picture an object shows.
		made.AddComponent<SpriteRenderer>().sprite = Blank(name);
		return made;
	}

	/// <summary>A picture with a 2 x 2 collider to click.</summary>
	static GameObject Button(string name, float x, float y, GameObject parent = null)
	{
		GameObject made = Picture(name, x, y, parent);
		// OverlapPoint tests half the size on each axis, so a button at (10, -3) takes clicks from
		// x 9 to 11 and y -4 to -2.
		made.AddComponent<Collider2D>().size = new Vector2(2f, 2f);
		return made;
	}

	/// <summary>Kept out of the scene, for Instantiate to copy.</summary>
	static GameObject Prefab(string name)
	{
		GameObject made = Picture(name, 0f, 0f);
		// Removing the object from Host.objects keeps Step from waking its scripts and keeps Look
		// and Find from seeing it.
		Host.objects.Remove(made);
		return made;
	}

	/// <summary>The obstacle that costs a life when the car hits it.</summary>
	static GameObject Hurdle(string name)
	{
		GameObject hurdle = Prefab(name);
		hurdle.AddComponent<Collider2D>();
		hurdle.AddComponent<Rigidbody2D>();
		hurdle.AddComponent<Animator>();
		hurdle.AddComponent<AudioSource>();
		hurdle.AddComponent<Race3HurdleDestroy>();
		return hurdle;
	}

	static Sprite Blank(string name) => new Sprite { name = name };

	/// <summary>
	/// Gives four sprites named after the prefix plus 0 to 3, for example Car0Color0 to Car0Color3.
	/// </summary>
	static Sprite[] Blanks(string name) => Enumerable.Range(0, 4).Select(i => Blank(name + i)).ToArray();

	/// <summary>
	/// The body has both a Rigidbody2D and a WheelJoint2D, so each step Host moves it along x by
	/// minus motorSpeed × Deg2Rad × 0.5 × deltaTime, unless it is kinematic. A motor speed of -360
	/// moves it forward by π times deltaTime.
	/// </summary>
	static Car[] Cars(GameObject parent, float y) => Enumerable.Range(0, 2).Select(no =>
	{
		Car car = new Car();
		car.root = Make("Car" + no, 0f, y, parent);
		car.body = Picture("Car" + no + "Body", 0f, y, car.root);
		car.body.tag = "Player";
		car.body.AddComponent<Rigidbody2D>();
		car.body.AddComponent<WheelJoint2D>();
		car.body.AddComponent<Animator>();
		// The centre of mass point sits 0.2 below the body, and the tyres sit 0.8 to either side
		// and 0.4 below.
		car.center = Make("Car" + no + "Center", 0f, y - 0.2f, car.body).transform;
		car.frontTyre = Picture("Car" + no + "FrontTyre", 0.8f, y - 0.4f, car.body);
		car.backTyre = Picture("Car" + no + "BackTyre", -0.8f, y - 0.4f, car.body);
		car.frontTyre.tag = car.backTyre.tag = "Tyres";
		car.mirror = Picture("Car" + no + "Mirror", 0.3f, y + 0.3f, car.body);
		car.sticker = Picture("Car" + no + "Sticker", 0f, y, car.body);
		car.smoke = Make("Car" + no + "Smoke", -1f, y, car.body).AddComponent<ParticleSystem>();
		car.dust = Make("Car" + no + "Dust", -1f, y - 0.5f, car.body);
		// Only the car whose number equals PrefsData.selectedCar() is active. If that call returns
		// neither 0 nor 1, both cars stay hidden.
		car.root.SetActive(no == PrefsData.selectedCar());
		return car;
	}).ToArray();

	static GameObject MainCamera()
	{
		GameObject camera = Make("MainCamera", 0f, 0f);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		return camera;
	}

	static GameObject Dialog(string name)
	{
		// Every dialog starts at (0, 1) and inactive, so its scripts do not wake until a script or
		// the show command activates it.
		GameObject dialog = Picture(name, 0f, 1f);
		dialog.SetActive(false);
		return dialog;
	}

	static void Lives()
	{
		Race3LifeController lives = Make("Lives", 0f, 0f).AddComponent<Race3LifeController>();
		lives.testFont = new GUIStyle();
		lives.textPosition = new Vector2(60f, 40f);
	}

	/// <summary>
	/// Five stations 5 apart along x from 0, the repair and petrol stations, the bonus wheel, the
	/// not-enough-money and quit dialogs (hidden until the game shows them), the camera and the sounds.
	/// </summary>
	public static void Garage()
	{
		// The cars have no parent here and sit at y -1. roots, bodies and smoke keep car order, so
		// index 0 is always Car0.
		Car[] cars = Cars(null, -1f);
		GameObject[] roots = cars.Select(c => c.root).ToArray(), bodies = cars.Select(c => c.body).ToArray();
		ParticleSystem[] smoke = cars.Select(c => c.smoke).ToArray();
		GameObject camera = MainCamera();
		camera.AddComponent<multiRez>();
		camera.AddComponent<CameraFollow>();
		// Utility's Awake stores this object's AudioSource as the shared click sound. The source
		// is added first, so it is already there when Awake runs on the first step.
		Make("ClickSound", 0f, 0f).AddComponent<AudioSource>().gameObject.AddComponent<Utility>();
		foreach (Car car in cars)
		{
			car.body.AddComponent<CarMovement>().centerOfMass = car.center;
			car.root.AddComponent<Animator>();
			car.root.AddComponent<CarAnimController>().ourCamera = camera;
			car.root.AddComponent<AudioSource>();
			CarCustoms customs = car.root.AddComponent<CarCustoms>();
			// IndexOf gives the car's position in cars, which matches the number used in its
			// names.
			customs.carNo = System.Array.IndexOf(cars, car);
			customs.colors = Blanks(car.root.name + "Color");
			customs.tyres = Blanks(car.root.name + "Tyre");
			customs.mirrorColors = Blanks(car.root.name + "Mirror");
			customs.stickers = Blanks(car.root.name + "Sticker");
			customs.carBody = car.body;
			customs.frontTyre = car.frontTyre;
			customs.backTyre = car.backTyre;
			customs.mirrors = car.mirror;
			customs.sticker = car.sticker;
		}
		GameObject intro = Make("CarIntro", 0f, -1f);
		intro.AddComponent<Animator>();
		// This second CarAnimController, unlike the per-car ones, gets both cars' roots and
		// bodies.
		CarAnimController introAnim = intro.AddComponent<CarAnimController>();
		introAnim.ourCamera = camera;
		introAnim.cars = roots;
		introAnim.carsBody = bodies;
		for (int i = 0; i < 5; i++)
		{
			// The stations sit at x 0, 5, 10, 15 and 20 on y -3. The command "click 10 -3"
			// therefore presses Station2, whose areaFinalPosition is 10.
			CarMovementController station = Button("Station" + i, 5f * i, -3f).AddComponent<CarMovementController>();
			station.posNo = i;
			station.areaFinalPosition = 5f * i;
			station.carsBody = bodies;
		}
		ChangeColor paint = Make("ColorChange", 0f, 0f).AddComponent<ChangeColor>();
		paint.carBody = bodies;
		// These are the very arrays stored in each car's CarCustoms, so ChangeColor and CarCustoms
		// hold the same sprites.
		paint.car1Colors = cars[0].root.GetComponent<CarCustoms>().colors;
		paint.car2Colors = cars[1].root.GetComponent<CarCustoms>().colors;

		FixingCar fix = Button("FixStation", 5f, 3f).AddComponent<FixingCar>();
		GameObject fixing = Make("FixingAnim", 5f, 1f);
		fixing.AddComponent<AudioSource>();
		FixingButtonAnimController fixingAnim = fixing.AddComponent<FixingButtonAnimController>();
		// Each chained assignment gives FixingCar and FixingButtonAnimController the same object.
		fix.fixingButton = fixingAnim.parent = fixing;
		fix.planks = fixingAnim.plank = Picture("Planks", 5f, 0f);
		fix.planks.AddComponent<Animator>();
		fix.hammer = fixingAnim.hammer = Picture("Hammer", 5f, 2f);
		fix.hammer.SetActive(false);
		// The off button sits on the fix station's spot but has no collider, so a click there
		// reaches only FixStation's collider.
		fix.offButton = fixingAnim.offButton = Picture("FixOffButton", 5f, 3f);
		// This is the same smoke array built from the cars, indexed by car number.
		fix.carSmoke = fixingAnim.carSmoke = smoke;
		fix.hammerHight = new[] { 1.5f, 1.8f };

		PetrolFillerAnimController petrol = Dialog("PetrolFilling").AddComponent<PetrolFillerAnimController>();
		petrol.parent = petrol.gameObject;
		petrol.idlePetrolFiller = Picture("PetrolIdle", 10f, 0f);

		RollerOn rollerButton = Button("RollerButton", -5f, 3f).AddComponent<RollerOn>();
		rollerButton.on = Blank("RollerOn");
		rollerButton.off = Blank("RollerOff");
		GameObject roller = Make("Roller", 0f, 1f);
		roller.AddComponent<Animator>();
		GameObject wheel = Picture("Wheel", 0f, 1f, roller);
		wheel.AddComponent<Rigidbody2D>();
		// The wheel has a Rigidbody2D but no WheelJoint2D, so Host's motor roll does not move it.
		wheel.AddComponent<rotate>();
		RollerAnimController rollerAnim = roller.AddComponent<RollerAnimController>();
		rollerAnim.parent = rollerButton.rollerParent = roller;
		rollerAnim.wheel = wheel;
		rollerAnim.coinsAdditionParticle = Make("CoinsParticle", 0f, 1f, roller).AddComponent<ParticleSystem>();

		GameObject money = Dialog("NotEnoughDialog");
		money.AddComponent<Animator>();
		money.AddComponent<NotEnoughAnimController>().parent = money;
		NotEnoughMony price = money.AddComponent<NotEnoughMony>();
		price.testFont = new GUIStyle();
		// The price is a string, not a number.
		price.carPrice = "500";
		Button("NotEnoughCancel", 2f, 1f, money).AddComponent<NotEnoughMonyCancel>().parent = money;

		GameObject quit = Dialog("QuitDialog");
		quit.AddComponent<Animator>();
		YesQuitDialog yes = Button("QuitYes", -2f, 1f, quit).AddComponent<YesQuitDialog>();
		yes.sceneNo = 1;
		yes.parent = quit;
		yes.quitTime = 1f;

		EscapeSelection escape = Make("Escape", 0f, 0f).AddComponent<EscapeSelection>();
		escape.sceneNo = 1;
		escape.fadeColor = new Color(0f, 0f, 0f);
		// racingPos 4 matches Station4, which also sits at x 20.
		Make("RacingGirl", 20f, 0f).AddComponent<AudioSource>().gameObject.AddComponent<GirlSound>().racingPos = 4;
		GameObject lights = Make("StationLights", 20f, -1f);
		GameObject flash = Make("Flash", 20f, -1f, lights);
		flash.AddComponent<AudioSource>();
		// The flash is a child of the lights, and DisableObject is handed the parent object, not
		// the flash itself.
		flash.AddComponent<DisableObject>().parent = lights;
	}

	/// <summary>
	/// Three lanes at y -1.5, 0 and 1.5 with the car in the middle one, the finish at x 100,
	/// obstacles and coins, four lives and the end dialogs.
	/// </summary>
	public static void Race1()
	{
		// The same lanes array becomes both the controller's line positions and the generator's
		// hurdle heights.
		float[] lanes = { -1.5f, 0f, 1.5f };
		GameObject carParent = Make("CarParent", 0f, 0f);
		// Both cars are children of CarParent, which the controller gets as carParent.
		Car[] cars = Cars(carParent, 0f);
		GameObject camera = MainCamera();
		camera.AddComponent<SmoothFollow2D>();
		// Both cars' movement scripts get the same two dialogs.
		GameObject complete = Dialog("GameComplete"), over = Dialog("GameOver");
		foreach (Car car in cars)
		{
			Race1CarMovement movement = car.body.AddComponent<Race1CarMovement>();
			movement.centerOfMass = car.center;
			movement.finalPosition = 100f;
			movement.gameCompleteDialog = complete;
			movement.gameOverDialog = over;
		}
		GameObject control = Make("RaceController", 0f, 0f);
		// Gestures sits beside the controller and sets its up and down flags for it to read.
		control.AddComponent<Gestures>();
		Race1CarController controller = control.AddComponent<Race1CarController>();
		controller.carBody = cars.Select(c => c.body).ToArray();
		controller.ourCamera = camera;
		controller.linePosition = lanes;
		controller.carParent = carParent;
		controller.parent = Picture("Road", 0f, -3f);
		controller.frontTyre = cars.Select(c => c.frontTyre).ToArray();
		controller.backTyre = cars.Select(c => c.backTyre).ToArray();
		controller.sticker = cars.Select(c => c.sticker).ToArray();
		controller.mirror = cars.Select(c => c.mirror).ToArray();
		controller.carSmoke = cars.Select(c => c.smoke).ToArray();
		controller.dust = cars.Select(c => c.dust).ToArray();

		GeneratingHurdles generator = Make("Generator", 0f, 0f).AddComponent<GeneratingHurdles>();
		// Each hurdle prefab carries Race3HurdleDestroy, even in this race.
		generator.hurdlesPrefab = new[] { Hurdle("Cone"), Hurdle("Barrel") };
		generator.coin = Prefab("Coin");
		generator.conesLimit1 = 3;
		generator.conesLimit2 = 4;
		// This is the controller's own array, so both scripts index the same bodies.
		generator.carBody = controller.carBody;
		generator.hurdlePositionY = lanes;
		Lives();
	}

	/// <summary>
	/// The car on the ground at y -1 with the finish at x 100, a tap area over the screen, coins and
	/// hurdles ahead, four lives and the end dialogs.
	/// </summary>
	public static void Race3()
	{
		// The cars are left without a parent here, and the controller gets their roots as both
		// cars and carParent.
		Car[] cars = Cars(null, 0f);
		GameObject camera = MainCamera();
		camera.AddComponent<SmoothFollow2D>();
		GameObject tapArea = Make("TapArea", 0f, 0f, camera);
		// With orthographicSize 5 and a 1280 × 720 screen, the view spans about 17.8 × 10 world
		// units. A 40 × 20 box centred on the camera covers it, so any click on screen lands in
		// the tap area while the area stays at the camera's centre.
		tapArea.AddComponent<Collider2D>().size = new Vector2(40f, 20f);
		// The destroyer starts 10 units behind the camera's starting x.
		Make("HurdleDestroyer", -10f, 0f, camera).tag = "hurdleDestroyer";
		GameObject complete = Dialog("GameComplete"), over = Dialog("GameOver");
		foreach (Car car in cars)
		{
			Race3CarMovement movement = car.body.AddComponent<Race3CarMovement>();
			movement.centerOfMass = car.center;
			movement.finalPosition = 100f;
			movement.gameCompleteDialog = complete;
			movement.gameOverDialog = over;
		}
		GameObject ground = Picture("Ground", 0f, -1f);
		// The ground keeps the default 1 × 1 collider.
		ground.AddComponent<Collider2D>();
		Race3CarController controller = ground.AddComponent<Race3CarController>();
		controller.carBody = cars.Select(c => c.body).ToArray();
		// The chained assignment hands one array of roots to both fields.
		controller.cars = controller.carParent = cars.Select(c => c.root).ToArray();
		controller.ourCamera = camera;
		controller.parent = ground;
		controller.carSmoke = cars.Select(c => c.smoke).ToArray();
		controller.dust = cars.Select(c => c.dust).ToArray();
		controller.cotrollerCollider = tapArea;

		Race3GenerateCoins coins = Make("Coins", 0f, 0f).AddComponent<Race3GenerateCoins>();
		// A second Coin prefab, separate from Race1's, because each scene builds its own.
		coins.coin = Prefab("Coin");
		coins.carBody = controller.carBody;
		coins.coinPositionY = new[] { 0.5f, 2f };
		coins.coinsPositionX2 = 30f;
		coins.coinsPositionX3 = 50f;
		Race3GenerateHurdle hurdles = Make("Hurdles", 0f, 0f).AddComponent<Race3GenerateHurdle>();
		hurdles.hurdlePrefab = Hurdle("Hurdle");
		hurdles.carBody = controller.carBody;
		hurdles.hurdlePositionY = -0.5f;
		Lives();
	}

	/// <summary>Pointer down at a world point for one step, up the next.</summary>
	public static void Click(float x, float y)
	{
		// The world point is converted with the camera as it stands now. With the camera at the
		// origin, world (5, -3) becomes screen (1000, 144) on the 1280 × 720 screen.
		Vector3 point = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0f));
		Host.Down(point);
		// Down and up need separate steps because Step clears both flags at its end. In one step,
		// scripts would see both at once.
		Host.Step();
		Host.Up(point);
		Host.Step();
	}

	/// <summary>Pointer down at the screen's centre for one step, up 200 pixels above or below the next.</summary>
	public static void Swipe(bool up)
	{
		// Swipes start at the screen centre, (640, 360) on the default screen, and end at y 560
		// for up or 160 for down. Gestures counts that 200-pixel change as a swipe when it beats
		// its minimum.
		Vector3 point = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
		Host.Down(point);
		Host.Step();
		point.y += up ? 200f : -200f;
		Host.Up(point);
		Host.Step();
	}
}
