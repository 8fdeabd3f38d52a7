/*
 * Central game controller that survives scene loads. In Awake it loads per-player saved values
 * from PlayerPrefs, or creates first-run values, using keys made of the stored login name plus a
 * suffix. Each frame it polls static triggers in js_cSharp_ctrl for level choice, game result and
 * high score, handles each one and then clears it. Other scripts use the static instance to show
 * or hide panels, return to the main screen, cycle skybox materials and handle purchase successes.
 * Background music is started once, at the volume that IAPTools allows.
 */
using UnityEngine;

public class total_all : MonoBehaviour {
    public static int your_OpenLv = 1; //解锁关卡到哪
    public static int your_has_jifei_001 = 0;  // 为了让玩家有记费点的行为 而 “淡化”
    public static int your_money = 0;
    public static int your_invincible_Sum = 0;
    public static int your_fly_Sum = 0;
    public static int your_highscore = 0; 
    public GameObject other_obj_01;

    /// <summary>
    /// Set in Start rather than Awake, so a script reading it from its own Awake may find it null.
    /// </summary>
    public static total_all instance; 

    public GameObject Panel_gameBtn_obj;
    public GameObject NGUI;
    public Panel_loading Panel_loading_script;
    public Panel_gameBtn Panel_gameBtn_script;
    public Panel_result Panel_result_script;

    public static int has_finish_tutorial = 1; //是否已经完成了新手教程
    public static int is_music = 1; // 是否开启音乐：1为关闭； 2位开启
    public GameObject Panel_buying_obj; // 防晃动的计费面板
    public static float sound_Volume_size = 1.0f; // 声音的大小
    public static int sound_Volume_type = 4; // 声音的的类型 1为关闭 4为开启

    /// <summary>
    /// Guards that let each polled trigger be handled at most once per second; each is reset by an
    /// Invoke one second later.
    /// </summary>
    private bool do_once_for_highScore = false;
    private bool do_once_for_result = false;
    private bool do_once_for_LVchoose = false;

    private float sc_width;
    private float sc_height;
    private float sc_rate;

    private bool do_once_for_backMusic = false;
    public AudioSource back_music_01;


	public GameObject mainMenu_obj;
    /// <summary>
    /// Indices into this array are stored one-based in current_skybox_index.
    /// </summary>
    public Material[] skybox_Material = new Material[5];
    public int current_skybox_index = 1;

    public GameObject Panel_tutorial_obj;

    void Awake()
    {
        // Loading in Awake makes saved values ready before the Start methods of objects in the
        // same scene read them.
        data_handle();

    }

	// Use this for initialization
	void Start () {
        instance = this;
        // DontDestroyOnLoad on this component keeps its whole game object; NGUI and other_obj_01
        // are kept by separate calls.
        DontDestroyOnLoad(this);
        DontDestroyOnLoad(NGUI);
        DontDestroyOnLoad(other_obj_01);
	}
    private void reset_do_once_for_highScore()
    {
        do_once_for_highScore = false;
    }
    private void auto_check_highScore()
    {
        // The trigger is game_highScore_val, but the score compared comes from
        // js_cSharp_ctrl.your_highscore; setting the trigger back to 0 stops it from being handled
        // again.
        if( js_cSharp_ctrl.game_highScore_val != 0 && do_once_for_highScore ==false )
        {
            do_once_for_highScore = true;
            Invoke("reset_do_once_for_highScore", 1f);
            handle_for_highScore(js_cSharp_ctrl.your_highscore);  // 接收数据
            js_cSharp_ctrl.game_highScore_val = 0;
        }	
    }
    private void handle_for_highScore(int _score_val)
    {
        // Only a higher score is stored, so 120 replaces 95 but 80 does not; the key uses the
        // login name read at the time of saving.
        if (_score_val > your_highscore)
        {
            your_highscore = _score_val;
            PlayerPrefs.SetInt(PlayerPrefs.GetString("playerLoginName", string.Empty) + "_your_highscore", your_highscore);
            PlayerPrefs.Save();
        }
		
    }
    private void reset_do_once_for_result()
    {
        do_once_for_result = false;
    }
    private void auto_check_result()
    {
        if (js_cSharp_ctrl.game_result_val != 0 && do_once_for_result == false)
        {
            do_once_for_result = true;
            Invoke("reset_do_once_for_result", 1f);
            handle_for_result(js_cSharp_ctrl.game_result_val);  // 接收数据
            js_cSharp_ctrl.game_result_val = 0;
        }   
    }
    private void handle_for_result(int _val)
    {
        // Only values 1 and 2 are acted on; each passes the current score with the value as the
        // result type.
        if (_val == 1)
        {
            handle_on_die_02(js_cSharp_ctrl.cur_Score,1);
        }
        else  if(_val ==2)
        {
            handle_on_die_02(js_cSharp_ctrl.cur_Score,2);

        }
       
    }


    private void reset_do_once_for_LVchoose()
    {
        do_once_for_LVchoose = false;
    }
    private void auto_check_LVchoose()
    {
        if (js_cSharp_ctrl.is_LVchoose != 0 && do_once_for_LVchoose == false)
        {
            do_once_for_LVchoose = true;
            Invoke("reset_do_once_for_LVchoose", 1f);
            handle_for_LVchoose(js_cSharp_ctrl.is_LVchoose);  // 接收数据
            js_cSharp_ctrl.is_LVchoose = 0;
        }
    }
    private void handle_for_LVchoose(int _val)
    {
        // 1 shows other_obj_01, 2 hides it, and any other value leaves it as it is.
        if (_val == 1)
        {

            other_obj_01.SetActive(true);
        }
        else if (_val == 2)
        {

            other_obj_01.SetActive(false);
        }

       
    }






	// Update is called once per frame
	void Update () {
        auto_check_LVchoose();
        auto_check_result();
        auto_check_highScore();

        
        // Runs on the first frame only, which comes after Start, so flags set in the Start methods
        // of other scene objects are already visible.
        if (do_once_for_backMusic == false) { do_once_for_backMusic = true;check__back_music(); }

	}

    /// <summary>
    /// 控制所有声音的大小
    /// </summary>
    public void control_All_sound(float sound_Volume_Size)
    {
        AudioListener.volume = sound_Volume_Size;
    }

    /// <summary>
    /// 读取数据
    /// </summary>
    public void data_handle()
    {
        // A marker key chooses between loading saved values and writing first-run defaults; if the
        // marker exists but another key is missing, GetInt returns 0, so your_OpenLv could load as
        // 0 instead of 1.
        if (PlayerPrefs.HasKey(PlayerPrefs.GetString("playerLoginName", string.Empty) + "_has_play_this_gamet195") == true)
        {
            your_money = PlayerPrefs.GetInt(PlayerPrefs.GetString("playerLoginName", string.Empty) + "_your_money");
            your_invincible_Sum = PlayerPrefs.GetInt(PlayerPrefs.GetString("playerLoginName", string.Empty) + "_your_invincible_Sum");
            your_fly_Sum = PlayerPrefs.GetInt(PlayerPrefs.GetString("playerLoginName", string.Empty) + "_your_fly_Sum");
            your_highscore = PlayerPrefs.GetInt(PlayerPrefs.GetString("playerLoginName", string.Empty) + "_your_highscore");
            your_OpenLv = PlayerPrefs.GetInt(PlayerPrefs.GetString("playerLoginName", string.Empty) + "_your_OpenLv");
            your_has_jifei_001 = PlayerPrefs.GetInt(PlayerPrefs.GetString("playerLoginName", string.Empty) + "_your_has_jifei_001");
            
            // This key has no login-name prefix, so all players on the device share it.
            has_finish_tutorial = PlayerPrefs.GetInt("has_finish_tutorial");
        }
        else
        {
            // First run: writes the marker and the defaults, with your_OpenLv at 1 and the
            // tutorial marked unfinished, then saves.
            PlayerPrefs.SetInt(PlayerPrefs.GetString("playerLoginName", string.Empty) + "_has_play_this_gamet195", 1);
            your_money = 0;
            PlayerPrefs.SetInt(PlayerPrefs.GetString("playerLoginName", string.Empty) + "_your_money", your_money);
            your_invincible_Sum = 0;
            PlayerPrefs.SetInt(PlayerPrefs.GetString("playerLoginName", string.Empty) + "_your_invincible_Sum", your_invincible_Sum);
            your_fly_Sum = 0;
            PlayerPrefs.SetInt(PlayerPrefs.GetString("playerLoginName", string.Empty) + "_your_fly_Sum", your_fly_Sum);
            your_highscore = 0;
            PlayerPrefs.SetInt(PlayerPrefs.GetString("playerLoginName", string.Empty) + "_your_highscore", your_highscore);
            your_OpenLv = 1;
            PlayerPrefs.SetInt(PlayerPrefs.GetString("playerLoginName", string.Empty) + "_your_OpenLv", your_OpenLv);
            your_has_jifei_001 = 0;
            PlayerPrefs.SetInt(PlayerPrefs.GetString("playerLoginName", string.Empty) + "_your_has_jifei_001", your_has_jifei_001);

            has_finish_tutorial = 0;
            PlayerPrefs.SetInt("has_finish_tutorial", has_finish_tutorial);
            PlayerPrefs.Save();
        }
    }


    public void hide__Panel_gameBtn()
    {
        Panel_gameBtn_obj.SetActive(false);
    }
    public void show__Panel_gameBtn()
    {
        Panel_gameBtn_obj.SetActive(true);
    }
    public void show__Panel_gameBtn_Tutorial()
    {
        Panel_gameBtn_script.contrl_show_on_enter();
    }

    public void handle_enter_into_game()
    {
        Panel_loading_script.hide_loading();
        Panel_gameBtn_script.contrl_show_on_enter();
    }

    public void handle_enter_into_game_Tutorial()
    {
        Panel_loading_script.hide_loading();
    }

    public void handle_on_die(int _score)
    {
        // Shows the result panel and hides the in-game buttons; handle_on_die_02 also passes the
        // result type.
        Panel_result_script.contrl_show_on_enter(_score);
        Panel_gameBtn_script.hide_Panel_gameBtn(); 
    }
    public void handle_on_die_02(int _score,int _type)
    {
        Panel_result_script.contrl_show_on_enter_02(_score,_type);
        Panel_gameBtn_script.hide_Panel_gameBtn(); 
    }
    public void handle_back_to_MainScreen()
    {
        // Loads the scene named null_scene in the background while the persistent UI switches to
        // the main screen; the _02 variant leaves the result panel as it is.
        Application.LoadLevelAsync("null_scene");
        Panel_mainScreen.instance.contrl_show_on_enter();
        Panel_result.instance.hide_Panel_result();  
    }
    public void handle_back_to_MainScreen_02()
    {

        Application.LoadLevelAsync("null_scene");
        Panel_mainScreen.instance.contrl_show_on_enter();
    }



    public void toggle_skybox_Material()
    {
        // Cycles one-based: with 5 materials the index runs 1, 2, 3, 4, 5, 1, and element index
        // minus 1 is applied.
        current_skybox_index++;
        if (current_skybox_index > skybox_Material.Length)
        {
            current_skybox_index = 1;
        }
        contrl_skybox.instance.toggle_skybox(skybox_Material[current_skybox_index-1]);

    }


    public void reset_Skybox()
    {
        // Always applies element 0; it is called from contrl_skybox.Start, after
        // contrl_skybox.instance has been set.
        current_skybox_index = 1;
        contrl_skybox.instance.toggle_skybox(skybox_Material[current_skybox_index - 1]);
    }


    public void show_Panel_buying()
    {
        Panel_buying_obj.SetActive(true);
    }

    public void hide_Panel_buying()
    {
        Panel_buying_obj.SetActive(false);
    }

    public void handle_total_success( int buy_order_index)
    {
        // Orders 0 to 10 go to the shop shifted by one, so order 0 becomes shop point 1; any other
        // order is ignored.
        if (buy_order_index >= 0 && buy_order_index <= 10)
        {
            buy_order_index = buy_order_index + 1;
            Panel_shop.instance.jifei_point_Normal__success(buy_order_index);
        }
    }


    /// <summary>
    /// 让背景音乐值为0
    /// </summary>
    private void turn_down_back_music()
    {
        back_music_01.volume = 0;
    }
    // 让背景音乐值为1
    public void reset__back_music()
    {
        back_music_01.volume = 1;
    }

    /// <summary>
    /// 检查背景音乐
    /// </summary>
    private void check__back_music()
    {
        // Music starts either way; without permission it plays at volume 0, and reset__back_music
        // can raise it later.
        if (IAPTools.isCanPlaySound == false)
        {
            turn_down_back_music();
            back_music_01.Play();
        }
        else
        {
            reset__back_music();
            back_music_01.Play();
        }
    }


	public void enter_Lv_choose()
	{
		mainMenu_obj.SetActive (true);
        // Passes your_OpenLv so the menu gets the highest unlocked level.
        mainMenu_obj.GetComponent<mainMenu_ctrl>().contrl_show_on_enter(your_OpenLv);
	}

    public void show_Panel_tutorial(int _step)
    {
        // Activates the panel and its children before telling it which tutorial step to show.
        Panel_tutorial_obj.SetActiveRecursively(true);
        Panel_tutorial_obj.GetComponent<Panel_tutorial>().contrl_show_on_enter(_step);
    }


}
