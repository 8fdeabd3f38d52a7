/*
 * Runs the shop: players spend coins on invincible and fly-shoe items and get coins from ten gold
 * orders, with coin and item counts kept in total_all and saved per player in PlayerPrefs. An
 * order button's number comes from its object name; depending on IAPTools.isNoIAPVersion the coins
 * are credited at once through jifei_point_Normal__success or the request goes to the IAPTools
 * component found by tag. Order 1 can be bought once: success saves a flag and hides its button,
 * and each later opening checks that flag again.
 */
using UnityEngine;

public class Panel_shop : MonoBehaviour 
{
	// Use this for initialization
	
	
	public static Panel_shop instance;

	public GameObject IAP_Obj;
	/// <summary>
	/// Stays null when no object tagged "jifei" exists or it has no IAPTools component.
	/// </summary>
	IAPTools IAP_Tools;
	
	public GameObject Panel_main_Menu_obj;
	public GameObject btn_gold_01_obj;
	
	/* 单位：金币 */
	public static int[] gold_order_num = new int[]{  0, 100, 1100, 2300, 7800, 11200, 15000, 24000, 15000, 24000, 48000 };
	
	
	/// <summary>
	/// Coin costs; a purchase needs at least this many, e.g. 650 coins buys one invincible and
	/// leaves 150.
	/// </summary>
	int price_invincible = 500;
	int price_fly_shoe = 100;
	

	void Start () 
	{
		instance = this;
		
		IAP_Obj = GameObject.FindWithTag( "jifei" );
		if( IAP_Obj != null )
		{
			IAP_Tools = IAP_Obj.GetComponent< IAPTools >();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}	
	
	/*  --  --  --  --  handle __ Item group  --  --  --  --   */
	void btn_buy_invincible()
	{
		// While a store purchase is running, item purchases are refused.
		if( IAPTools.isNowBuying )
			return;
		
		// Coins are deducted and saved before the item count rises, each with its own Save.
		if( total_all.your_money >= price_invincible )
		{
			total_all.your_money -= price_invincible;
			PlayerPrefs.SetInt( PlayerPrefs.GetString( "playerLoginName", string.Empty ) + "_your_money", total_all.your_money );
			PlayerPrefs.Save();
			
			handle_buy_invincible();
		}
	}
	
	void btn_buy_fly_shoe()
	{
		if( IAPTools.isNowBuying )
			return;
		
		if( total_all.your_money >= price_fly_shoe )
		{
			total_all.your_money -= price_fly_shoe;
			PlayerPrefs.SetInt( PlayerPrefs.GetString( "playerLoginName", string.Empty ) + "_your_money", total_all.your_money );
			PlayerPrefs.Save();
			
			handle_buy_fly_shoe();
		}
	}
	
	void handle_buy_invincible()
	{
		++total_all.your_invincible_Sum;
		PlayerPrefs.SetInt( PlayerPrefs.GetString( "playerLoginName", string.Empty ) + "_your_invincible_Sum", total_all.your_invincible_Sum );
		PlayerPrefs.Save();
	}
	
	void handle_buy_fly_shoe()
	{
		++total_all.your_fly_Sum;
		PlayerPrefs.SetInt( PlayerPrefs.GetString( "playerLoginName", string.Empty ) + "_your_fly_Sum", total_all.your_fly_Sum );
		PlayerPrefs.Save();
	}
	
	/*  --  --  --  --  handle btn group  --  --  --  --   */
	void btn_return()
	{			
		if( IAPTools.isNowBuying )
			return;
		
		handle_btn_return();
	}
	
	void handle_btn_return()
	{
		this.gameObject.SetActive( false );
		
		Panel_main_Menu_obj.SetActive( true );
	}

	void btn_buy_money( GameObject obj )
	{
		// Reads the order number from the object's name after its first six characters; int.Parse
		// throws if that remainder is not a whole number, and numbers outside 1 to 10 match no
		// case.
		int index = int.Parse( obj.name.Substring( 6 ) );
		
		
		// When isNoIAPVersion is false the coins are credited right away with no store request.
		if( !IAPTools.isNoIAPVersion )
		{
			switch( index )
			{
				case 1:
					jifei_point_Normal__success( 1 );
					break;
				case 2:
					jifei_point_Normal__success( 2 );
					break;
				case 3:
					jifei_point_Normal__success( 3 );
					break;
				case 4:
					jifei_point_Normal__success( 4 );
					break;
				case 5:
					jifei_point_Normal__success( 5 );
					break;
				case 6:
					jifei_point_Normal__success( 6 );
					break;
				case 7:
					jifei_point_Normal__success( 7 );
					break;
				case 8:
					jifei_point_Normal__success( 8 );
					break;
				case 9:
					jifei_point_Normal__success( 9 );
					break;
				case 10:
					jifei_point_Normal__success( 10 );
					break;
			}
		}
		else
		{
			// This busy check guards only the path that goes to IAPTools.
			if( IAPTools.isNowBuying )
				return;
			
			// Store items are 0-based, so order n becomes buyItem(n - 1), e.g. order 1 → item 0.
			switch( index )
			{
				case 1:
					IAP_Tools.buyItem( 0 );
					break;
				case 2:
					IAP_Tools.buyItem( 1 );
					break;
				case 3:
					IAP_Tools.buyItem( 2 );
					break;
				case 4:
					IAP_Tools.buyItem( 3 );
					break;
				case 5:
					IAP_Tools.buyItem( 4 );
					break;
				case 6:
					IAP_Tools.buyItem( 5 );
					break;
				case 7:
					IAP_Tools.buyItem( 6 );
					break;
				case 8:
					IAP_Tools.buyItem( 7 );
					break;
				case 9:
					IAP_Tools.buyItem( 8 );
					break;
				case 10:
					IAP_Tools.buyItem( 9 );
					break;
			}
		}		
	}
	
	/// <summary>
	/// Order n credits gold_order_num[n], e.g. order 3 adds 2300 coins; entry 0 is never read, and
	/// an order outside 1 to 10 adds 0 but still saves.
	/// </summary>
	public void jifei_point_Normal__success( int _order_index )
	{
		int get_money_Sum = 0;
		
		switch( _order_index )
		{
			case 1:
				get_money_Sum = gold_order_num[ 1 ];
				break;
			case 2:
				get_money_Sum = gold_order_num[ 2 ];
				break;
			case 3:
				get_money_Sum = gold_order_num[ 3 ];
				break;
			case 4:
				get_money_Sum = gold_order_num[ 4 ];
				break;
			case 5:
				get_money_Sum = gold_order_num[ 5 ];
				break;
			case 6:
				get_money_Sum = gold_order_num[ 6 ];
				break;
			case 7:
				get_money_Sum = gold_order_num[ 7 ];
				break;
			case 8:
				get_money_Sum = gold_order_num[ 8 ];
				break;
			case 9:
				get_money_Sum = gold_order_num[ 9 ];
				break;
			case 10:
				get_money_Sum = gold_order_num[ 10 ];
				break;
		}
		
		total_all.your_money += get_money_Sum;
		
		PlayerPrefs.SetInt( PlayerPrefs.GetString( "playerLoginName", string.Empty ) + "_your_money", total_all.your_money );
		PlayerPrefs.Save();
		
		/* 隐藏掉 成功的 这个 计费点。  */
		if( _order_index == 1 )
		{
			// Only order 1 is one-time.
			handle_hide_jifei_001();
		}
	}
	
	void handle_hide_jifei_001()
	{
		// The flag is saved before hiding, so check_batch_01 keeps the button hidden on later
		// visits.
		total_all.your_has_jifei_001 = 1;
		
		PlayerPrefs.SetInt( PlayerPrefs.GetString( "playerLoginName", string.Empty ) + "_your_has_jifei_001", total_all.your_has_jifei_001 );
		PlayerPrefs.Save();			
		/* hide it after trigger */
		
		check_batch_01();		
	}
	
	
	void  check_batch_01()
	{
		if( total_all.your_has_jifei_001 == 1 )
		{
			btn_gold_01_obj.SetActive( false );
		}
	}

	
	
	/*  --  --  --  --  用于管理 Panel_shop 的动态 显示  --  --  --  --   */
	public void contrl_show_on_enter() 
	{
		this.gameObject.SetActiveRecursively( true );
		
		// SetActiveRecursively turns the order-1 button back on, so the flag is rechecked after
		// it.
		check_batch_01();
	}
}
