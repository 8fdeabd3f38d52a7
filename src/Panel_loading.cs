using UnityEngine;

public class Panel_loading : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{		
	}
	
	
	/*  --  --  --  --  用于管理 Panel_loading 的动态 显示  --  --  --  --   */	
	public void contrl_show_on_enter()
	{
		// Turns on this panel and every child, including children that were switched off one by
		// one.
		this.gameObject.SetActiveRecursively( true );
	}
	
	public void hide_loading()
	{
		this.gameObject.SetActive( false );
	}
}
