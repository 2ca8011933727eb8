/*
 * Keeps player progress in PlayerPrefs as comma-separated integer lists for skins, shop items and
 * upgrades. It ranks racers every frame by their forward z position and applies the rewards that
 * GameBridge callbacks send it. Awake sets Instance and loads all three lists. Each Set/UpGrade
 * method rebuilds its string from the fields and saves it, so a field change not followed by its
 * save method is lost on restart. A value of 100 marks an unlocked skin or an owned shop item. UI,
 * currency and panels are reached through Vecter3Position.Instance arrays at fixed indices.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
/// <summary>
/// A racer entry. RankEvent orders entries by Total.position.z, and the entry named "PlayerFlay"
/// gives the player's rank.
/// </summary>
public class PlayerList
{
    public PlayerList(string name,Transform total,int scoreNum)
    {
        Name = name;
        Total = total;
        ScoreNum = scoreNum;
    }

    public string Name{ set; get; }
    public Transform Total { set; get;}
    public int ScoreNum { set; get; }
}
public class GameDate : MonoBehaviour
{
    public static GameDate Instance;
    /// <summary>
    /// Nothing in this class adds to the list. RankEvent re-sorts it in place every frame.
    /// </summary>
    public List<PlayerList> intDistance = new List<PlayerList>();
    private string[] strs;
    public string gameDateSkin;
    public int intDateSkin1;
    public int intDateSkin2;
    public int intDateSkin3;
    public int intDateSkin4;
    public int intDateSkin5;
    public int intDateSkin6;
    public int intDateSkin7;
    public int intDateSkin8;

    public string ShopDate;
    public int intShop1;
    public int intShop2;
    public int intShop3;
    public int intShop4;

    public string UpGrade;
    public int UpSpeed;
    public int UpSpeedUp;
    public int UpScore;

    public int shareNum;
    void Awake()
    {
        Instance = this;
        GetDate();
    }
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        RankEvent();
    }

    public void SetSkinDate()
    {
        // With the defaults, this produces "200,0,0,0,0,0,0,0". GetDate expects exactly this order
        // of eight values.
        gameDateSkin = intDateSkin1.ToString() +","+ intDateSkin2.ToString() +","+ intDateSkin3.ToString() + "," + intDateSkin4.ToString() +","
            + intDateSkin5.ToString() + "," + intDateSkin6.ToString() + "," + intDateSkin7.ToString() + "," + intDateSkin8.ToString();
        PlayerPrefs.SetString("gameDateSkin", gameDateSkin);
    }
    public void SetShopDateEvent()
    {
        ShopDate = intShop1.ToString() + "," + intShop2.ToString() + "," + intShop3.ToString() + "," + intShop4.ToString();
        PlayerPrefs.SetString("ShopDate", ShopDate);
    }
    public void UpGradeDateEvent()
    {
        UpGrade = UpSpeed.ToString() + "," + UpSpeedUp.ToString() + "," + UpScore.ToString();
        PlayerPrefs.SetString("UpGrade", UpGrade);
    }
    public void GetDate()
    {

        // Each saved string must hold at least as many comma-separated integers as are read. Too
        // few throws IndexOutOfRangeException, and a non-number throws FormatException. Without a
        // save, skin 1 starts at 200, shop items start at 0 and upgrades start at 5.
        if (PlayerPrefs.HasKey("gameDateSkin"))
        {

            gameDateSkin = PlayerPrefs.GetString("gameDateSkin");
            strs =  gameDateSkin.Split(',');
            intDateSkin1 = int.Parse(strs[0]);
            intDateSkin2 = int.Parse(strs[1]);
            intDateSkin3 = int.Parse(strs[2]);
            intDateSkin4 = int.Parse(strs[3]);
            intDateSkin5 = int.Parse(strs[4]);
            intDateSkin6 = int.Parse(strs[5]);
            intDateSkin7 = int.Parse(strs[6]);
            intDateSkin8 = int.Parse(strs[7]);
         
        }else
        {
            intDateSkin1 = 200;
            intDateSkin2 = 0;
            intDateSkin3 = 0;
            intDateSkin4 = 0;
            intDateSkin5 = 0;
            intDateSkin6 = 0;
            intDateSkin7 = 0;
            intDateSkin8 = 0;
        }
        if (PlayerPrefs.HasKey("ShopDate"))
        {

            ShopDate = PlayerPrefs.GetString("ShopDate");
            strs = ShopDate.Split(',');
            intShop1 = int.Parse(strs[0]);
            intShop2 = int.Parse(strs[1]);
            intShop3 = int.Parse(strs[2]);
            intShop4 = int.Parse(strs[3]);

        }
        else
        {
            intShop1 = 0;
            intShop2 = 0;
            intShop3 = 0;
            intShop4 = 0;
        }
        if (PlayerPrefs.HasKey("UpGrade"))
        {
            UpGrade = PlayerPrefs.GetString("UpGrade");
            strs = UpGrade.Split(',');
            UpSpeed = int.Parse(strs[0]);
            UpSpeedUp = int.Parse(strs[1]);
            UpScore = int.Parse(strs[2]);


        }
        else
        {
            UpSpeed = 5;
            UpSpeedUp = 5;
            UpScore = 5;
        }
    }
    /// <summary>
    /// 世界排名处理
    /// </summary>
    private void RankEvent()
    {
        // The comparison is reversed (y before x), so the list sorts by descending z, and index 0
        // is the racer furthest ahead.
        intDistance.Sort((PlayerList x, PlayerList y) =>
        {
            return y.Total.position.z.CompareTo(x.Total.position.z);
        });
        // The player's z at OBGmanager[0] is cast to int, which truncates it; for example, 123.9
        // becomes 123.
        Vecter3Position.Instance.OBGmanager[7].GetComponent<PanelGame>().DistanceNum = (int)Vecter3Position.Instance.OBGmanager[0].position.z;
        for (int i = 0; i < intDistance.Count; i++)
        {
            // The rank is the player's index plus 1. If no entry has this name, RankNum keeps its
            // previous value.
            if (intDistance[i].Name == "PlayerFlay")
            {
                Vecter3Position.Instance.OBGmanager[7].GetComponent<PanelGame>().RankNum = i + 1;
            }
        }
    }
    /// <summary>
    /// Two videos unlock this skin. The first goes from 0 to 1, which stays because it is below 2.
    /// The second goes from 1 to 2 and is then set to 100. The value is saved and the grid at
    /// SkinList[1] is refreshed.
    /// </summary>
    public void VideoSiknEvent()
    {
        intDateSkin2 += 1;
        if (intDateSkin2 >= 2)
        {
            intDateSkin2 = 100;
        }
        SetSkinDate();
        Vecter3Position.Instance.SkinList[1].GetComponent<SpriteSiknGrid>().InitEvent();

    }
    public void VideoScoreEvent()
    {
        
        // The result label shows twice the run's DiamondNum, for example 40 shows as "80". The run
        // is then banked and scene 1 is reloaded.
        Vecter3Position.Instance.OBGmanager[6].transform.Find("SpriteFinished/LabelScore").GetComponent<UILabel>().text = (Vecter3Position.Instance.OBGmanager[7].GetComponent<PanelGame>().DiamondNum * 2).ToString();
        Vecter3Position.Instance.OBGmanager[7].GetComponent<PanelGame>().PlayerPrefsEvent();
        SceneManager.LoadScene(1);

    }
    public void VideoGoldEvent()
    {
        // The reward is GoldNum × 80 × 2; for example, a GoldNum of 3 adds 480 diamonds, which are
        // saved and then the award sprite is hidden.
        Vecter3Position.Instance.DiamondNum += TimeDate.Instance.GoldNum * 80*2;
        Vecter3Position.Instance.PlayerPrefsEvent();
        Vecter3Position.Instance.OBGmanager[5].transform.Find("SpriteGoldAward").gameObject.SetActive(false);

    }
    public void VideoFailedEvent()
    {
        Vecter3Position.Instance.OBGmanager[16].gameObject.SetActive(true);
    }

    /// <summary>
    /// One share is enough: 0 becomes 1, which meets the threshold, so the value is set to 100,
    /// saved, and SkinList[2] is refreshed.
    /// </summary>
    public void ShareCallBaceEvent()
    {
        intDateSkin3 += 1;
        if (intDateSkin3 >= 1)
        {
            intDateSkin3 = 100;
            SetSkinDate();
            Vecter3Position.Instance.SkinList[2].GetComponent<SpriteSiknGrid>().InitEvent();

        }
    }

    /// <summary>
    /// The product strings map to rewards: "test1" owns shop item 1, which also turns off
    /// interstitials and banners, and "test2" to "test4" add fixed diamond amounts. Any other
    /// string changes nothing.
    /// </summary>
    public void PayMentEvent(string str)
    {
        if (str == "test1")
        {
            intShop1 = 100;
            SetShopDateEvent();
            Vecter3Position.Instance.ShopList[0].GetComponent<ShopGrid>().InitEvent();
        }
        else if (str == "test2")
        {
            Vecter3Position.Instance.DiamondNum += 50000;
            Vecter3Position.Instance.PlayerPrefsEvent();
        }
        else if(str == "test3")
        {
            Vecter3Position.Instance.DiamondNum += 120000;
            Vecter3Position.Instance.PlayerPrefsEvent();
        }else if(str == "test4")
        {
            
            Vecter3Position.Instance.DiamondNum += 400000;
            Vecter3Position.Instance.PlayerPrefsEvent();
        }
    }
}
