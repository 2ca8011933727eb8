/*
 * Drives one shop button. InitEvent sets its label and buy sprite from the shared language table
 * and GameDate.intShop1, and BuyEvent plays a click sound and passes a fixed product string,
 * chosen by shopType, to GameBridge.OnClickBuy.
 */
using UnityEngine;

public class ShopGrid : MonoBehaviour {

    public ShopGridType shopType;

    // Use this for initialization
    void Start () {
        InitEvent();
    }

    public void InitEvent()
    {
        if (shopType == ShopGridType.ShopBuyDislodgeAD)
        {
            transform.Find("Label1").GetComponent<UILabel>().text = GameBridge.Instance.language[7];
            // Only the value 100 picks the first sprite; any other value, including 0, shows the
            // second one.
            if (GameDate.Instance.intShop1 == 100)
            {
                transform.Find("SpriteBuy").GetComponent<UISprite>().spriteName = "_0019_按钮2";
            }
            else
            {
                transform.Find("SpriteBuy").GetComponent<UISprite>().spriteName = "_0020_按钮1";
            }
        }
    }

    // Update is called once per frame
    void Update () {
		
	}

    public void BuyEvent()
    {
        Vecter3Position.Instance.OBGmanager[3].GetComponent<AudioSource>().Play();

        switch (shopType)
        {
            case ShopGridType.ShopBuyDislodgeAD:
                // This product is requested only while intShop1 is 0; at 100 or any other value
                // the click just plays the sound.
                if (GameDate.Instance.intShop1 == 0)
                {
                    GameBridge.Instance.OnClickBuy("test1");
                }
                break;

            case ShopGridType.ShopBuyLittleGold:
                GameBridge.Instance.OnClickBuy("test2");
                break;

            case ShopGridType.ShopBuyMiddleGold:
                GameBridge.Instance.OnClickBuy("test3");
                break;

            case ShopGridType.ShopBuyBigGold:
                GameBridge.Instance.OnClickBuy("test4");
                break;

            default:
                break;
        }
    }

}
