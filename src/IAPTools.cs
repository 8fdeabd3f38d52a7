/*
 * Runs in-app purchases through a selected billing channel and reports the results to total_all.
 * Start stores the instance, keeps the object across scenes and may initialize the channel.
 * buyItem marks a purchase as in progress, shows the buying panel and sends the request, naming
 * the object IAPObj and the method OnBillingResult to receive the result. Either that callback or
 * the 25-second timeout in Update clears the in-progress flag, and a success is forwarded with the
 * item order. Purchase state lives in static fields shared with other scripts, and the music
 * helpers set the global volume and total_all.sound_Volume_type together.
 */
using UnityEngine;

// 计费相关的功能
public class IAPTools : MonoBehaviour
{
    /// <summary>
    /// When true, Start initializes the channel at once; otherwise the first buyItem call does it.
    /// </summary>
    public static bool isNoIAPVersion = true;
    public static IAPTools instance;    // 该脚本实例引用

    /// <summary>
    /// Channel codes compared against quDaoID in initSellChannel and buyItem; a value outside 0 to
    /// 6 falls to the default branches.
    /// </summary>
    public const byte QD_MM = 0, QD_HUAWEI = 1, QD_BAIDU = 2, QD_QIHU360 = 3, QD_TELCOM = 4, QD_UNICOM = 5, QD_DADOU = 6;
    /// <summary>
    /// Indices into the pay code arrays; both channels put their two coin items at 0 and 1.
    /// </summary>
    public const byte MM_COIN1 = 0, MM_COIN2 = 1, HUAWEI_COIN1 = 0, HUAWEI_COIN2 = 1;

    public static byte quDaoID = QD_MM;    // 渠道ID
    public static int nowBuyItemOrder = 0;    // 当前购买的物品的序:0,金币1; 1,金币2;2,看动画; 3, 复活; 4, 排行榜
    public static bool isNowBuying = false;   // 是否正在购买
    public static bool isInitSellChannel; // 已经初始化计费渠道
    /// <summary>
    /// isReceiveCallBack stops the timeout in Update once a result has arrived, and isBuySuccessful
    /// keeps the outcome of the last purchase.
    /// </summary>
    public static bool isReceiveCallBack;
    public static bool isBuySuccessful;

    /// <summary>
    /// Indexed by the item order given to buyItem, so every order used needs an entry, or the
    /// lookup throws IndexOutOfRangeException.
    /// </summary>
    public string[] MM_PayCode;    // 代表各个商品编码的数组
    public string[] HUAWEI_PayCode;

    private float startBuyTime;   // 开始购买的时间
    private float initTime;   // 初始化计费渠道的时间
    private float lastCheckGCTime = 0;    // 上次检查GC的时间
    public static bool isCanPlaySound = false; // 游戏背景音乐是否可以播放

    public string appMMID = "YOUR_MM_APP_ID";
    public string appMMKey = "YOUR_MM_APP_KEY";

    void Start()
    {
        // The static reference exists only after this Start has run, so other scripts cannot reach
        // it before then.
        instance = this;
        if( isNoIAPVersion )
        {
            initSellChannel(); 
        }
        initTime = Time.time;
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
        // Times out a purchase whose result has not arrived: with startBuyTime 10.0 the check
        // fires on the first frame where Time.time reaches 35.0, and the purchase is handled as
        // failed.
        if (isNowBuying && !isReceiveCallBack)
        {
            if (Time.time - startBuyTime >= 25.0f)
            {
                isReceiveCallBack = true;
                isBuySuccessful = false;
                isNowBuying = false;

                doBuyFailed();
                total_all.instance.hide_Panel_buying();
            }
        } 
    }

    /// <summary>
    /// 购买成功时做的工作
    /// </summary>
    public void doBuySuccessful()
    {
        // Passes the item order unchanged; handle_total_success shifts it by one for the shop.
        total_all.instance.handle_total_success(nowBuyItemOrder);
    }

    /// <summary>
    /// 购买失败时做的工作
    /// </summary>
    public void doBuyFailed()
    {
    }

    /// <summary>
    /// 初始化计费渠道供应商
    /// </summary>
    public void initSellChannel()
    {
        // 如果已经初始化过了就返回
        if (isInitSellChannel)
        {
            return;
        }
        // The flag is set before the switch, so every later call, including the one at the start
        // of each buyItem, returns at once.
        isInitSellChannel = true;

        switch (quDaoID)
        {
            case QD_MM:
                print("init mm channel");
                // Only channel 0 initializes the billing library here, with the configured id and
                // key trimmed, and it also turns sound on.
                BuyTools.Instance.initMMIAP(appMMID.Trim(), appMMKey.Trim());
                handle_Sure_music_on();
                break;
            case QD_HUAWEI:
                print("init huawei channel");
                break;
            case QD_BAIDU:
                break;
            case QD_QIHU360:
                break;
            case QD_TELCOM:
                break;
            case QD_UNICOM:
                break;
            case QD_DADOU:
                break;
            default:
                print("init mm channel");
                break;
        }
    }

    /// <summary>
    /// 接收购买结果的回调
    /// </summary>
    /// <param name="message">购买返回的结果消息</param>
    public void OnBillingResult(string message)
    {
        total_all.instance.hide_Panel_buying();

        // Only the first comma-separated field is read: "1" means success, and anything else,
        // including an empty message, is handled as a failure.
        string[] msg = message.Split(',');
        // Both flags are cleared before the outcome is handled, so a new purchase can start and
        // the timeout in Update stops.
        isNowBuying = false;
        isReceiveCallBack = true;

		print("message " + message);

        if (msg[0] .Equals ("1"))
        {
			print("buy " + nowBuyItemOrder + " successful");
            isBuySuccessful = true;
            doBuySuccessful();
		}
        else
        {
			print("buy " + nowBuyItemOrder + " failed");
            isBuySuccessful = false;

            doBuyFailed();
        }
    }

    private void OnBillingResult_old(string result)
    {
        total_all.instance.hide_Panel_buying();

        isNowBuying = false;
        isReceiveCallBack = true;

        Debug.Log("BillingResult=" + result);

        string[] msg = result.Split('|');

        if ("1" == msg[1])
        {
            print("buy " + nowBuyItemOrder + " successful");
            isBuySuccessful = true;

            doBuySuccessful();
        }
        else
        {
            print("buy " + nowBuyItemOrder + " failed");
            isBuySuccessful = false;

            doBuyFailed();
        }
    }

    /// <summary>
    /// 购买物品
    /// </summary>
    /// <param name="iapOrder">物品的序:0,金币1; 1,金币2;2,看动画; 3, 复活; 4, 排行榜</param>
    public void buyItem(int iapOrder)
    {
		// After the first initialization this returns at once.
		initSellChannel ();  // 确保初始化了计费渠道

        // While a purchase waits for its result, further requests such as repeated taps return
        // without effect.
        if (isNowBuying)
        {
            return;
        }

        // The state is recorded before the request, so both the timeout and the callback refer to
        // this purchase.
        isNowBuying = true;
        nowBuyItemOrder = iapOrder;
        isReceiveCallBack = false;
        startBuyTime = Time.time;

        total_all.instance.show_Panel_buying();

        switch (quDaoID)
        {
            case QD_MM:
                // The quantity is fixed at 1; the last two arguments name the object and the
                // method that receive the result.
                BuyTools.Instance.DoMMBilling(MM_PayCode[iapOrder].Trim(), 1, "IAPObj", "OnBillingResult");

                break;
            case QD_HUAWEI:
                BuyTools.Instance.DoMMBilling(HUAWEI_PayCode[iapOrder].Trim(), 1, "IAPObj", "OnBillingResult");
                break;
            case QD_BAIDU:
                break;
            case QD_QIHU360:
                break;
            case QD_TELCOM:
                break;
            case QD_UNICOM:
                break;
            case QD_DADOU:
                // Channel 6 reuses the channel-0 pay codes.
                BuyTools.Instance.DoMMBilling(MM_PayCode[iapOrder].Trim(), 1, "IAPObj", "OnBillingResult");
                break;
            default:
                // An unknown channel sends nothing, so the in-progress flag is cleared at once;
                // channels 2 to 5 also send nothing but keep the flag set until the timeout in
                // Update.
                isNowBuying = false;
                break;
        }
    }

    /// <summary>
    /// 购买物品
    /// </summary>
    /// <param name="iapOrder">物品的序:0,金币1; 1,金币2;2,看动画; 3, 复活; 4, 排行榜</param>
    public void buyItem(byte iapOrder, int itemNum)
    {
        // Same flow as the other overload, except that the caller chooses the quantity and the
        // buying panel is not shown; the byte order is stored in the int field.
        initSellChannel();  // 确保初始化了计费渠道

        if (isNowBuying)
        {
            return;
        }

        isNowBuying = true;
        nowBuyItemOrder = iapOrder;
        isReceiveCallBack = false;
        startBuyTime = Time.time;

        switch (quDaoID)
        {
            case QD_MM:
                BuyTools.Instance.DoMMBilling(MM_PayCode[iapOrder].Trim(), itemNum, "IAPObj", "OnBillingResult");

                break;
            case QD_HUAWEI:
                BuyTools.Instance.DoMMBilling(HUAWEI_PayCode[iapOrder].Trim(), itemNum, "IAPObj", "OnBillingResult");
                break;
            case QD_BAIDU:
                break;
            case QD_QIHU360:
                break;
            case QD_TELCOM:
                break;
            case QD_UNICOM:
                break;
            case QD_DADOU:
                BuyTools.Instance.DoMMBilling(MM_PayCode[iapOrder].Trim(), itemNum, "IAPObj", "OnBillingResult");
                break;
            default:
                isNowBuying = false;
                break;
        }
    }

    /// <summary>
    /// 检查游戏背景是否可以播放
    /// </summary>
    public static void CheckGameBackgroundMusic()
    {
        // Asks CmBillingAndroid.Instance whether music is enabled and sets the global volume,
        // isCanPlaySound and total_all.sound_Volume_type to match: 4 when on, 1 when off.
        if( CmBillingAndroid.Instance.IsMusicEnabled() )
        {
            Debug.Log("IsMusicEnabled=true");

            AudioListener.volume = 1;
            isCanPlaySound = true;
            total_all.sound_Volume_type = 4;
        }
        else
        {
            Debug.Log("IsMusicEnabled=false");

            AudioListener.volume = 0;
            isCanPlaySound = false;
            total_all.sound_Volume_type = 1;
        }
    }
    
    private void handle_Sure_music_on()
    {
        // Applies the same settings as the enabled branch of CheckGameBackgroundMusic, without
        // asking first.
        AudioListener.volume = 1;
        isCanPlaySound = true;
        total_all.sound_Volume_type = 4;
    }
}
