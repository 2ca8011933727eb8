/*
 * Keeps a static Instance. In Start it reads the stored video time, loads scene 1, keeps obj
 * across scene loads and picks the language table by platform. Update counts elapsed seconds in
 * time and rewrites the stored timestamp every 500 seconds, and AdvertisingEvent decides on each
 * call whether to request an interstitial ad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TimeDate : MonoBehaviour {

    public static TimeDate Instance;

    public int AdvertisingNum; // 插屏广告

    int rANum;// 随机数

    public GameObject obj;

    public float time;

    public int GoldNum;// 视频奖励金币个数
    public int GoldNumFirst;// 视频奖励金币FIRST个数

    float GoldFloat;// 视频奖励执行数限制

    private System.DateTime timeGoldVideo; // The time that the video was last played

    private System.TimeSpan timeVideoCountdown;// Time difference video played past

    private void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start () {
        GoldAwardEvent();
        time = 700;

        // The scene switch completes on a later frame, so the rest of Start still runs first.
        SceneManager.LoadScene(1);
        DontDestroyOnLoad(obj);

        // iPhone Apple End
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            string systemLanguage = GameBridge.Instance.GetLanguage();
            
            if (systemLanguage == "zh")
            {
                GameBridge.Instance.language = GameBridge.Instance.LanguageCHCH;
            }
            else if (systemLanguage == "en")
            {
                GameBridge.Instance.language = GameBridge.Instance.LanguageENEN;
            }
        }
        // Android Google End
        else if (Application.platform == RuntimePlatform.Android)
        {
            string systemLanguage = GameBridge.Instance.GetLanguage();
            // Only the part before the first dash is compared, so "zh-CN" and "zh" both select
            // LanguageCHCH. iPhone compares the whole string, and on either platform a code other
            // than zh or en leaves language unchanged.
            string[] temp = systemLanguage.Split(new char[] { '-' });
            
            if (temp[0] == "zh")
            {
                GameBridge.Instance.language = GameBridge.Instance.LanguageCHCH;
            }
            else if (temp[0] == "en")
            {
                GameBridge.Instance.language = GameBridge.Instance.LanguageENEN;
            }
        }
        else
        {
            GameBridge.Instance.language = GameBridge.Instance.LanguageENEN;
        }
    }
	
	// Update is called once per frame
	void Update () {
        GoldFloat += Time.deltaTime;
        if (GoldFloat >= 500)
        {
            GoldFloat = 0;

            PlayerPrefs.SetString("timeGoldVideo", System.DateTime.Now.ToFileTime().ToString());
        }

        time += Time.deltaTime;
    }

    public void AdvertisingEvent()
    {
        AdvertisingNum += 1;

        // Random.Range(0, 100) returns 0 to 99, so an ad fires with 61 chances in 100 on the
        // second call, 71 in 100 on the third and always on the fourth. The counter resets only
        // when an ad is requested.
        if (AdvertisingNum == 2)
        {
            rANum = Random.Range(0, 100);
            if (rANum <= 60)
            {
                GameBridge.Instance.OnClickPlayInserAd();
                AdvertisingNum = 0;
            }
        }
        else if (AdvertisingNum == 3)
        {
            rANum = Random.Range(0, 100);
            if (rANum <= 70)
            {
                GameBridge.Instance.OnClickPlayInserAd();
                AdvertisingNum = 0;
            }
        }
        else if (AdvertisingNum == 4)
        {
            GameBridge.Instance.OnClickPlayInserAd();
            AdvertisingNum = 0;
        }
    }

    // 视频奖励
    private void GoldAwardEvent()
    {
        if (PlayerPrefs.HasKey("timeGoldVideo"))
        {
            timeGoldVideo = System.DateTime.FromFileTime(long.Parse(PlayerPrefs.GetString("timeGoldVideo")));
            timeVideoCountdown = System.DateTime.Now - timeGoldVideo;

            if (timeVideoCountdown.TotalMinutes >= 10)
            {
                // Counts whole ten-minute periods, 144 per day and 6 per hour plus minutes / 10.
                // For example, 1 day 2 h 35 min gives 144 + 12 + 3 = 159. Under ten minutes,
                // GoldNum keeps its current value.
                GoldNum = (timeVideoCountdown.Days * 144) + (timeVideoCountdown.Hours * 6) + (timeVideoCountdown.Minutes / 10);

            }
        }
        else
        {
            PlayerPrefs.SetString("timeGoldVideo", System.DateTime.Now.ToFileTime().ToString());
        }
    }
}
