using UnityEngine;

public class update_label_tp_01 : MonoBehaviour 
{
	// Use this for initialization
	
	UILabel ui_label;
	
	public int use_type;
	/*  --  --  --  --  说明  --  --  --  --  
		1.magnet:   		  (	int	)	Controller.instace.timeMagnet;
		2.jump_double:        ( int )   Controller.instace.timeJump;
		3.double_sprint: 	  ( int )   Controller.instace.timeSprint;
		4.multiply/double_x2: ( int )	Controller.instace.timeMultiply;
		21. invincible:		  ( float ) scene_ctrl_P.time_invincible
		31. score				( int ) js_cSharp_ctrl.cur_Score;
		41.	best score			( int ) total_all.your_highscore
	
	*/
	
	
	void Start () 
	{
		// The UILabel must sit on this same GameObject.
		ui_label = this.gameObject.GetComponent< UILabel >();
	}
	
	// Update is called once per frame
	void Update () 
	{
		/*  --  --  --  --  根据 use_type 来判断显示何样数据内容  --  --  --  --   */
		switch( use_type )
		{
			// The text is rewritten every frame from the source chosen by use_type.
			case 1:
				ui_label.text = (int)Controller.instace.timeMagnet + "s";
				break;
			case 2:
				ui_label.text = (int)Controller.instace.timeJump + "s";
				break;
			case 3:
				ui_label.text = (int)Controller.instace.timeSprint + "s";
				break;
			case 4:
				ui_label.text = (int)Controller.instace.timeMultiply + "s";
				break;			 
			
			
			// 11 and 12 leave the label untouched.
			case 11:
				break;
				
			case 12:
				break;
				
			case 21:
				// The cast cuts fractions off, so 4.9 shows as "4s".
				ui_label.text = (int)scene_ctrl_P.time_invincible + "s";
				break;
				
			case 31:
				ui_label.text = "" + js_cSharp_ctrl.cur_Score;
				break;
				
			case 41:
				ui_label.text = "历史最好分数: " + total_all.your_highscore;
				break;
			// Unlisted use_type values leave the text unchanged.
			default:
				break;
		}		
	}
}
