/*
 * Boots the game and taps through the start screen to check how it behaves. It covers saved
 * records, the idle gold award, the cooldown timers, the function panel animation, audio muting,
 * the seagull gift, quitting, frame-rate sampling and the messages for taps that miss. Each Boot
 * restarts the scene but keeps PlayerPrefs, so a second Boot inside a test shows what survives a
 * restart. Timing depends on the "wait" commands that advance the host clock, and random rewards
 * are fixed with Host.Seed.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The boot and the start screen, driven as example/ drives them.</summary>
public class StartScreenTests : GameTest
{
    [Fact]
    public void BootLoadsTheStartScreenWithFirstRunThenSavedRecords()
    {
        // Empty prefs are a first run: English is chosen, the records read 0, and 10 diamonds are
        // given.
        Boot();
        Assert.Same(GameBridge.Instance.LanguageENEN, GameBridge.Instance.language);
        Assert.Equal(new[] { "0", "0", "10" }, new[] { Text("StartPanel/LabelDistance"), Text("StartPanel/LabelScore"), Text("StartPanel/LabelDiamond") });
        Transform playerRoot = V.OBGmanager[3];
        Assert.Equal(1, playerRoot.childCount);
        Assert.Same(playerRoot.GetChild(0), V.OBGmanager[0]);
        Assert.NotNull(V.OBGmanager[0].GetComponent<PlayerFlay>());

        PlayerPrefs.SetInt("DistanceNum", 1234);
        PlayerPrefs.SetInt("ScoreNum", 56);
        PlayerPrefs.SetInt("DiamondNum", 78);
        // The second Boot reads the saved records rather than the first-run defaults.
        Boot();
        Assert.Equal(new[] { "1234", "56", "78" }, new[] { Text("StartPanel/LabelDistance"), Text("StartPanel/LabelScore"), Text("StartPanel/LabelDiamond") });
    }

    [Fact]
    public void IdleGoldAwardIsPaidOnCloseAndShowsOnlyWithAnOldTimestamp()
    {
        // The award grows with idle time, and 35 minutes gives 240.
        PlayerPrefs.SetString("timeGoldVideo", MinutesAgo(35));
        Boot();
        Assert.True(Shown("SpriteGoldAward"));
        Assert.Equal("240", Text("SpriteGold/LabelGlod"));
        // Closing still pays the plain award: 10 + 240 = 250, saved at once.
        Do("tap SpriteGoldAward/ButtonClose");
        Assert.Equal(250, V.DiamondNum);
        Assert.Equal(250, PlayerPrefs.GetInt("DiamondNum"));
        Assert.False(Shown("SpriteGoldAward"));

        // Without a timestamp no award is offered.
        PlayerPrefs.DeleteKey("timeGoldVideo");
        Boot();
        Assert.False(Shown("SpriteGoldAward"));
    }

    [Fact]
    public void IdleGoldVideoIsRewardedOnTheFirstTap()
    {
        PlayerPrefs.SetString("timeGoldVideo", MinutesAgo(35));
        Boot();
        // The video pays double: 10 + 480 = 490, shown after the one-second wait.
        Do("tap SpriteGoldAward/ButtonVideo", "wait 1");
        Assert.Equal("490", Text("StartPanel/LabelDiamond"));
        Assert.False(Shown("SpriteGoldAward"));
    }

    [Fact]
    public void VideoAndGiftCooldownsCountDownAndResumeAfterARestart()
    {
        Boot();
        Assert.Equal("4:00:00", Text("SpriteVideo/Label"));
        Assert.True(Shown("SpritePrize/SpriteShow"));
        // Tapping starts both the four-hour video timer and the four-hour gift timer; the gift
        // marker goes away once it is claimed.
        Do("tap SpriteVideo", "tap SpritePrize", "wait 2");
        Assert.Equal("3:59:56", Text("SpriteVideo/Label"));
        Assert.Equal("3:59:56", Text("SpritePrize/Label"));
        Assert.False(Shown("SpritePrize/SpriteShow"));
        // A tap while the timer is counting does not restart it.
        Do("tap SpriteVideo");
        Assert.Equal("3:59:56", Text("SpriteVideo/Label"));

        // The countdowns are stored, so after a restart they carry on instead of resetting to
        // 4:00:00.
        Boot();
        Do("wait 1");
        Assert.StartsWith("3:59:", Text("SpriteVideo/Label"));
        Assert.StartsWith("3:59:", Text("SpritePrize/Label"));
        Assert.False(Shown("SpritePrize/SpriteShow"));
    }

    [Fact]
    public void FunctionPanelOpensTurnsTheDiverSwapsTabsAndCloses()
    {
        Boot();
        Transform startCamera = V.OBGmanager[1].Find("Main Camera");
        // The panel opens only after the half-second startup wait; the camera moves forward and
        // the diver's qsy01 turns to face it.
        Do("wait 0.5", "tap SpriteFunction", "wait 1.5");
        Assert.True(Shown("SpriteFunction/SpriteBG"));
        Assert.False(Shown("ButtonStart"));
        Assert.True(startCamera.localPosition.z >= -4.5f);
        Assert.Equal(0, Quaternion.Angle(Quaternion.identity, V.OBGmanager[0].Find("qsy01").rotation), 1);

        Do("tap SpriteUpGrade");
        Assert.Equal("页签-工具-大", Sprite("StartPanel/SpriteUpGrade"));
        Assert.Equal("页签-设置-小", Sprite("StartPanel/SpriteMusic"));

        // The start button comes back only after both 0.3-second waits, 0.6 seconds in all; the
        // camera then returns to z -10 and the diver turns back 180 degrees.
        Do("tap SpriteBG/ButtonClose", "wait 0.3");
        Assert.False(Shown("ButtonStart"));
        Do("wait 0.3");
        Assert.True(Shown("ButtonStart"));
        Do("wait 1");
        Assert.Equal(-10, startCamera.localPosition.z, 0.2f);
        Assert.Equal(180, Quaternion.Angle(Quaternion.identity, V.OBGmanager[0].Find("qsy01").rotation), 1);

        // With 3000 diamonds an upgrade is affordable, so Boot opens the panel by itself, with its
        // badge on.
        PlayerPrefs.SetInt("DiamondNum", 3000);
        Boot();
        Assert.True(Shown("SpriteFunction/SpriteBG"));
        Assert.True(Shown("SpriteFunction/Sprite"));
        Assert.False(Shown("ButtonStart"));
    }

    [Fact]
    public void MusicAndSoundMuteSwapSpritesAndApplyAtTheNextStart()
    {
        Boot();
        // Muting sets the audio sources, swaps the sprites and saves 1 for each flag.
        Do("tap ButtonMusic", "tap ButtonSound");
        Assert.True(V.OBGmanager[5].GetComponent<AudioSource>().mute);
        Assert.True(V.OBGmanager[3].GetComponent<AudioSource>().mute);
        Assert.True(V.OBGmanager[5].Find("SpriteSeaMew").GetComponent<AudioSource>().mute);
        Assert.Equal("_0011_音量关", Sprite("SpritMusic"));
        Assert.Equal("_0009_声音关", Sprite("SpritSound"));
        Assert.Equal(1, PlayerPrefs.GetInt("IsMusic"));
        Assert.Equal(1, PlayerPrefs.GetInt("IsSound"));

        // The saved flags are applied again at the next start; unmuting music saves 0.
        Boot();
        Assert.True(V.OBGmanager[5].GetComponent<AudioSource>().mute);
        Assert.True(V.OBGmanager[3].GetComponent<AudioSource>().mute);
        Assert.Equal("_0011_音量关", Sprite("SpritMusic"));
        Do("tap ButtonMusic");
        Assert.False(V.OBGmanager[5].GetComponent<AudioSource>().mute);
        Assert.Equal("_0012_音量开", Sprite("SpritMusic"));
        Assert.Equal(0, PlayerPrefs.GetInt("IsMusic"));
    }

    [Fact]
    public void SeagullGiftPaysDiamondsSavesThemLaterAndWaitsBeforeTheNext()
    {
        Boot();
        Assert.True(Shown("SeaMew/Package"));
        // Seed 1 makes the gift 2000 diamonds: 10 + 2000 = 2010.
        Host.Seed(1);
        Do("tap SpriteSeaMew/SeaMew");
        Assert.Equal("+2000", Text("SpriteGiftBag/SpriteGold/Label"));
        Assert.True(Shown("SpriteGiftBag/SpriteGold"));
        Assert.Equal(2010, V.DiamondNum);
        // The gift is added in memory at once but saved only after about 2.3 seconds, and the bag
        // hides by 2.5.
        Assert.False(PlayerPrefs.HasKey("DiamondNum"));
        Do("wait 2.3");
        Assert.Equal(2010, PlayerPrefs.GetInt("DiamondNum"));
        Do("wait 0.2");
        Assert.False(Shown("SpriteGiftBag"));

        // A second tap during the wait before the next gift pays nothing.
        Do("tap SpriteSeaMew/SeaMew", "wait 3");
        Assert.Equal(2010, V.DiamondNum);
        Assert.False(Shown("SpriteGiftBag"));
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        Boot();
        // Execute returns false to stop the command loop, and the host records the quit request.
        Assert.False(Game.Execute("tap ButtonQuit", output));
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void FrameRateWatchCutsTheScreenAndSamplesEveryHalfSecond()
    {
        Boot();
        // The screen is set to 720 by 1280.
        Assert.Equal(new[] { 720, 1280 }, new[] { Screen.width, Screen.height });
        Do("wait 1.1");
        FPSUpChoice watch = Host.Objects.Single(go => go.name == "GameManager").GetComponent<FPSUpChoice>();
        // fpsArray is private, so it is read by reflection; after 1.1 seconds only two half-second
        // samples, both near 60, have been taken, and the third slot is still 0.
        var samples = (float[])typeof(FPSUpChoice).GetField("fpsArray", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(watch);
        Assert.Equal(60, samples[0], 1);
        Assert.Equal(60, samples[1], 1);
        Assert.Equal(0, samples[2]);
    }

    [Fact]
    public void TapOnAHiddenOrUnknownObjectSaysSoAndChangesNothing()
    {
        Boot();
        // A tap matches objects by name suffix, and a hidden, missing or ambiguous match only
        // prints a message.
        Do("tap SpriteGiftBag", "tap NoSuchThing", "tap Label");
        Assert.Contains("no active object ends with SpriteGiftBag", output.ToString());
        Assert.Contains("no active object ends with NoSuchThing", output.ToString());
        Assert.Contains("several objects end with Label", output.ToString());
        Assert.False(Shown("SpriteGiftBag"));
    }
}
