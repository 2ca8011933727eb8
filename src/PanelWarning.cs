/*
 * Warning popup whose Start fills its labels from GameBridge.Instance.language, choosing the
 * entries by wt. Both button handlers first play the AudioSource on OBGmanager[3]. Close always
 * hides the popup's own GameObject, while Buy does so only when it opens the shop.
 */
using UnityEngine;

public class PanelWarning: MonoBehaviour
{
    //弹出我的类型
    public WarningType wt;
    public UILabel WarningShow;
    public int WarningNum;
    int  TypeNum;
    public Transform SpriteRecoverBuy;
    void Start()
    {
        
            // Gold uses entry 5 and Video uses entry 6 for LabelShow. Both write entry 8 to a
            // second label, but at different child paths ("SpriteClose/Label" versus
            // "LabelShow/Label"). If the path is missing, Find returns null and the GetComponent
            // call throws.
            if (wt==WarningType.Gold)
            {

                transform.Find("LabelShow").GetComponent<UILabel>().text = GameBridge.Instance.language[5];
                transform.Find("SpriteClose/Label").GetComponent<UILabel>().text = GameBridge.Instance.language[8];
            }
            else if (wt == WarningType.Video)
            {

                transform.Find("LabelShow").GetComponent<UILabel>().text = GameBridge.Instance.language[6];
                transform.Find("LabelShow/Label").GetComponent<UILabel>().text = GameBridge.Instance.language[8];
            }

        
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void BuyEvent()
    {
        Vecter3Position.Instance.OBGmanager[3].GetComponent<AudioSource>().Play();
        // WarningNum 1 (the gold warning) sends the player to the shop.
        if (WarningNum==1)
        {
            // Turns on the shop view and turns off the skin view under panel OBGmanager[5]. Any
            // WarningNum other than 1 only plays the sound and leaves the popup open.
            Vecter3Position.Instance.OBGmanager[5].transform.Find("SpriteShop/SpriteShopShow").gameObject.SetActive(true);
            Vecter3Position.Instance.OBGmanager[5].transform.Find("SpriteSKin/SpriteSiknShow").gameObject.SetActive(false);
            transform.gameObject.SetActive(false);
        }
        
    }
    public void CloseEvent()
    {
        Vecter3Position.Instance.OBGmanager[3].GetComponent<AudioSource>().Play();
        transform.gameObject.SetActive(false);

    }
}
/// <summary>
/// Gold is 0 and Video is 1; PanelWarning.Start picks its label texts by these.
/// </summary>
public enum WarningType
{
    Gold,
    Video
}
