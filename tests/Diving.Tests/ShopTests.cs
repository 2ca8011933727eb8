/*
 * Drives the upgrade, skin and store screens through tap commands, then checks three things: the
 * persisted PlayerPrefs strings, the live diamond count on V, and what the UI labels and sprites
 * show. Each test seeds PlayerPrefs before Boot, so the saved state is read in at startup. Skin
 * state is a comma-separated list with one value per skin, where 200 marks the equipped skin, 100
 * an owned one and smaller values progress toward owning. Purchases that fall short open
 * PanelWarningGold instead of spending.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Upgrades, skins, the shop and the warnings.</summary>
public class ShopTests : GameTest
{
    [Fact]
    public void UpgradeTakesThePriceRaisesTheLevelAndTheSpeedsOrWarns()
    {
        // 3000 diamonds covers the first upgrade at 2500 but, once that is paid, not the second
        // upgrade.
        PlayerPrefs.SetInt("DiamondNum", 3000);
        Boot();
        Do("tap SpriteUpGrade");
        Assert.Equal("[38909e]Maxspeed[-][ff8400]+5%[-]", Text("UpGrade1/Label"));
        Assert.Equal("2500", Text("UpGrade1/SpriteBuy/Label"));
        // 3000 - 2500 leaves 500, which is both kept in memory and saved at once; the first
        // upgrade level becomes 10 and its next price 10000.
        Do("tap UpGrade1/SpriteBuy");
        Assert.Equal(500, V.DiamondNum);
        Assert.Equal(500, PlayerPrefs.GetInt("DiamondNum"));
        Assert.Equal("10,5,5", PlayerPrefs.GetString("UpGrade"));
        Assert.Equal("10000", Text("UpGrade1/SpriteBuy/Label"));
        Assert.Equal("500", Text("StartPanel/LabelDiamond"));
        // The bought speed applies immediately, to the diver and to every follower, which run 20
        // above their set speed.
        Assert.Equal(50, Diver.MoveSpeed);
        Assert.All(V.Follower, racer =>
        {
            Follower f = racer.GetComponent<Follower>();
            Assert.Equal(f.MoveSetSpeed + 20, f.MoveSpeed);
        });

        // With only 500 left, this tap changes nothing and raises the gold warning.
        Do("tap UpGrade2/SpriteBuy");
        Assert.Equal(500, V.DiamondNum);
        Assert.True(Shown("PanelWarningGold"));
    }

    [Fact]
    public void OwnedSkinIsEquippedAndReplacesTheDiver()
    {
        // Skin 1 is equipped (200) and skin 5 is owned (100), so tapping Sikn5 only swaps the two
        // markers.
        PlayerPrefs.SetString("gameDateSkin", "200,0,0,0,100,0,0,0");
        Boot();
        Transform oldDiver = V.OBGmanager[0];
        Do("tap SpriteSKin", "tap SpriteSiknShow/Sikn5");
        Assert.Equal("100,0,0,0,200,0,0,0", PlayerPrefs.GetString("gameDateSkin"));
        // Equipping rebuilds the diver: the old transform is replaced, the new one is the only
        // child of OBGmanager[3], and the distance list still holds eight entries, with PlayerFlay
        // pointing at the new object.
        Assert.NotSame(oldDiver, V.OBGmanager[0]);
        Assert.Equal(1, V.OBGmanager[3].childCount);
        Assert.Same(V.OBGmanager[0], V.OBGmanager[3].GetChild(0));
        Assert.Equal(8, GameDate.Instance.intDistance.Count);
        Assert.Contains(GameDate.Instance.intDistance, p => p.Name == "PlayerFlay" && p.Total == V.OBGmanager[0]);
        Assert.True(Shown("Sikn1/SpriteOwm"));
        Assert.True(Shown("Sikn5/SpriteEquip"));

        Transform diver = V.OBGmanager[0];
        // Tapping the already equipped skin must not rebuild the diver.
        Do("tap SpriteSiknShow/Sikn5");
        Assert.Same(diver, V.OBGmanager[0]);
    }

    [Fact]
    public void SkinsUnlockByVideoByShareAndByDiamonds()
    {
        PlayerPrefs.SetInt("DiamondNum", 60000);
        // An idle timestamp 35 minutes old gives an award of 240, which the video doubles to 480,
        // so 60000 becomes 60480.
        PlayerPrefs.SetString("timeGoldVideo", MinutesAgo(35));
        Boot();
        Do("tap SpriteGoldAward/ButtonVideo", "tap SpriteSKin", "tap Sikn2");
        Assert.Equal(60480, PlayerPrefs.GetInt("DiamondNum"));
        // Skin 2 unlocks by watching videos: the first tap counts one of two, and the second owns
        // it.
        Assert.Equal("1/2", Text("Sikn2/SpriteBuy/Label"));
        Do("tap Sikn2");
        Assert.Equal(100, GameDate.Instance.intDateSkin2);
        Assert.True(Shown("Sikn2/SpriteOwm"));

        // Skin 3 unlocks without spending diamonds.
        Do("tap Sikn3");
        Assert.Equal(100, GameDate.Instance.intDateSkin3);
        Assert.Equal(60480, PlayerPrefs.GetInt("DiamondNum"));

        Do("tap Sikn6");
        Assert.Equal(100, GameDate.Instance.intDateSkin6);
        // Skin 6 costs 50000: 60480 - 50000 = 10480.
        Assert.Equal(10480, PlayerPrefs.GetInt("DiamondNum"));
        // Skin 7 costs more than the 10480 left, so it stays at 0 and the warning shows.
        Do("tap Sikn7");
        Assert.Equal(0, GameDate.Instance.intDateSkin7);
        Assert.True(Shown("PanelWarningGold"));
        Assert.Equal("200,100,100,0,0,100,0,0", PlayerPrefs.GetString("gameDateSkin"));
    }

    [Fact]
    public void TenthSeagullFragmentOwnsSkinFour()
    {
        // Skin 4 already has 9 fragments; with seed 4 the seagull gift is a fragment, and the
        // tenth sets it to owned (100).
        PlayerPrefs.SetString("gameDateSkin", "200,0,0,9,0,0,0,0");
        Boot();
        Host.Seed(4);
        Do("tap SpriteSeaMew/SeaMew");
        Assert.True(Shown("SpriteGiftBag/SpriteDebris"));
        Assert.Equal(100, GameDate.Instance.intDateSkin4);
        Assert.Equal("200,0,0,100,0,0,0,0", PlayerPrefs.GetString("gameDateSkin"));
        // Tapping an owned skin equips it, raising it to 200.
        Do("tap SpriteSKin", "tap Sikn4");
        Assert.Equal(200, GameDate.Instance.intDateSkin4);
    }

    [Fact]
    public void ShopAsksTheStoreAndOnlyAStoreAnswerGrants()
    {
        Boot();
        Do("tap SpriteShop");
        Assert.Equal("Ads Remove", Text("ShopGrid1/Label1"));
        Assert.Equal("_0020_按钮1", Sprite("ShopGrid1/SpriteBuy"));
        // Tapping store items only sends a payment request to the store; nothing is granted until
        // PayComplete arrives.
        Do("tap ShopGrid1", "tap ShopGrid4");
        Assert.Contains("log: PayForItem", output.ToString());
        Assert.Equal(0, GameDate.Instance.intShop1);
        Assert.Equal(10, V.DiamondNum);

        // The test1 purchase turns off ads, so the interstitial and banner calls after it print
        // nothing.
        GameBridge.Instance.PayComplete("test1");
        Assert.Equal("_0019_按钮2", Sprite("ShopGrid1/SpriteBuy"));
        Assert.Equal("100,0,0,0", PlayerPrefs.GetString("ShopDate"));
        GameBridge.Instance.OnClickPlayInserAd();
        GameBridge.Instance.OnClickShowBanner();
        Assert.DoesNotContain("play Inser", output.ToString());
        Assert.DoesNotContain("show banner", output.ToString());
        foreach (string item in new[] { "test2", "test3", "test4" })
        {
            GameBridge.Instance.PayComplete(item);
        }
        // The three diamond packs together add 570000 to the starting 10.
        Assert.Equal(570010, PlayerPrefs.GetInt("DiamondNum"));
    }

    [Fact]
    public void GoldWarningClosesOrLeadsToTheShop()
    {
        Boot();
        // A fresh boot has 10 diamonds, too few for skin 5, so the warning opens.
        Do("tap SpriteSKin", "tap Sikn5");
        Assert.Equal("Not Enough", Text("PanelWarningGold/LabelShow"));
        Assert.Equal("sure", Text("PanelWarningGold/SpriteClose/Label"));
        Do("tap PanelWarningGold/SpriteClose");
        Assert.False(Shown("PanelWarningGold"));

        // The warning's buy button closes it, opens the store and hides the skin panel.
        Do("tap Sikn5", "tap PanelWarningGold/SpriteBuy");
        Assert.False(Shown("PanelWarningGold"));
        Assert.True(Shown("SpriteShop/SpriteShopShow"));
        Assert.False(Shown("SpriteSKin/SpriteSiknShow"));
    }

    [Fact]
    public void FailedVideoShowsTheVideoWarning()
    {
        Boot();
        // Code "2" is a failed video; the warning appears only after a frame has passed.
        GameBridge.Instance.VedioComplete("2");
        Do("wait 0.1");
        Assert.Equal("Loading Failed", Text("PanelWarningVideo/LabelShow"));
        Assert.Equal("sure", Text("PanelWarningVideo/LabelShow/Label"));
        Do("tap PanelWarningVideo/SpriteClose");
        Assert.False(Shown("PanelWarningVideo"));
    }

    [Fact]
    public void FunctionBadgeStaysWhileAnyUpgradeIsAffordable()
    {
        // At 5000 diamonds at least one of these upgrade levels is still affordable, so the
        // function badge is shown.
        PlayerPrefs.SetString("UpGrade", "10,5,5");
        PlayerPrefs.SetInt("DiamondNum", 5000);
        Boot();
        Do("wait 0.1");
        Assert.True(Shown("SpriteFunction/Sprite"));
    }
}
