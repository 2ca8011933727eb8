/*
 * Shows and handles one slot in the skin list. InitEvent copies the slot's stored state from
 * GameDate into isSikn and shows exactly one of the SpriteOwm, SpriteEquip and SpriteBuy children.
 * ButtonEvent acts on that cached state: it either equips an owned skin, or tries to unlock an
 * unowned one by video, share or diamonds. Equipping demotes the equipped skin, runs RestartLoad
 * and spawns a new player object. After any action that does not return early, every grid in
 * Vecter3Position.SkinList re-runs InitEvent and StartPanel.CompareEvent is called, so all slots
 * show the new state.
 */
using UnityEngine;

public class SpriteSiknGrid : MonoBehaviour
{
    /// <summary>
    /// Selects which GameDate field, PlayerList entry and unlock path this slot uses: Sikn1 to
    /// Sikn8 map to intDateSkin1 to intDateSkin8 and to PlayerList[0] to PlayerList[7].
    /// </summary>
    public SpriteSiknGridType SiknGridType;
    /// <summary>
    /// Set only by InitEvent and read by ButtonEvent, so a click acts on the state from the last
    /// refresh. 100 shows SpriteOwm, 200 shows SpriteEquip, and any other value shows SpriteBuy.
    /// </summary>
    private int isSikn; // 100已拥有 200已装备

    // Use this for initialization
    private void Start()
    {
        PlayerPrefs.DeleteKey("");
        // Unity runs OnEnable before Start, so on first activation InitEvent has already chosen
        // the visible child before these two labels get their text.
        transform.Find("SpriteOwm/Label").GetComponent<UILabel>().text = GameBridge.Instance.language[4];
        transform.Find("SpriteEquip/Label").GetComponent<UILabel>().text = GameBridge.Instance.language[3];
    }

    private void OnEnable()
    {
        // Refreshing on every enable lets a reopened panel pick up skin changes made in GameDate
        // while it was hidden.
        InitEvent();
    }

    public void InitEvent()
    {
        // The default branch leaves isSikn at its previous value, so an unlisted type keeps the
        // state the slot last had, which is 0 on a fresh component and therefore shows SpriteBuy.
        switch (SiknGridType)
        {
            case SpriteSiknGridType.Sikn1:
                isSikn = GameDate.Instance.intDateSkin1;
                break;

            case SpriteSiknGridType.Sikn2:
                isSikn = GameDate.Instance.intDateSkin2;
                // Writes the raw stored value before a fixed denominator, e.g. intDateSkin2 = 1
                // gives "1/2". The label can only be seen when the value is neither 100 nor 200,
                // because SpriteBuy is hidden in those two cases.
                transform.Find("SpriteBuy/Label").GetComponent<UILabel>().text = isSikn + "/2";
                break;

            case SpriteSiknGridType.Sikn3:
                isSikn = GameDate.Instance.intDateSkin3;
                transform.Find("SpriteBuy/Label").GetComponent<UILabel>().text = isSikn + "/1";
                break;

            case SpriteSiknGridType.Sikn4:
                isSikn = GameDate.Instance.intDateSkin4;
                // Sikn1 and Sikn5 to Sikn8 leave this label alone, so for Sikn5 to Sikn8 it keeps
                // the text set in the scene, and ButtonEvent parses that text as the diamond
                // price.
                transform.Find("SpriteBuy/Label").GetComponent<UILabel>().text = isSikn + "/10";
                break;

            case SpriteSiknGridType.Sikn5:
                isSikn = GameDate.Instance.intDateSkin5;
                break;

            case SpriteSiknGridType.Sikn6:
                isSikn = GameDate.Instance.intDateSkin6;
                break;

            case SpriteSiknGridType.Sikn7:
                isSikn = GameDate.Instance.intDateSkin7;
                break;

            case SpriteSiknGridType.Sikn8:
                isSikn = GameDate.Instance.intDateSkin8;
                break;

            default:
                break;
        }

        // Each branch turns on one child and turns off the other two, so the slot ends up in a
        // single state whatever it showed before.
        if (isSikn == 100)// 已拥有
        {
            transform.Find("SpriteOwm").gameObject.SetActive(true);
            transform.Find("SpriteBuy").gameObject.SetActive(false);
            transform.Find("SpriteEquip").gameObject.SetActive(false);
        }
        else if (isSikn == 200)//装备
        {
            transform.Find("SpriteEquip").gameObject.SetActive(true);
            transform.Find("SpriteOwm").gameObject.SetActive(false);
            transform.Find("SpriteBuy").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("SpriteBuy").gameObject.SetActive(true);
            transform.Find("SpriteEquip").gameObject.SetActive(false);
            transform.Find("SpriteOwm").gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    private void Update()
    {
    }

    public void ButtonEvent()
    {
        // OBGmanager[3] holds the click sound and is also the parent of the player object, so the
        // sound comes from the object whose children an equip action replaces.
        Vecter3Position.Instance.OBGmanager[3].GetComponent<AudioSource>().Play();

        Transform parentObj = Vecter3Position.Instance.OBGmanager[3];

        // Each case has the same shape: 100 equips the skin, 200 returns at once and skips the
        // refresh at the end, and any other value runs that skin's unlock path, which Sikn1 and
        // Sikn4 do not have.
        switch (SiknGridType)
        {
            case SpriteSiknGridType.Sikn1:
                if (isSikn == 100)
                {

                    // The UI switches to equipped at once; the refresh loop after the switch
                    // redraws it again from GameDate.
                    transform.Find("SpriteEquip").gameObject.SetActive(true);
                    transform.Find("SpriteOwm").gameObject.SetActive(false);
                    transform.Find("SpriteBuy").gameObject.SetActive(false);

                    // Because the chain is else-if, it demotes only the first equipped skin it
                    // finds. This relies on at most one skin holding 200 at a time, and every
                    // equip branch keeps that rule by demoting before it sets its own value.
                    if (GameDate.Instance.intDateSkin2 == 200)
                    {
                        GameDate.Instance.intDateSkin2 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin3 == 200)
                    {
                        GameDate.Instance.intDateSkin3 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin4 == 200)
                    {
                        GameDate.Instance.intDateSkin4 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin5 == 200)
                    {
                        GameDate.Instance.intDateSkin5 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin6 == 200)
                    {
                        GameDate.Instance.intDateSkin6 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin7 == 200)
                    {
                        GameDate.Instance.intDateSkin7 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin8 == 200)
                    {
                        GameDate.Instance.intDateSkin8 = 100;
                    }

                    GameDate.Instance.intDateSkin1 = 200;

                    // Destroy is deferred to the end of the frame, so childCount and the child
                    // indices stay stable during this loop and every existing child, the old
                    // player included, is removed.
                    for (int i = 0; i < parentObj.childCount; i++)
                    {
                        Destroy(parentObj.GetChild(i).gameObject);
                    }

                    // Runs after the old objects are scheduled for destruction and before the new
                    // player is created.
                    RestartLoad();

                    // The prefab index is the skin number minus one; Sikn1 uses PlayerList[0].
                    GameObject player = Instantiate(Vecter3Position.Instance.PlayerList[0].gameObject);
                    player.transform.SetParent(Vecter3Position.Instance.OBGmanager[3]);
                    // Position is in world space and is set after SetParent, so the spawn point is
                    // (20, 151, -0.5) whatever the parent's transform is.
                    player.transform.position = new Vector3(20.0f, 151f, -0.5f);
                    player.name = "Player";
                    // Slot 0 is repointed to the new object because the player it referenced is
                    // being destroyed.
                    Vecter3Position.Instance.OBGmanager[0] = player.transform;

                    // Called after every skin field change in this branch, so it sees the new
                    // equipped and demoted values.
                    GameDate.Instance.SetSkinDate();
                }
                else if (isSikn == 200)
                {
                    // Clicking the skin that is already equipped does nothing more, and no slot is
                    // redrawn.
                    return;
                }
                break;

            // Sikn2 can be equipped once owned; otherwise a click requests a rewarded video.
            case SpriteSiknGridType.Sikn2:
                if (isSikn == 100)
                {

                    transform.Find("SpriteEquip").gameObject.SetActive(true);
                    transform.Find("SpriteOwm").gameObject.SetActive(false);
                    transform.Find("SpriteBuy").gameObject.SetActive(false);

                    // Same equip steps as Sikn1, except that the chain skips intDateSkin2 and the
                    // prefab comes from PlayerList[1].
                    if (GameDate.Instance.intDateSkin1 == 200)
                    {
                        GameDate.Instance.intDateSkin1 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin3 == 200)
                    {
                        GameDate.Instance.intDateSkin3 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin4 == 200)
                    {
                        GameDate.Instance.intDateSkin4 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin5 == 200)
                    {
                        GameDate.Instance.intDateSkin5 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin6 == 200)
                    {
                        GameDate.Instance.intDateSkin6 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin7 == 200)
                    {
                        GameDate.Instance.intDateSkin7 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin8 == 200)
                    {
                        GameDate.Instance.intDateSkin8 = 100;
                    }

                    GameDate.Instance.intDateSkin2 = 200;
                    for (int i = 0; i < parentObj.childCount; i++)
                    {
                        Destroy(parentObj.GetChild(i).gameObject);
                    }

                    RestartLoad();

                    GameObject player = Instantiate(Vecter3Position.Instance.PlayerList[1].gameObject);
                    player.transform.SetParent(Vecter3Position.Instance.OBGmanager[3]);
                    player.transform.position = new Vector3(20.0f, 151f, -0.5f);
                    player.name = "Player";
                    Vecter3Position.Instance.OBGmanager[0] = player.transform;

                    GameDate.Instance.SetSkinDate();
                }
                else
                {
                    // Equipped returns early; every other non-owned value falls through to the
                    // video request.
                    if (isSikn == 200)
                    {
                        return;
                    }

                    // VideoType tells the video callback which reward to grant, so it is set
                    // before the play call.
                    GameBridge.Instance.VideoType = "VideoSikn";
                    GameBridge.Instance.OnClickPlayVedio();
                    // Nothing in this branch changes intDateSkin2, so the refresh after the switch
                    // still shows SpriteBuy with the "n/2" count.
                    GameBridge.Instance.OnClickTriggerEvent("C播放视频", "");

                }
                break;

            // Sikn3 can be equipped once owned; otherwise a click starts a share request.
            case SpriteSiknGridType.Sikn3:
                if (isSikn == 100)
                {

                    transform.Find("SpriteEquip").gameObject.SetActive(true);
                    transform.Find("SpriteOwm").gameObject.SetActive(false);
                    transform.Find("SpriteBuy").gameObject.SetActive(false);

                    // Demotes whichever of skins 1, 2 and 4 to 8 is equipped; the equip then
                    // spawns PlayerList[2].
                    if (GameDate.Instance.intDateSkin1 == 200)
                    {
                        GameDate.Instance.intDateSkin1 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin2 == 200)
                    {
                        GameDate.Instance.intDateSkin2 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin4 == 200)
                    {
                        GameDate.Instance.intDateSkin4 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin5 == 200)
                    {
                        GameDate.Instance.intDateSkin5 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin6 == 200)
                    {
                        GameDate.Instance.intDateSkin6 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin7 == 200)
                    {
                        GameDate.Instance.intDateSkin7 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin8 == 200)
                    {
                        GameDate.Instance.intDateSkin8 = 100;
                    }

                    GameDate.Instance.intDateSkin3 = 200;

                    for (int i = 0; i < parentObj.childCount; i++)
                    {
                        Destroy(parentObj.GetChild(i).gameObject);
                    }

                    RestartLoad();

                    GameObject player = Instantiate(Vecter3Position.Instance.PlayerList[2].gameObject);
                    player.transform.SetParent(Vecter3Position.Instance.OBGmanager[3]);
                    player.transform.position = new Vector3(20.0f, 151f, -0.5f);
                    player.name = "Player";
                    Vecter3Position.Instance.OBGmanager[0] = player.transform;

                    GameDate.Instance.SetSkinDate();
                }
                else
                {
                    if (isSikn == 200)
                    {
                        return;
                    }

                    // Marks the share as a skin share before the request; the share callback
                    // is where the unlock happens.
                    GameDate.Instance.shareNum = 1;
                    // intDateSkin3 is not changed here, so the refresh below keeps this slot on
                    // SpriteBuy and its "n/1" label.
                    GameBridge.Instance.OnClickShare();
                }
                break;

            // Sikn4 has no unlock action in this method, so a click on an unowned Sikn4 only plays
            // the sound and runs the refresh.
            case SpriteSiknGridType.Sikn4:
                if (isSikn == 100)
                {

                    transform.Find("SpriteEquip").gameObject.SetActive(true);
                    transform.Find("SpriteOwm").gameObject.SetActive(false);
                    transform.Find("SpriteBuy").gameObject.SetActive(false);

                    if (GameDate.Instance.intDateSkin1 == 200)
                    {
                        GameDate.Instance.intDateSkin1 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin2 == 200)
                    {
                        GameDate.Instance.intDateSkin2 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin3 == 200)
                    {
                        GameDate.Instance.intDateSkin3 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin5 == 200)
                    {
                        GameDate.Instance.intDateSkin5 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin6 == 200)
                    {
                        GameDate.Instance.intDateSkin6 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin7 == 200)
                    {
                        GameDate.Instance.intDateSkin7 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin8 == 200)
                    {
                        GameDate.Instance.intDateSkin8 = 100;
                    }

                    GameDate.Instance.intDateSkin4 = 200;

                    for (int i = 0; i < parentObj.childCount; i++)
                    {
                        Destroy(parentObj.GetChild(i).gameObject);
                    }

                    RestartLoad();

                    // PlayerList[3] is the prefab for Sikn4.
                    GameObject player = Instantiate(Vecter3Position.Instance.PlayerList[3].gameObject);
                    player.transform.SetParent(Vecter3Position.Instance.OBGmanager[3]);
                    player.transform.position = new Vector3(20.0f, 151f, -0.5f);
                    player.name = "Player";
                    Vecter3Position.Instance.OBGmanager[0] = player.transform;

                    GameDate.Instance.SetSkinDate();
                }
                else
                {
                    // Only the equipped case leaves early; for an unowned Sikn4 control reaches
                    // the shared refresh without changing any value.
                    if (isSikn == 200)
                    {
                        return;
                    }
                }
                break;

            // Sikn5 to Sikn8 share one purchase path: an unowned skin is bought with diamonds at
            // the price shown on its SpriteBuy label.
            case SpriteSiknGridType.Sikn5:
                if (isSikn == 100)
                {

                    transform.Find("SpriteEquip").gameObject.SetActive(true);
                    transform.Find("SpriteOwm").gameObject.SetActive(false);
                    transform.Find("SpriteBuy").gameObject.SetActive(false);

                    if (GameDate.Instance.intDateSkin1 == 200)
                    {
                        GameDate.Instance.intDateSkin1 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin2 == 200)
                    {
                        GameDate.Instance.intDateSkin2 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin3 == 200)
                    {
                        GameDate.Instance.intDateSkin3 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin4 == 200)
                    {
                        GameDate.Instance.intDateSkin4 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin6 == 200)
                    {
                        GameDate.Instance.intDateSkin6 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin7 == 200)
                    {
                        GameDate.Instance.intDateSkin7 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin8 == 200)
                    {
                        GameDate.Instance.intDateSkin8 = 100;
                    }

                    GameDate.Instance.intDateSkin5 = 200;

                    for (int i = 0; i < parentObj.childCount; i++)
                    {
                        Destroy(parentObj.GetChild(i).gameObject);
                    }

                    RestartLoad();

                    // PlayerList[4] is the prefab for Sikn5.
                    GameObject player = Instantiate(Vecter3Position.Instance.PlayerList[4].gameObject);
                    player.transform.SetParent(Vecter3Position.Instance.OBGmanager[3]);
                    player.transform.position = new Vector3(20.0f, 151f, -0.5f);
                    player.name = "Player";
                    Vecter3Position.Instance.OBGmanager[0] = player.transform;

                    GameDate.Instance.SetSkinDate();
                }
                else
                {
                    if (isSikn == 200)
                    {
                        return;
                    }

                    // The price is the integer text of the SpriteBuy label, and int.Parse throws
                    // on text that is not a whole number, which ends ButtonEvent before the
                    // refresh. With DiamondNum 50 and a label of 30, the skin becomes owned (100,
                    // not equipped) and DiamondNum drops to 20.
                    if (Vecter3Position.Instance.DiamondNum >= int.Parse(transform.Find("SpriteBuy/Label").GetComponent<UILabel>().text))
                    {
                        GameDate.Instance.intDateSkin5 = 100;
                        Vecter3Position.Instance.DiamondNum -= int.Parse(transform.Find("SpriteBuy/Label").GetComponent<UILabel>().text);
                        // Called after the subtraction, so it runs with the reduced diamond count;
                        // SetSkinDate follows once the skin field is 100.
                        Vecter3Position.Instance.PlayerPrefsEvent();
                        GameDate.Instance.SetSkinDate();
                    }
                    else
                    {
                        // When diamonds fall short, OBGmanager[8] is activated and neither the
                        // skin field nor DiamondNum changes.
                        Vecter3Position.Instance.OBGmanager[8].gameObject.SetActive(true);
                    }
                }
                break;

            // Buying does not equip; a bought skin reads 100 after the refresh, and a second click
            // takes the equip branch.
            case SpriteSiknGridType.Sikn6:
                if (isSikn == 100)
                {

                    transform.Find("SpriteEquip").gameObject.SetActive(true);
                    transform.Find("SpriteOwm").gameObject.SetActive(false);
                    transform.Find("SpriteBuy").gameObject.SetActive(false);

                    if (GameDate.Instance.intDateSkin1 == 200)
                    {
                        GameDate.Instance.intDateSkin1 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin2 == 200)
                    {
                        GameDate.Instance.intDateSkin2 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin3 == 200)
                    {
                        GameDate.Instance.intDateSkin3 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin4 == 200)
                    {
                        GameDate.Instance.intDateSkin4 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin5 == 200)
                    {
                        GameDate.Instance.intDateSkin5 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin7 == 200)
                    {
                        GameDate.Instance.intDateSkin7 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin8 == 200)
                    {
                        GameDate.Instance.intDateSkin8 = 100;
                    }

                    GameDate.Instance.intDateSkin6 = 200;

                    for (int i = 0; i < parentObj.childCount; i++)
                    {
                        Destroy(parentObj.GetChild(i).gameObject);
                    }

                    RestartLoad();

                    // PlayerList[5] is the prefab for Sikn6.
                    GameObject player = Instantiate(Vecter3Position.Instance.PlayerList[5].gameObject);
                    player.transform.SetParent(Vecter3Position.Instance.OBGmanager[3]);
                    player.transform.position = new Vector3(20.0f, 151f, -0.5f);
                    player.name = "Player";
                    Vecter3Position.Instance.OBGmanager[0] = player.transform;

                    GameDate.Instance.SetSkinDate();
                }
                else
                {
                    if (isSikn == 200)
                    {
                        return;
                    }

                    // The same diamond purchase as Sikn5, applied to intDateSkin6; the label is
                    // parsed twice, once to compare and once to subtract, and both reads see the
                    // same text.
                    if (Vecter3Position.Instance.DiamondNum >= int.Parse(transform.Find("SpriteBuy/Label").GetComponent<UILabel>().text))
                    {
                        GameDate.Instance.intDateSkin6 = 100;
                        Vecter3Position.Instance.DiamondNum -= int.Parse(transform.Find("SpriteBuy/Label").GetComponent<UILabel>().text);
                        Vecter3Position.Instance.PlayerPrefsEvent();
                        GameDate.Instance.SetSkinDate();
                    }
                    else
                    {
                        Vecter3Position.Instance.OBGmanager[8].gameObject.SetActive(true);
                    }
                }
                break;

            // Sikn7 repeats the Sikn6 logic with intDateSkin7 and PlayerList[6].
            case SpriteSiknGridType.Sikn7:
                if (isSikn == 100)
                {

                    transform.Find("SpriteEquip").gameObject.SetActive(true);
                    transform.Find("SpriteOwm").gameObject.SetActive(false);
                    transform.Find("SpriteBuy").gameObject.SetActive(false);

                    if (GameDate.Instance.intDateSkin1 == 200)
                    {
                        GameDate.Instance.intDateSkin1 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin2 == 200)
                    {
                        GameDate.Instance.intDateSkin2 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin3 == 200)
                    {
                        GameDate.Instance.intDateSkin3 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin4 == 200)
                    {
                        GameDate.Instance.intDateSkin4 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin5 == 200)
                    {
                        GameDate.Instance.intDateSkin5 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin6 == 200)
                    {
                        GameDate.Instance.intDateSkin6 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin8 == 200)
                    {
                        GameDate.Instance.intDateSkin8 = 100;
                    }

                    GameDate.Instance.intDateSkin7 = 200;

                    for (int i = 0; i < parentObj.childCount; i++)
                    {
                        Destroy(parentObj.GetChild(i).gameObject);
                    }

                    RestartLoad();

                    // PlayerList[6] is the prefab for Sikn7.
                    GameObject player = Instantiate(Vecter3Position.Instance.PlayerList[6].gameObject);
                    player.transform.SetParent(Vecter3Position.Instance.OBGmanager[3]);
                    player.transform.position = new Vector3(20.0f, 151f, -0.5f);
                    player.name = "Player";
                    Vecter3Position.Instance.OBGmanager[0] = player.transform;

                    GameDate.Instance.SetSkinDate();
                }
                else
                {
                    if (isSikn == 200)
                    {
                        return;
                    }

                    // Equal diamonds are enough: a balance equal to the price buys the skin and
                    // leaves 0.
                    if (Vecter3Position.Instance.DiamondNum >= int.Parse(transform.Find("SpriteBuy/Label").GetComponent<UILabel>().text))
                    {
                        GameDate.Instance.intDateSkin7 = 100;
                        Vecter3Position.Instance.DiamondNum -= int.Parse(transform.Find("SpriteBuy/Label").GetComponent<UILabel>().text);
                        Vecter3Position.Instance.PlayerPrefsEvent();
                        GameDate.Instance.SetSkinDate();
                    }
                    else
                    {
                        Vecter3Position.Instance.OBGmanager[8].gameObject.SetActive(true);
                    }
                }
                break;

            // Sikn8 is the last slot and uses intDateSkin8 and PlayerList[7].
            case SpriteSiknGridType.Sikn8:
                if (isSikn == 100)
                {

                    transform.Find("SpriteEquip").gameObject.SetActive(true);
                    transform.Find("SpriteOwm").gameObject.SetActive(false);
                    transform.Find("SpriteBuy").gameObject.SetActive(false);

                    // This chain checks intDateSkin5 last rather than in number order; since at
                    // most one skin holds 200, the order does not change which one is demoted.
                    if (GameDate.Instance.intDateSkin1 == 200)
                    {
                        GameDate.Instance.intDateSkin1 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin2 == 200)
                    {
                        GameDate.Instance.intDateSkin2 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin3 == 200)
                    {
                        GameDate.Instance.intDateSkin3 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin4 == 200)
                    {
                        GameDate.Instance.intDateSkin4 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin6 == 200)
                    {
                        GameDate.Instance.intDateSkin6 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin7 == 200)
                    {
                        GameDate.Instance.intDateSkin7 = 100;
                    }
                    else if (GameDate.Instance.intDateSkin5 == 200)
                    {
                        GameDate.Instance.intDateSkin5 = 100;
                    }

                    GameDate.Instance.intDateSkin8 = 200;

                    for (int i = 0; i < parentObj.childCount; i++)
                    {
                        Destroy(parentObj.GetChild(i).gameObject);
                    }

                    RestartLoad();

                    GameObject player = Instantiate(Vecter3Position.Instance.PlayerList[7].gameObject);
                    player.transform.SetParent(Vecter3Position.Instance.OBGmanager[3]);
                    player.transform.position = new Vector3(20.0f, 151f, -0.5f);
                    player.name = "Player";
                    Vecter3Position.Instance.OBGmanager[0] = player.transform;

                    GameDate.Instance.SetSkinDate();
                }
                else
                {
                    if (isSikn == 200)
                    {
                        return;
                    }

                    // The same label-price purchase as Sikn5, with intDateSkin8 set to 100 on
                    // success.
                    if (Vecter3Position.Instance.DiamondNum >= int.Parse(transform.Find("SpriteBuy/Label").GetComponent<UILabel>().text))
                    {
                        GameDate.Instance.intDateSkin8 = 100;
                        Vecter3Position.Instance.DiamondNum -= int.Parse(transform.Find("SpriteBuy/Label").GetComponent<UILabel>().text);
                        Vecter3Position.Instance.PlayerPrefsEvent();
                        GameDate.Instance.SetSkinDate();
                    }
                    else
                    {
                        Vecter3Position.Instance.OBGmanager[8].gameObject.SetActive(true);
                    }
                }
                break;

            default:
                break;
        }

        // Runs for every slot, this one included, so after any change each slot re-reads its state
        // from GameDate; every SkinList entry must carry a SpriteSiknGrid.
        for (int i = 0; i < Vecter3Position.Instance.SkinList.Length; i++)
        {
            Vecter3Position.Instance.SkinList[i].GetComponent<SpriteSiknGrid>().InitEvent();
        }

        // Called only after all slots are redrawn, and skipped by the early returns for an already
        // equipped skin.
        Vecter3Position.Instance.OBGmanager[5].GetComponent<StartPanel>().CompareEvent();
    }

    /// <summary>
    /// Clears GameDate.intDistance, then calls RankEvent on Follower[0] to Follower[6] in order, so
    /// Follower needs at least seven entries, each with a Follower component. Every equip branch
    /// calls it between removing the old player and spawning the new one.
    /// </summary>
    public void RestartLoad()
    {
        GameDate.Instance.intDistance.Clear();
        Vecter3Position.Instance.Follower[0].GetComponent<Follower>().RankEvent();
        Vecter3Position.Instance.Follower[1].GetComponent<Follower>().RankEvent();
        Vecter3Position.Instance.Follower[2].GetComponent<Follower>().RankEvent();
        Vecter3Position.Instance.Follower[3].GetComponent<Follower>().RankEvent();
        Vecter3Position.Instance.Follower[4].GetComponent<Follower>().RankEvent();
        Vecter3Position.Instance.Follower[5].GetComponent<Follower>().RankEvent();
        Vecter3Position.Instance.Follower[6].GetComponent<Follower>().RankEvent();
    }
}
