// The scenes, built as Unity loads them: only the objects, names, tags and field values that the scripts look up.
// Art is a blank placeholder: a renderer that is on or off, a clip or a texture with only a name.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Engine calls this as its Builder whenever a level loads; levels 6 to 8 are plain runs, 9 the
	/// bonus run and 12 the tutorial run, and any other number prints a message and leaves the
	/// scene empty.
	/// </summary>
	public static void Build(int level)
	{
		switch (level)
		{
			case 0: Menu(); break;
			case 1: Attract(); break;
			case 2: Tips(); break;
			case 3: Shop(); break;
			case 4: Tally(); break;
			case 5: Loader(); break;
			case 6: case 7: case 8: Level(level, false, false); break;
			case 9: Level(level, true, false); break;
			case 10: OldShop(); break;
			case 11: GuiShop(); break;
			case 12: Level(level, false, true); break;
			default: Engine.Print("no scene " + level); break;
		}
	}

	static void Menu()
	{
		// MainMenu raycasts taps and compares the hit object's name, so the three button names
		// here must match its strings; the BoxCollider each Tappable gets is what the raycast
		// hits.
		MainCamera().AddComponent<GyroCamera>();
		Make("setup").AddComponent<setupScript>();
		GameObject noises = Make("MenuSoundManager");
		noises.AddComponent<AudioSource>();
		noises.AddComponent<MenuSoundManager>().BackgroundNoises = new AudioClip[] { Named<AudioClip>("crow"), Named<AudioClip>("groan"), Named<AudioClip>("wind") };
		Make("ads").AddComponent<adstest>();
		Tappable("playButton", 0, 2);
		Tappable("shopButton", 0, 0.5f);
		Tappable("coinsButton", 0, -1);
		Tappable("buttonTest", 0, -3).AddComponent<buttonTest>();
		Make("MainMenu").AddComponent<MainMenu>();
	}

	static void Attract()
	{
		MainCamera();
		// The attract scene is a run without a player: only the manager, the spawner and a hidden
		// game-over text.
		Manager(Spawner()).GameOverTexture = Shown("GameOverText", 0, 0, false);
	}

	static void Tips()
	{
		MainCamera();
		string[] texts = { "Tap fire to shoot the nearest zombie", "A bull smashes the gravestones it runs into",
			"The hourglass slows time down", "Every 50 m a portal opens to the next level" };
		GameObject[] tips = new GameObject[texts.Length];
		for (int i = 0; i < texts.Length; i++)
		{
			// Tips are named tip1 to tip4 and start inactive, so they neither wake nor show until
			// something activates them.
			tips[i] = Make("tip" + (i + 1));
			tips[i].AddComponent<GUIText>().text = texts[i];
			tips[i].SetActive(false);
		}
		Make("tips").AddComponent<tipsScript>().tips = tips;
	}

	static void Tally()
	{
		MainCamera();
		GameOverScene tally = Make("GameOver").AddComponent<GameOverScene>();
		// Enemies, EnemiesText and EnemyScores are parallel arrays: index 0 is the bull at 20,
		// index 1 the zombie at 10.
		tally.Enemies = new GameObject[] { Shown("bullIcon", -2, 1), Shown("zombieIcon", 2, 1) };
		tally.EnemiesText = new GUIText[] { Label("bullsKilledText"), Label("zombiesKilledText") };
		tally.EnemyScores = new int[] { 20, 10 };
		tally.DistanceText = Label("DistanceText");
		tally.ScoreText = Label("ScoreText");
		tally.CoinsCollected = Label("CoinsCollectedText");
		Tappable("backButton", 6, -4);
	}

	// the uGUI shop: a text for each of the script's text fields, a button for each method a button calls
	static void Shop()
	{
		MainCamera();
		GameObject sounds = Make("sounds");
		sounds.AddComponent<AudioSource>();
		Clips(sounds.AddComponent<MenuSounds>());
		UIShopScript shop = Make("Shop").AddComponent<UIShopScript>();
		GameObject main = shop.MainPanel = Make("MainPanel");
		GameObject powerUps = shop.PowerUpPanel = Make("PowerUpPanel");
		GameObject buy = shop.BuyPanel = Make("BuyPanel");
		GameObject moreCoins = shop.GetMoreCoinsPanel = Make("GetMoreCoinsPanel");
		// The coins panel starts inactive; what is built under it below stays out of the active
		// scene with it.
		moreCoins.SetActive(false);

		// A null parent makes these texts roots of their own, outside every panel.
		Parts<Text>(shop, null, "coinsText");
		Parts<Text>(shop, main, "CopGunButtonText", "dEagleButtonText", "coltButtonText", "sawnOffButtonText", "spasButtonText",
			"dEagleText", "coltText", "sawnOffText", "spasText");
		Parts<Text>(shop, powerUps, "vacuumText", "hourGlassText", "multiplierText", "vacuumPriceText", "hourGlassPriceText", "multiplierPriceText");
		Parts<Text>(shop, buy, "BuyPanelTitleText", "ammoCountText");
		Parts<Text>(shop, moreCoins, "GetMoreCoinsTitleText");

		// Each name must be a public parameterless method of UIShopScript, as the button invokes
		// it by reflection with no arguments.
		Buttons(shop, null, "ShowWeaponsPanel", "ShowPowerUpsPanel", "GetTheFuckOutOfHere");
		Buttons(shop, main, "BuyCopGun", "BuyDEagle", "BuyColt", "BuySawnOff", "BuySPAS", "BuyDEagleAmmo", "BuyColtAmmo", "BuySawnOffAmo", "BuySPASAmmo");
		Buttons(shop, powerUps, "upgradeVacuum", "upgradeSlowTime", "upgradeMultiplier");
		Buttons(shop, buy, "BuyButton", "CancelBuyPanel");
		Buttons(shop, moreCoins, "GetMoreCoins", "CloseGetMoreCoinsPanel");
	}

	// the old shop: tappable gun buttons, each with its Equip and Equipped markers, and the gun previews
	static void OldShop()
	{
		MainCamera();
		GameObject sound = Make("ShopSoundManager");
		sound.AddComponent<AudioSource>();
		Clips(sound.AddComponent<shopSoundScript>());
		shopScript shop = Make("Shop").AddComponent<shopScript>();
		string[] guns = { "copGun", "dEagle", "coltPython", "sawnOff", "spas" };
		shop.WeaponButtons = new GameObject[guns.Length];
		for (int i = 0; i < guns.Length; i++)
		{
			// Rows go down from y 3 in steps of 1.5: copGun at 3, dEagle at 1.5, coltPython at 0,
			// sawnOff at -1.5, spas at -3; each row's Equip and Equipped markers sit hidden at x
			// -4.5 under its button.
			GameObject button = shop.WeaponButtons[i] = Tappable(guns[i] + "ShopButton", -6, 3 - 1.5f * i);
			Shown("Equip", -4.5f, 3 - 1.5f * i, false, button);
			Shown("Equipped", -4.5f, 3 - 1.5f * i, false, button);
		}
		// These five fields alias the array entries in the same gun order.
		shop.copGunButton = shop.WeaponButtons[0];
		shop.dEagleButton = shop.WeaponButtons[1];
		shop.coltButton = shop.WeaponButtons[2];
		shop.sawnoffButton = shop.WeaponButtons[3];
		shop.spasButton = shop.WeaponButtons[4];
		// The buy…Button fields get the hidden previews, all placed at (0, 2).
		shop.buydEagleButton = Shown("dEaglePreview", 0, 2, false);
		shop.buyColtButton = Shown("coltPreview", 0, 2, false);
		shop.buySawnOffButton = Shown("sawnOffPreview", 0, 2, false);
		shop.buySpasButton = Shown("spasPreview", 0, 2, false);
		shop.BuyButton = Tappable("buybutton", 0, -3);
		shop.CancelButton = Tappable("cancelbutton", 3, -3);
		Tappable("BuyAmmo", 6, 2.5f);
		Tappable("backButton", 6, 4);
		Parts<GUIText>(shop, null, "goldText", "WeaponPrice", "Range", "Damage", "ReloadTime", "Capacity");
	}

	static void GuiShop()
	{
		MainCamera();
		shoptest shop = Make("Shop").AddComponent<shoptest>();
		shop.WeaponsTex = Textures(16, 11, "pistol", "dEagle", "colt", "sawnOff", "spas");
		shop.AmmoTex = Textures(100, 11, "dEagleAmmo", "coltAmmo", "sawnOffAmmo", "spasAmmo");
		shop.PowerTex = Textures(100, 11, "hourGlass", "vacuum");
		shop.MySkin = Named<GUISkin>("shopSkin");
		Parts<GUIText>(shop, null, "Description", "Info");
	}

	static void Loader()
	{
		MainCamera();
		LevelLoader loader = Make("LevelLoader").AddComponent<LevelLoader>();
		loader.gameObject.AddComponent<AudioSource>();
		Clips(loader);
		// Only the flash starts hidden; the player and the lightning are visible from the start.
		loader.Flash = Shown("Flash", 0, 0, false);
		loader.Player = Shown("Player", 0, -2);
		loader.Lightning = Shown("Lightning", 0, 0);
	}

	// a level: the run, the player and its gun, the controls, the game over screen and the storm
	static void Level(int level, bool bonus, bool tutorial)
	{
		MainCamera();
		GameStateManager manager = Manager(Spawner());
		// AreaLoaded holds the scene's own index: 6 to 9, or 12.
		manager.AreaLoaded = level;
		manager.bonus = bonus;
		manager.Guns = new Sprite[] { Named<Sprite>("pistol"), Named<Sprite>("dEagle"), Named<Sprite>("colt"), Named<Sprite>("sawnOff"), Named<Sprite>("spas") };
		manager.Score = Make("ScoreText").AddComponent<Text>();
		manager.CoinsText = Make("CoinsText").AddComponent<Text>();
		manager.GunHolder = Make("GunHolder").AddComponent<Image>();
		// Outside the bonus run BonusLevelTexture and Lightning are never set and stay null.
		if (bonus)
		{
			manager.BonusLevelTexture = Shown("BonusLevelText", 0, 4, false);
			manager.Lightning = Shown("Lightning", 0, -4, false).transform;
		}

		// The player sits near the top at (0, 3), tagged Player, the tag Vacuum checks before it
		// switches on.
		GameObject player = Touchable("Player", 0, 3, 0.5f, "Player");
		player.AddComponent<Player>();
		// Weapon goes on the player's own object because Player finds it there with GetComponent
		// in Start.
		Weapon weapon = player.AddComponent<Weapon>();
		weapon.ammo = Make("AmmoText").AddComponent<Text>();
		weapon.isTutorial = tutorial;
		if (tutorial)
		{
			player.AddComponent<tut_Player>();
		}

		Make("Controls").AddComponent<OnscreenControls>();
		// The four arrows form a cross of 1 by 1 boxes around (6.5, -3.5), each one unit from its
		// centre; fire is a 2 by 2 box on the left.
		Tappable("up", 6.5f, -2.5f, 1, 1);
		Tappable("down", 6.5f, -4.5f, 1, 1);
		Tappable("left", 5.5f, -3.5f, 1, 1);
		Tappable("right", 7.5f, -3.5f, 1, 1);
		Tappable("fire", -6.5f, -3.5f, 2, 2);

		GameOverScreenManager screen = Make("GameOverScreen").AddComponent<GameOverScreenManager>();
		screen.gameObject.AddComponent<AudioSource>().clip = Named<AudioClip>("runAgain");
		screen.RunAgainTex = Shown("runAgainText", 0, 1);
		screen.YesTex = Tappable("yes", -2, -1);
		screen.NoTex = Tappable("no", 2, -1);

		GameObject thunder = Make("Thunder", 0, 0, "Thunder");
		thunder.AddComponent<AudioSource>();
		Clips(thunder.AddComponent<thunderScript>());
		Make("Storm").AddComponent<lighting>().flash = Shown("flash", 0, 0, false);
	}

	// the obstacles come up from the bottom of the screen; what they drop is made here too
	static GameObject Spawner()
	{
		// SoundManager is named and tagged alike; each of SoundScript's clip fields gets a blank
		// clip named after the field.
		GameObject sounds = Make("SoundManager", 0, 0, "SoundManager");
		sounds.AddComponent<AudioSource>();
		Clips(sounds.AddComponent<SoundScript>());

		// Every Prefab is taken out of the scene's roots: it never wakes, shows or triggers, and
		// only serves as an original to copy.
		GameObject coin = Prefab(Touchable("coin", 0, 0, 0.4f));
		coin.AddComponent<coinScript>();
		GameObject coinRow = Prefab(Make("coinRow"));
		// The row holds five coins one unit apart, at x -2 to 2, as children of the row object.
		for (int i = -2; i <= 2; i++)
		{
			Touchable("coin", i, 0, 0.4f, "Untagged", coinRow).AddComponent<coinScript>();
		}
		GameObject hourGlass = Prefab(Touchable("HourGlass", 0, 0, 0.4f));
		hourGlass.AddComponent<HourGlass>();
		GameObject multiplier = Prefab(Touchable("Multiplier", 0, 0, 0.4f));
		multiplier.AddComponent<Multiplier>();
		GameObject vacuum = Prefab(Touchable("Vacuum", 0, 0, 0.4f));
		vacuum.AddComponent<Vacuum>();
		// Player recognises ammo by these names with (Clone) appended, so renaming one here stops
		// that pickup from working.
		GameObject[] ammo = { Prefab(Touchable("dEagleAmmo", 0, 0, 0.4f)), Prefab(Touchable("coltAmmo", 0, 0, 0.4f)),
			Prefab(Touchable("sawnOffAmmo", 0, 0, 0.4f)), Prefab(Touchable("spasAmmo", 0, 0, 0.4f)) };

		GameObject graveStone = Prefab(Touchable("GraveStone", 0, 0, 0.5f));
		GraveStone stone = graveStone.AddComponent<GraveStone>();
		stone.speed = new Vector2(0, 1);
		stone.direction = new Vector2(0, 1);
		// Pickup lists coin, hourglass, multiplier and vacuum in that order; ammoPickup is only
		// the dEagle ammo.
		stone.Pickup = new GameObject[] { coin, hourGlass, multiplier, vacuum };
		stone.ammoPickup = ammo[0];
		// The bull has health 20 and direction (1, 1), the zombie bomb 10 and (0, 1); isBull
		// decides which kill count EnemyScript raises.
		GameObject bull = Enemy("bull", 20, new Vector2(1, 1));
		bull.GetComponent<EnemyScript>().isBull = true;
		GameObject zombieBomb = Enemy("ZombieBomb", 10, new Vector2(0, 1));

		ObstacleSpawnerScript spawner = Make("ObstacleSpawner", 0, -4).AddComponent<ObstacleSpawnerScript>();
		spawner.obstacles = new GameObject[] { graveStone, bull, zombieBomb };
		spawner.ammo = ammo;
		spawner.coin = coin;
		spawner.coinRow = coinRow;
		// Player loads the next level on touching an object named Portal(Clone), a copy of this
		// one.
		spawner.Portal = Prefab(Touchable("Portal", 0, 0, 0.6f));
		return spawner.gameObject;
	}

	// an enemy walks up the screen; runright runs it, sideways too where its direction says so
	static GameObject Enemy(string name, float health, Vector2 direction)
	{
		// The Enemy tag is what Player checks to take a life.
		GameObject enemy = Prefab(Touchable(name, 0, 0, 0.5f, "Enemy"));
		enemy.AddComponent<EnemyScript>().health = health;
		runright runner = enemy.AddComponent<runright>();
		runner.Speed = new Vector2(0, 1.5f);
		runner.Direction = direction;
		return enemy;
	}

	static GameStateManager Manager(GameObject spawner)
	{
		// EnemyScript, Player and Vacuum find the manager with GameObject.Find by this name, so it
		// must stay GameManager.
		GameStateManager manager = Make("GameManager", 0, 0, "GameManager").AddComponent<GameStateManager>();
		manager.portalSpawner = spawner;
		return manager;
	}

	static GameObject MainCamera()
	{
		GameObject camera = Make("Main Camera", 0, 0, "MainCamera");
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		return camera;
	}

	static GameObject Make(string name, float x = 0, float y = 0, string tag = "Untagged", GameObject parent = null)
	{
		GameObject g = new GameObject(name);
		g.tag = tag;
		if (parent != null)
		{
			// The parent is set before the position, so x and y are world coordinates whatever the
			// parent.
			g.transform.parent = parent.transform;
		}
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	static GameObject Shown(string name, float x, float y, bool enabled = true, GameObject parent = null)
	{
		GameObject g = Make(name, x, y, "Untagged", parent);
		// The renderer's enabled flag stands for whether the object is drawn; Host's show lists
		// only enabled ones.
		g.AddComponent<Renderer>().enabled = enabled;
		return g;
	}

	// a thing tapped through the camera, drawn a little nearer than the play field
	static GameObject Tappable(string name, float x, float y, float width = 2, float height = 1, GameObject parent = null)
	{
		GameObject g = Shown(name, x, y, true, parent);
		// At z -1 the box is nearer the camera than the play field at z 0, so a tap ray meets it
		// first.
		g.transform.position = new Vector3(x, y, -1);
		// Taps go through Physics.Raycast, which sees only this 3D box; the 2D circle colliders of
		// the play field answer to triggers instead.
		g.AddComponent<BoxCollider>().size = new Vector3(width, height, 1);
		return g;
	}

	static GameObject Touchable(string name, float x, float y, float radius, string tag = "Untagged", GameObject parent = null)
	{
		GameObject g = Shown(name, x, y, true, parent);
		// The tag is set again here because Shown makes every object Untagged.
		g.tag = tag;
		g.AddComponent<CircleCollider2D>().radius = radius;
		return g;
	}

	// a prefab stays outside the scene until it is instantiated
	static GameObject Prefab(GameObject g)
	{
		Engine.roots.Remove(g);
		return g;
	}

	static GUIText Label(string name, GameObject parent = null)
	{
		return Make(name, 0, 0, "Untagged", parent).AddComponent<GUIText>();
	}

	// each named field of the script gets a new object of its own, so named, holding a T
	static void Parts<T>(Component script, GameObject parent, params string[] fields) where T : Component, new()
	{
		foreach (string field in fields)
		{
			// A name must be a public field of the script's type, typed to hold a T; GetField
			// gives null for anything else and building the scene then fails.
			script.GetType().GetField(field).SetValue(script, Make(field, 0, 0, "Untagged", parent).AddComponent<T>());
		}
	}

	// as a uGUI button calls its script's method by name
	static void Buttons(Component script, GameObject parent, params string[] methods)
	{
		foreach (string method in methods)
		{
			MethodInfo call = script.GetType().GetMethod(method);
			// call is declared inside the loop, so each listener keeps its own method, not the
			// last one.
			Make(method, 0, 0, "Untagged", parent).AddComponent<Button>().onClick.AddListener(() => call.Invoke(script, null));
		}
	}

	static Texture2D[] Textures(int width, int height, params string[] names)
	{
		Texture2D[] textures = new Texture2D[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			textures[i] = new Texture2D(width, height);
			textures[i].name = names[i];
		}
		return textures;
	}

	static T Named<T>(string name) where T : Object, new()
	{
		// Object here is UnityEngine.Object, since the file imports UnityEngine but not System.
		T art = new T();
		art.name = name;
		return art;
	}

	// every sound a script plays is a blank clip named after its field
	static void Clips(Component script)
	{
		// GetFields sees only public fields, so a private clip field is left null.
		foreach (FieldInfo f in script.GetType().GetFields())
		{
			if (f.FieldType == typeof(AudioClip))
			{
				f.SetValue(script, Named<AudioClip>(f.Name));
			}
		}
	}
}
