/*
 * Each frame writes one counter from total_all or Panel_shop into a label, with use_type choosing
 * the counter.
 */
using UnityEngine;

public class update_label_B : MonoBehaviour {
    /// <summary>
    /// 11 and 12 show the invincible and fly counts with an x prefix, 21 and 22 show them bare, 101
    /// to 110 show entries 1 to 10 of Panel_shop.gold_order_num with an x, and 201 shows
    /// your_money; any other value, including the default 0, leaves the label alone.
    /// </summary>
    public int use_type = 0;
    public UILabel UILabel_script;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	   switch (use_type)
       {
           case 11:
               // The text is rewritten every frame, so changes to the static counters appear
               // without any notification.
               UILabel_script.text = "x" + total_all.your_invincible_Sum;
               break;
           case 12:
               UILabel_script.text = "x" + total_all.your_fly_Sum;
               break;
           case 21:
               UILabel_script.text = "" + total_all.your_invincible_Sum;
               break;
           case 22:
               UILabel_script.text = "" + total_all.your_fly_Sum;
               break;
           case 101:
               // Entries are read from index 1, so case 110 needs gold_order_num to hold at least
               // eleven elements; for example, use_type 103 shows "x" followed by element 3.
               UILabel_script.text = "x" + Panel_shop.gold_order_num[1];
               break;
           case 102:
               UILabel_script.text = "x" + Panel_shop.gold_order_num[2];
               break;
           case 103:
               UILabel_script.text = "x" + Panel_shop.gold_order_num[3];
               break;
           case 104:
               UILabel_script.text = "x" + Panel_shop.gold_order_num[4];
               break;
           case 105:
               UILabel_script.text = "x" + Panel_shop.gold_order_num[5];
               break;
           case 106:
               UILabel_script.text = "x" + Panel_shop.gold_order_num[6];
               break;
           case 107:
               UILabel_script.text = "x" + Panel_shop.gold_order_num[7];
               break;
           case 108:
               UILabel_script.text = "x" + Panel_shop.gold_order_num[8];
               break;
           case 109:
               UILabel_script.text = "x" + Panel_shop.gold_order_num[9];
               break;
           case 110:
               UILabel_script.text = "x" + Panel_shop.gold_order_num[10];
               break;
           case 201:
               // Concatenating with an empty string turns the integer into text.
               UILabel_script.text = "" + total_all.your_money;
               break;
       }
	}
}
