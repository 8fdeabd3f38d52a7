using UnityEngine;

public class tutorial_ctrl : MonoBehaviour 
{
	// Use this for initialization

	void Start () 
	{
		hide__Panel_gameBtn();
		
		// Invoke uses scaled time, so hint 1 appears after 7 seconds of play.
		Invoke( "show_tutorial_1_step", 7f );
		
		js_cSharp_ctrl.is_being_tutorial = true;
		// Step 0 means the tutorial is running but no hint has shown yet.
		js_cSharp_ctrl.tutorial_cur_Step = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	
	void hide__Panel_gameBtn()
	{
		total_all.instance.hide__Panel_gameBtn();
	}
	void show__Panel_gameBtn()
	{
		total_all.instance.show__Panel_gameBtn();
	}
	
	
	void show_tutorial_1_step()
	{
		total_all.instance.show_Panel_tutorial( 1 );
		// Pauses play until step 1 is dismissed.
		Time.timeScale = 0f;
	}
	/* step_02 的 提示  是在 panle_tutorial 那里直接安排了 巧妙时间 */
	void show_tutorial_3_step()
	{
	}
}
