// The host's part of what Unity does for the game: the scenes that the
// scripts name, built in code from the game's classes. Art and sound are
// blank placeholders. The world lies at the player's depth; the UI hangs in
// front of the camera, 20 units a 400 pixels.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Every object that Make builds without a parent sits at this z. With Solid's box depth of 4,
	/// all world boxes share one z range, so only x and y decide their overlaps; UI placed 10 in
	/// front of the camera, at z 0, lies outside that range.
	/// </summary>
	const float m_depth = 36.0642f;
	
	/// <summary>
	/// Program.Start sets this as Engine.m_sceneBuilder. Every name starting with Level gets the
	/// same layout, and an unknown name builds nothing.
	/// </summary>
	public static void Build(string a_name)
	{
		if(a_name == "Splash")
		{
			Splash();
		}
		else if(a_name == "MainMenu")
		{
			MainMenu();
		}
		else if(a_name == "Menu1")
		{
			GameObject menu = new GameObject("Menu1");
			Menu1 menu1 = menu.AddComponent<Menu1>();
			menu1.m_song = Sound("Song");
			menu1.m_effectButtonClick = Sound("Click");
		}
		else if(a_name.StartsWith("Level"))
		{
			Level();
		}
	}
	
	static void Splash()
	{
		// The ConstantObj is tagged so that Program.Start and the scripts can find it with
		// FindWithTag; the four items and the purchase object are its children, made at local
		// offset 0.
		GameObject constant = new GameObject("ConstantObj");
		constant.tag = "ConstantObj";
		ConstantObj constantObj = constant.AddComponent<ConstantObj>();
		constant.AddComponent<iPhoneGameSettings>();
		constantObj.m_itemsPurchases = new GameObject[4];
		for(int i = 0; i < 4; i++)
		{
			GameObject item = Make("Item" + i, "Untagged", 0.0f, 0.0f, constant);
			// Each item's product id is also its PlayerPrefs key, which ItemObj reads in Awake.
			item.AddComponent<ItemObj>().m_productId = "com.example.game.pack" + i;
			constantObj.m_itemsPurchases[i] = item;
		}
		Make("InAppPurchases", "InAppPurchases", 0.0f, 0.0f, constant).AddComponent<InAppPurchases>();
		
		GameObject splash = Make("SplashScreen", "Untagged", 0.0f, 0.0f, null);
		splash.AddComponent<Renderer>().material.SetColor("_Color", new Color(1.0f, 1.0f, 1.0f, 1.0f));
		splash.AddComponent<SplashScreen>().m_loadLevel = "MainMenu";
	}
	
	static void MainMenu()
	{
		// The player starts at x -10 and y -30, inside the retry trigger. Retry(100, 600) spans x
		// -200 to 400 and y -60 to -20, and the floor spans x -100 to 300 with its top at y 1.
		GameObject player = Player(-10.0f);
		GameObject camera = player.GetComponent<Player>().m_camera;
		Solid(Make("Floor", "Floor", 100.0f, 0.0f, null), 400.0f, 2.0f);
		Retry(100.0f, 600.0f);
		SpawnColumn(null, -10.0f, 2.0f);
		
		// Level items, blockers and area spawn points, laid out by MenuController
		GameObject item = Engine.Prefab(Solid(Make("LoadLevelItem", "LoadLevelItem", 0.0f, 0.5f, null), 10.0f, 1.0f));
		LoadLevelItem loadLevelItem = item.AddComponent<LoadLevelItem>();
		// Label offsets are in world units, because the stub transform adds the parent's position
		// but not its scale of 10.
		loadLevelItem.m_labelLevel = Label(item, "LabelLevel", 0.0f, 3.0f, true);
		loadLevelItem.m_labelCountdown = Label(item, "LabelCountdown", 0.0f, 5.0f, false);
		loadLevelItem.m_labelRecord = Label(item, "LabelRecord", 0.0f, 4.0f, true);
		loadLevelItem.m_star1Obj = Trigger(Label(item, "Star1", -2.0f, 2.0f, false), 1.0f, 1.0f);
		loadLevelItem.m_star2Obj = Trigger(Label(item, "Star2", 0.0f, 2.0f, false), 1.0f, 1.0f);
		loadLevelItem.m_star3Obj = Trigger(Label(item, "Star3", 2.0f, 2.0f, false), 1.0f, 1.0f);
		loadLevelItem.m_lockedObj = Trigger(Label(item, "Lock", 0.0f, 2.0f, true), 1.0f, 1.0f);
		loadLevelItem.m_spawnPoint = SpawnColumn(item, 0.0f, 2.0f);
		
		// The blocker is 25 high and centred at 13.5, so it spans y 1 to 26 and stands on the
		// floor top; its text sits 10 below the centre, at y 3.5.
		GameObject blocker = Engine.Prefab(Solid(Make("LevelBlocker", "Untagged", 0.0f, 13.5f, null), 10.0f, 25.0f));
		blocker.AddComponent<LevelBlocker>().m_text = Label(blocker, "BlockerText", 0.0f, -10.0f, true);
		
		// Bouncer level
		GameObject bouncerLevel = Make("BouncerLevel", "Untagged", -70.0f, 0.0f, null);
		// Bouncer is made unparented at x -70 and then moved under this object. The parent setter
		// keeps the world position, so its local offset is x 0 and y 0.75.
		Bouncer(bouncerLevel, -70.0f);
		
		// Rollover buttons
		for(int i = 0; i < 4; i++)
		{
			// The buttons sit at x -20, -30, -40 and -50 and are 10 wide, so they tile edge to
			// edge from -55 to -15; for each button exactly one of the four flags is true.
			GameObject button = Solid(Make("RolloverBtn" + i, "RolloverBtn", -20.0f - 10.0f * i, 0.5f, null), 10.0f, 1.0f);
			RolloverBtn rolloverBtn = button.AddComponent<RolloverBtn>();
			rolloverBtn.m_facebookBtn = i == 0;
			rolloverBtn.m_twitterBtn = i == 1;
			rolloverBtn.m_youtubeBtn = i == 2;
			rolloverBtn.m_restoreTransactionsBtn = i == 3;
			rolloverBtn.m_iconObj = Trigger(Label(button, "Icon", 0.0f, 2.0f, true), 1.0f, 1.0f);
			rolloverBtn.m_labelLevel = Label(button, "LabelLevel", 0.0f, 3.0f, true);
			rolloverBtn.m_labelCountdown = Label(button, "LabelCountdown", 0.0f, 5.0f, false);
		}
		
		// More levels, bought by walking into it
		GameObject more = Trigger(Make("MoreLevels", "MoreLevels", 240.0f, 1.5f, null), 4.0f, 4.0f);
		MoreLevels moreLevels = more.AddComponent<MoreLevels>();
		moreLevels.m_indicator = Label(more, "Indicator", 0.0f, 4.0f, true);
		moreLevels.m_moreLevelDisplay = Label(more, "Display", 0.0f, 6.0f, true);
		moreLevels.m_unlockedMaterial = new Material();
		moreLevels.m_objsToUnlock = new GameObject[] { Solid(Make("Gate", "Untagged", 250.0f, 11.0f, null), 2.0f, 20.0f) };
		moreLevels.m_objsToUnlock[0].AddComponent<MoreLevelsUnlockable>();
		
		// Notification, ads, jump button
		GameObject notification = Ui(camera, "NotificationObj", "NotificationObj", 0.0f, 12.0f);
		notification.AddComponent<UIButton>();
		notification.AddComponent<NotificationObj>().m_text = Label(notification, "NotificationText", 0.0f, 0.0f, true);
		Ui(camera, "AdContainer", "AdContainer", 0.0f, 18.0f);
		new GameObject("AdMobAdverts").AddComponent<AdMobAdverts>();
		
		GameObject scripts = new GameObject("Scripts");
		scripts.tag = "Scripts";
		MenuController menuController = scripts.AddComponent<MenuController>();
		menuController.m_loadLevelItem = item;
		menuController.m_levelBlocker = blocker;
		menuController.m_bouncerLevel = bouncerLevel;
		menuController.m_spawnPoint = Engine.Prefab(SpawnColumn(null, 0.0f, 0.5f));
		scripts.AddComponent<MainMenuBouncerController>().m_bouncerLevel = bouncerLevel;
		scripts.AddComponent<InGameGUI>();
	}
	
	static void Level()
	{
		// The player starts at x 0. The two floors span x -60 to 100 and -120 to -80, which leaves
		// a gap from -80 to -60 under the spawner at -70; the finish is at x 40.
		GameObject player = Player(0.0f);
		GameObject camera = player.GetComponent<Player>().m_camera;
		SpawnColumn(null, 0.0f, 2.0f);
		Solid(Make("Floor", "Floor", 20.0f, 0.0f, null), 160.0f, 2.0f);
		Solid(Make("Floor", "Floor", -100.0f, 0.0f, null), 40.0f, 2.0f);
		Trigger(Make("Finish", "Finish", 40.0f, 2.0f, null), 2.0f, 4.0f);
		
		// Level objects, left of the start
		Bouncer(null, -10.0f);
		// Tagged Floor like the ground, this is a 6 by 1 platform from y 5.5 to 6.5.
		GameObject fader = Solid(Make("Fader", "Floor", -25.0f, 6.0f, null), 6.0f, 1.0f);
		fader.AddComponent<Renderer>();
		fader.AddComponent<Fader>();
		Solid(Make("ObjectJabber", "Floor", -40.0f, 0.5f, null), 4.0f, 1.0f).AddComponent<ObjectJabber>();
		GameObject rotator = Make("ObjectRotator", "Untagged", -50.0f, 8.0f, null);
		rotator.AddComponent<ObjectRotator>();
		rotator.AddComponent<ObjectRoller>();
		GameObject linked = Make("Rotator", "Untagged", -55.0f, 8.0f, null);
		linked.AddComponent<Rotator>();
		linked.AddComponent<ObjectDestructor>();
		
		// Falling floor over the gap, spawned once activated, gone on a retry
		GameObject destruction = Trigger(Make("DestructionTrigger", "Untagged", -110.0f, 2.0f, null), 2.0f, 4.0f);
		destruction.AddComponent<DestructionTrigger>().m_directLinkDestructionObjects = new GameObject[] { linked };
		// A prefab with a Rigidbody, so a copy falls under the stub's gravity; RegisterObj flags
		// it for the retry trigger.
		GameObject falling = Engine.Prefab(Solid(Make("FallingFloor", "Floor", 0.0f, 0.0f, null), 4.0f, 1.0f));
		falling.AddComponent<Rigidbody>();
		falling.AddComponent<ObjectDestructor>();
		falling.AddComponent<RegisterObj>().m_registerWithRetryTrigger = true;
		GameObject spawner = Make("Spawner", "Untagged", -70.0f, 10.0f, null);
		spawner.AddComponent<ObjectCreator>();
		spawner.AddComponent<ObjectDestructor>();
		Spawner spawnerScript = spawner.AddComponent<Spawner>();
		spawnerScript.m_spawnTime = 2.0f;
		spawnerScript.m_objectToSpawn = falling;
		spawnerScript.m_destructionTrigger = destruction;
		GameObject crateModel = Engine.Prefab(Label(null, "CrateModel", 0.0f, 0.0f, true));
		crateModel.AddComponent<ObjectDestructor>();
		GameObject crate = Make("Crate", "Untagged", -90.0f, 3.0f, null);
		crate.AddComponent<ObjectCreator>().m_objectToCreate = crateModel;
		// At x -60, the edge of the gap, this trigger lists the crate as the object to create and
		// the spawner as the object to activate.
		CreationTrigger creation = Trigger(Make("CreationTrigger", "Untagged", -60.0f, 2.0f, null), 2.0f, 4.0f).AddComponent<CreationTrigger>();
		creation.m_destructionTrigger = destruction;
		creation.m_creationObjects = new GameObject[] { crate };
		creation.m_activateObjects = new GameObject[] { spawner };
		// This replaces the empty list that Retry sets, so the retry trigger holds the spawner to
		// reset.
		Retry(0.0f, 400.0f).GetComponent<RetryTrigger>().m_spawnerObjsToReset = new GameObject[] { spawner };
		
		// Rating display and buttons
		GameObject background = Ui(camera, "RatingBG", "RatingBG", 0.0f, 2.0f);
		background.AddComponent<UIButton>();
		background.AddComponent<UIButtonRemoveCollider>();
		// For i from 1 to 3 the stars sit at x -6, 0 and 6, from -12 + 6i, with the filled and the
		// empty star in the same place; show delays are 0.5, 1 and 1.5 seconds.
		for(int i = 1; i <= 3; i++)
		{
			RatingStar(camera, "RatingStar" + i, false, i);
			RatingStar(camera, "RatingStar" + i + "Empty", true, i);
		}
		GameObject record = Ui(camera, "NewRecord", "NewRecord", 0.0f, 0.0f);
		record.AddComponent<UIButton>();
		record.AddComponent<AudioSource>().clip = new AudioClip();
		NewRecord newRecord = record.AddComponent<NewRecord>();
		newRecord.m_showDelay = 2.0f;
		newRecord.m_pfxOnShow = Particles();
		Ui(camera, "BtnNextLevel", "BtnNextLevel", 0.0f, -5.0f).AddComponent<UIButton>().gameObject.AddComponent<BtnNextLevel>();
		Ui(camera, "BtnMenu", "Untagged", -22.0f, 16.0f).AddComponent<UIButton>().gameObject.AddComponent<BtnMenu>();
		Ui(camera, "BtnRefresh", "Untagged", -16.0f, 16.0f).AddComponent<UIButton>().gameObject.AddComponent<BtnRefresh>();
		Ui(camera, "BtnCheat", "Untagged", 22.0f, 16.0f).AddComponent<UIButton>().gameObject.AddComponent<BtnCheat>();
		
		GameObject scripts = new GameObject("Scripts");
		scripts.tag = "Scripts";
		// InGameGUI.Finish looks up RatingController with GetComponent on its own object, so both
		// must stay on this one object.
		scripts.AddComponent<InGameGUI>();
		scripts.AddComponent<LevelConstants>();
		scripts.AddComponent<RatingController>();
	}
	
	// The player, its feet and camera; it starts in the retry trigger
	static GameObject Player(float a_x)
	{
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		// UI made by Ui is parented to this camera and moves with it; the camera's z of 0 puts
		// that UI at z 10.
		camera.transform.position = new Vector3(a_x, 0.34f, 0.0f);
		camera.AddComponent<Camera>();
		
		// The body is 2 by 2 at y -30, covering y -31 to -29. The feet are 1.5 by 1 at y -32 and
		// reach up to -31.5; they are not parented to the body.
		GameObject player = Solid(Make("Player", "PlayerScript", a_x, -30.0f, null), 2.0f, 2.0f);
		player.AddComponent<Renderer>();
		player.AddComponent<Rigidbody>();
		Player script = player.AddComponent<Player>();
		script.m_camera = camera;
		script.m_audioBounce = Sound("Bounce");
		GameObject dust = Engine.Prefab(new GameObject("PFXDust"));
		dust.AddComponent<ParticleEmitter>();
		dust.AddComponent<PFX>().m_oneShot = true;
		script.m_PFXDust = dust;
		camera.AddComponent<MainCamera>().m_player = player;
		new GameObject("MultiTouch").AddComponent<MultiTouch>();
		Ui(camera, "JumpBtn", "Untagged", 20.0f, -15.0f).AddComponent<JumpBtn>().m_player = player;
		
		JumpTrigger feet = Trigger(Make("Feet", "Player", a_x, -32.0f, null), 1.5f, 1.0f).AddComponent<JumpTrigger>();
		feet.m_player = player;
		feet.m_effectWoodHit = Sound("WoodHit");
		return player;
	}
	
	static GameObject Make(string a_name, string a_tag, float a_x, float a_y, GameObject a_parent)
	{
		GameObject gameObject = new GameObject(a_name);
		gameObject.tag = a_tag;
		// The z is set before parenting. A parented object then gets local (x, y, 0), so x and y
		// become offsets and z follows the parent.
		gameObject.transform.position = new Vector3(a_x, a_y, m_depth);
		if(a_parent)
		{
			gameObject.transform.parent = a_parent.transform;
			gameObject.transform.localPosition = new Vector3(a_x, a_y, 0.0f);
		}
		return gameObject;
	}
	
	static GameObject Solid(GameObject a_object, float a_width, float a_height)
	{
		// The collider's default size of 1 times this scale gives the box, so width and height are
		// its size in units, with a depth of 4.
		a_object.transform.localScale = new Vector3(a_width, a_height, 4.0f);
		a_object.AddComponent<BoxCollider>();
		return a_object;
	}
	
	static GameObject Trigger(GameObject a_object, float a_width, float a_height)
	{
		Solid(a_object, a_width, a_height).GetComponent<BoxCollider>().isTrigger = true;
		return a_object;
	}
	
	// A shown thing with a text, a blank placeholder
	static GameObject Label(GameObject a_parent, string a_name, float a_x, float a_y, bool a_shown)
	{
		GameObject label = Make(a_name, "Untagged", a_x, a_y, a_parent);
		label.AddComponent<Renderer>().enabled = a_shown;
		label.AddComponent<SpriteText>();
		return label;
	}
	
	// In front of the camera
	static GameObject Ui(GameObject a_camera, string a_name, string a_tag, float a_x, float a_y)
	{
		// Label makes it a child of the camera and Trigger makes it a 4 by 2 box. The tag then
		// replaces Label's Untagged, and z 10 puts it 10 in front of the camera.
		GameObject ui = Trigger(Label(a_camera, a_name, a_x, a_y, true), 4.0f, 2.0f);
		ui.tag = a_tag;
		ui.transform.localPosition = new Vector3(a_x, a_y, 10.0f);
		return ui;
	}
	
	static GameObject Sound(string a_name)
	{
		GameObject sound = Engine.Prefab(new GameObject(a_name));
		sound.AddComponent<AudioSource>().clip = new AudioClip();
		return sound;
	}
	
	static GameObject Particles()
	{
		GameObject particles = Engine.Prefab(new GameObject("Particles"));
		particles.AddComponent<ParticleSystem>();
		return particles;
	}
	
	// A tall trigger that marks where the player comes back
	static GameObject SpawnColumn(GameObject a_parent, float a_x, float a_y)
	{
		// Scale 2 by 1 and size 1 by 70 give a box 2 wide and 70 high. The centre offset of -a_y -
		// 0.5 cancels the y, so an unparented column always centres at y -0.5; with a_y 2 it spans
		// -35.5 to 34.5. A child column centres at its parent's y minus 0.5.
		GameObject spawn = Trigger(Make("SpawnPoint", "Untagged", a_x, a_y, a_parent), 2.0f, 1.0f);
		spawn.GetComponent<BoxCollider>().size = new Vector3(1.0f, 70.0f, 1.0f);
		spawn.GetComponent<BoxCollider>().center = new Vector3(0.0f, -a_y - 0.5f, 0.0f);
		spawn.AddComponent<SpawnPoint>();
		return spawn;
	}
	
	static GameObject Retry(float a_x, float a_width)
	{
		// Centred at y -40 with a height of 40, it spans y -60 to -20 and a_width around a_x.
		GameObject retry = Trigger(Make("RetryTrigger", "Retry", a_x, -40.0f, null), a_width, 40.0f);
		retry.AddComponent<RetryTrigger>().m_spawnerObjsToReset = new GameObject[0];
		return retry;
	}
	
	static void Bouncer(GameObject a_parent, float a_x)
	{
		// It is made unparented first, so its world place is x a_x and y 0.75; setting the parent
		// afterwards keeps that place.
		GameObject bouncer = Trigger(Make("Bouncer", "Bouncer", a_x, 0.75f, null), 4.0f, 1.5f);
		if(a_parent)
		{
			bouncer.transform.parent = a_parent.transform;
		}
		bouncer.AddComponent<Renderer>();
		bouncer.AddComponent<Animation>();
		bouncer.AddComponent<ObjectBouncer>().m_effectSuperBounce = Sound("SuperBounce");
	}
	
	static void RatingStar(GameObject a_camera, string a_tag, bool a_empty, int a_index)
	{
		GameObject star = Ui(a_camera, a_tag, a_tag, -12.0f + 6.0f * a_index, 6.0f);
		star.AddComponent<UIButton>();
		star.AddComponent<AudioSource>().clip = new AudioClip();
		Star script = star.AddComponent<Star>();
		script.m_isEmpty = a_empty;
		script.m_showDelay = 0.5f * a_index;
		script.m_pfxOnShow = Particles();
	}
}
