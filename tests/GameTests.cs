// One short test a job of ../shared/JOBS.md, through the scene that the example builds, driven by the example's
// commands as a player and the gameplay would; then, beside each job, the rules it rests on.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using com.unity3d.player;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit builds a new instance for each test, so the constructor gives every test a new start and
/// Dispose undoes the billing answer a test may have changed.
/// </summary>
public class GameTests : IDisposable
{
	public GameTests()
	{
		// DeleteAll puts an empty dictionary in memory, so a PlayerPrefs.txt left by an earlier
		// test is never read back; the file changes only when the game saves.
		PlayerPrefs.DeleteAll();
		restart();
	}

	/// <summary>
	/// answer is static and would otherwise carry "1" or null into the next test's purchases.
	/// </summary>
	public void Dispose() => GameActivity.answer = "0";

	// the game's static values as a new process has them
	static readonly (FieldInfo field, object value)[] fresh = typeof(total_all).Assembly.GetTypes()
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToArray();

	// a restart of the game: fresh static values, a fresh engine, the example's scene
	static void restart()
	{
		// The snapshot is taken once, on the class's first use; arrays are cloned so that a test
		// writing into an element cannot change the saved value, while const and readonly fields
		// are skipped because SetValue cannot write them.
		foreach (var (field, value) in fresh) field.SetValue(null, value is Array a ? a.Clone() : value);
		Host.Start(1280, 720);
	}

	static void run(params string[] commands)
	{
		foreach (var c in commands) Host.Execute(c);
	}

	/// <summary>
	/// After the load, 0.1 s gives 3 frames plus the wait's own frame, in which the level's new
	/// scripts run Awake and Start.
	/// </summary>
	static void enter(int level) => run("Panel_mainScreen btn_startGame", "load " + level, "wait 0.1");
	/// <summary>
	/// Each set runs in its own frame, so the score is in place one frame before the result value
	/// arrives.
	/// </summary>
	static void report(int result, int score) => run("set js_cSharp_ctrl.cur_Score " + score, "set js_cSharp_ctrl.game_result_val " + result);
	static bool shown(string name) => GameObject.Find(name) != null;
	static string text(string name) => GameObject.Find(name).GetComponent<UILabel>().text;
	/// <summary>
	/// The game keeps its player values under the field name with a leading underscore, as in
	/// "_your_money".
	/// </summary>
	static int saved(string key) => PlayerPrefs.GetInt("_" + key);

	static string log(Action action)
	{
		var console = Console.Out;
		var said = new StringWriter();
		Console.SetOut(said);
		// The console is restored in finally, so an assertion that throws inside the action still
		// leaves output going to the real console.
		try { action(); }
		finally { Console.SetOut(console); }
		return said.ToString();
	}

	[Fact] // 1
	public void first_start_saves_a_new_player_and_turns_the_music_on()
	{
		Assert.Equal((0, 0, 0, 0, 1, 0), (total_all.your_money, total_all.your_invincible_Sum, total_all.your_fly_Sum,
			total_all.your_highscore, total_all.your_OpenLv, total_all.your_has_jifei_001));
		// The file already holds the opened level, so the game saved during its first frame.
		Assert.Contains("_your_OpenLv\t1", File.ReadAllText("PlayerPrefs.txt"));
		Assert.Equal((1, 0), (saved("has_play_this_gamet195"), PlayerPrefs.GetInt("has_finish_tutorial")));
		Assert.True(IAPTools.isInitSellChannel);
		Assert.Equal((1f, 4), (AudioListener.volume, total_all.sound_Volume_type));
		Assert.True(total_all.instance.back_music_01.isPlaying);
		Assert.Equal(1f, total_all.instance.back_music_01.volume);
	}

	[Fact]
	public void a_returning_player_gets_the_saved_values_back()
	{
		PlayerPrefs.SetInt("_your_money", 700);
		PlayerPrefs.SetInt("_your_OpenLv", 4);
		PlayerPrefs.SetInt("_your_highscore", 900);
		PlayerPrefs.SetInt("has_finish_tutorial", 1);
		// restart resets the static fields but keeps the in-memory PlayerPrefs, so these four
		// values can only come back from the saved keys.
		restart();
		Assert.Equal((700, 4, 900, 1), (total_all.your_money, total_all.your_OpenLv, total_all.your_highscore, total_all.has_finish_tutorial));
	}

	[Fact] // 2
	public void main_screen_buttons_open_their_screens_and_quit()
	{
		run("Panel_mainScreen btn_shop");
		Assert.True(shown("Panel_shop"));
		Assert.False(shown("Panel_mainScreen"));
		run("Panel_shop btn_return", "Panel_mainScreen btn_setup");
		Assert.True(shown("Panel_setup"));
		run("Panel_setup btn_return");
		// btn_moregame reaches CmBillingAndroid.ShowMoreGames, which logs the more-games line.
		Assert.Contains("more-games", log(() => run("Panel_mainScreen btn_moregame")));
		bool quit = false;
		Action on_quit = () => quit = true;
		Application.quitting += on_quit;
		run("Panel_mainScreen btn_quit");
		// The handler is removed again so it does not outlive this test.
		Application.quitting -= on_quit;
		Assert.True(quit);
		run("Panel_mainScreen btn_startGame");
		Assert.True(shown("mainMenu"));
		Assert.False(shown("Panel_mainScreen"));
	}

	[Fact] // 3
	public void level_menu_shows_open_levels_and_animates_the_newest()
	{
		total_all.your_OpenLv = 3;
		run("Panel_mainScreen btn_startGame");
		Assert.True(shown("level_3"));
		Assert.False(shown("level_4"));
		var animated = total_all.instance.mainMenu_obj.GetComponent<mainMenu_ctrl>().all_ani_levels.Select(a => a.enabled);
		// Of the ten level Animators, only the one for the newest open level, here 3, is enabled.
		Assert.Equal(Enumerable.Range(1, 10).Select(lv => lv == 3), animated);
	}

	[Fact] // 4
	public void shop_sells_items_for_gold_and_returns()
	{
		total_all.your_money = 600;
		// Fly shoes stay at 1, so the first fly purchase went through and the second was refused:
		// a refused purchase can only be followed by another refusal, since gold never rises here.
		run("Panel_mainScreen btn_shop", "Panel_shop btn_buy_invincible", "Panel_shop btn_buy_fly_shoe", "Panel_shop btn_buy_fly_shoe");
		Assert.Equal((0, 1, 1), (total_all.your_money, total_all.your_invincible_Sum, total_all.your_fly_Sum));
		Assert.Equal((0, 1, 1), (saved("your_money"), saved("your_invincible_Sum"), saved("your_fly_Sum")));
		run("Panel_shop btn_return");
		Assert.True(shown("Panel_mainScreen"));
		Assert.False(shown("Panel_shop"));
	}

	[Fact] // 5
	public void an_unpaid_gold_pack_leaves_the_gold()
	{
		run("Panel_mainScreen btn_shop");
		// GameActivity sends "answer,payCode", here "0" for unpaid and pack 3's code; the message
		// is queued and delivered on the next frame, where the game logs it.
		Assert.Contains("message 0,30000000000003", log(() => run("Panel_shop btn_buy_money money_3")));
		Assert.Equal(0, total_all.your_money);
		Assert.False(IAPTools.isNowBuying);
		Assert.False(total_all.instance.Panel_buying_obj.activeSelf);
	}

	[Fact]
	public void a_paid_gold_pack_adds_its_gold_and_pack_1_stays_hidden()
	{
		GameActivity.answer = "1";
		run("Panel_mainScreen btn_shop", "Panel_shop btn_buy_money money_3", "Panel_shop btn_buy_money money_1");
		// The shop hides money_1 after its purchase, and the restart below shows that this was
		// saved, not just set in memory.
		Assert.Equal((2400, 2400), (total_all.your_money, saved("your_money")));
		Assert.False(shown("money_1"));
		restart();
		run("Panel_mainScreen btn_shop");
		Assert.True(shown("money_2"));
		Assert.False(shown("money_1"));
	}

	[Fact]
	public void an_unanswered_purchase_holds_the_shop_and_fails_after_25s()
	{
		// With no answer, DoMMBilling queues no message, so the purchase stays open.
		GameActivity.answer = null;
		run("Panel_mainScreen btn_shop", "Panel_shop btn_buy_money money_3");
		Assert.True(shown("Panel_buying"));
		// The order stays 2, pack 3 counted from zero, so the second buy and the return were
		// ignored while the first purchase was open; 24 s is short of the 25 s limit and 1 s more
		// passes it.
		run("Panel_shop btn_buy_money money_2", "Panel_shop btn_return", "wait 24");
		Assert.Equal(2, IAPTools.nowBuyItemOrder);
		Assert.True(shown("Panel_shop"));
		Assert.True(IAPTools.isNowBuying);
		run("wait 1");
		Assert.False(IAPTools.isNowBuying);
		Assert.False(shown("Panel_buying"));
		Assert.Equal(0, total_all.your_money);
	}

	[Fact] // 6
	public void setup_toggles_the_music_and_returns_to_the_main_screen()
	{
		run("Panel_mainScreen btn_setup", "Panel_setup btn_toggle_music");
		Assert.True(shown("big_back"));
		// One toggle turns the music off: volume 0 and sound type 1; the second toggle brings back
		// 1 and 4.
		Assert.Equal((0f, 1), (AudioListener.volume, total_all.sound_Volume_type));
		Assert.True(shown("close_sign"));
		Assert.False(shown("open_sign"));
		run("Panel_setup btn_toggle_music");
		Assert.Equal((1f, 4), (AudioListener.volume, total_all.sound_Volume_type));
		Assert.True(shown("open_sign"));
		run("Panel_setup btn_return");
		Assert.True(shown("Panel_mainScreen"));
		Assert.False(shown("Panel_setup"));
	}

	[Fact]
	public void setup_opened_from_pause_returns_to_pause_without_the_big_back()
	{
		// Opened from pause, setup leaves big_back hidden and returns to the pause panel rather
		// than the main screen.
		enter(2);
		run("Panel_gameBtn btn_pause", "Panel_pause btn_setup");
		Assert.False(shown("big_back"));
		run("Panel_setup btn_return");
		Assert.True(shown("Panel_pause"));
		Assert.False(shown("Panel_mainScreen"));
	}

	[Fact] // 7
	public void entering_a_level_resets_the_buttons_skybox_and_invincibility()
	{
		// Both values are set away from their defaults before entering, so the assertions below
		// prove that entering a level resets them.
		total_all.instance.current_skybox_index = 3;
		scene_ctrl_P.is_being_invincible = true;
		enter(2);
		Assert.False(shown("Panel_loading"));
		Assert.True(shown("Panel_gameBtn"));
		Assert.False(shown("sign_of_Sprint"));
		Assert.False(scene_ctrl_P.is_being_invincible);
		Assert.Equal("skybox_1", GameObject.Find("skybox").GetComponent<Skybox>().material.name);
		// Entering the level moves top_left to x = -145.
		Assert.Equal(-145f, GameObject.Find("top_left").transform.localPosition.x);
	}

	[Fact] // 8
	public void tutorial_of_level_1_pauses_at_its_steps_and_ends_on_step_2()
	{
		enter(1);
		Assert.False(shown("Panel_gameBtn"));
		// Step 1 opens between 6.8 s and 7.0 s of waiting; it sets timeScale to 0, so later frames
		// add no time until it is dismissed.
		run("wait 6.8");
		Assert.False(shown("Panel_tutorial"));
		run("wait 0.2");
		Assert.True(shown("total_step_01"));
		Assert.Equal(0f, Time.timeScale);
		run("Panel_tutorial btn_step_01", "wait 14.4");
		Assert.False(shown("Panel_tutorial"));
		Assert.Equal(1f, Time.timeScale);
		run("wait 0.2");
		Assert.True(shown("total_step_02"));
		Assert.False(shown("total_step_01"));
		Assert.Equal(0f, Time.timeScale);
		// The gameplay's done flag ends the tutorial within that one frame: buttons back, time
		// running, tutorial flag cleared.
		run("set js_cSharp_ctrl.is_done_step_02_val 1");
		Assert.False(shown("Panel_tutorial"));
		Assert.True(shown("Panel_gameBtn"));
		Assert.Equal(1f, Time.timeScale);
		Assert.False(js_cSharp_ctrl.is_being_tutorial);
	}

	[Fact] // 9
	public void pause_continues_and_goes_back_to_the_main_menu()
	{
		enter(2);
		run("Panel_gameBtn btn_pause");
		Assert.False(shown("Panel_gameBtn"));
		Assert.True(shown("Panel_pause"));
		// Pausing sets timeScale to 0, so deltaTime is 0 and every countdown stands still.
		Assert.Equal(0f, Time.timeScale);
		run("Panel_pause btn_continue");
		Assert.True(shown("Panel_gameBtn"));
		Assert.False(shown("Panel_pause"));
		Assert.Equal(1f, Time.timeScale);
		run("Panel_gameBtn btn_pause", "Panel_pause btn_mainMenu");
		Assert.True(shown("Panel_mainScreen"));
		Assert.False(shown("scene_ctrl_P"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void restart_from_pause_signals_the_gameplay_in_level_1_and_others()
	{
		enter(2);
		run("Panel_gameBtn btn_pause", "Panel_pause btn_restart");
		Assert.Equal(1, js_cSharp_ctrl.btn_reponse_val);
		Assert.True(shown("Panel_gameBtn"));
		Assert.False(shown("Panel_pause"));
		// With last_SceneLoad_val set to 1, a restart sends the same response, but the game
		// buttons stay hidden.
		run("set js_cSharp_ctrl.btn_reponse_val 0", "set js_cSharp_ctrl.last_SceneLoad_val 1", "Panel_gameBtn btn_pause", "Panel_pause btn_restart");
		Assert.Equal(1, js_cSharp_ctrl.btn_reponse_val);
		Assert.False(shown("Panel_gameBtn"));
	}

	[Fact] // 10
	public void invincible_takes_the_first_free_slot_for_6s_and_stands_still_while_paused()
	{
		enter(2);
		run("Panel_gameBtn btn_invincible");
		// With none owned, the click does nothing.
		Assert.False(scene_ctrl_P.is_being_invincible);
		total_all.your_invincible_Sum = 2;
		// Two clicks with 2 owned leave 1, so the second click, made while invincible, uses
		// nothing.
		run("Panel_gameBtn btn_invincible", "Panel_gameBtn btn_invincible");
		Assert.Equal((1, 1), (total_all.your_invincible_Sum, saved("your_invincible_Sum")));
		Assert.Equal("slot_1", GameObject.Find("sign_of_Sprint").transform.parent.name);
		run("Panel_gameBtn btn_pause");
		float left = scene_ctrl_P.time_invincible;
		// Time is stopped by the pause, so a second of frames leaves the remaining time exactly as
		// it was.
		run("wait 1");
		Assert.Equal(left, scene_ctrl_P.time_invincible);
		// 5.5 s and then 0.5 s more end the 6 s of invincibility, which frees the sign and its
		// slot.
		run("Panel_pause btn_continue", "wait 5.5");
		Assert.True(scene_ctrl_P.is_being_invincible);
		run("wait 0.5");
		Assert.False(scene_ctrl_P.is_being_invincible);
		Assert.False(shown("sign_of_Sprint"));
		Assert.False(Panel_gameBtn.instance.posi_index[0]);
		// fired again while running: the earlier countdown stops, the new one runs its full time
		scene_ctrl_P.instance.fire_invincible(6f);
		run("wait 1");
		scene_ctrl_P.instance.fire_invincible(6f);
		run("wait 5.5");
		Assert.True(scene_ctrl_P.is_being_invincible);
	}

	[Fact] // 11
	public void fly_shoe_signals_the_gameplay_for_half_a_second()
	{
		enter(2);
		total_all.your_fly_Sum = 2;
		// is_need_explode is still true after 0.4 s and false after 0.5 s.
		run("Panel_gameBtn btn_fly_shoe", "wait 0.4");
		Assert.Equal((1, 1), (total_all.your_fly_Sum, saved("your_fly_Sum")));
		Assert.True(js_cSharp_ctrl.is_need_explode);
		run("wait 0.1");
		Assert.False(js_cSharp_ctrl.is_need_explode);
	}

	[Fact] // 12
	public void power_up_signs_take_and_free_the_slots_in_order()
	{
		enter(2);
		var b = Panel_gameBtn.instance;
		// Listed in the order the slots are taken below, so index i is expected in slot_(i + 1).
		var signs = new[] { b.sign_of_Magnet, b.sign_of_Sprint, b.sign_of_JumpDouble, b.sign_of_Multiply };
		b.assign_posi_of_Magnet();
		b.assign_posi_of_Sprint();
		b.assign_posi_of_JumpDouble();
		b.assign_posi_of_Multiply();
		// Each assign takes the lowest free slot, so the call order decides the slots.
		Assert.Equal(new[] { "slot_1", "slot_2", "slot_3", "slot_4" }, signs.Select(s => s.transform.parent.name));
		b.release_posi_of_JumpDouble();
		b.release_posi_of_Magnet();
		Assert.False(b.sign_of_Magnet.activeSelf);
		b.assign_posi_of_JumpDouble();
		b.release_posi_of_Sprint();
		b.release_posi_of_Multiply();
		b.assign_posi_of_Multiply();
		Assert.Equal(("slot_1", "slot_2"), (b.sign_of_JumpDouble.transform.parent.name, b.sign_of_Multiply.transform.parent.name));
		// After all four releases and two assigns, JumpDouble and Multiply take slots 1 and 2, and
		// only the first two slots are marked taken.
		Assert.Equal(new[] { true, true, false, false }, b.posi_index);
	}

	[Fact] // 13
	public void a_won_result_opens_the_next_level_and_returns_to_the_main_screen()
	{
		total_all.your_OpenLv = 2;
		total_all.your_highscore = 900;
		enter(2);
		// A result of 2 shows the win art and a result of 1, in the other tests, shows the fail
		// art.
		report(2, 120);
		Assert.True(shown("total_win"));
		Assert.False(shown("total_fail"));
		Assert.False(shown("Panel_gameBtn"));
		// The best-score label keeps the stored 900, because 120 is lower.
		Assert.Equal(("分数: 120", "历史最好分数: 900"), (text("result_score"), text("result_best")));
		// Winning the newest open level, 2, opens level 3 and saves it at once.
		Assert.Equal((3, 3), (total_all.your_OpenLv, saved("your_OpenLv")));
		run("Panel_result btn_return");
		Assert.True(shown("Panel_mainScreen"));
		Assert.False(shown("Panel_result"));
		Assert.False(shown("scene_ctrl_P"));
	}

	[Fact]
	public void a_win_on_the_last_or_an_open_level_opens_nothing_and_a_loss_shows_the_lost_art()
	{
		total_all.your_OpenLv = 10;
		enter(10);
		// A win on level 10 opens nothing and shows the fail art, not the win art.
		report(2, 50);
		Assert.Equal(10, total_all.your_OpenLv);
		Assert.True(shown("total_fail"));
		Assert.False(shown("total_win"));
		// A second of frames passes between reports.
		run("Panel_result btn_return", "wait 1");
		total_all.your_OpenLv = 5;
		enter(2);
		report(2, 50);
		Assert.Equal(5, total_all.your_OpenLv);
		Assert.True(shown("total_win"));
		run("wait 1");
		report(1, 50);
		Assert.True(shown("total_fail"));
		Assert.False(shown("total_win"));
	}

	[Fact]
	public void result_restart_and_next_level_signal_the_gameplay()
	{
		enter(2);
		report(1, 10);
		run("Panel_result btn_restart");
		// The restart button sends response 1 and the next-level button sends 2, and both bring
		// the game buttons back.
		Assert.Equal(1, js_cSharp_ctrl.btn_reponse_val);
		Assert.True(shown("Panel_gameBtn"));
		Assert.False(shown("Panel_result"));
		run("wait 1");
		report(2, 10);
		run("Panel_result btn_nextLv");
		Assert.Equal(2, js_cSharp_ctrl.btn_reponse_val);
		Assert.True(shown("Panel_gameBtn"));
	}

	[Fact] // 14
	public void a_high_score_is_kept_only_when_higher()
	{
		// A higher score is taken and saved; the lower 200 is ignored, and the flag is put back to
		// 0 once handled.
		run("set js_cSharp_ctrl.your_highscore 300", "set js_cSharp_ctrl.game_highScore_val 1");
		Assert.Equal((300, 300), (total_all.your_highscore, saved("your_highscore")));
		run("wait 1", "set js_cSharp_ctrl.your_highscore 200", "set js_cSharp_ctrl.game_highScore_val 1");
		Assert.Equal(0, js_cSharp_ctrl.game_highScore_val);
		Assert.Equal((300, 300), (total_all.your_highscore, saved("your_highscore")));
	}

	[Fact] // 15
	public void the_level_choose_signal_shows_and_hides_other_obj_01()
	{
		// A value of 2 hides other_obj_01, and 1 shows it again.
		run("set js_cSharp_ctrl.is_LVchoose 2");
		Assert.False(shown("other_obj_01"));
		run("wait 1", "set js_cSharp_ctrl.is_LVchoose 1");
		Assert.True(shown("other_obj_01"));
	}

	[Fact] // 16
	public void labels_show_counts_gold_timers_and_scores()
	{
		total_all.your_money = 700;
		total_all.your_invincible_Sum = 2;
		total_all.your_fly_Sum = 3;
		total_all.your_highscore = 900;
		run("Panel_mainScreen btn_shop", "wait 0.1");
		Assert.Equal(("700", "2", "3"), (text("gold"), text("invincible_sum"), text("fly_sum")));
		// The labels for packs 1 to 10 read "x" plus gold_order_num[1] to [10]; entry 0 is
		// skipped.
		Assert.Equal(Panel_shop.gold_order_num.Skip(1).Select(g => "x" + g), Enumerable.Range(1, 10).Select(i => text("gold_of_money_" + i)));
		run("Panel_shop btn_return");
		enter(2);
		run("set Controller.instace.timeMagnet 5.5", "set Controller.instace.timeJump 6.5", "set Controller.instace.timeSprint 7.5",
			"set Controller.instace.timeMultiply 8.5", "set js_cSharp_ctrl.cur_Score 42");
		scene_ctrl_P.time_invincible = 3.5f;
		var b = Panel_gameBtn.instance;
		b.assign_posi_of_Magnet();
		b.assign_posi_of_JumpDouble();
		b.assign_posi_of_Sprint();
		b.assign_posi_of_Multiply();
		run("wait 0.1");
		// Each timer shows whole seconds after a few frames of countdown, so 5.5 shows "5s" and
		// 3.5 shows "3s".
		Assert.Equal(new[] { "5s", "6s", "7s", "8s", "3s" }, new[] { "magnet_time", "jump_double_time", "sprint_time", "multiply_time", "invincible_time" }.Select(text));
		// Item counts carry an "x" prefix, the score is plain, and the best score keeps its label
		// text.
		Assert.Equal(new[] { "x2", "x3", "42", "历史最好分数: 900" }, new[] { "invincible_count", "fly_count", "score", "best_score" }.Select(text));
	}

	[Fact] // 17
	public void pulsing_widgets_ping_pong_and_reset_their_colour()
	{
		// Types 2, 3 and 4, plus the title glow, pulse four channels: sprite alpha, label alpha,
		// sprite red and label green.
		var pulsing = Enumerable.Range(2, 3).Select(type =>
		{
			var o = new GameObject("pulse_" + type);
			o.AddComponent<UISprite>();
			o.AddComponent<UILabel>();
			o.AddComponent<auto_change_alph>().use_type = type;
			return o;
		}).Prepend(GameObject.Find("title_glow")).ToArray();
		run("wait 1.2");
		// About 38 frames have passed, so t is about 1.27 s; PingPong(1.27, 0.5) is about 0.27,
		// which gives about 0.77, always within 0.5 to 1.
		float expected = 0.5f + Mathf.PingPong(Time.time, 0.5f);
		Assert.Equal(new[] { expected, expected, expected, expected }, new[] {
			pulsing[0].GetComponent<UISprite>().alpha, pulsing[1].GetComponent<UILabel>().alpha,
			pulsing[2].GetComponent<UISprite>().color.r, pulsing[3].GetComponent<UILabel>().color.g });
		pulsing[0].GetComponent<auto_change_alph>().reset_color();
		Assert.Equal(255f, pulsing[0].GetComponent<UISprite>().color.b);
	}

	[Fact] // 18
	public void the_world_bend_moves_q_offset_over_time()
	{
		enter(2);
		run("wait 2");
		var offset = GameObject.Find("total_material_Ctrl").GetComponent<total_material_Ctrl>().game_use_Mater[1].GetVector("_QOffset");
		// x swings between -40 and 40 at 2.5 units per second, and y between 0 and 45 at 1.5,
		// compared to three decimal places.
		Assert.Equal(Mathf.PingPong(Time.time * 2.5f, 80f) - 40f, offset.x, 3);
		Assert.Equal(Mathf.PingPong(Time.time * 1.5f, 45f), offset.y, 3);
	}

	[Fact] // 19
	public void skybox_cycling_wraps_to_the_first_material()
	{
		enter(2);
		var names = Enumerable.Range(0, 5).Select(_ =>
		{
			total_all.instance.toggle_skybox_Material();
			return GameObject.Find("skybox").GetComponent<Skybox>().material.name;
		});
		// Entering resets the skybox to skybox_1, so five toggles walk through to the end and wrap
		// back to the first.
		Assert.Equal(new[] { "skybox_2", "skybox_3", "skybox_4", "skybox_5", "skybox_1" }, names);
	}

	[Fact] // 20
	public void the_purchase_failed_notice_goes_after_3s()
	{
		// The notice, active from the start, goes between 2.8 s and 3.0 s.
		run("wait 2.8");
		Assert.True(shown("Panel_jifei_not_succeed"));
		run("wait 0.2");
		Assert.False(shown("Panel_jifei_not_succeed"));
	}

	[Fact] // 21
	public void the_carrier_music_choice_is_applied()
	{
		CmBillingAndroid.Instance.music_enabled = false;
		try { IAPTools.CheckGameBackgroundMusic(); }
		finally { CmBillingAndroid.Instance.music_enabled = true; }
		Assert.Equal((0f, false, 1), (AudioListener.volume, IAPTools.isCanPlaySound, total_all.sound_Volume_type));
		IAPTools.CheckGameBackgroundMusic();
		Assert.Equal((1f, true, 4), (AudioListener.volume, IAPTools.isCanPlaySound, total_all.sound_Volume_type));
	}

	[Fact] // 22
	public void direct_billing_calls_reach_the_android_side()
	{
		var said = log(() =>
		{
			BuyTools.Instance.DoMMBilling("30000000000005", "IAPObj", "OnBillingResult");
			// wait 0 runs exactly one frame, which delivers the queued billing answer to IAPObj.
			run("wait 0");
			// The SMS call sends no answer; it is only logged.
			BuyTools.Instance.sendSmsAndroid("cp", "service", "code", "10658", "param");
		});
		Assert.Contains("message 0,30000000000005", said);
		Assert.Contains("SMS billing: cp service code 10658 param", said);
	}
}
