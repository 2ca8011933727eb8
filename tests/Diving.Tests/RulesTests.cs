/*
 * Checks GameDate and TitleData.RandomNum on the fresh prefs file that GameTest sets up for each
 * test. GameDate's skin, shop and upgrade lists are loaded from comma-separated PlayerPrefs
 * strings, or from defaults when no string is saved. Its setters write the lists back in that same
 * form, and a new GameDate reads them again. The last test checks that RandomNum draws numbers
 * within range and without repeats.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The saved-data and draw rules that need no scene.</summary>
public class RulesTests : GameTest
{
    static GameDate NewGameDate()
    {
        return new GameObject("GameData").AddComponent<GameDate>();
    }

    static int[] Skins(GameDate d)
    {
        return new[] { d.intDateSkin1, d.intDateSkin2, d.intDateSkin3, d.intDateSkin4, d.intDateSkin5, d.intDateSkin6, d.intDateSkin7, d.intDateSkin8 };
    }

    [Fact]
    public void GetDateFallsBackWithoutSavedValues()
    {
        GameDate date = NewGameDate();
        Assert.Equal(new[] { 200, 0, 0, 0, 0, 0, 0, 0 }, Skins(date));
        Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { date.intShop1, date.intShop2, date.intShop3, date.intShop4 });
        Assert.Equal(new[] { 5, 5, 5 }, new[] { date.UpSpeed, date.UpSpeedUp, date.UpScore });
    }

    [Fact]
    public void GetDateReadsTheSavedValues()
    {
        PlayerPrefs.SetString("gameDateSkin", "100,200,0,3,0,0,0,100");
        PlayerPrefs.SetString("ShopDate", "100,0,1,0");
        PlayerPrefs.SetString("UpGrade", "10,15,20");
        GameDate date = NewGameDate();
        Assert.Equal(new[] { 100, 200, 0, 3, 0, 0, 0, 100 }, Skins(date));
        Assert.Equal(new[] { 100, 0, 1, 0 }, new[] { date.intShop1, date.intShop2, date.intShop3, date.intShop4 });
        Assert.Equal(new[] { 10, 15, 20 }, new[] { date.UpSpeed, date.UpSpeedUp, date.UpScore });
    }

    [Fact]
    public void SettersWriteTheValuesBackInTheFormGetDateReads()
    {
        GameDate date = NewGameDate();
        date.intDateSkin4 = 7;
        date.SetSkinDate();
        date.intShop1 = 100;
        date.SetShopDateEvent();
        date.UpSpeed = 10;
        date.UpGradeDateEvent();
        // The strings keep the list order, so each changed field shows in its own place: skin 4
        // set to 7 becomes the fourth entry.
        Assert.Equal("200,0,0,7,0,0,0,0", PlayerPrefs.GetString("gameDateSkin"));
        Assert.Equal("100,0,0,0", PlayerPrefs.GetString("ShopDate"));
        Assert.Equal("10,5,5", PlayerPrefs.GetString("UpGrade"));
        // A new component reads the prefs again, so a match shows the written strings load back
        // the same.
        GameDate again = NewGameDate();
        Assert.Equal(7, again.intDateSkin4);
        Assert.Equal(100, again.intShop1);
        Assert.Equal(10, again.UpSpeed);
    }

    [Fact]
    public void RandomNumDrawsDistinctValuesWithinTheCount()
    {
        // Asking for 10 numbers must return each of 0 to 9 exactly once, a full shuffle.
        var all = TitleData.RandomNum(10, 9);
        Assert.Equal(Enumerable.Range(0, 10), all.OrderBy(n => n));
        // A smaller count must still give that many different numbers, each within 0 to 9.
        var some = TitleData.RandomNum(3, 9);
        Assert.Equal(3, some.Distinct().Count());
        Assert.All(some, n => Assert.InRange(n, 0, 9));
    }
}
