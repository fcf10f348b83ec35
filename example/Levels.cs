/*
 * Builds the scenes in code. Level0 only adds the loading-scene object. Level1 builds the menu
 * scene, and under one inactive Prefabs root it builds every template that the scene's handlers
 * point at. Small helpers create every object, so each one is parented, placed and given blank
 * named assets the same way. Level1 fills fields from the top down, so shared templates such as
 * the TransBG image and the shop exist before the handlers that hold them. The root and the image
 * counter are statics that the helpers read, so Level1 must set them before anything else runs.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;

// The host's part: what levels 0 and 1 and their prefabs hold in the Unity editor (objects, components,
// inspector values). Art is blank placeholders that carry a name; a button's textures are named after it
// and its state. GUI images lie apart from each other, above what the table camera shows.
public static class Levels
{
	/// <summary>
	/// Unity layer indices. Chips go on layer 8; betting spots and the table surface go on layer 9.
	/// GameManager turns them into masks by shifting 1 left by the index.
	/// </summary>
	const int CoinLayer = 8, TableLayer = 9;
	/// <summary>
	/// Pocket order round the single-zero wheel, 37 entries. Wheel places one pocket per entry
	/// round its ring in this order.
	/// </summary>
	static readonly int[] sSingleZeroWheel = { 0, 32, 15, 19, 4, 21, 2, 25, 17, 34, 6, 27, 13, 36, 11, 30, 8, 23, 10, 5, 24, 16, 33, 1, 20, 14, 31, 9, 22, 18, 29, 7, 28, 12, 35, 3, 26 };
	/// <summary>
	/// Double-zero order, 38 entries. The entry 37 names the 00 pocket, which on the table carries
	/// number -1 and highlight index 37.
	/// </summary>
	static readonly int[] sDoubleZeroWheel = { 0, 28, 9, 26, 30, 11, 7, 20, 32, 17, 5, 22, 34, 15, 3, 24, 36, 13, 1, 37, 27, 10, 25, 29, 12, 8, 19, 31, 18, 6, 21, 33, 16, 4, 23, 35, 14, 2 };
	/// <summary>
	/// The 18 numbers given to the RED spot as its number list.
	/// </summary>
	static readonly int[] sReds = { 1, 3, 5, 7, 9, 12, 14, 16, 18, 19, 21, 23, 25, 27, 30, 32, 34, 36 };
	/// <summary>
	/// Root for all templates. Objects under it are not active in the hierarchy, so Physics.Raycast
	/// and Camera.main, which skip such objects, pass them over.
	/// </summary>
	static GameObject sPrefabs;
	/// <summary>
	/// Number of GUI images made so far. Image turns it into each image's horizontal pixel offset.
	/// </summary>
	static int sImages;

	public static void Level0()
	{
		new GameObject("LoadingScene").AddComponent<LoadingScene>();
	}

	public static void Level1()
	{
		// Both statics are reset first, so running Level1 again starts image offsets at 0 and
		// hangs templates from a fresh root.
		sImages = 0;
		sPrefabs = new GameObject("Prefabs");
		// Deactivated before any child exists, so every template below is inactive in the
		// hierarchy from the moment it is made.
		sPrefabs.SetActive(false);

		// A null parent keeps the camera at the scene root. The MainCamera tag is what Camera.main
		// looks for, and depth -1 sets it below the coin camera (0) and the table camera (1).
		GameObject mainCamera = Make("Main Camera", null, 0f, 1f, -10f);
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera>().depth = -1f;
		mainCamera.AddComponent<AudioSource>().clip = Clip("MenuMusic");
		Make("Roullette_table", null, -0.35f, -0.05f, 0f).AddComponent<Renderer>().sharedMaterial = Mat("Table1");

		GameObject soundManager = Make("SoundManager", null, 0f, 0f, 0f);
		// The AudioSource is added first because PlayAudioClip plays through this object's audio.
		soundManager.AddComponent<AudioSource>();
		RT_SoundManager sounds = soundManager.AddComponent<RT_SoundManager>();
		// Reflection fills each public AudioClip field with a clip named after the field minus its
		// leading underscores, so _ButtonClick gets ButtonClick. The static instance field is of
		// type RT_SoundManager, so the filter leaves it out.
		foreach (FieldInfo field in typeof(RT_SoundManager).GetFields().Where(field => field.FieldType == typeof(AudioClip)))
			field.SetValue(sounds, Clip(field.Name.TrimStart('_')));

		GameObject frameRate = Make("fps", null, 0.02f, 0.98f, 0f);
		// The fps script writes into a GUIText on its own object.
		frameRate.AddComponent<fps>().fpsText = frameRate.AddComponent<GUIText>();

		// Made first, so it is image 0 with pixel offset 0. The popups, the shop and the gameplay
		// screen all reference this one template.
		GameObject transBg = Image("TransBG", sPrefabs, 0f).gameObject;
		// The shop is built before the not-enough-money popup because the popup's handler points
		// at it.
		GameObject shop = ShopScreen(transBg);
		GameObject notEnoughMoney = Prefab("NotEnoughMoneyPopUp", 0f);
		NMFPopUpHandler notEnoughMoneyHandler = notEnoughMoney.AddComponent<NMFPopUpHandler>();
		notEnoughMoneyHandler._TransBgPrefab = transBg;
		notEnoughMoneyHandler._ShopPagePrefab = shop;
		// These sit at local y 1.95, the same world height as the shop's buttons (shop root 1 plus
		// 0.95).
		Image("NotEnoughMoney", notEnoughMoney, 1.95f);
		Button("ButtonOk", notEnoughMoney, 1.95f);
		Button("ButtonShop", notEnoughMoney, 1.95f);

		GameObject menu = Make("MainMenuHandler", null, 0f, 0f, 0f);
		MainMenuHandler handler = menu.AddComponent<MainMenuHandler>();
		MainMenuBGHandler background = menu.AddComponent<MainMenuBGHandler>();
		GUIScreenManager screenManager = Make("ScreenManager", null, 0f, 0f, 0f).AddComponent<GUIScreenManager>();
		// The menu object itself counts as the current screen, so loading a screen destroys the
		// menu along with its handler components.
		screenManager._CurrentScreen = menu;
		// Only the gameplay screen is registered, and Prefab named it GamePlayScreen. LoadScreen
		// acts on that name alone; any other name leaves the current screen in place.
		screenManager._ScreenPrefabs = new[] { GamePlayScreen(transBg, shop, notEnoughMoney) };
		handler._screenManager = screenManager;
		handler._GamePlayClip = Clip("GamePlayMusic");
		handler._ShopScreen = shop;
		handler._NMFScreen = notEnoughMoney;
		handler._TransBGObject = transBg;
		handler._PopUpScreen = TableSelectionPopUp();
		// Table button 1 lives on the menu. Buttons 2 and 3 are on the popup built just above.
		handler._TableSelectionTabButton = Button("ButtonTableSelection1", menu, 0.95f);
		// Indices 0 to 2 follow Table1 to Table3.
		handler._SelecteTable = new[] { Image("SelectedTable1", menu, 0.95f).gameObject, Image("SelectedTable2", menu, 0.95f).gameObject, Image("SelectedTable3", menu, 0.95f).gameObject };
		handler._TotalFundText = Text("TotalFund", menu);
		handler._CollectCoinButton = Button("ButtonCollectCoin", menu, 0.95f);
		handler._CollectNowTexture = Image("CollectNow", menu, 0.95f).gameObject;
		handler._WaitForTexture = Image("WaitFor", menu, 0.95f).gameObject;
		handler._TimerPlaceHolder = Make("TimerPlaceHolder", menu, 0f, 0f, 0f);
		// The timer text is a child of its placeholder, so hiding the placeholder hides the text
		// too.
		handler._TimerText = Text("Timer", handler._TimerPlaceHolder);
		handler._ButtonMoveUp = Button("ButtonMoveUp", menu, 0.95f);
		handler._ButtonMoveDown = Button("ButtonMoveDown", menu, 0.95f);
		handler._SoundButton = Button("ButtonSound", menu, 0.95f);
		// Each pair holds the normal texture at index 0 and the selected one at index 1.
		handler._SoundOnTexture = new[] { Tex("SoundOn"), Tex("SoundOn-Selected") };
		handler._SoundOffTexture = new[] { Tex("SoundOff"), Tex("SoundOff-Selected") };
		// No handler field holds these buttons; they exist only as children of the menu.
		foreach (string name in new[] { "ButtonPlay", "ButtonShop", "ButtonAchivment", "ButtonLB", "ButtonHelp" })
			Button(name, menu, 0.95f);
		handler._SlotCamera = Prefab("SlotCamera", 0f);
		handler._SlotCamera.AddComponent<Camera>();
		handler._MinAmountReel = Prefab("MinAmountReel", 0f);
		// Four stake objects stacked 1.3 apart, from Amount1 at y 0 to Amount4 at y 3.9, each with
		// its MinimumStake material.
		for (int i = 1; i <= 4; i++)
			Make("Amount" + i, handler._MinAmountReel, 0f, 1.3f * (i - 1), 0f).AddComponent<Renderer>().sharedMaterial = Mat("MinimumStake" + i);

		background._BackGround = Prefab("BackGround", 0f);
		background._BackGround.AddComponent<Renderer>().sharedMaterial = Mat("BackGround");
		// The menu wheel template sits at y 0.5; the background and camera sit at 0.
		background._Wheel = Prefab("MenuWheel", 0.5f);
		background._Wheel.AddComponent<Renderer>().sharedMaterial = Mat("MenuWheel");
		background._Camera = Prefab("MenuCamera", 0f);
		background._Camera.AddComponent<Camera>();
	}

	static GameObject TableSelectionPopUp()
	{
		GameObject popUp = Prefab("TableSelectionPopUp", 0f);
		TableselectionPopUpHandler handler = popUp.AddComponent<TableselectionPopUpHandler>();
		// Each state array is indexed by table, 0 for Table1 up to 2 for Table3. The textures are
		// named TableN, TableN-Selected and TableN-Disabled.
		handler._NormalstateBtnTextures = new[] { Tex("Table1"), Tex("Table2"), Tex("Table3") };
		handler._SelectedStateBtnTextures = new[] { Tex("Table1-Selected"), Tex("Table2-Selected"), Tex("Table3-Selected") };
		handler._DisabledStateBtnTextures = new[] { Tex("Table1-Disabled"), Tex("Table2-Disabled"), Tex("Table3-Disabled") };
		Image("ImageBackground", popUp, 1.17f);
		handler._ButtonTableSelection2 = Button("ButtonTableSelection2", popUp, 1.17f);
		handler._ButtonTableSelection3 = Button("ButtonTableSelection3", popUp, 1.17f);
		return popUp;
	}

	static GameObject ShopScreen(GameObject transBg)
	{
		// The root sits at y 1, and its children's local heights add to that.
		GameObject shop = Prefab("ShopScreen", 1f);
		RT_ShopScreenHandler handler = shop.AddComponent<RT_ShopScreenHandler>();
		handler._TransBgPrefab = transBg;
		handler._TotatFundText = Text("ShopFund", shop);
		handler._RemoveAddsText = Text("RemoveAds", shop);
		// Text returns the GUIItemText, and its guiText is the GUIText that Text added to the same
		// object.
		handler._RemoveAddsText.guiText.text = "Any pack removes the ads";
		// Back, home and the six fund packs exist only as children of the shop.
		foreach (string name in new[] { "ButtonBack", "ButtonHome", "ButtonFund1", "ButtonFund2", "ButtonFund3", "ButtonFund4", "ButtonFund5", "ButtonFund6" })
			Button(name, shop, 0.95f);
		return shop;
	}

	static GameObject GamePlayScreen(GameObject transBg, GameObject shop, GameObject notEnoughMoney)
	{
		GameObject screen = Prefab("GamePlayScreen", 0f);
		GamePlayScreenHandler handler = screen.AddComponent<GamePlayScreenHandler>();
		// The game manager is a separate template under the root, not a child of this screen; the
		// screen only references it.
		handler._GameManager = GameManager(transBg, notEnoughMoney);
		handler._ShopPagePrefab = shop;
		handler._TransBGObject = transBg;
		// The bar is a plain image, not a button, but it is listed with the screen items below.
		GameObject bar = Image("ScreenBar", screen, 0.95f).gameObject;
		handler._TotalFundText = Text("Fund", screen);
		handler._WinAmountText = Text("Win", screen);
		handler._BetAmountText = Text("Bet", screen);
		handler._SpinButton = Button("ButtonSpin", screen, 0.95f);
		handler._MenuButton = Button("ButtonHome", screen, 0.95f);
		handler._ClearButton = Button("ButtonClear", screen, 0.95f);
		GUIItemButton shopButton = Button("ButtonShop", screen, 0.95f);
		handler._HistoryText = new GUIText[6];
		for (int i = 0; i < 6; i++)
		{
			// Six history lines at x 0.9, rising from y 0.3 to 0.8 in steps of 0.1.
			handler._HistoryText[i] = Make("History" + i, screen, 0.9f, 0.3f + 0.1f * i, 0f).AddComponent<GUIText>();
			// Each line starts inactive, so none shows at first.
			handler._HistoryText[i].gameObject.SetActive(false);
		}
		// The eight objects of the playing bar, in a fixed order. The history lines are not among
		// them.
		handler._GamePlayScreeItem = new[] { bar, handler._TotalFundText.gameObject, handler._WinAmountText.gameObject, handler._BetAmountText.gameObject,
			handler._SpinButton.gameObject, handler._MenuButton.gameObject, handler._ClearButton.gameObject, shopButton.gameObject };
		return screen;
	}

	// The game manager prefab: its scripts in the order Unity's script execution order starts them.
	static GameObject GameManager(GameObject transBg, GameObject notEnoughMoney)
	{
		GameObject manager = Prefab("GameManager", 0f);
		RT_ObjectInstantiator objects = manager.AddComponent<RT_ObjectInstantiator>();
		manager.AddComponent<RT_RouletteData>();
		RT_BetSelection bets = manager.AddComponent<RT_BetSelection>();
		manager.AddComponent<RT_BetRemover>();
		manager.AddComponent<RT_CameraHandler>();
		manager.AddComponent<RT_ReplaceWithMinimum>();
		RT_HistoryHandler history = manager.AddComponent<RT_HistoryHandler>();
		RT_RouletteWheelManager wheelManager = manager.AddComponent<RT_RouletteWheelManager>();

		// The same index picks matching entries in the material and collider arrays. Index 0 is
		// the single-zero layout; 1 and 2 are double-zero.
		objects._TableMaterial = new[] { Mat("Table1"), Mat("Table2"), Mat("Table3") };
		objects._TableColliderArray = new[] { Table(1, false), Table(2, true), Table(3, true) };
		// Wheel1 gets 37 pockets and Wheel2 gets 38.
		objects._WheelsArray = new[] { Wheel("Wheel1", sSingleZeroWheel), Wheel("Wheel2", sDoubleZeroWheel) };
		// The ball sits at about (2.683, 0.1, -0.533), just off the wheel centre at x 2.6.
		objects._BallPrafab = Make("Ball", sPrefabs, 2.6f + 1f / 12f, 0.1f, 0.3f - 10f / 12f);
		Rigidbody ball = objects._BallPrafab.AddComponent<Rigidbody>();
		ball.isKinematic = true;
		ball.drag = 10f;
		// The template ball is kinematic, has drag 10 and is hidden, since its renderer is off.
		objects._BallPrafab.AddComponent<Renderer>().enabled = false;
		// Both cameras come from GameCamera; the table camera's depth 1 puts it above the coin
		// camera's 0.
		objects._TableCameraPrefab = GameCamera("TableCamera", 1f);
		objects._CoinCameraPrefab = GameCamera("CoinCamera", 0f);
		objects._CoinMaterial = new[] { Mat("Coins1"), Mat("Coins2"), Mat("Coins3") };
		objects.CoinPlaceHolder = Make("CoinPlaceHolder", sPrefabs, -0.35f, 0.05f, 1f);
		objects.CoinPlaceHolder.AddComponent<Renderer>();
		objects._ChipsArray = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			// Five chips in a row at z 1, with x from -0.65 to -0.05 in steps of 0.15.
			GameObject chip = objects._ChipsArray[i] = Make("Chip" + (i + 1), sPrefabs, -0.65f + 0.15f * i, 0.1f, 1f);
			chip.tag = "Chip";
			// The Chip tag and layer 8 let a raycast masked to coins find them. The collider is a
			// flat box, 0.1 by 0.02 by 0.1.
			chip.layer = CoinLayer;
			chip.AddComponent<BoxCollider>().size = new Vector3(0.1f, 0.02f, 0.1f);
			chip.AddComponent<Renderer>();
			chip.AddComponent<RT_CoinProperties>();
		}

		// These are masks, not indices: 1 << 8 is 256 and 1 << 9 is 512, the same bits
		// Physics.Raycast tests against 1 << layer.
		bets.CoinLayer = 1 << CoinLayer;
		bets.TableLayer = 1 << TableLayer;
		bets._NMFScreen = notEnoughMoney;
		GameObject maxLimit = Prefab("MaxTableLimitPopUp", 0f);
		MTLPopUpScreen maxLimitHandler = maxLimit.AddComponent<MTLPopUpScreen>();
		maxLimitHandler._TransBgPrefab = transBg;
		// Three limit images, in the order 100, 5000, 50000.
		maxLimitHandler._AmountTexture = new[] { Image("MaxLimit100", maxLimit, 1.19f).gameObject, Image("MaxLimit5000", maxLimit, 1.19f).gameObject, Image("MaxLimit50000", maxLimit, 1.19f).gameObject };
		bets._MTLScreen = maxLimit;

		history._WinnigNoBgPrefb = Image("WinningNoBg", sPrefabs, 0.5f).gameObject;
		// A backdrop for the winning number, with a GUIText child set in its middle at font size
		// 40.
		Make("WinningNo", history._WinnigNoBgPrefb, 0.5f, 0.5f, 0f).AddComponent<GUIText>().fontSize = 40;
		wheelManager._WinningAmountPopUp = Make("WinAmount", sPrefabs, 0.5f, 0.6f, 0f);
		wheelManager._WinningAmountPopUp.AddComponent<GUIText>().fontSize = 30;
		// The win popup, font size 30, starts inactive.
		wheelManager._WinningAmountPopUp.SetActive(false);
		return manager;
	}

	static GameObject GameCamera(string name, float depth)
	{
		GameObject view = Make(name, sPrefabs, -0.35f, 2.5f, -0.1f);
		// The Euler angles (90, 180, 0) turn forward from +z to -y, so the camera looks straight
		// down from 2.5 above the table. The yaw makes screen-up point along -z.
		view.transform.eulerAngles = new Vector3(90f, 180f, 0f);
		view.AddComponent<Camera>().depth = depth;
		return view;
	}

	// The betting spots of a table type: the straights in rows of three, one spot of every other bet,
	// a race-track spot, and the table surface under them and the chip tray.
	static GameObject Table(int type, bool doubleZero)
	{
		// Table type k becomes the template TableColliders k.
		GameObject table = Prefab("TableColliders" + type, 0f);
		RT_TableColliders colliders = table.AddComponent<RT_TableColliders>();
		// One hidden highlight per number, indexed by that number. With a double zero, index 37
		// stands for 00.
		colliders._RenderingObjects = new GameObject[doubleZero ? 38 : 37];
		for (int n = 0; n < colliders._RenderingObjects.Length; n++)
		{
			colliders._RenderingObjects[n] = Make("Highlight" + n, table, 0f, 0f, 0f);
			colliders._RenderingObjects[n].AddComponent<Renderer>().enabled = false;
		}
		// Straight spots use the same indices. They are kept so the race-track spot can point at
		// them.
		GameObject[] straights = new GameObject[colliders._RenderingObjects.Length];
		// Zero sits one row, 0.12, below number 1's row. With a double zero, it shares that row
		// with 00, at x -0.41 and -0.29.
		straights[0] = Spot(colliders, "Straight0", "Straight", doubleZero ? -0.41f : -0.35f, -0.87f, 0).gameObject;
		for (int n = 1; n <= 36; n++)
			straights[n] = Spot(colliders, "Straight" + n, "Straight", -0.35f + 0.12f * ((n - 1) % 3 - 1), -0.75f + 0.12f * ((n - 1) / 3), n).gameObject;
		if (doubleZero)
			straights[37] = Spot(colliders, "Straight00", "Straight", -0.29f, -0.87f, -1).gameObject;

		// One spot of each other bet type, in a column at x -0.05. z += 0.12 runs before each
		// call, so Split sits at -0.75 and Street at -0.63. Inserting FirstFive moves every later
		// spot up one step: ZeroNeighbours ends at 0.45 on a single-zero table and 0.57 on a
		// double-zero one.
		float z = -0.75f;
		Spot(colliders, "Split1-2", "Split", -0.05f, z, 1, 2);
		Spot(colliders, "Street1-3", "Street", -0.05f, z += 0.12f, 1, 2, 3);
		Spot(colliders, "Basket0-2", "Basket", -0.05f, z += 0.12f, 0, 1, 2);
		Spot(colliders, "Corner1-5", "Corner", -0.05f, z += 0.12f, 1, 2, 4, 5);
		if (doubleZero)
			Spot(colliders, "FirstFive", "FirstFive", -0.05f, z += 0.12f, 0, -1, 1, 2, 3);
		Spot(colliders, "SixLine1-6", "SixLine", -0.05f, z += 0.12f, 1, 2, 3, 4, 5, 6);
		// Column1 holds 1, 4 and so on up to 34; Dozen1 holds 1 to 12; EVEN holds 2 to 36; LOW
		// holds 1 to 18. Each of these lists, like RED's, has at least 12 numbers, so Spot files
		// it as OutSide.
		Spot(colliders, "Column1", "Column", -0.05f, z += 0.12f, Enumerable.Range(0, 12).Select(i => 1 + 3 * i).ToArray());
		Spot(colliders, "Dozen1", "Dozen", -0.05f, z += 0.12f, Enumerable.Range(1, 12).ToArray());
		Spot(colliders, "EVEN", "EvenOdd", -0.05f, z += 0.12f, Enumerable.Range(1, 18).Select(i => 2 * i).ToArray());
		Spot(colliders, "RED", "RedBlack", -0.05f, z += 0.12f, sReds);
		Spot(colliders, "LOW", "HighLow", -0.05f, z += 0.12f, Enumerable.Range(1, 18).ToArray());
		// The race-track spot's extra links go to the straight spots of 26, 0 and 32, not to their
		// highlights.
		Spot(colliders, "ZeroNeighbours", "RaceTrack", -0.05f, z += 0.12f, 26, 0, 32)._RaceTrackBetRelatedObjects = new[] { straights[26], straights[0], straights[32] };
		// Collected after every spot exists. The true flag is needed because the whole table sits
		// under the inactive root, and without it no spot would be found.
		colliders._Colliders = table.GetComponentsInChildren<RT_BettingObjectProperties>(true).Select(spot => spot.gameObject).ToArray();

		// The surface shares the spots' layer. Its top is at -0.015, below the spots' tops at
		// 0.005, so a downward ray over a spot meets the spot first, and Raycast keeps the nearest
		// hit. Elsewhere the ray hits the surface, which spans x -1.4 to 0.1 and z -1.0 to 1.2.
		GameObject surface = Make("TableSurface", table, -0.65f, -0.02f, 0.1f);
		surface.layer = TableLayer;
		surface.AddComponent<BoxCollider>().size = new Vector3(1.5f, 0.01f, 2.2f);
		return table;
	}

	static RT_BettingObjectProperties Spot(RT_TableColliders table, string name, string betType, float x, float z, params int[] numbers)
	{
		// Requires the table's highlight array to be filled already, since the related objects
		// below index into it.
		GameObject spot = Make(name, table.gameObject, x, 0f, z);
		spot.tag = "Collider";
		spot.layer = TableLayer;
		// Boxes 0.1 wide on a 0.12 grid leave 0.02 gaps between neighbours.
		spot.AddComponent<BoxCollider>().size = new Vector3(0.1f, 0.01f, 0.1f);
		RT_BettingObjectProperties properties = spot.AddComponent<RT_BettingObjectProperties>();
		properties._BetType = betType;
		// Twelve or more numbers makes an outside bet. Split through SixLine, FirstFive and the
		// race-track spot stay InSide.
		properties._BetCategory = numbers.Length >= 12 ? "OutSide" : "InSide";
		properties._NumberList = numbers;
		// Each number links to its highlight, and negatives go to index 37. So -1 is valid only on
		// a 38-slot double-zero table.
		properties._RelatedObjects = numbers.Select(n => table._RenderingObjects[n < 0 ? 37 : n]).ToArray();
		return properties;
	}

	// A wheel whose "Parent" turns as a rigidbody, with a ring of pockets named by their number (37: 00)
	// that passes under the ball's resting place.
	static GameObject Wheel(string name, int[] pockets)
	{
		// Wheels sit at x 2.6, away from the table area around x -0.35.
		GameObject wheel = Make(name, sPrefabs, 2.6f, 0f, 0f);
		GameObject pivot = Make("Parent", wheel, 0f, 0f, 0f);
		// Only the pivot has a rigidbody, with angular drag 1; the pockets turn with it as its
		// children.
		pivot.AddComponent<Rigidbody>().angularDrag = 1f;
		for (int i = 0; i < pockets.Length; i++)
		{
			float angle = 2f * Mathf.PI * i / pockets.Length;
			// Pocket i sits at angle 2πi/n on a circle of radius 0.3 in the local x-y plane. With
			// 37 pockets, i=1 (named 32) lies about 9.73 degrees round, at about (0.296, 0.051).
			GameObject pocket = Make("" + pockets[i], pivot, 0.3f * Mathf.Cos(angle), 0.3f * Mathf.Sin(angle), 0f);
			pocket.tag = "WheelCollider";
			// No layer is set, so pockets stay on layer 0, which the mask ~4 of the short Raycast
			// overload includes.
			pocket.AddComponent<BoxCollider>().size = new Vector3(0.06f, 0.06f, 0.06f);
		}
		return wheel;
	}

	static GameObject Make(string name, GameObject parent, float x, float y, float z)
	{
		GameObject go = new GameObject(name);
		// Unity's object test: a null parent leaves the object at the root.
		if (parent)
			go.transform.parent = parent.transform;
		// Set after parenting, so x, y and z are relative to the parent.
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject Prefab(string name, float y)
	{
		// Every template hangs from the inactive root at x 0 and z 0; only its height varies.
		return Make(name, sPrefabs, 0f, y, 0f);
	}

	static GUITexture Image(string name, GameObject parent, float y)
	{
		GUITexture image = Make(name, parent, 0f, y, 0f).AddComponent<GUITexture>();
		image.texture = Tex(name);
		// Image n gets inset x 60n and size 50 by 30 pixels. For example, image 2 covers 120 to
		// 170 and image 1 covers 60 to 110, so at equal positions they never overlap.
		image.pixelInset = new Rect(60 * sImages++, 0f, 50f, 30f);
		return image;
	}

	static GUIItemButton Button(string name, GameObject parent, float y)
	{
		GUIItemButton button = Image(name, parent, y).gameObject.AddComponent<GUIItemButton>();
		// Hover shares the normal texture. The selected and disabled looks are separate textures
		// named NAME-Selected and NAME-Disabled.
		button._texNormalState = button._texHoverState = button.guiTexture.texture;
		button._texSelectedState = Tex(name + "-Selected");
		button._texDisabledState = Tex(name + "-Disabled");
		return button;
	}

	static GUIItemText Text(string name, GameObject parent)
	{
		// A label centred at (0.5, 0.5) under its parent, with font size 24. Handlers hold the
		// returned GUIItemText, whose object also carries the GUIText.
		GameObject text = Make(name, parent, 0.5f, 0.5f, 0f);
		text.AddComponent<GUIText>().fontSize = 24;
		return text.AddComponent<GUIItemText>();
	}

	static Texture2D Tex(string name)
	{
		return new Texture2D { name = name };
	}

	static Material Mat(string name)
	{
		return new Material { name = name };
	}

	static AudioClip Clip(string name)
	{
		// A clip's name is its only content, and the AudioSource prints that name when the clip
		// plays.
		return new AudioClip { name = name };
	}
}
