// The scene, built in code as the Unity editor would have it, and the commands that stand for a player's clicks
// and for the gameplay, which is not among the sources.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Used by member_of with DeclaredOnly, so get can read public or private, static or instance
	/// fields and properties of any class in the chain.
	/// </summary>
	const BindingFlags any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;

	// a fresh engine, the main scene, the level scenes registered, and the first frame
	public static void Start(int width, int height)
	{
		// Invariant culture makes float.Parse in wait and Convert.ChangeType in set read "0.1" and
		// "5.5" with a dot as the decimal point, whatever the machine's locale, and fixes how
		// numbers print.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Clears every object, scene, coroutine, invoke, pending destroy and queued message and
		// zeroes the clock, so a second Start, as the tests' restart does, begins from nothing.
		Engine.Reset();
		Screen.width = width;
		Screen.height = height;
		build_main();
		for (int n = 1; n <= 10; ++n)
		{
			// A copy per pass is needed because a for loop's variable is shared by every lambda
			// made in it: without it all ten scenes would run build_level(11).
			int level = n;
			// The names LV_1 to LV_10 are the ones load passes to Application.LoadLevelAsync.
			Engine.RegisterScene("LV_" + n, () => build_level(level));
		}
		// This first frame runs Awake and then Start for every script of the main scene before any
		// command arrives.
		Engine.Frame();
	}

	// runs one command in a frame, where a click comes, and prints what it gives; wait runs its frames first
	public static string Execute(string line)
	{
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return null;
		// wait runs its frames before the command's own frame: "wait 1" gives Math.Round(30) = 30
		// frames plus the one below, 31 in all, and "wait 0" still runs that one frame.
		if (w[0] == "wait") Engine.Run(float.Parse(w[1]));
		string output = null;
		// The command runs as the frame's input, after the Awake and Start calls and before the
		// Updates, so the same frame's Updates already see what a click changed.
		Engine.Frame(() => output = w[0] switch
		{
			"wait" => null,
			"load" => load(int.Parse(w[1])),
			"set" => set(w[1], w[2]),
			"get" => get(w[1]),
			"show" => show(),
			_ => click(w),
		});
		if (output != null) Console.WriteLine(output);
		return output;
	}

	/// <summary>
	/// The parent is set before SetActive, and an object made with shown false hides its whole
	/// subtree from GameObject.Find until something activates it.
	/// </summary>
	static GameObject obj(string name, GameObject parent = null, bool shown = true)
	{
		var o = new GameObject(name);
		if (parent != null) o.transform.parent = parent.transform;
		o.SetActive(shown);
		return o;
	}

	/// <summary>
	/// update_label_B is given the UILabel of its own object here, while label_tp below adds the
	/// UILabel but leaves update_label_tp_01 without a reference to it.
	/// </summary>
	static void label_B(string name, GameObject parent, int type)
	{
		var o = obj(name, parent);
		var b = o.AddComponent<update_label_B>();
		b.use_type = type;
		b.UILabel_script = o.AddComponent<UILabel>();
	}

	static void label_tp(string name, GameObject parent, int type)
	{
		var o = obj(name, parent);
		o.AddComponent<UILabel>();
		o.AddComponent<update_label_tp_01>().use_type = type;
	}

	/// <summary>
	/// A sign starts inactive, with its timer labels as children, so it and its labels stay out of
	/// show and Find until it is activated.
	/// </summary>
	static GameObject sign(string name, GameObject parent, params (string name, int type)[] labels)
	{
		var o = obj(name, parent, false);
		foreach (var l in labels) label_tp(l.name, o, l.type);
		return o;
	}

	static void build_main()
	{
		var total_obj = obj("total_all");
		var iap = obj("IAPObj");
		iap.tag = "jifei";
		// Ten codes, "300000000000" plus a two-digit number: pack 1 gets "30000000000001" and pack
		// 3 gets "30000000000003", the code the billing answer for money_3 carries in the tests.
		iap.AddComponent<IAPTools>().MM_PayCode = Enumerable.Range(1, 10).Select(i => "300000000000" + i.ToString("00")).ToArray();
		var other = obj("other_obj_01");
		var ngui = obj("NGUI");

		var main = obj("Panel_mainScreen", ngui);
		var shop = obj("Panel_shop", ngui, false);
		var setup = obj("Panel_setup", ngui, false);
		var pause = obj("Panel_pause", ngui, false);
		var result = obj("Panel_result", ngui, false);
		var game_btn = obj("Panel_gameBtn", ngui, false);
		var loading = obj("Panel_loading", ngui, false);
		var tutorial = obj("Panel_tutorial", ngui, false);
		var buying = obj("Panel_buying", ngui, false);
		var menu = obj("mainMenu", ngui, false);
		// Unlike the other panels it starts active, with its component on the same object.
		obj("Panel_jifei_not_succeed", ngui).AddComponent<Panel_jifei_not_succeed>();

		var main_c = main.AddComponent<Panel_mainScreen>();
		var glow = obj("title_glow", main);
		glow.AddComponent<UISprite>();
		glow.AddComponent<auto_change_alph>();

		var shop_c = shop.AddComponent<Panel_shop>();
		shop_c.Panel_main_Menu_obj = main;
		for (int i = 1; i <= 10; ++i)
		{
			var money = obj("money_" + i, shop);
			label_B("gold_of_money_" + i, money, 100 + i);
			// Only the first gold pack object is handed to the shop.
			if (i == 1) shop_c.btn_gold_01_obj = money;
		}
		label_B("invincible_sum", shop, 21);
		label_B("fly_sum", shop, 22);
		label_B("gold", shop, 201);

		var setup_c = setup.AddComponent<Panel_setup>();
		setup_c.open_sign_obj = obj("open_sign", setup);
		setup_c.close_sign_obj = obj("close_sign", setup);
		setup_c.big_back_obj = obj("big_back", setup);
		setup_c.Panel_mainMenu_obj = main;
		setup_c.Panel_pause_obj = pause;

		var btn = game_btn.AddComponent<Panel_gameBtn>();
		var top_left = obj("top_left", game_btn);
		var top_right = obj("top_right", game_btn);
		btn.top_left = top_left.transform;
		btn.top_right = top_right.transform;
		// Writes indexes 0 to 3, so item_show_position must already hold at least four entries;
		// slot_1 to slot_4 sit under top_left.
		for (int i = 0; i < 4; ++i) btn.item_show_position[i] = obj("slot_" + (i + 1), top_left).transform;
		btn.sign_of_Magnet = sign("sign_of_Magnet", top_left, ("magnet_time", 1));
		btn.sign_of_JumpDouble = sign("sign_of_JumpDouble", top_left, ("jump_double_time", 2));
		btn.sign_of_Sprint = sign("sign_of_Sprint", top_left, ("sprint_time", 3), ("invincible_time", 21));
		btn.sign_of_Multiply = sign("sign_of_Multiply", top_left, ("multiply_time", 4));
		label_B("invincible_count", top_right, 11);
		label_B("fly_count", top_right, 12);
		label_tp("score", top_right, 31);
		label_tp("best_score", top_right, 41);

		var pause_c = pause.AddComponent<Panel_pause>();
		pause_c.Panel_gameBtn_script = btn;
		pause_c.Panel_setup_script = setup_c;
		// The pause panel and the game buttons hold references to each other, so both components
		// must exist before either is wired.
		btn.Panel_pause_script = pause_c;

		var result_c = result.AddComponent<Panel_result>();
		result_c.Panel_gameBtn_script = btn;
		result_c.total_fail = obj("total_fail", result);
		result_c.total_win = obj("total_win", result);
		result_c.ui_label_currentScore = obj("result_score", result).AddComponent<UILabel>();
		result_c.ui_label_bestScore = obj("result_best", result).AddComponent<UILabel>();

		var loading_c = loading.AddComponent<Panel_loading>();
		main_c.Panel_loading_script = loading_c;
		main_c.Panel_shop_obj = shop;
		main_c.Panel_setup_script = setup_c;

		var tutorial_c = tutorial.AddComponent<Panel_tutorial>();
		tutorial_c.total_step_01_obj = obj("total_step_01", tutorial);
		tutorial_c.total_step_02_obj = obj("total_step_02", tutorial);

		var menu_c = menu.AddComponent<mainMenu_ctrl>();
		menu_c.all_levels = Enumerable.Range(1, 10).Select(i => obj("level_" + i, menu)).ToArray();
		// One Animator per level object, in the same order, so index i of both arrays is level i +
		// 1.
		menu_c.all_ani_levels = menu_c.all_levels.Select(l => l.AddComponent<Animator>()).ToArray();

		var total = total_obj.AddComponent<total_all>();
		total.back_music_01 = total_obj.AddComponent<AudioSource>();
		// Fills every entry of skybox_Material, naming entry i "skybox_" + (i + 1); the tests read
		// these names back from the level's Skybox.
		for (int i = 0; i < total.skybox_Material.Length; ++i) total.skybox_Material[i] = new Material { name = "skybox_" + (i + 1) };
		total.other_obj_01 = other;
		total.NGUI = ngui;
		total.Panel_gameBtn_obj = game_btn;
		total.Panel_loading_script = loading_c;
		total.Panel_gameBtn_script = btn;
		total.Panel_result_script = result_c;
		total.Panel_buying_obj = buying;
		total.mainMenu_obj = menu;
		total.Panel_tutorial_obj = tutorial;
	}

	/// <summary>
	/// Runs on every load of a level scene, so each visit gets new level objects; tutorial_ctrl
	/// exists only in level 1.
	/// </summary>
	static void build_level(int level)
	{
		obj("scene_ctrl_P").AddComponent<scene_ctrl_P>();
		obj("Controller").AddComponent<Controller>();
		obj("total_material_Ctrl").AddComponent<total_material_Ctrl>().game_use_Mater =
			new[] { new Material { name = "road" }, new Material { name = "houses" } };
		var sky = obj("skybox");
		sky.AddComponent<Skybox>();
		sky.AddComponent<contrl_skybox>();
		if (level == 1) obj("tutorial_ctrl").AddComponent<tutorial_ctrl>();
	}

	// a click, as an NGUI button message does it
	static string click(string[] w)
	{
		if (w.Length < 2) return "usage: OBJECT METHOD [ARGOBJECT]";
		var target = GameObject.Find(w[0]);
		if (target == null) return "no active object " + w[0];
		GameObject arg = null;
		// The third word is optional, but when given it must name an active object, or nothing is
		// sent.
		if (w.Length > 2 && (arg = GameObject.Find(w[2])) == null) return "no active object " + w[2];
		// arg stays null without a third word; SendMessage passes it only to a receiver method
		// that takes one parameter.
		target.SendMessage(w[1], arg);
		return null;
	}

	// what a level button of the level menu does in the gameplay
	static string load(int level)
	{
		// The level number is stored before the scene changes, and the menu is hidden and the
		// loading panel shown before the old scene is torn down.
		js_cSharp_ctrl.last_SceneLoad_val = level;
		total_all.instance.mainMenu_obj.SetActive(false);
		total_all.instance.Panel_loading_script.contrl_show_on_enter();
		Application.LoadLevelAsync("LV_" + level);
		return null;
	}

	// what the gameplay writes, and only that
	static string set(string path, string value)
	{
		FieldInfo f = null;
		object target = null;
		// 15 is the length of "js_cSharp_ctrl.", so "js_cSharp_ctrl.cur_Score" leaves "cur_Score";
		// only public static fields match.
		if (path.StartsWith("js_cSharp_ctrl.")) f = typeof(js_cSharp_ctrl).GetField(path.Substring(15), BindingFlags.Public | BindingFlags.Static);
		else if (path.StartsWith("Controller.instace.") && (target = Controller.instace) != null) f = typeof(Controller).GetField(path.Substring(19));
		if (f == null) return "not a gameplay field";
		// The text is converted to the field's type, so "5.5" becomes a float and "1" an int, read
		// with the invariant culture set in Start.
		f.SetValue(target, Convert.ChangeType(value, f.FieldType));
		return null;
	}

	static string get(string path)
	{
		var parts = path.Split('.');
		// The first word is taken as a class name from the game's or the engine's assembly, and
		// its static members are read with a null target; otherwise it names an active object and
		// the second word names one of its components.
		var type = new[] { typeof(total_all).Assembly, typeof(GameObject).Assembly }.SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.Name == parts[0]);
		object value = null;
		int next = 1;
		if (type == null)
		{
			var o = GameObject.Find(parts[0]);
			if (o == null) return "no active object " + parts[0];
			value = o.GetComponent(parts[1]);
			if (value == null) return "no component " + parts[1];
			type = value.GetType();
			next = 2;
		}
		foreach (var part in parts.Skip(next))
		{
			// "skybox_Material[0]" splits into "skybox_Material", "0" and an empty string, so
			// name_key[1] is the key or index when brackets are present.
			var name_key = part.Split('[', ']');
			var member = member_of(type, name_key[0]);
			if (member == null) return "no member " + name_key[0];
			value = member is FieldInfo f ? f.GetValue(value) : ((PropertyInfo)member).GetValue(value);
			// A dictionary is indexed by the text in brackets; anything else is cast to IList and
			// indexed by the parsed number.
			if (name_key.Length > 1) value = value is IDictionary d ? d[name_key[1]] : ((IList)value)[int.Parse(name_key[1])];
			// A null stops the walk, and the result prints as "null" whatever parts remain.
			if (value == null) break;
			type = value.GetType();
		}
		return value?.ToString() ?? "null";
	}

	static MemberInfo member_of(Type type, string name)
	{
		for (; type != null; type = type.BaseType)
		{
			// DeclaredOnly on each type down the base chain finds private members of base classes,
			// which a single GetField call on the derived type would miss; a field wins over a
			// property of the same name.
			var m = (MemberInfo)type.GetField(name, any | BindingFlags.DeclaredOnly) ?? type.GetProperty(name, any | BindingFlags.DeclaredOnly);
			if (m != null) return m;
		}
		return null;
	}

	// the game view: each active object, indented two spaces a level, a label's text after ": "
	static string show()
	{
		var sb = new StringBuilder();
		void walk(Transform t, int depth)
		{
			// An inactive object is skipped together with all its children, matching what
			// GameObject.Find can see.
			if (!t.gameObject.activeSelf) return;
			var label = t.gameObject.GetComponent<UILabel>();
			sb.Append(new string(' ', 2 * depth)).Append(t.gameObject.name).AppendLine(label != null ? ": " + label.text : "");
			foreach (Transform child in t) walk(child, depth + 1);
		}
		// Roots are walked in creation order, and children in the order they were attached.
		foreach (var root in Engine.roots) walk(root.transform, 0);
		return sb.ToString().TrimEnd();
	}
}
