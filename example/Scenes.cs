// The build's four scenes, written as code: the objects that the scene files would hold and the
// fields that they would set. Textures and skins are blank placeholders named after what they show.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// The index of each name is its level number for the load command and for
	/// Application.LoadLevel.
	/// </summary>
	public static readonly string[] names = { "menu", "level1", "level2", "finish" };

	public static void Load(int level)
	{
		// Setting levels lets LoadLevel(name) find an index, and resetting levelToLoad keeps
		// Program.Frames from loading the scene again.
		Application.levels = names;
		Application.levelToLoad = -1;
		// Any level other than 0, 1 or 2 builds Finish; level must be 0 to 3, or names[level]
		// throws after the build.
		Engine.Load(level, level == 0 ? Menu : level == 1 ? Level1 : level == 2 ? Level2 : Finish);
		System.Console.WriteLine($"loaded scene {level} {names[level]}");
	}

	static Texture2D Tex(string name) => new Texture2D { name = name };

	static GameObject Obj(string name, string tag = "Untagged", GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject o = new GameObject(name) { tag = tag };
		// The parent is set before the position, and position is a world position, so x, y and z
		// are world coordinates even for a child.
		o.transform.parent = parent ? parent.transform : null;
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	static GameObject Box(GameObject o, float x, float y, float z)
	{
		// The center stays zero, so the box is centred on the object: the spot at z 20 sized (4,
		// 2, 6) covers z 17 to 23.
		o.AddComponent<BoxCollider>().size = new Vector3(x, y, z);
		return o;
	}

	static void Menu()
	{
		MainMenu m = Obj("menu").AddComponent<MainMenu>();
		m.skin = new GUISkin { name = "menuSkin" };
		m.center = Tex("playGame");
		m.logo = Tex("logo");
		m.audioOn = Tex("audioOn");
		m.audioOff = Tex("audioOff");
	}

	/// <summary>What both levels hold: the game, the ad service and the car with its four sensors.</summary>
	static GameObject Level()
	{
		ParkingGame g = Obj("game", "game").AddComponent<ParkingGame>();
		g.timeLeft = 30;
		g.timerDelay = 2;
		g.skin = new GUISkin { name = "gameSkin" };
		g.helpTexture = Tex("help");
		g.restartTexture = Tex("restart");
		g.homeTexture = Tex("home");
		g.pauseTextureOn = Tex("pauseOn");
		g.pauseTextureOff = Tex("pauseOff");
		g.freegame = Tex("freeGame");
		g.audioOn = Tex("audioOn");
		g.audioOff = Tex("audioOff");
		Obj("InGameAds").AddComponent<InGameAds>();
		GameObject car = Obj("car", "car");
		car.AddComponent<Rigidbody>();
		// The sensors sit at x -1 and 1 and z -2 and 2, one at each corner around the car's
		// origin.
		foreach (int x in new[] { -1, 1 })
			foreach (int z in new[] { -2, 2 })
				Obj("carsensor", "carsensor", car, x, 0, z);
		return car;
	}

	static void Level1()
	{
		GameObject car = Level();
		car.AddComponent<Car2>();
		car.AddComponent<MotorControl>();
		Box(Obj("spot", z: 20), 4, 2, 6).AddComponent<CarParkingSpot>();
		GameObject cameras = Obj("cameras");
		CameraChanger c = cameras.AddComponent<CameraChanger>();
		c.skin = new GUISkin { name = "gameSkin" };
		c.cameraTexture = Tex("camera");
		c.mainCamera = Obj("main", parent: cameras).AddComponent<Camera>();
		c.frontCamera = Obj("front", parent: cameras).AddComponent<Camera>();
		c.leftCamera = Obj("left", parent: cameras).AddComponent<Camera>();
		c.rightCamera = Obj("right", parent: cameras).AddComponent<Camera>();
	}

	static WheelCollider WheelAt(GameObject car, string name, float x, float z)
	{
		// The collider sits at y 0.5 with radius 0.4, while the mesh object starts at the car's
		// origin and is tied to the collider only through Wheel.wCollider.
		WheelCollider w = Obj(name, parent: car, x: x, y: 0.5f, z: z).AddComponent<WheelCollider>();
		w.radius = 0.4f;
		w.suspensionDistance = 0.2f;
		Obj(name + "Wheel", parent: car).AddComponent<Wheel>().wCollider = w;
		return w;
	}

	static void Level2()
	{
		GameObject car = Level();
		Car c = car.AddComponent<Car>();
		c.maxAngle = 30;
		c.maxTorque = 1000;
		c.brakeTorque = 100;
		c.turnSpeed = 60;
		c.frontRight = WheelAt(car, "frontRight", 1, 1.5f);
		c.frontLeft = WheelAt(car, "frontLeft", -1, 1.5f);
		c.backRight = WheelAt(car, "backRight", 1, -1.5f);
		c.backLeft = WheelAt(car, "backLeft", -1, -1.5f);
		Box(Obj("hook", "hook", car, 0, 0.5f, -3), 0.5f, 0.5f, 0.5f);
		string[] buttons = { "solyon", "sagyon", "firen", "gaz" };
		for (int i = 0; i < buttons.Length; i++)
			Obj(buttons[i]).AddComponent<GUITexture>().pixelInset = new Rect(20 + 320 * i, 600, 150, 150);
		GameObject trailer = Obj("trailer", "trailer", z: -8);
		trailer.AddComponent<Rigidbody>();
		trailer.AddComponent<Trailer>();
		trailer.AddComponent<Guide>().connectSpeed = 2;
		// Positions are world ones, so -8, the trailer's z, is added to place the sensors around
		// it, for example at (-1, 0, -10).
		foreach (Vector3 p in new[] { new Vector3(-1, 0, -2), new Vector3(1, 0, -2), Vector3.zero, new Vector3(-1, 0, 2), new Vector3(1, 0, 2) })
			Obj("sensor", "sensor", trailer, p.x, p.y, -8 + p.z);
		// The garage takes the place of level 1's spot, at z 20 with the same box.
		Box(Obj("garage", z: 20), 4, 2, 6).AddComponent<Garage>().parkCar = true;
		Box(Obj("trailerSpot", x: 10, z: 20), 4, 2, 6).AddComponent<parkingspot>();
		// A box centred at y -1 and 2 high has its top at y 0.
		Box(Obj("ground", y: -1), 1000, 2, 1000);
	}

	static void Finish()
	{
		Obj("finish").AddComponent<GameFinish>();
		GameObject hero = Obj("hero");
		PlatformCamera p = Obj("camera", z: -10).AddComponent<PlatformCamera>();
		p.Hero = hero.transform;
		p.dorravelLogo = Tex("logo");
	}
}
