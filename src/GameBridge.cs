/*
 * A persistent singleton routes the game's requests for video, interstitial and banner ads,
 * purchases, analytics events, sharing and language lookup to the running platform. On Android it
 * calls static Java methods through the UnityPlayer current activity, on iOS it calls natively
 * linked functions, and in any other player it logs the request or simulates success. Results come
 * back through public callback methods, which hand rewards to GameDate.Instance. Awake must run
 * before any other member is used, because it sets Instance. After a completed payment,
 * IsCanPlayAds becomes 1, which stops the interstitial and banner calls and further iOS purchase
 * requests.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class GameBridge : MonoBehaviour
{
    /// <summary>
    /// Set in Awake with no duplicate check, so if a second bridge wakes it replaces the first as
    /// Instance.
    /// </summary>
    private static GameBridge instance;
    /// <summary>
    /// These Java handles are created only on Android, and each Android path creates them again if
    /// currentActivity is still null.
    /// </summary>
    AndroidJavaClass unityClass;
    AndroidJavaObject currentActivity;
    /// <summary>
    /// Awake sets this and shareBackType to None, and after that they change only through their
    /// public properties.
    /// </summary>
    private CallBackType vedioBackType;
    private CallBackType shareBackType;
    /// <summary>
    /// A value of 1 blocks the interstitial and banner calls and the iOS purchase path. PayComplete
    /// sets it to 1.
    /// </summary>
    private int isCanPlayAds;
    public delegate void CallBackHandle(CallBackType type, string info);

    /// <summary>
    /// PayComplete raises this with CallBackType.PayItem and the purchase string, and it checks for
    /// null first, so having no subscriber is allowed.
    /// </summary>
    public event CallBackHandle CallBackEvent;
    public int IsCanPlayAds
    {
        get { return isCanPlayAds; }
        set { isCanPlayAds = value; }
    }
    public static GameBridge Instance
    {
        get { return instance; }
    }
    public CallBackType VedioBackType
    {
        get { return vedioBackType; }
        set { vedioBackType = value; }
    }
    public CallBackType ShareBackType
    {
        get { return shareBackType; }
        set { shareBackType = value; }
    }
    /// <summary>
    /// DontDestroyOnLoad keeps the bridge and its cached activity alive across scene loads, such as
    /// the SceneManager.LoadScene(1) in GameDate.VideoScoreEvent. Creating AndroidJavaClass needs
    /// the Java runtime, which is why that step is limited to Android.
    /// </summary>
    void Awake()
    {
        vedioBackType = CallBackType.None;
        shareBackType = CallBackType.None;
        instance = this;
        DontDestroyOnLoad(gameObject);

        if (Application.platform == RuntimePlatform.Android)
        {
            unityClass = new AndroidJavaClass(UNITY_CLASS);
            currentActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
        }
    }
    /// <summary>
    /// Static initializers run before any instance method, so this value is already set when Awake
    /// reads it.
    /// </summary>
    private static string UNITY_CLASS = "com.unity3d.player.UnityPlayer";
    // Use this for initialization  
    void Start()
    {
    }

    // Update is called once per frame  
    void Update()
    {

    }

    /// <summary>
    /// No purchase or IsCanPlayAds check applies here, so rewarded video is always offered. Outside
    /// Android and iOS it reports "1" at once, so the reward path in VedioComplete runs straight
    /// away.
    /// </summary>
    public void OnClickPlayVedio()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // The activity is fetched again if it is null, so a call made before Awake finished
            // still reaches Java.
            if (currentActivity == null)
            {
                unityClass = new AndroidJavaClass(UNITY_CLASS);
                currentActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
            }
            currentActivity.CallStatic("ShowVedioAd");
        }else if(Application.platform == RuntimePlatform.IPhonePlayer)
        {
            AdShowVedio();
        }
        else
        {
            VedioComplete("1");

        }
    }
    /// <summary>
    /// GameDate sets intShop1 to 100 when the purchase "test1" completes, and from then on
    /// interstitials are skipped completely.
    /// </summary>
    public void OnClickPlayInserAd()
    {
        if (GameDate.Instance.intShop1 != 100)
        {
            if (this.IsCanPlayAds == 1)
            {
                return;
            }
           if(Application.platform == RuntimePlatform.Android)
            {
               if (currentActivity == null)
                {
                    unityClass = new AndroidJavaClass(UNITY_CLASS);
                    currentActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
                }
                currentActivity.CallStatic("ShowInserAd");
            }else if(Application.platform == RuntimePlatform.IPhonePlayer)
            {
                AdShowInsertAd();
            }
           else
            {
                Debug.Log("play Inser");
            }
        }
        
    }
    /// <summary>
    /// Uses the same two gates as the interstitial: the owned first shop item, or IsCanPlayAds
    /// equal to 1.
    /// </summary>
    public void OnClickShowBanner()
    {
        if (GameDate.Instance.intShop1 != 100)
        {
            if (this.IsCanPlayAds == 1)
            {
                return;
            }
            if (Application.platform == RuntimePlatform.Android)
            {
                if (currentActivity == null)
                {
                    unityClass = new AndroidJavaClass(UNITY_CLASS);
                    currentActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
                }
                currentActivity.CallStatic("ShowBannerAd");
            }else if(Application.platform == RuntimePlatform.IPhonePlayer)
            {
                AdShowBanner();
            }
            else
            {
                Debug.Log("show banner");
            }
        }
           
    }
    /// <summary>
    /// Only IsCanPlayAds is checked here, not intShop1, so after "test1" was bought but before any
    /// PayComplete in this session a hide request still goes out.
    /// </summary>
    public void OnClickHideBanner()
    {
        if (this.IsCanPlayAds == 1)
        {
            return;
        }
        if (Application.platform == RuntimePlatform.Android)
        {
            if (currentActivity == null)
            {
                unityClass = new AndroidJavaClass(UNITY_CLASS);
                currentActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
            }
            currentActivity.CallStatic("HideBannerAd");
        }else if(Application.platform == RuntimePlatform.IPhonePlayer)
        {
            AdHideBanner();
        }
        else
        {
            Debug.Log("hide bannaer");

        }
    }

    /// <summary>
    /// The Android branch ignores IsCanPlayAds, while the iOS branch returns once any payment has
    /// completed. The outcome arrives later through PayComplete or PayFailed.
    /// </summary>
    public void OnClickBuy(string Message)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (currentActivity == null)
            {
                unityClass = new AndroidJavaClass(UNITY_CLASS);
                currentActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
            }
             currentActivity.CallStatic("PayForItem", Message);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (this.IsCanPlayAds == 1)
            {
                return;
            }
            PaymentRequest(Message);
        }
        else
        {
            Debug.Log("PayForItem");
        }
    }

    /// <summary>
    /// On iOS this method and OnClickMissionFailure do nothing, and only Android forwards the
    /// mission name.
    /// </summary>
    public void OnClickStartMission(string eventName)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (currentActivity == null)
            {
                unityClass = new AndroidJavaClass(UNITY_CLASS);
                currentActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
            }
            currentActivity.CallStatic("TDStartMission", eventName);
        }else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            
        }
         else
        {
            Debug.Log("TDStartMission");

        }
    
    }
    public void OnClickMissionFailure(string eventName)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (currentActivity == null)
            {
                unityClass = new AndroidJavaClass(UNITY_CLASS);
                currentActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
            }
            currentActivity.CallStatic("TDMissionFailed", eventName);
        }else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            
        }
         else
        {
            Debug.Log("TDMissionFailed");

        }
     
    }
    public void OnClickTriggerEvent(string eventName,string paraName)
    {
        // Only the empty string gets the fixed default parameter label. A null stays null, because
        // null == string.Empty is false.
        if (paraName == string.Empty)
        {
            paraName = "事件触发";
        }
        if (Application.platform == RuntimePlatform.Android)
        {
             if (currentActivity == null)
            {
                unityClass = new AndroidJavaClass(UNITY_CLASS);
                currentActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
            }
            currentActivity.CallStatic("TDTriggerEvent", eventName, paraName);
        }else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            TDCustomEventTwo(eventName, paraName);    
        }else
        {
            Debug.Log("TDTriggerEvent");
        }
      
    }

    /// <summary>
    /// This fixed link is passed unchanged to both the Android and the iOS share calls.
    /// </summary>
    string shareUrl = "https://image.baidu.com/search/detail?ct=503316480&z=0&ipn=d&word=yezi&hs=2&pn=1&spn=0&di=212653463440&pi=0&rn=1&tn=baiduimagedetail&is=0%2C0&ie=utf-8&oe=utf-8&cl=2&lm=-1&cs=108951881%2C697333436&os=3864784765%2C3260745692&simid=3432287160%2C456746889&adpicid=0&lpn=0&ln=30&fr=ala&fm=&sme=&cg=&bdtype=0&oriquery=yezi&objurl=http%3A%2F%2Fb-ssl.duitang.com%2Fuploads%2Fitem%2F201602%2F01%2F20160201171024_C32u5.jpeg&fromurl=ippr_z2C%24qAzdH3FAzdH3Fooo_z%26e3B17tpwg2_z%26e3Bv54AzdH3Fks52AzdH3F%3Ft1%3Dcdbmabdbm&gsm=0&islist=&querylist=";
   /// <summary>
   /// Outside Android and iOS, ShareSuccess is called directly, so the share reward can be granted
   /// without a native share.
   /// </summary>
   public void OnClickShare()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (currentActivity == null)
            {
                unityClass = new AndroidJavaClass(UNITY_CLASS);
                currentActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
            }
            currentActivity.CallStatic("FBShare", shareUrl);
        }else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            ShareLink(shareUrl);
        }
        else
        {
            Debug.Log("FBShare");
            ShareSuccess();
        }
    }
    /// <summary>
    /// The two tables are parallel. Index i in one array must mean the same text as index i in the
    /// other, so both must keep the same length (11) and order.
    /// </summary>
    private string[] languageCHCH = new string[]{"速度提升","加速提升", "离线金币加成", "已装备", "已拥有", "金币不足", "视频未加载成功", "去广告","确定","返回","分享"};
    private string[] languageENEN = new string[]{"Maxspeed", "Speed Up", "Away Coins", "Equipped", "Owned", "Not Enough", "Loading Failed", "Ads Remove","sure","return","share"};
    /// <summary>
    /// Nothing in this class assigns language. It is public, so a caller is expected to point it at
    /// one of the two tables.
    /// </summary>
    public string[] language;
    public string[] LanguageCHCH
    {
        get
        {
            return languageCHCH;
        }
    }
    public string[] LanguageENEN
    {
        get
        {
            return languageENEN;
        }
    }
    /// <summary>
    /// Returns the platform's language string unchanged, or "en" in any other player. Callers
    /// compare against whatever format the native side returns.
    /// </summary>
    public string GetLanguage()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (currentActivity == null)
            {
                unityClass = new AndroidJavaClass(UNITY_CLASS);
                currentActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
            }
            return currentActivity.CallStatic<string>("getLanguage");

        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
           
            return GetCurrentLanguage();
            
        }
        else
        {
            return "en";
        }
    }
    /// <summary>
    /// Read when the video callback arrives, not when the video is requested, so it must be set
    /// before OnClickPlayVedio and must not change until the result comes back.
    /// </summary>
    public string VideoType;
    /// <summary>
    /// The result codes are "0" (no action), "1" (rewarded: log an analytics event, then grant by
    /// VideoType) and "2" (failed: show the failure panel). With an unknown VideoType, a success is
    /// only logged.
    /// </summary>
    public void VedioComplete(string vedioInfo)
    {
        if (vedioInfo == "0")
        {

        }
        else if(vedioInfo == "1")
        {
            Instance.OnClickTriggerEvent("C播放视频成功", string.Empty);
           
            if (VideoType == "VideoSikn")
            {
                GameDate.Instance.VideoSiknEvent();
            }else if(VideoType == "VideoScore")
            {
                GameDate.Instance.VideoScoreEvent();
            }
            else if(VideoType == "VideoGold")
            {
                GameDate.Instance.VideoGoldEvent();
            }
        }else if(vedioInfo == "2")
        {
            GameDate.Instance.VideoFailedEvent(); 
        }
    }
    public void InserComplete()
    {
        
    }
    /// <summary>
    /// The order is: notify subscribers, block further ads and purchases, then let GameDate grant
    /// the item by its product string.
    /// </summary>
    public void PayComplete(string Str)
    {
        if (CallBackEvent != null)
        {
            CallBackEvent(CallBackType.PayItem, Str);
        }
        IsCanPlayAds = 1;

        GameDate.Instance.PayMentEvent(Str);
    }

    public void PayFailed(string Str)
    {

    }
    #region 分享回调
   /// <summary>
   /// The reward is granted only while GameDate.shareNum is 1. Resetting it to 0 means a repeated
   /// success callback cannot grant it twice.
   /// </summary>
   public void ShareSuccess()
    {
        Debug.Log("share");
        if (GameDate.Instance.shareNum == 1)//这个地方判断分享回调是否执行
        {
            GameDate.Instance.ShareCallBaceEvent();
            GameDate.Instance.shareNum = 0;
        }
        
       
    }
    #endregion
    //收到语言的消息
    public void ReturnLanguage(string lanStr)
    {

    }
    #region ios广告接口
    /// <summary>
    /// "__Internal" binds these functions to code linked statically into the iOS app. They are
    /// called only from the IPhonePlayer branches above.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern void PaymentRequest(string id);

    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern void TDCustomEventTwo(string eventStr, string paraStr);

    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern void AdShowVedio();

    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern void AdShowInsertAd();

    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern void AdShowBanner();

    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern void AdHideBanner();

    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern void ShareLink(string linkStr);
    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern string GetCurrentLanguage();
   #endregion
}
