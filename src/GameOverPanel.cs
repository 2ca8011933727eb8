/*
 * Runs the end-of-run results screen. PlayerHealth calls InitEvent, which starts the coin reward
 * through TimeDate, hides the banner, and fills and shows the ranking list while hiding the
 * summary. RankingEvent walks GameDate.Instance.intDistance in list order, treating each index as
 * a placement: it fills one Rank row per entry and multiplies the player's coins by placement.
 * ButtonEvent routes UI clicks by object name; clicking the list saves through PanelGame and
 * switches to the summary.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOverPanel : MonoBehaviour
{
    public Transform SpriteContinue;
    /// <summary>
    /// Taken from GameDate.Instance.intDistance in RankingEvent, the same list the racers add
    /// themselves to.
    /// </summary>
    public List<PlayerList> intDistance;
    /// <summary>
    /// One row per ranking entry, indexed in the same order, so there must be at least as many rows
    /// as entries.
    /// </summary>
    public Transform[] Rank;

    // Use this for initialization
    void Start()
    {
        // Button captions come from GameBridge.Instance.language entries 9 and 10.
        transform.Find("SpriteFinished/ButtonHomeScreen/Label").GetComponent<UILabel>().text = GameBridge.Instance.language[9];
        transform.Find("SpriteFinished/ButtonShare/Label").GetComponent<UILabel>().text = GameBridge.Instance.language[10];
    }

    public void InitEvent()
    {
        TimeDate.Instance.AdvertisingEvent();//开始结算赠送金币
        GameBridge.Instance.OnClickHideBanner();
        transform.Find("SpriteList").gameObject.SetActive(true);

        // Fills the rows and the summary score before the summary is hidden, so the score is ready
        // when InterfaceChange shows it.
        RankingEvent();

        transform.Find("SpriteFinished").gameObject.SetActive(false);
    }

    public void ButtonEvent(GameObject OBG)
    {
        // Dispatches on the clicked object's name; any other name is ignored.
        switch (OBG.name)
        {
            case "ButtonReStart":
                RestartEvent();
                break;
            case "ButtonWatchVideo":
                WatchVideoEvent();
                break;
            case "ButtonHomeScreen":
                HomeScreenEvent();
                break;
            case "ButtonShare":
                ShareEvent();
                break;
            case "SpriteList":
                InterfaceChange();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 再玩一次游戏
    /// </summary>
    private void RestartEvent()
    {
        // Build index 0 restarts the race; HomeScreenEvent loads index 1.
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// 看视频送500金币
    /// </summary>
    private void WatchVideoEvent()
    {
        GameBridge.Instance.VideoType = "VideoScore";
        GameBridge.Instance.OnClickPlayVedio();

        GameBridge.Instance.OnClickTriggerEvent("C播放视频", string.Empty);
    }

    /// <summary>
    /// 回到主界面
    /// </summary>
    private void HomeScreenEvent()
    {
        SceneManager.LoadScene(1);
    }

    /// <summary>
    /// 分享给好友(超越)
    /// </summary>
    private void ShareEvent()
    {
        GameBridge.Instance.OnClickShare();
        GameDate.Instance.shareNum = 2;
    }

    private void RankingEvent()
    {
        transform.Find("SpriteList/LabelDistance").GetComponent<UILabel>().text = "RACE" + Vecter3Position.Instance.OBGmanager[0].GetComponent<PlayerFlay>().DNum;
        intDistance = GameDate.Instance.intDistance;
        for (int i = 0; i < intDistance.Count; i++)
        {
            // Even and odd rows alternate backgrounds; the player's row then overrides its own.
            if (i % 2 == 0)
            {
                Rank[i].GetComponent<UISprite>().spriteName = "_0027_排行榜底1";
            }
            else if (i % 2 == 1)
            {
                Rank[i].GetComponent<UISprite>().spriteName = "_0026_排行榜底2";
            }
            // The player's row shows the coin total before the bonus. Coins are then multiplied ×5
            // for first, ×3 for second, ×2 for third, and left as is below that; the summary shows
            // the result. Example: 1000 coins in second place shows 1000 in the row and 3000 in
            // the summary.
            if (intDistance[i].Name == "PlayerFlay")
            {
                Rank[i].GetComponent<UISprite>().spriteName = "_0025_排行榜底3";
                Rank[i].transform.Find("LabelName").GetComponent<UILabel>().text = "YOU";
                Rank[i].transform.Find("LabelName").GetComponent<UILabel>().color = new Color((205 / 255.0f), (39 / 255.0f), (49 / 255.0f));
                Rank[i].transform.Find("LabelGold").GetComponent<UILabel>().text = Vecter3Position.Instance.OBGmanager[7].GetComponent<PanelGame>().DiamondNum.ToString();
                if (i == 0)
                {
                    Vecter3Position.Instance.OBGmanager[7].GetComponent<PanelGame>().DiamondNum *= 5;
                }
                else if (i == 1)
                {
                    Vecter3Position.Instance.OBGmanager[7].GetComponent<PanelGame>().DiamondNum *= 3;
                }
                else if (i == 2)
                {
                    Vecter3Position.Instance.OBGmanager[7].GetComponent<PanelGame>().DiamondNum *= 2;
                }
                transform.Find("SpriteFinished/LabelScore").GetComponent<UILabel>().text = Vecter3Position.Instance.OBGmanager[7].GetComponent<PanelGame>().DiamondNum.ToString();
            }
            else if (intDistance[i].Name == "PlayerNum1")
            {
                // Entries PlayerNum1 to PlayerNum7 get a fixed display name and their live
                // counter; any other name keeps only its background.
                Rank[i].transform.Find("LabelName").GetComponent<UILabel>().text = "Jerone";
                Rank[i].transform.Find("LabelGold").GetComponent<UILabel>().text = Vecter3Position.Instance.DiamondNum1.ToString();
            }
            else if (intDistance[i].Name == "PlayerNum2")
            {
                Rank[i].transform.Find("LabelName").GetComponent<UILabel>().text = "Jotei";
                Rank[i].transform.Find("LabelGold").GetComponent<UILabel>().text = Vecter3Position.Instance.DiamondNum2.ToString();
            }
            else if (intDistance[i].Name == "PlayerNum3")
            {
                Rank[i].transform.Find("LabelName").GetComponent<UILabel>().text = "Misaki";
                Rank[i].transform.Find("LabelGold").GetComponent<UILabel>().text = Vecter3Position.Instance.DiamondNum3.ToString();
            }
            else if (intDistance[i].Name == "PlayerNum4")
            {
                Rank[i].transform.Find("LabelName").GetComponent<UILabel>().text = "MoMaek";
                Rank[i].transform.Find("LabelGold").GetComponent<UILabel>().text = Vecter3Position.Instance.DiamondNum4.ToString();
            }
            else if (intDistance[i].Name == "PlayerNum5")
            {
                Rank[i].transform.Find("LabelName").GetComponent<UILabel>().text = "Pablo";
                Rank[i].transform.Find("LabelGold").GetComponent<UILabel>().text = Vecter3Position.Instance.DiamondNum5.ToString();
            }
            else if (intDistance[i].Name == "PlayerNum6")
            {
                Rank[i].transform.Find("LabelName").GetComponent<UILabel>().text = "Tores";
                Rank[i].transform.Find("LabelGold").GetComponent<UILabel>().text = Vecter3Position.Instance.DiamondNum6.ToString();
            }
            else if (intDistance[i].Name == "PlayerNum7")
            {
                Rank[i].transform.Find("LabelName").GetComponent<UILabel>().text = "Vajra";
                Rank[i].transform.Find("LabelGold").GetComponent<UILabel>().text = Vecter3Position.Instance.DiamondNum7.ToString();
            }
        }
    }

    private void InterfaceChange()
    {

        // Saves through PanelGame before switching panels, so the multiplied coin total is what
        // gets stored.
        Vecter3Position.Instance.OBGmanager[7].GetComponent<PanelGame>().PlayerPrefsEvent();

        transform.Find("SpriteFinished").gameObject.SetActive(true);
        transform.Find("SpriteList").gameObject.SetActive(false);
    }

    public void Quit()
    {
        Application.Quit();
    }
    // Update is called once per frame
    void Update()
    {

    }
}
