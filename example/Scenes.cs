// The host's part: builds each scene's objects in code, as the Unity editor's scenes would hold
// them, with only the objects that the scripts are wired to, look up by name or need touched.
// No art: a sprite is a named blank.
using UnityEngine;

/// <summary>
/// Builds every scene in code: Register maps each scene name to a builder, and Engine.Load runs
/// that builder after clearing the previous scene's objects, then wakes the scripts. Each builder
/// creates GameObjects through Make and the small helpers below, adds the stub components, and
/// fills the public fields that the game scripts read. Garage and Level share carNames, so a car's
/// index and its object names agree across both scenes. Load wakes only objects that are active
/// after the builder returns, so the parts deactivated here (the reset question, pause menu, level
/// cars and end panel) get no Awake at load.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The order gives each car its index k everywhere: Garage names its parts name+"Body",
	/// "Wheel"+name+"1" and "Prote"+name, and Level names the body "Car"+name. The five entries
	/// match the five-entry arrays and the fixed indices 0 to 4 in the wiring.
	/// </summary>
	static readonly string[] carNames = { "Vaz", "Uaz", "Gaz", "Umz", "Kam" };

	public static void Register()
	{
		Engine.scenes["Intro"] = Intro;
		Engine.scenes["Menu"] = Menu;
		Engine.scenes["Map"] = Map;
		Engine.scenes["Garage"] = Garage;
		for (int n = 1; n <= 5; n++)
		{
			// A C# for loop has a single variable shared by every pass, so each lambda needs its
			// own copy; capturing n itself would make every "LevelN" entry build Level(6), the
			// value n holds after the loop.
			int number = n;
			Engine.scenes["Level" + n] = () => Level(number);
		}
	}

	static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null)
	{
		var o = new GameObject(name);
		if (parent != null) o.transform.parent = parent.transform;
		// Set after parenting, so x and y count from the parent's position when there is one; z is
		// 0.
		o.transform.localPosition = new Vector3(x, y);
		return o;
	}

	static Sprite Blank(string name)
	{
		return new Sprite { name = name };
	}

	static SpriteRenderer Draw(GameObject o, string sprite = null)
	{
		var renderer = o.AddComponent<SpriteRenderer>();
		// The sprite's name defaults to the object's name; Draw(body, "CarVaz") gives the object
		// "VazBody" a sprite named "CarVaz", which is what Host's show prints.
		renderer.sprite = Blank(sprite ?? o.name);
		return renderer;
	}

	static GUITexture Gui(string name, float x, float y, float width, float height, float alpha = 0.5f, GameObject parent = null)
	{
		// The object sits at position 0,0, so GUITexture.HitTest adds no screen-fraction offset
		// and the inset is the rect in screen pixels; Skip's rect 1100, 20, 160 x 80 gets tapped
		// at its centre, 1180, 60.
		var texture = Make(name, 0, 0, parent).AddComponent<GUITexture>();
		texture.pixelInset = new Rect(x, y, width, height);
		texture.color = new Color(0.5f, 0.5f, 0.5f, alpha);
		return texture;
	}

	/// <summary>A world button that ButonTouch's raycast finds.</summary>
	static GameObject Button(string name, float x, float y, GameObject parent = null)
	{
		var o = Make(name, x, y, parent);
		// Raycast with a zero direction finds this circle when the point lies within 0.75 units of
		// the centre. The screen is 10 units high over 720 pixels, 72 pixels a unit, so a tap at
		// Host's computed centre lands on it.
		o.AddComponent<CircleCollider2D>().radius = 0.75f;
		Draw(o);
		return o;
	}

	static void Labels(GameObject parent, string english, string russian)
	{
		// Both labels are built as children at the button's centre, so show lists them as, for
		// example, Navi/Play/TextEn and Navi/Play/TextRu.
		Make("TextEn", 0, 0, parent).AddComponent<TextMesh>().text = english;
		Make("TextRu", 0, 0, parent).AddComponent<TextMesh>().text = russian;
	}

	static GameObject Sound(string name, GameObject parent = null)
	{
		var o = Make(name, 0, 0, parent);
		o.AddComponent<AudioSource>();
		return o;
	}

	/// <summary>The full-screen overlay that FonBlack fades in from black.</summary>
	static GUITexture Fon()
	{
		// Screen.width is read when the scene is built, so the overlay covers the width set at
		// that moment; alpha 1 makes it fully opaque.
		var fon = Gui("Fon", 0, 0, Screen.width, Screen.height, 1);
		fon.gameObject.AddComponent<FonBlack>();
		return fon;
	}

	static GameObject Camera()
	{
		var camera = Make("Camera");
		// Camera.main looks the camera up by this tag, and Host turns world positions into tap
		// points through Camera.main. Intro has no camera, which suits it because it holds only
		// GUITextures.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		return camera;
	}

	/// <summary>The camera of the menus, which passes touches on to the buttons under them.</summary>
	static void MenuCamera()
	{
		var camera = Camera();
		camera.AddComponent<ButonTouch>();
		camera.AddComponent<GlobalMusic>();
	}

	static void Intro()
	{
		var intro = Make("Intro");
		var animation = intro.AddComponent<Animation>();
		animation.length = 3;
		var anime = intro.AddComponent<Anime>();
		anime.anim = animation;
		anime.button = Gui("Skip", 1100, 20, 160, 80);
		anime.fon = Gui("Fon", 0, 0, Screen.width, Screen.height, 0);
	}

	static void Menu()
	{
		// Navi holds the main buttons and Rese the reset question; both stay at the origin so
		// their children's positions are world positions.
		MenuCamera();
		Sound("MusicMenu");
		var fon = Fon();
		var navi = Make("Navi");
		var rese = Make("Rese");

		// At world 0, 2 this button is tapped at pixel 640, 504: 640 plus 0 x 72, and 360 plus 2 x
		// 72.
		var play = Button("Play", 0, 2, navi);
		Labels(play, "Play", "Играть");
		var playStart = play.AddComponent<Bstart>();
		playStart.fon = fon;
		playStart.levelLoad = "Map";

		var exit = Button("Exit", 0, -1, navi);
		Labels(exit, "Exit", "Выход");
		var exitStart = exit.AddComponent<Bstart>();
		exitStart.fon = fon;
		exitStart.quit = true;

		// World -6, -3.5 maps to pixel 208, 108, still inside the 1280 x 720 screen.
		var lang = Button("Lang", -6, -3.5f, navi);
		Labels(lang, "English", "Русский");
		var language = lang.AddComponent<Language>();
		language.reseOn = true;
		language.rese = rese;

		var reset = Button("Reset", 6, -3.5f, navi);
		Labels(reset, "Reset", "Сброс");
		var resetOn = reset.AddComponent<Reset>();
		resetOn.resetOn = true;
		resetOn.navi = navi;
		resetOn.rese = rese;

		var full = Button("Full", 6, 3.5f, navi);
		Labels(full, "Full version", "Полная версия");
		full.AddComponent<Reset>().endGame = true;

		Gui("AllOpen", 20, 620, 80, 80, 0.5f, navi).gameObject.AddComponent<AOffDobavit>();

		Labels(Make("Question", 0, 2, rese), "Reset all progress?", "Сбросить весь прогресс?");
		var yes = Button("Yes", -3, -1, rese);
		Labels(yes, "Yes", "Да");
		var no = Button("No", 3, -1, rese);
		Labels(no, "No", "Нет");
		foreach (var answer in new[] { yes, no })
		{
			// One Reset script per answer: resetOk is set only on Yes, resetOf only on No, and
			// both get Navi and Rese.
			var reply = answer.AddComponent<Reset>();
			reply.resetOk = answer == yes;
			reply.resetOf = answer == no;
			reply.navi = navi;
			reply.rese = rese;
		}
		// Deactivated last, after its children exist, so none of the question's scripts are woken
		// when Load finishes.
		rese.SetActive(false);
	}

	static void Map()
	{
		MenuCamera();
		var fon = Fon();
		for (int n = 1; n <= 5; n++)
		{
			// Level n stands at x -9 + 3n, so Level1 is at -6 (pixel 208) and Level5 at 6 (pixel
			// 1072); each object's name is the scene name the button is given as levelNumber.
			var level = Button("Level" + n, -9 + 3 * n, 0);
			var select = level.AddComponent<MapLevelSelect>();
			select.fon = fon;
			select.levelNumber = n;
			select.textureObject = level;
			select.texture1 = Blank("passed");
			select.texture2 = Blank("current");
			select.texture3 = Blank("locked");
		}
	}

	static void Garage()
	{
		MenuCamera();
		var fon = Fon();
		// This one label is handed to Money, to every purchase script and to every upgrade, so
		// they all share it.
		var moneyLabel = Make("Money", 0, 4.2f).AddComponent<TextMesh>();
		moneyLabel.gameObject.AddComponent<Money>().money = moneyLabel;
		var sound = Sound("BuySound");

		// Car k stands at x 11k in the row; b moves the row so that the chosen car is at x 0.
		var cars = Make("Cars");
		// Both arrays are read by car index: Vaz, index 0, costs 0 and gets no Buy button, while
		// Gaz, index 2, costs 5000.
		float[] bodyHeights = { -0.09f, 0.28f, 0.4f, 0.75f, 0.7f };
		int[] prices = { 0, 2000, 5000, 10000, 20000 };
		var bodies = new Transform[carNames.Length];
		var wheels = new GameObject[2 * carNames.Length];
		var armours = new GameObject[carNames.Length];
		for (int k = 0; k < carNames.Length; k++)
		{
			string name = carNames[k];
			var car = Make(name, 11 * (k + 1), 0, cars);
			var body = Make(name + "Body", 0, bodyHeights[k], car);
			Draw(body, "Car" + name);
			bodies[k] = body.transform;
			// The wheels of car k go to slots 2k and 2k + 1, so Gaz, k 2, fills slots 4 and 5,
			// matching wheelGaz1 and wheelGaz2 below.
			wheels[2 * k] = Make("Wheel" + name + "1", 0, -0.6f, car);
			wheels[2 * k + 1] = Make("Wheel" + name + "2", 0, -0.6f, car);
			armours[k] = Make("Prote" + name, 0, 0.3f, car);
			foreach (var part in new[] { wheels[2 * k], wheels[2 * k + 1], armours[k] }) Draw(part);
			// Of each car's parts, the second wheel and the armour start hidden; the first wheel
			// stays shown.
			wheels[2 * k + 1].SetActive(false);
			armours[k].SetActive(false);
			if (k > 0)
			{
				var buy = Button("Buy" + name, 0, 2.5f, car).AddComponent<CarBay>();
				// carNumber counts from 1, so the buttons carry 2 to 5 for Uaz to Kam.
				buy.carNumber = k + 1;
				buy.price = prices[k];
				buy.money = moneyLabel;
				buy.fx = sound;
			}
		}

		// The upgrade buttons, each with its bar and price label; ButonRazmer spreads them out.
		string[] upgradeNames = { "Motor", "Turbo", "Fuel", "Wheel", "Protect" };
		var upgrades = new GameObject[upgradeNames.Length];
		// Every upgrade button starts at the same spot, 0, -3.5.
		for (int i = 0; i < upgradeNames.Length; i++) upgrades[i] = Button(upgradeNames[i], 0, -3.5f);
		// Bar returns the script as its own type, so the wheel and armour upgrades can be given
		// their extra fields afterwards.
		Bar(upgrades[0].AddComponent<Bmotor>(), moneyLabel);
		Bar(upgrades[1].AddComponent<Bturbo>(), moneyLabel);
		Bar(upgrades[2].AddComponent<Bfuel>(), moneyLabel);
		var wheel = Bar(upgrades[3].AddComponent<Bwheel>(), moneyLabel);
		wheel.carVaz = bodies[0];
		wheel.carUaz = bodies[1];
		wheel.carGaz = bodies[2];
		wheel.carUmz = bodies[3];
		wheel.carKamaz = bodies[4];
		wheel.wheelVaz1 = wheels[0];
		wheel.wheelVaz2 = wheels[1];
		wheel.wheelUaz1 = wheels[2];
		wheel.wheelUaz2 = wheels[3];
		wheel.wheelGaz1 = wheels[4];
		wheel.wheelGaz2 = wheels[5];
		wheel.wheelUmz1 = wheels[6];
		wheel.wheelUmz2 = wheels[7];
		wheel.wheelKamaz1 = wheels[8];
		wheel.wheelKamaz2 = wheels[9];
		var protect = Bar(upgrades[4].AddComponent<Bprotect>(), moneyLabel);
		protect.proteVaz = armours[0];
		protect.proteUaz = armours[1];
		protect.proteGaz = armours[2];
		protect.proteUmz = armours[3];
		protect.proteKam = armours[4];

		var garage = Make("Garage");
		var right = Button("Right", 0, 0);
		var left = Button("Left", 0, 0);
		// Both arrow scripts are given the Garage object, which carries b and ButonRazmer.
		right.AddComponent<CarRight>().carChange = garage;
		left.AddComponent<CarLeft>().carChange = garage;
		var carousel = garage.AddComponent<b>();
		carousel.righ = right;
		carousel.lefh = left;
		carousel.cars = cars;
		carousel.motor = upgrades[0];
		carousel.turbo = upgrades[1];
		carousel.fuel = upgrades[2];
		carousel.wheel = upgrades[3];
		carousel.prote = upgrades[4];
		var layout = garage.AddComponent<ButonRazmer>();
		layout.motor = upgrades[0].transform;
		layout.turbo = upgrades[1].transform;
		layout.wheel = upgrades[3].transform;
		layout.protect = upgrades[4].transform;
		layout.righ = right.transform;
		layout.left = left.transform;

		// Go at world 7, 4 is tapped at pixel 1144, 648; it gets levelOn and no levelLoad.
		var go = Button("Go", 7, 4).AddComponent<Bstart>();
		go.fon = fon;
		go.levelOn = true;
		var toMap = Button("ToMap", -7, 4).AddComponent<Bstart>();
		toMap.fon = fon;
		toMap.levelLoad = "Map";
	}

	/// <summary>Wires an upgrade script's bar, price label and the shared money label by field name.</summary>
	static T Bar<T>(T upgrade, TextMesh moneyLabel) where T : MonoBehaviour
	{
		// The bar sits 0.9 to the right of the button and the price label one unit below it.
		var bar = Make("Bar", 0.9f, 0, upgrade.gameObject);
		Draw(bar);
		var price = Make("Price", 0, -1, upgrade.gameObject).AddComponent<TextMesh>();
		var type = typeof(T);
		// Each of the five upgrade types needs public fields RectZ, money and price that accept a
		// Transform, a TextMesh and a TextMesh; GetField returns null for a missing field, and
		// SetValue on it throws.
		type.GetField("RectZ").SetValue(upgrade, bar.transform);
		type.GetField("money").SetValue(upgrade, moneyLabel);
		type.GetField("price").SetValue(upgrade, price);
		return upgrade;
	}

	/// <summary>A GUITexture that GUItexture sizes and places from the screen size.</summary>
	static GUItexture Placed(string name, float razmer, float sootStoron, float x, float y, GameObject parent = null)
	{
		// The rect starts at zero size, so HitTest cannot succeed until GUItexture sets
		// pixelInset.
		var place = Gui(name, 0, 0, 0, 0, 0.5f, parent).gameObject.AddComponent<GUItexture>();
		place.razmer = razmer;
		place.sootStoron = sootStoron;
		place.x = x;
		place.y = y;
		return place;
	}

	/// <summary>TextEn and TextRu GUIText labels that GUItextToTexture centres on the button.</summary>
	static void GuiLabels(GUITexture button, string english, string russian)
	{
		foreach (var label in new[] { "TextEn", "TextRu" })
		{
			var text = Make(label, 0, 0, button.gameObject);
			text.AddComponent<GUIText>().text = label == "TextEn" ? english : russian;
			// Each label is given the button it sits on.
			text.AddComponent<GUItextToTexture>().button = button;
		}
	}

	static void Level(int number)
	{
		// The level number changes only the money, 100 x number, so Level3 gets 300, and whether
		// the end screen is built.
		var fon = Fon();
		var camera = Camera();
		var follow = camera.AddComponent<CameraControl>();
		follow.x = 4;
		follow.fonX = 2;
		var background = Make("Background");
		Draw(background);
		follow.backg = background.transform;

		var prohod = Make("Prohod");
		var level = prohod.AddComponent<LevelControl>();
		level.cam = camera.transform;
		level.polosa = Gui("Bar", 340, 680, 600, 12);
		level.pipka1 = Gui("Pipka1", 340, 670, 12, 32);
		level.pipka2 = Gui("Pipka2", 340, 670, 12, 32);
		level.endPipka = 110;
		level.money = 100 * number;
		level.moneyInLevel = Make("MoneyInLevel").AddComponent<GUIText>();
		level.moneyInLevel.pixelOffset = new Vector2(1000, 690);

		// Placed returns the GUItexture script; .guiTexture takes the GUITexture beside it, which
		// is what the cars receive.
		var gas = Placed("Gas", 4, 1, 10, 10).guiTexture;
		var turbo = Placed("Turbo", 5, 1, 10, 10);
		turbo.leftX = true;
		var pause = Placed("Pause", 10, 1, 10, 10);
		pause.topY = true;
		var menu = Make("PauseMenu");
		var resume = Placed("Resume", 3, 3, 0, 0.6f, menu);
		var toGarage = Placed("ToGarage", 3, 3, 0, 1.2f, menu);
		// The chained assignment sets centerX on both buttons.
		resume.centerX = toGarage.centerX = true;
		GuiLabels(resume.guiTexture, "Resume", "Продолжить");
		GuiLabels(toGarage.guiTexture, "Garage", "Гараж");
		var pauseControl = pause.gameObject.AddComponent<Pause>();
		pauseControl.menu = menu;
		pauseControl.button1 = resume.guiTexture;
		pauseControl.button2 = toGarage.guiTexture;
		pauseControl.fon = fon;
		// Hidden only after the Pause script holds it.
		menu.SetActive(false);

		var cars = new GameObject[carNames.Length];
		// All five cars are built, each inactive, and every one of them is handed to both
		// LevelControl and CameraControl.
		for (int k = 0; k < carNames.Length; k++) cars[k] = Car(k, gas, turbo.guiTexture, fon, prohod);
		level.carVaz = cars[0];
		level.carUaz = cars[1];
		level.carGaz = cars[2];
		level.carUmz = cars[3];
		level.carKam = cars[4];
		follow.carVaz = cars[0].transform;
		follow.carUaz = cars[1].transform;
		follow.carGaz = cars[2].transform;
		follow.carUmz = cars[3].transform;
		follow.carKam = cars[4].transform;

		Obstacles();

		var finish = Make("Finish", 100, 0);
		// A box 1 wide and 10 high around x 100; as a trigger it sends OnTriggerEnter2D, and
		// Contacts needs a Rigidbody2D on one side, which the car's body and wheels have.
		finish.transform.localScale = new Vector3(1, 10, 1);
		finish.AddComponent<Collider2D>().isTrigger = true;
		var win = finish.AddComponent<WinLevel>();
		win.fon = fon;
		win.prohod = prohod;
		win.menu = menu;
		var language = Make("Language").AddComponent<Language>();
		language.menuOn = true;
		language.menu = menu;
		if (number == 5)
		{
			// The last level ends on the end screen instead of the Map.
			var panel = Make("EndGame");
			var end = panel.AddComponent<EndGame>();
			// Three buttons of 200 x 100 pixels side by side at x 300, 540 and 780, all children
			// of the panel.
			end.bay = Gui("BuyFull", 300, 300, 200, 100, 0.5f, panel);
			end.rat = Gui("Rate", 540, 300, 200, 100, 0.5f, panel);
			end.res = Gui("Restart", 780, 300, 200, 100, 0.5f, panel);
			GuiLabels(end.bay, "Full version", "Полная версия");
			GuiLabels(end.rat, "Rate", "Оценить");
			GuiLabels(end.res, "Restart", "Заново");
			panel.SetActive(false);
			win.endGame = true;
			win.endGameObject = panel;
			language.endGameOn = true;
			language.endGame = panel;
		}
	}

	/// <summary>A car body (tag Player) with its two wheels on wheel joints, inactive until LevelControl picks it.</summary>
	static GameObject Car(int k, GUITexture gas, GUITexture turbo, GUITexture fon, GameObject prohod)
	{
		string name = carNames[k];
		var body = Make("Car" + name);
		body.tag = "Player";
		// The Collider2D box takes this scale, so the body is 2.4 by 0.8 units.
		body.transform.localScale = new Vector3(2.4f, 0.8f, 1);
		Draw(body);
		// Not kinematic, so Move shifts the body by its velocity every frame.
		body.AddComponent<Rigidbody2D>();
		body.AddComponent<Collider2D>();
		var control = body.AddComponent<CarControl>();
		control.gaz = gas;
		control.turbo = turbo;
		control.fon = fon;
		control.prohod = prohod;
		control.wheelTexture1 = Blank("Wheel" + name + "1");
		control.wheelTexture1B = Blank("Wheel" + name + "1B");
		control.wheelTexture2 = Blank("Wheel" + name + "2");
		control.wheelTexture2B = Blank("Wheel" + name + "2B");
		control.radius1 = 0.3f;
		control.klirens1 = -0.5f;
		control.radius2 = 0.4f;
		control.klirens2 = -0.6f;
		var wheels = new GameObject[2];
		var joints = new WheelJoint2D[2];
		for (int i = 0; i < 2; i++)
		{
			// WheelF sits 0.9 ahead of the body's centre and WheelB 0.9 behind, both 0.5 below.
			wheels[i] = Make(i == 0 ? "WheelF" : "WheelB", i == 0 ? 0.9f : -0.9f, -0.5f, body);
			wheels[i].tag = "Player";
			Draw(wheels[i]);
			// The joint holds the wheel to the body, so it moves with the body.
			wheels[i].AddComponent<Rigidbody2D>().isKinematic = true;
			// WheelJoint2D.Drive reads this radius: a motorSpeed of -1000 degrees a second gives
			// 1000 x 0.01745 x 0.3, about 5.24 units a second.
			wheels[i].AddComponent<CircleCollider2D>().radius = 0.3f;
			// The joints go on the body after its Rigidbody2D, which Drive sets together with the
			// wheel's.
			joints[i] = body.AddComponent<WheelJoint2D>();
			joints[i].connectedBody = wheels[i].rigidbody2D;
			joints[i].anchor = wheels[i].transform.localPosition;
		}
		control.wheelObjectF = wheels[0];
		control.wheelObjectB = wheels[1];
		control.wheelJointF = joints[0];
		control.wheelJointB = joints[1];
		control.centerMass = Make("CenterMass", 0, -0.2f, body).transform;
		control.protect = Make("Armour", 0, 0.3f, body);
		Draw(control.protect, "Prote" + name);
		control.fx = Sound("Engine", body);
		control.fxSpeed = 20;
		control.strelkaS = Needle("StrelkaS", body);
		control.strelkaF = Needle("StrelkaF", body);
		control.strelkaT = Needle("StrelkaT", body);
		// Layer 8 is bit 256 in a layer mask, so OverlapCircleAll with that mask finds this
		// trigger and the plank, which also uses layer 8; the box is 0.2 by 0.8, 1.3 ahead of the
		// body's centre.
		var contakt = Make("Contakt", 1.3f, 0, body);
		contakt.layer = 8;
		contakt.transform.localScale = new Vector3(0.2f, 0.8f, 1);
		contakt.AddComponent<Collider2D>().isTrigger = true;
		// Left inactive so that no car's scripts wake at load.
		body.SetActive(false);
		return body;
	}

	static Transform Needle(string name, GameObject body)
	{
		var needle = Make(name, 0, 3, body);
		Draw(needle);
		return needle.transform;
	}

	static GameObject Body(string name, float x, float y, float width, float height, bool kinematic = false, GameObject parent = null)
	{
		var o = Make(name, x, y, parent);
		o.transform.localScale = new Vector3(width, height, 1);
		// A kinematic part is also a trigger, so it stays put and its contacts come as
		// OnTriggerEnter2D; the others are solid and move with their velocity.
		o.AddComponent<Rigidbody2D>().isKinematic = kinematic;
		o.AddComponent<Collider2D>().isTrigger = kinematic;
		return o;
	}

	static GameObject Particles(string name, GameObject parent)
	{
		var o = Make(name, 0, 0, parent);
		o.AddComponent<ParticleSystem>();
		o.AddComponent<Renderer>();
		return o;
	}

	/// <summary>Along the road ahead of the car: a rock, a barrel with crates and a robot within its
	/// blast, a slow-motion zone, two watched obstacles, a plank that changes layer, then the finish.</summary>
	static void Obstacles()
	{
		var rock = Make("Rock", 10, -0.5f);
		rock.transform.localScale = new Vector3(1, 0.5f, 1);
		// The rock has no Rigidbody2D, so only contacts with a body that has one, such as the car,
		// reach it.
		rock.AddComponent<Collider2D>();
		rock.AddComponent<Fx>().fx = Sound("RockSound", rock);

		var barrel = Body("Barrel", 20, 0, 0.8f, 1.2f);
		var boom = barrel.AddComponent<Boom>();
		boom.fx = Sound("BarrelSound", barrel);
		boom.boom = Particles("BoomFx", barrel);
		boom.oskolok = Particles("Fragment", barrel);
		boom.oskolok.transform.localScale = new Vector3(0.3f, 0.3f, 1);
		boom.oskolok.AddComponent<Rigidbody2D>().isKinematic = true;
		boom.oskolok.AddComponent<Collider2D>().isTrigger = true;
		boom.bochSprite = Make("BarrelSprite", 0, 0, barrel);
		Draw(boom.bochSprite);
		// The crates at 22.5 and the robot at 23.5 lie 2.5 and 3.5 from the barrel, inside this
		// radius.
		boom.radius = 4;
		boom.power = 100;

		var crates = Body("BoxS", 22.5f, 0, 1, 2);
		Draw(crates);
		var stack = crates.AddComponent<BoxS>();
		stack.fx = Sound("BoxSound", crates);
		stack.boxs = new GameObject[3];
		// With i - 1, the three boxes sit at local y -0.6, 0 and 0.6; Draw returns the renderer,
		// so .gameObject takes the box back.
		for (int i = 0; i < 3; i++) stack.boxs[i] = Draw(Body("Box" + (i + 1), 0, 0.6f * (i - 1), 0.6f, 0.6f, true, crates)).gameObject;

		var robot = Body("Robot", 23.5f, 0, 1, 2);
		var walker = robot.AddComponent<Robot>();
		walker.fx = Sound("RobotSound", robot);
		walker.oil = Particles("Oil", robot);
		string[] parts = { "RobotLegs", "RobotBody", "RobotHead" };
		walker.robot = new GameObject[3];
		// The parts are stacked at local y -0.7, 0 and 0.7.
		for (int i = 0; i < 3; i++) walker.robot[i] = Draw(Body(parts[i], 0, 0.7f * (i - 1), 0.6f, 0.6f, true, robot)).gameObject;
		// This Animation keeps its infinite default length, so isPlaying stays true until Stop.
		walker.robot[0].AddComponent<Animation>();

		var zone = Make("SlowMotion", 35, 0);
		Draw(zone);
		zone.AddComponent<TimeS>();
		zone.transform.localScale = new Vector3(2, 10, 1);
		// The zone has no Rigidbody2D, so only a body that has one, such as the car, triggers it.
		zone.AddComponent<Collider2D>().isTrigger = true;

		var watch = Make("Watch", 50, 0).AddComponent<ControlObject>();
		watch.control = Make("Bird", 55, 2);
		Draw(watch.control);
		watch.distanc = 3;
		var watchFar = Make("WatchFar", 60, 0).AddComponent<ControlObject>();
		watchFar.control = Make("Bird2", 66, 2);
		Draw(watchFar.control);
		watchFar.dop = true;
		watchFar.contr = Make("Marker", 62, 0);

		var plank = Body("Plank", 80, -0.2f, 0.6f, 0.3f);
		plank.layer = 8;
		Draw(plank);
		// The plank is solid and not kinematic, so Move carries it by its velocity, while the post
		// it is given stays a bare transform at 80, -1.
		plank.AddComponent<OnTriger>().roditel = Make("Post", 80, -1).transform;
	}
}
