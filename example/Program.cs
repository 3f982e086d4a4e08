// The host that starts the game: it does Unity's part. It builds the game's one scene as the
// scene file would, plays it with ScenePlayer, delivers touches and clicks read from standard
// input, and prints what is on screen (the renderer's stand-in: what each active object shows).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Builds the whole scene in its constructor. Every object gets its components and their fields set
/// the way a scene file would, with none of the game's logic called. The instance keeps the
/// references the host uses later, plus the table of named buttons that Click runs.
/// </summary>
public class GameScene
{
	public Inventory_Manager inventory;
	public Item[] items;
	public GameObject tapArea;
	public GradientVerts gradient;
	public QuadVertex quad;
	public AutoPlacement placement;
	public InAppProduct removeAd;
	/// <summary>
	/// Maps a button name to its object and its action. The action runs only while that object is
	/// active in the hierarchy; a null object means the action can always be reached.
	/// </summary>
	public readonly Dictionary<string, Tuple<GameObject, Action>> clicks = new Dictionary<string, Tuple<GameObject, Action>> ();
	/// <summary>
	/// Counts quad clicks. Taken modulo GameData.BGColors.Length, it picks the next target colour,
	/// so with three colours the clicks go to colours 0, 1, 2, 0 and so on.
	/// </summary>
	int quadColor;

	/// <summary>
	/// The parent is set before SetActive, so an object made under an inactive parent is not active
	/// in the hierarchy even when active is true.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject (name);
		go.transform.parent = parent == null ? null : parent.transform;
		go.SetActive (active);
		return go;
	}

	/// <summary>
	/// Each call makes a GameObject of its own, named name, holding only this new component.
	/// </summary>
	static T Add<T> (string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return Obj (name, parent, active).AddComponent<T> ();
	}

	/// <summary>
	/// Returns the object rather than the UISprite, because most of the fields it fills take a
	/// GameObject.
	/// </summary>
	static GameObject Sprite (string name, GameObject parent = null, bool active = true)
	{
		return Add<UISprite> (name, parent, active).gameObject;
	}

	static UILabel Label (string name, GameObject parent = null, string text = "")
	{
		UILabel label = Add<UILabel> (name, parent);
		label.text = text;
		return label;
	}

	public GameScene ()
	{
		// OnScreen indexes these names by the current quality level, so they must be set before
		// anything is shown; level 0 reads "Simple".
		QualitySettings.names = new[] { "Simple", "My_Level1", "My_Level2" };
		// A portrait screen, taller than it is wide.
		UnityEngine.Screen.width = 720;
		UnityEngine.Screen.height = 1280;

		Add<EncryptedPlayerPrefs_KEYS> ("EncryptedPlayerPrefs_KEYS");
		GameLogic logic = Add<GameLogic> ("GameLogic");
		Add<GameData> ("GameData");
		NGUI_Manager ngui = Add<NGUI_Manager> ("NGUI_Manager");
		ngui.setting = new NGUI_Manager.SETTING { MusicOn = Sprite ("MusicOn"), MusicOff = Sprite ("MusicOff"), soundOn = Sprite ("SoundOn"), soundOff = Sprite ("SoundOff"), RemoveAd = Sprite ("RemoveAd") };
		ngui.gameplay = new NGUI_Manager.GAMEPLAY { VideoEarnButton = Sprite ("VideoEarnButton"), RewardButton = Sprite ("RewardButton"), CharacterUnlockButton = Sprite ("CharacterUnlockButton"), PrizeBtn = Sprite ("PrizeBtn"), PrizeEarnBtn = Sprite ("PrizeEarnBtn") };
		ngui.lbl_Score = Label ("lbl_Score");
		ngui.extraButtonTween = Add<TweenScale> ("ExtraButtons");
		ngui.mainMenuTween = Add<TweenScale> ("MainMenu");
		AudioManager audio = Add<AudioManager> ("AudioManager");
		audio.Background_AudioSource = Add<AudioSource> ("Music");
		audio.Effect_AudioSource = Add<AudioSource> ("Effects");
		// All four effect fields share one clip object.
		audio.CoinClip = audio.AwayBonusClip = audio.NewHighScoreClip = audio.PowerupClip = new AudioClip ();

		inventory = Add<Inventory_Manager> ("Inventory_Manager");
		// The offline window starts inactive, so collect, earnParent and collect_x2 under it are
		// not active in the hierarchy, and Click refuses them until the window is shown.
		GameObject window = Sprite ("OfflineWindow", null, false);
		GameObject earn = Sprite ("earnParent", window);
		GameObject x2 = Sprite ("collect_x2", earn);
		// Inside collect_x2, the green sprite and the "x2" text start active, while the grey
		// sprite and the unavailable text start inactive.
		inventory.offline_Bonus = new Inventory_Manager.OFFLINEBONUS { window = window, collectBtn = Sprite ("collect", window), earnParent_Btn = earn, collect_x2_Btn = x2, collect_x2_Green = Add<UISprite> ("collect_x2_Green", x2), collect_x2_Grey = Add<UISprite> ("collect_x2_Grey", x2, false), collect_avail_text = Label ("collect_avail_text", x2, "x2"), collect_unavail_text = Add<UILabel> ("collect_unavail_text", x2, false), lbl_amount = Label ("lbl_amount", window) };
		UILabel level = Label ("lbl_level");
		GameObject countBox = Sprite ("CountBox");
		inventory.coinarea = new Inventory_Manager.COINAREA { levelSlider = Add<UISlider> ("levelSlider"), lbl_level = level, levelTA = level.gameObject.AddComponent<TweenAlpha> (), countBoxTA = countBox.AddComponent<TweenAlpha> () };
		// Both alpha tweens run from half opacity to TweenAlpha's default end of 1.
		inventory.coinarea.levelTA.from = inventory.coinarea.countBoxTA.from = 0.5f;
		UIScrollView itemsScroll = Add<UIScrollView> ("ItemsScroll");
		// The boost scroll starts hidden while the items tab shows, so boost_tap and boost_revenue
		// cannot be clicked until it is activated.
		UIScrollView boostScroll = Add<UIScrollView> ("BoostScroll", null, false);
		GameObject tap = Sprite ("boost_tap", boostScroll.gameObject);
		GameObject revenue = Sprite ("boost_revenue", boostScroll.gameObject);
		inventory.booster = new Inventory_Manager.BOOSTER { booste_tap = tap, booster_revenue = revenue, boostActiveColor = Color.white, boostDisableColor = new Color (0.5f, 0.5f, 0.5f), tap_revenue_lbl = Label ("tap_revenue_lbl", tap, "60s"), double_revenue_lbl = Label ("double_revenue_lbl", revenue, "1h"), tapbtn_Collider = tap.AddComponent<BoxCollider> (), doublebtn_Collider = revenue.AddComponent<BoxCollider> (), tap_timerSpr = Add<UITexture> ("tap_timer", tap), double_timerSpr = Add<UITexture> ("double_timer", revenue), lbl_tap_multiplier = Label ("lbl_tap_multiplier", tap) };
		inventory.shoparea = new Inventory_Manager.SHOPAREA { itemsOverlaySpr = Sprite ("ItemsTab"), boostOverlaySpr = Sprite ("BoostTab", null, false), itemsScroll = itemsScroll, boostScroll = boostScroll, itemHand = Sprite ("itemHand") };
		inventory.gameplay = new Inventory_Manager.GAMEPLAY { raincoinBASE_1 = Obj ("raincoinBASE_1"), raincoinBASE_2 = Obj ("raincoinBASE_2") };
		inventory.lbl_CoinCount = Label ("lbl_CoinCount");
		inventory.lbl_TotalRate = Label ("lbl_TotalRate");
		inventory.lbl_x2_1 = Label ("lbl_x2_1", null, "x2");
		inventory.scorePrefab = Add<scrCounter> ("scrCounter");
		inventory.scorePrefab.lbl_amount = inventory.scorePrefab.gameObject.AddComponent<UILabel> ();
		inventory.scorePrefab.ts = inventory.scorePrefab.gameObject.AddComponent<TweenScale> ();
		inventory.handGesture = Sprite ("handGesture", null, false);
		inventory.RainParent = Obj ("RainParent");
		inventory.rainbase_TS = inventory.RainParent.AddComponent<TweenScale> ();
		// The FPS label is made and then hidden; the "fps" click reaches temp_FPS.
		inventory.fps = Label ("FPS", null, "60 FPS").gameObject;
		inventory.fps.SetActive (false);
		// The tap area and the manager's touchObject are the same sprite, and the host's "tap"
		// command sends OnPress to it.
		tapArea = inventory.touchObject = Sprite ("TapArea");

		string[] names = { "item1", "item2", "item3" };
		items = new Item[names.Length];
		for (int i = 0; i < items.Length; i++) {
			items [i] = Add<Item> (names [i], itemsScroll.gameObject);
			// Prices grow tenfold per item: 15, 150, 1500.
			items [i].basePrice = 15 * Math.Pow (10, i);
			// Rates grow eightfold per item: 0.5, 4, 32.
			items [i].baseRate = 0.5 * Math.Pow (8, i);
			items [i].lbl_level = Label (names [i] + "_level", items [i].gameObject);
			items [i].lbl_price = Label (names [i] + "_price", items [i].gameObject);
			items [i].lockSpr = Sprite (names [i] + "_lock", items [i].gameObject);
			GameObject button = items [i].gameObject;
			// button is declared inside the loop, so each lambda captures its own item's object
			// and sends OnClick to that item.
			clicks [names [i]] = Tuple.Create<GameObject, Action> (button, () => button.SendMessage ("OnClick", null));
		}
		inventory.INVENTORY_ITMES = items;

		RainCoinPool pool = Add<RainCoinPool> ("RainCoinPool");
		// Thirty coins, all inactive children of the pool; an inactive coin is one the pool may
		// hand out.
		pool.coins = Enumerable.Range (0, 30).Select (i => Add<RainCoin> ("coin", pool.gameObject, false)).ToArray ();
		// The x2_tap sprite starts inactive.
		Add<Mutliplier_Tween> ("Mutliplier_Tween").ts = Sprite ("x2_tap", null, false).AddComponent<TweenScale> ();
		Add<RewardAD_Loading> ("RewardAD_Loading").indicator = Sprite ("LoadingIndicator", null, false);

		Add<Camera> ("Camera");
		GameObject cube = Obj ("Cube");
		cube.AddComponent<MeshFilter> ().mesh = new Mesh { vertices = new Vector3[24] };
		gradient = cube.AddComponent<GradientVerts> ();
		// Only the top face's upper-left colour is set; every other corner keeps its default.
		gradient.top = new GradientVerts.Top { uppearLeft = new Color (1f, 0.416f, 0.655f) };
		gradient.bottom = new GradientVerts.Bottom ();
		gradient.left = new GradientVerts.Left ();
		gradient.right = new GradientVerts.Right ();
		gradient.front = new GradientVerts.Front ();
		gradient.back = new GradientVerts.Back ();
		GameObject quadObject = Obj ("Quad");
		quadObject.AddComponent<MeshFilter> ().mesh = new Mesh { vertices = new Vector3[4] };
		quad = quadObject.AddComponent<QuadVertex> ();
		quad.front = new QuadVertex.Front ();
		Add<RoundPath> ("RoundPath");
		placement = Add<AutoPlacement> ("AutoPlacement");
		placement.orienation = AutoPlacement.Orienation.Portrait;
		placement.Portrait_Position = new Vector3 (0, 200, 0);
		placement.Landscape_Position = new Vector3 (300, 0, 0);
		placement.Landscape_Rotation = new Vector3 (0, 0, 90);
		Sprite ("Popup").AddComponent<AutoDestruct> ().DestroyTime = 2f;
		UI_Button_Scale scaleButton = Sprite ("ScaleButton").AddComponent<UI_Button_Scale> ();
		scaleButton.ts = scaleButton.gameObject.AddComponent<TweenScale> ();
		scaleButton.ts.to = new Vector3 (1.2f, 1.2f, 1.2f);
		// An enabled tween advances every frame, so this one is turned off until something plays
		// it.
		scaleButton.ts.enabled = false;
		removeAd = ngui.setting.RemoveAd.AddComponent<InAppProduct> ();
		removeAd.inAppProductID = "remove_ads";
		// The price label sits under the RemoveAd sprite; Main gives the product its price after
		// the first second of play.
		removeAd.LocalizedPriceLabel = Label ("RemoveAdPrice", ngui.setting.RemoveAd);

		// These actions have no button object, so Click runs them whatever is on screen. The quad
		// entry tweens over 1 second from the current colour to the next one in BGColors, cycling
		// by quadColor.
		Dictionary<string, Action> wired = new Dictionary<string, Action> {
			["shop_items"] = inventory.SHOPAREA_Items_Click,
			["shop_boost"] = inventory.SHOPAREA_Boost_Click,
			["fps"] = inventory.temp_FPS,
			["clear"] = inventory.ClearProgress,
			["play"] = logic.StartGame,
			["level_finish"] = inventory.Blocko_Level_Finish,
			["gradient"] = gradient.DoCopyColor,
			["quad"] = () => quad.TweenColor (quad.currentColor, GameData.BGColors [quadColor++ % GameData.BGColors.Length], 1f),
			["portrait"] = () => Orient (AutoPlacement.Orienation.Portrait),
			["landscape"] = () => Orient (AutoPlacement.Orienation.Landscape)
		};
		foreach (KeyValuePair<string, Action> click in wired) {
			clicks [click.Key] = Tuple.Create<GameObject, Action> (null, click.Value);
		}
		// These four are tied to their objects, so they are refused while the offline window or
		// the boost scroll hides them.
		clicks ["collect"] = Tuple.Create<GameObject, Action> (inventory.offline_Bonus.collectBtn, inventory.OFFLINEBONUS_collect_Click);
		clicks ["collect_x2"] = Tuple.Create<GameObject, Action> (x2, inventory.OFFLINEBONUS_Double_Collect_Click);
		clicks ["boost_tap"] = Tuple.Create<GameObject, Action> (tap, inventory.Booster_tap_multiplier_click);
		clicks ["boost_revenue"] = Tuple.Create<GameObject, Action> (revenue, inventory.Booster_double_multiplier_click);
	}

	/// <summary>
	/// Sets the field first and then calls MakeTransformation, so the transformation is made with
	/// the new orientation.
	/// </summary>
	void Orient (AutoPlacement.Orienation orienation)
	{
		placement.orienation = orienation;
		placement.MakeTransformation ();
	}

	// A button's On Click reaches the game only while the button is on screen, as in NGUI.
	public string Click (string name)
	{
		Tuple<GameObject, Action> click;
		if (!clicks.TryGetValue (name, out click)) {
			return "no button " + name;
		}
		// activeInHierarchy is false when the object or any parent is inactive.
		if (click.Item1 != null && !click.Item1.activeInHierarchy) {
			return name + " is not on screen";
		}
		click.Item2 ();
		return null;
	}

	// What each active object shows, a line an object, with the quality level first.
	public static List<string> OnScreen ()
	{
		// The quality line always comes first and is named "quality".
		List<string> lines = new List<string> { "quality: " + QualitySettings.names [QualitySettings.GetQualityLevel ()] };
		// Objects are taken in ScenePlayer.objects order, and inactive ones are skipped.
		foreach (GameObject o in ScenePlayer.objects.Where (o => o.activeInHierarchy)) {
			List<string> seen = new List<string> ();
			foreach (Component c in o.GetComponents<Component> ()) {
				// A camera shows its orthographic bounds instead of its own text.
				string s = c is Camera ? ((Camera)c).OrthographicBounds ().ToString () : c.ToString ();
				// Components that print nothing, or only their type name, add nothing to the line.
				if (s != "" && s != c.GetType ().ToString ()) {
					seen.Add (s);
				}
			}
			// An object with nothing to show gives no line, so it can never be reported as gone.
			if (seen.Count > 0) {
				lines.Add (o.name + ": " + string.Join (" | ", seen));
			}
		}
		return lines;
	}
}

public static class Program
{
	/// <summary>
	/// The lines printed by the last Show, used to find what changed.
	/// </summary>
	static List<string> shown = new List<string> ();

	/// <summary>
	/// With all set, every line is printed; otherwise only lines that are new or have changed text,
	/// then "name: gone" for each object that had a line before and has none now. For example, if
	/// lbl_CoinCount goes from "5" to "7", only its new line prints, and since the name is still
	/// present it is not reported as gone.
	/// </summary>
	static void Show (bool all)
	{
		List<string> now = GameScene.OnScreen ();
		foreach (string line in now.Where (l => all || !shown.Contains (l))) {
			Console.WriteLine (line);
		}
		foreach (string gone in shown.Select (Name).Except (now.Select (Name))) {
			Console.WriteLine (gone + ": gone");
		}
		shown = now;
	}

	/// <summary>
	/// The object name is the text before the first ": "; for the quality line it is "quality".
	/// </summary>
	static string Name (string line)
	{
		return line.Substring (0, line.IndexOf (": "));
	}

	public static void Main ()
	{
		GameScene scene = new GameScene ();
		// One second of game time is played before the product gets its price and the first full
		// screen is printed.
		ScenePlayer.Play (1f);
		scene.removeAd.SetData (new Product ("$1.99"));
		Show (true);
		string line;
		while ((line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			// Runs of spaces count as one separator.
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			string command = words.Length > 0 ? words [0] : "";
			// arg is set only when the line has exactly two words, so a line of three words
			// matches none of the commands that need it.
			string arg = words.Length == 2 ? words [1] : null;
			float seconds;
			// The first active object with that name, or null when there is none.
			GameObject target = ScenePlayer.objects.FirstOrDefault (o => o.name == arg && o.activeInHierarchy);
			string error = null;
			// The number is read in the invariant culture and must not be negative, so "wait 0.5"
			// works, while "wait -1" and "wait 0,5" fall through to the error.
			if (command == "wait" && float.TryParse (arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) && seconds >= 0) {
				ScenePlayer.Play (seconds);
			}
			else if (command == "tap" && words.Length == 1) {
				// The press and the release arrive in the same step, with no game time between
				// them.
				scene.tapArea.SendMessage ("OnPress", true);
				scene.tapArea.SendMessage ("OnPress", false);
			}
			else if (command == "click" && arg != null) {
				error = scene.Click (arg);
			}
			else if ((command == "press" || command == "release") && target != null) {
				target.SendMessage ("OnPress", command == "press");
			}
			else if ((command == "pause" || command == "resume") && words.Length == 1) {
				ScenePlayer.Pause (command == "pause");
			}
			else if (command != "show" || words.Length != 1) {
				error = "cannot read: " + line;
			}
			if (error != null) {
				Console.WriteLine (error);
			}
			else {
				// "show" reprints the whole screen, and every other successful command prints only
				// what changed.
				Show (command == "show");
			}
		}
		// Reached on end of input or on "quit".
		ScenePlayer.Quit ();
	}
}
