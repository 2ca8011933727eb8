/*
 * Upgrade shop entry; upgrade selects which GameDate.Instance level it controls: UpSpeed,
 * UpSpeedUp or UpScore. OnEnable writes that level as a percentage and its price, level squared
 * times 100, into two child labels. BuyEvent reads the price back from the label and checks it
 * against Vecter3Position.Instance.DiamondNum. On success it deducts the price, raises the level
 * by 5, calls UpGradeDateEvent and redraws through OnEnable. Both speed upgrades also
 * re-initialise the PlayerFlay on OBGmanager[0] and seven Followers. StartPanel.CompareEvent runs
 * after every attempt.
 */
using UnityEngine;
public class UpGradeGrid : MonoBehaviour
{
    /// <summary>
    /// A value outside the three cases leaves the labels untouched and buys nothing, although the
    /// sound and CompareEvent still run.
    /// </summary>
    public UpGradeGridType upgrade;
    public int UpgradeNum;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void BuyEvent()
    {
        Vecter3Position.Instance.OBGmanager[3].GetComponent<AudioSource>().Play();
        switch (upgrade)
        {
            case UpGradeGridType.UpGrade1:
                // The price is parsed from the label that OnEnable wrote, so that text decides the
                // cost, and non-numeric text makes int.Parse throw. A cost equal to DiamondNum is
                // accepted and leaves 0.
                if (int.Parse(transform.Find("SpriteBuy/Label").GetComponent<UILabel>().text) <= Vecter3Position.Instance.DiamondNum)
                {
                    Vecter3Position.Instance.DiamondNum -= int.Parse(transform.Find("SpriteBuy/Label").GetComponent<UILabel>().text);
                    Vecter3Position.Instance.PlayerPrefsEvent();
                    // Each purchase adds 5. With UpSpeed at 5 the price is 5*5*100 = 2500, and
                    // after buying it becomes 10*10*100 = 10000.
                    GameDate.Instance.UpSpeed += 5;
                    GameDate.Instance.UpGradeDateEvent();
                    // OnEnable is called directly to redraw the percentage and price for the new
                    // level. Without it, the next click would parse and charge the old price still
                    // shown on the label.
                    OnEnable();
                    // The speed level is read by the PlayerFlay on OBGmanager[0] and by Followers
                    // 0–6, so each one is re-initialised. Follower must hold at least seven
                    // entries.
                    Vecter3Position.Instance.OBGmanager[0].GetComponent<PlayerFlay>().InitSpeed();
                    Vecter3Position.Instance.Follower[0].GetComponent<Follower>().InitSpeed();
                    Vecter3Position.Instance.Follower[1].GetComponent<Follower>().InitSpeed();
                    Vecter3Position.Instance.Follower[2].GetComponent<Follower>().InitSpeed();
                    Vecter3Position.Instance.Follower[3].GetComponent<Follower>().InitSpeed();
                    Vecter3Position.Instance.Follower[4].GetComponent<Follower>().InitSpeed();
                    Vecter3Position.Instance.Follower[5].GetComponent<Follower>().InitSpeed();
                    Vecter3Position.Instance.Follower[6].GetComponent<Follower>().InitSpeed();
                    // Reports the purchase to GameBridge under a fixed event name with an empty
                    // second argument.
                    GameBridge.Instance.OnClickTriggerEvent("B速度提升", string.Empty);
                }
                else
                {
                    // With too few diamonds, the panel at OBGmanager[8] is shown instead, and
                    // nothing is spent or saved.
                    Vecter3Position.Instance.OBGmanager[8].gameObject.SetActive(true);
                }
                break;
            case UpGradeGridType.UpGrade2:
                if (int.Parse(transform.Find("SpriteBuy/Label").GetComponent<UILabel>().text) <= Vecter3Position.Instance.DiamondNum)
                {
                    Vecter3Position.Instance.DiamondNum -= int.Parse(transform.Find("SpriteBuy/Label").GetComponent<UILabel>().text);
                    Vecter3Position.Instance.PlayerPrefsEvent();
                    // This follows the same flow as UpGrade1 but uses UpSpeedUp, and it
                    // re-initialises the same movers.
                    GameDate.Instance.UpSpeedUp += 5;
                    GameDate.Instance.UpGradeDateEvent();
                    OnEnable();
                    Vecter3Position.Instance.OBGmanager[0].GetComponent<PlayerFlay>().InitSpeed();
                    Vecter3Position.Instance.Follower[0].GetComponent<Follower>().InitSpeed();
                    Vecter3Position.Instance.Follower[1].GetComponent<Follower>().InitSpeed();
                    Vecter3Position.Instance.Follower[2].GetComponent<Follower>().InitSpeed();
                    Vecter3Position.Instance.Follower[3].GetComponent<Follower>().InitSpeed();
                    Vecter3Position.Instance.Follower[4].GetComponent<Follower>().InitSpeed();
                    Vecter3Position.Instance.Follower[5].GetComponent<Follower>().InitSpeed();
                    Vecter3Position.Instance.Follower[6].GetComponent<Follower>().InitSpeed();
                    GameBridge.Instance.OnClickTriggerEvent("B加速度提升", string.Empty);
                }
                else
                {
                    Vecter3Position.Instance.OBGmanager[8].gameObject.SetActive(true);
                }
                break;
            case UpGradeGridType.UpGrade3:
                if (int.Parse(transform.Find("SpriteBuy/Label").GetComponent<UILabel>().text) <= Vecter3Position.Instance.DiamondNum)
                {
                    Vecter3Position.Instance.DiamondNum -= int.Parse(transform.Find("SpriteBuy/Label").GetComponent<UILabel>().text);
                    Vecter3Position.Instance.PlayerPrefsEvent();
                    // The score level does not affect movement, so no InitSpeed calls follow.
                    GameDate.Instance.UpScore += 5;
                    GameDate.Instance.UpGradeDateEvent();
                    OnEnable();
                    GameBridge.Instance.OnClickTriggerEvent("B加分提升", string.Empty);
                }
                else
                {
                    Vecter3Position.Instance.OBGmanager[8].gameObject.SetActive(true);
                }
                break;
            default:
                break;
        }
        // Runs after every branch, including unaffordable purchases and the default case.
        Vecter3Position.Instance.OBGmanager[5].GetComponent<StartPanel>().CompareEvent();
    }
    /// <summary>
    /// Unity calls this on each activation, so the percentage and price are current whenever the
    /// grid is shown.
    /// </summary>
    private void OnEnable()
    {
        switch (upgrade)
        {
            case UpGradeGridType.UpGrade1:
                // NGUI colour tags wrap the language text and the level; for example, level 10
                // shows "+10%" in ff8400.
                transform.Find("Label").GetComponent<UILabel>().text = "[38909e]"+GameBridge.Instance.language[0] + "[-][ff8400]+" + GameDate.Instance.UpSpeed .ToString()+ "%[-]";
                // The price grows with the square of the level: level 15 gives 15*15*100 = 22500.
                transform.Find("SpriteBuy/Label").GetComponent<UILabel>().text = (GameDate.Instance.UpSpeed* GameDate.Instance.UpSpeed *100).ToString();
                break;
            case UpGradeGridType.UpGrade2:
                transform.Find("Label").GetComponent<UILabel>().text = "[38909e]" + GameBridge.Instance.language[1] + "[-][ff8400]+" + GameDate.Instance.UpSpeedUp.ToString() + "%[-]";
                transform.Find("SpriteBuy/Label").GetComponent<UILabel>().text = (GameDate.Instance.UpSpeedUp* GameDate.Instance.UpSpeedUp*100).ToString();
                break;
            case UpGradeGridType.UpGrade3:
                transform.Find("Label").GetComponent<UILabel>().text = "[38909e]" + GameBridge.Instance.language[2] + "[-][ff8400]+" + GameDate.Instance.UpScore.ToString() + "%[-]";
                transform.Find("SpriteBuy/Label").GetComponent<UILabel>().text = (GameDate.Instance.UpScore* GameDate.Instance.UpScore* 100).ToString();
                break;
            default:
                break;
        }

    }
}
/// <summary>
/// Three values, 0 to 2, each matched by a case in UpGradeGrid's switches.
/// </summary>
public enum UpGradeGridType
{
    UpGrade1,
    UpGrade2,
    UpGrade3
}
