/*
 * Moves an object steadily across the screen and wraps it back to its start. It shows a package
 * child while the shared TimeDate.Instance.time is at least 600. ButtonEvent claims that package:
 * it resets the timer and rolls a reward, either diamonds added to
 * Vecter3Position.Instance.DiamondNum or a skin fragment counted in
 * GameDate.Instance.intDateSkin4. Delayed Invoke calls then run PlayerPrefsEvent after diamond
 * rewards and hide the gift-bag panel on OBGmanager[5].
 */
using UnityEngine;

public class SeaMew : MonoBehaviour
{
    public AudioSource ADS;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // Translate defaults to local space and moves 0.1 units per second. Once localPosition.x
        // reaches 430, the object jumps back to (-480, 440, 0).
        transform.Translate(Vector3.right * 0.1f * Time.deltaTime);
        if (transform.localPosition.x >= 430)
        {
            transform.localPosition = new Vector3(-480, 440, 0);
        }
        // The package is shown or hidden every frame from the threshold alone. After ButtonEvent
        // sets time to 0, it stays hidden until time reaches 600 again.
        if (TimeDate.Instance.time>=600)
        {
            transform.Find("SeaMew/Package").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("SeaMew/Package").gameObject.SetActive(false);
        }
      
    }
    /// <summary>
    /// 海鸥按钮
    /// </summary>
    public void ButtonEvent()
    {
        // Clicks below the 600 threshold do nothing, not even the sound.
        if (TimeDate.Instance.time >= 600)
        {
            TimeDate.Instance.time = 0;
            transform.Find("SeaMew/Package").gameObject.SetActive(false);
            // The integer Random.Range excludes its maximum, so a is 0 to 100. Values 0–80 (81 of
            // 101) give gold, and 81–100 give a fragment.
            int a = Random.Range(0, 101);

            // Fragments are possible only while intDateSkin4 is at most 10. Once it has been set
            // to 100, every claim pays a flat +10.
            if (GameDate.Instance.intDateSkin4<= 10)
            {
                if (a <= 80)
                {
                    // b is 0, 1 or 2 with equal odds, giving +2000, +5000 or +10000, and the label
                    // text is set to match the amount.
                    int b = Random.Range(0, 3);
                    if (b == 0)
                    {
                        Vecter3Position.Instance.DiamondNum += 2000;
                        Vecter3Position.Instance.OBGmanager[5].transform.Find("SpriteGiftBag/SpriteGold/Label").GetComponent<UILabel>().text = "+2000";
                    }
                    else if (b == 1)
                    {
                        Vecter3Position.Instance.DiamondNum += 5000;
                        Vecter3Position.Instance.OBGmanager[5].transform.Find("SpriteGiftBag/SpriteGold/Label").GetComponent<UILabel>().text = "+5000";
                    }
                    else if (b == 2)
                    {
                        Vecter3Position.Instance.DiamondNum += 10000;
                        Vecter3Position.Instance.OBGmanager[5].transform.Find("SpriteGiftBag/SpriteGold/Label").GetComponent<UILabel>().text = "+10000";
                    }
                    // StoryEvent runs PlayerPrefsEvent 2.2 s after the diamonds are added, just
                    // before the 2.4 s close. The fragment branch calls SetSkinDate instead and
                    // schedules no StoryEvent.
                    Invoke("StoryEvent", 2.2f);
                    Vecter3Position.Instance.OBGmanager[5].transform.Find("SpriteGiftBag").gameObject.SetActive(true);
                    Vecter3Position.Instance.OBGmanager[5].transform.Find("SpriteGiftBag/SpriteGold").gameObject.SetActive(true);
                }
                else
                {
                    // A fragment is stored with SetSkinDate at once, and skin grid 3 is refreshed
                    // to show it; the tenth fragment makes the skin owned (100).
                    GameDate.Instance.intDateSkin4++;
                    if (GameDate.Instance.intDateSkin4 >= 10)
                    {
                        GameDate.Instance.intDateSkin4 = 100;
                    }
                    GameDate.Instance.SetSkinDate();
                    Vecter3Position.Instance.OBGmanager[5].transform.Find("SpriteGiftBag").gameObject.SetActive(true);
                    Vecter3Position.Instance.OBGmanager[5].transform.Find("SpriteGiftBag/SpriteDebris").gameObject.SetActive(true);
                    Vecter3Position.Instance.SkinList[3].GetComponent<SpriteSiknGrid>().InitEvent();

                }
            }
            else
            {
                Vecter3Position.Instance.DiamondNum += 10;
                Vecter3Position.Instance.OBGmanager[5].transform.Find("SpriteGiftBag/SpriteGold/Label").GetComponent<UILabel>().text = "+10";
                Invoke("StoryEvent", 2.2f);
                Vecter3Position.Instance.OBGmanager[5].transform.Find("SpriteGiftBag").gameObject.SetActive(true);
                Vecter3Position.Instance.OBGmanager[5].transform.Find("SpriteGiftBag/SpriteGold").gameObject.SetActive(true);
            }
            // The sound and the 2.4 s close are shared by all three reward paths.
            ADS.Play();

            Invoke("SpriteGiftBagCloseEvent", 2.4f);
        }
    }
    /// <summary>
    /// Hides both reward children and the bag itself, so whichever child was shown starts hidden at
    /// the next claim.
    /// </summary>
    public void SpriteGiftBagCloseEvent()
    {
        Vecter3Position.Instance.OBGmanager[5].transform.Find("SpriteGiftBag/SpriteGold").gameObject.SetActive(false);
        Vecter3Position.Instance.OBGmanager[5].transform.Find("SpriteGiftBag/SpriteDebris").gameObject.SetActive(false);
        Vecter3Position.Instance.OBGmanager[5].transform.Find("SpriteGiftBag").gameObject.SetActive(false);

    }
    /// <summary>
    /// Reached only by name through Invoke, so renaming it without updating those strings stops the
    /// call.
    /// </summary>
    void StoryEvent()
    {
        Vecter3Position.Instance.PlayerPrefsEvent();
    }
}
