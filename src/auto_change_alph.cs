/*
 * Makes a UI sprite or label pulse every frame, with use_type choosing both the component and the
 * property that changes. Start caches the component once, and Update writes a value that
 * ping-pongs between pingpong_from and pingpong_to at smooth_speed.
 */
using UnityEngine;

public class auto_change_alph : MonoBehaviour {
    private UISprite ui_Sprite;
    private UILabel ui_Label;
    /// <summary>
    /// 1 and 2 animate the alpha of a sprite or a label, 3 and 4 animate one color channel instead,
    /// and any other value does nothing.
    /// </summary>
    public int use_type = 1;

    public float pingpong_from = 0.5f;
    public float pingpong_to = 1.0f;
    public float smooth_speed = 1.0f;

	// Use this for initialization
	void Start () {
        assign_myself();
	}
	
	// Update is called once per frame
	void Update () {
        handle_auto_change_Alph();
	}

    private void assign_myself()
    {
        switch(use_type)
        {
            case 1:
                ui_Sprite = GetComponent<UISprite>();
                break;
            case 2:
                ui_Label = GetComponent<UILabel>();
                break;
            case 3:
                if (ui_Sprite == null )
                {
                    ui_Sprite = GetComponent<UISprite>();
                }
                break;
            case 4:
                if (ui_Label == null)
                {
                    ui_Label = GetComponent<UILabel>();
                }
                break;
        }
    }

    private void handle_auto_change_Alph()
    {
        switch (use_type)
        {
            case 1:
                // With the defaults the range is 0.5, so at Time.time 0.25 the alpha is 0.75 and
                // at 0.5 it peaks at 1.0 before falling back.
                ui_Sprite.alpha = pingpong_from +  Mathf.PingPong(Time.time * smooth_speed, pingpong_to - pingpong_from );
                break;
            case 2:
                ui_Label.alpha = pingpong_from + Mathf.PingPong(Time.time * smooth_speed, pingpong_to - pingpong_from);
                break;
            case 3:
                // Only red follows the ping-pong value here; case 4 varies green on a label
                // instead.
                ui_Sprite.color = new Color(pingpong_from + Mathf.PingPong(Time.time * smooth_speed, pingpong_to - pingpong_from), 255, 255);
                break;
            case 4:
                ui_Label.color = new Color(255, pingpong_from + Mathf.PingPong(Time.time * smooth_speed, pingpong_to - pingpong_from), 0);
                break;
        }
    }

    /// <summary>
    /// Fetches the sprite if Start has not cached it, so this also works before Start or when
    /// use_type is 2.
    /// </summary>
    public void reset_color()
    {
        if (ui_Sprite == null)
        {
            ui_Sprite = GetComponent<UISprite>();
        }
        ui_Sprite.color = new Color(255, 255, 255);
    }
}
