/*
 * Scrolls a shader offset on every material in game_use_Mater each frame. Update sets the _QOffset
 * vector so that X ping-pongs between -40 and X_max_value minus 40, and Y between 0 and
 * Y_max_value, each at its own speed.
 */
using UnityEngine;

public class total_material_Ctrl : MonoBehaviour {
    private int X_value ;
    private int Y_value;
    private int current_State = 1;
	
	public Material[] game_use_Mater;
	public float X_max_value = 80f;
    public float Y_max_value = 45f;
	public float lerp_speed_X = 2.5f;
	public float lerp_speed_Y = 1.5f;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        update_X_Y_pingPong();
	}
	
	//切换材质
	void toggle_material_State()
	{
		current_State++;
		decide_Values_from_state(current_State);
		handle_toggle(X_value,Y_value);
		
	}

	void decide_Values_from_state(int _current_State)
	{
	}

    private void handle_toggle(float _X_value, float _Y_value)
    {
        for (int a = 0; a < game_use_Mater.Length; a++)
        {
            // z and w are written as 0; every renderer that uses one of these material assets
            // moves with it.
            game_use_Mater[a].SetVector("_QOffset", new Vector4(_X_value, _Y_value, 0, 0));
        }
    }

    private void update_Y_pingPong()
    {
        float _Y_value = Mathf.PingPong(Time.time, Y_max_value);
        handle_toggle_Y_value(_Y_value);
    }
    private void handle_toggle_Y_value(float _Y_value)
    {
        for (int a = 0; a < game_use_Mater.Length; a++)
        {
            game_use_Mater[a].SetVector("_QOffset", new Vector4(-40, _Y_value, 0, 0));
        }
    }

    private void update_X_Y_pingPong()
    {
        // With the defaults at Time.time 10, X is PingPong(25, 80) = 25, shifted to -15, and Y is
        // PingPong(15, 45) = 15.
        float _X_value = Mathf.PingPong(Time.time * lerp_speed_X, X_max_value);
        _X_value = _X_value - 40f;
        float _Y_value = Mathf.PingPong(Time.time * lerp_speed_Y, Y_max_value);
        handle_toggle(_X_value, _Y_value);
 
    }





}
