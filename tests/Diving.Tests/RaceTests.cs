/*
 * Plays whole races headlessly and checks the HUD, the world, the rival racers and the results
 * screen. Each test boots or starts a race with a fixed seed, so frames and spawns repeat exactly.
 * It then advances time with Do commands or single Host.Step calls, and reads objects back through
 * the OBGmanager slots that Scenes.BuildGame fills: 0 player, 7 HUD, 9 game camera, 10 ground, 12
 * mask. PlayerPrefs values such as "UpGrade" are set before StartRace so the race loads them.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;

/// <summary>The race and the results screen. Seed 34 ends on health, seed 8 on a reef early on.</summary>
public class RaceTests : GameTest
{
    /// <summary>
    /// Slot 7 is the PanelGame panel.
    /// </summary>
    static PanelGame Hud
    {
        get { return V.OBGmanager[7].GetComponent<PanelGame>(); }
    }

    /// <summary>
    /// Reads whatever slot 0 holds at the moment of the call, so nothing is cached between steps.
    /// </summary>
    static PlayerHealth Health
    {
        get { return V.OBGmanager[0].GetComponent<PlayerHealth>(); }
    }

    [Fact]
    public void DiveStartShowsTheHudPlaysTheDiveAndGoesLive()
    {
        Boot();
        Do("wait 0.5", "tap ButtonStart");
        Assert.True(Shown("UI Root/PanelGame"));
        Assert.False(Shown("UI Root/StartPanel"));
        // The mask shows by 2.05 s after the tap. By 2.3 s the scenes have swapped, the diver's
        // camera is on and the diver sits at (0,90). The mask's alpha is already below 0.9 on its
        // way from 1 to 0, and by 3.3 s the mask is gone.
        Do("wait 2.05");
        Assert.True(Shown("UI Root/PanelMask"));
        Assert.False(Diver.isDead);
        Do("wait 0.25");
        Assert.True(Shown("GameScene/Main Camera"));
        Assert.True(V.OBGmanager[0].Find("Camera").gameObject.activeSelf);
        Assert.False(Shown("StartScene"));
        Assert.True(Diver.isDead);
        Assert.Equal(0, V.OBGmanager[0].position.x);
        Assert.Equal(90, V.OBGmanager[0].position.y);
        Assert.InRange(V.OBGmanager[12].Find("SpriteMask").GetComponent<TweenAlpha>().value, 0f, 0.9f);
        Do("wait 1");
        Assert.False(Shown("UI Root/PanelMask"));
    }

    [Fact]
    public void DiverFliesAlongZAndADragTiltsItWithinThirtyDegrees()
    {
        StartRace();
        Transform diver = V.OBGmanager[0];
        float z = diver.position.z;
        Do("wait 1");
        // One second of flight adds 40 to z, within one decimal, and x stays 0.
        Assert.Equal(z + 40, diver.position.z, 1);
        Assert.Equal(0, diver.position.x);
        // A drag of 400 right and 80 down tilts the diver to (10,30,-30) and shifts its camera to
        // local (-1, 3⅓). The game camera follows at x offset 0 and 5 to 6 units behind.
        Do("drag 400 -80");
        Assert.Equal(0, Quaternion.Angle(Quaternion.Euler(10, 30, -30), diver.rotation), 1);
        Assert.Equal(-1, diver.Find("Camera").localPosition.x, 2);
        Assert.Equal(3 + 1 / 3f, diver.Find("Camera").localPosition.y, 2);
        Assert.Equal(0, (V.OBGmanager[9].position - (diver.position + new Vector3(0, 3.3f, -5))).x, 2);
        Assert.InRange(V.OBGmanager[9].position.z, diver.position.z - 6, diver.position.z - 5);
    }

    [Fact]
    public void WorldIsBuiltAheadAndRemovedBehind()
    {
        StartRace();
        Do("wait 10");
        Transform diver = V.OBGmanager[0];
        List<Transform> ground = Enumerable.Range(0, V.OBGmanager[10].childCount).Select(V.OBGmanager[10].GetChild).ToList();
        List<Transform> tiles = ground.Where(t => t.GetComponent<CreatePosition>() != null).ToList();
        // After 10 s, tiles must reach more than 250 ahead and none may lie more than 120 behind.
        // Tiles come in pairs at x = -125 and 125 for each z, and each tile holds three children
        // named Cube.
        Assert.All(tiles, t => Assert.True(t.position.z > diver.position.z - 120));
        Assert.Contains(tiles, t => t.position.z > diver.position.z + 250);
        Assert.All(tiles.GroupBy(t => t.position.z), row => Assert.Equal(new[] { -125f, 125f }, row.Select(t => t.position.x).OrderBy(x => x)));
        Assert.All(tiles, t => Assert.Equal(3, Enumerable.Range(0, t.childCount).Count(i => t.GetChild(i).name == "Cube")));
        List<Transform> walls = ground.Where(t => t.GetComponent<Border>() != null).ToList();
        // Walls stand at x = ±210 and reach more than 400 ahead.
        Assert.All(walls, w => Assert.Equal(210, System.Math.Abs(w.position.x)));
        Assert.Contains(walls, w => w.position.z > diver.position.z + 400);
        Assert.All(walls, w => Assert.True(w.position.z > diver.position.z - 125));
        Transform surface = ground.Single(t => t.name == "Surface(Clone)");
        Assert.True(surface.gameObject.activeSelf);
        Assert.InRange(surface.position.z, diver.position.z + 29, diver.position.z + 30);

        // Positions are snapshotted as pairs so that, 0.5 s later, each object can be checked to
        // have moved. No active FishBig may be behind the diver.
        var fish = Host.Objects.Where(o => o.activeInHierarchy).Where(o => o.GetComponent<FishBig>() != null || o.GetComponent<FishJelly>() != null || o.GetComponent<AddSpeed>() != null)
            .Select(o => (o.transform, o.transform.position)).ToList();
        Assert.Contains(fish, f => f.transform.GetComponent<FishBig>() != null);
        Do("wait 0.5");
        Assert.All(fish, f => Assert.NotEqual(f.position, f.transform.position));
        Assert.All(Host.Objects.Where(o => o.activeInHierarchy && o.GetComponent<FishBig>() != null), f => Assert.True(f.transform.position.z >= diver.position.z));
    }

    [Fact]
    public void BigFishTurnsToAClearSideOfARockAhead()
    {
        StartRace(1);
        // The rock is 100 to the right and 80 ahead. The big fish starts 9 right of the rock's
        // line, 20 units short of it, and must turn about 20° of yaw, ±1, within 0.5 s.
        Vector3 ahead = V.OBGmanager[0].position + new Vector3(100, 0, 60);
        GameObject rock = new GameObject("Rock");
        rock.layer = Scenes.Obstacle;
        rock.AddComponent<BoxCollider>().size = new Vector3(20, 100, 20);
        rock.transform.position = ahead + new Vector3(0, 0, 20);
        Transform fish = Object.Instantiate(V.TFish[25].gameObject).transform;
        fish.SetParent(new GameObject("2").transform);
        fish.position = ahead + new Vector3(9, 0, 0);
        Do("wait 0.5");
        Assert.InRange(Quaternion.Angle(Quaternion.Euler(0, 20, 0), fish.rotation), 9, 11);
    }

    /// <summary>Steps until the HUD score changes, at most the given seconds.</summary>
    static void UntilPickup(float seconds)
    {
        // Assumes 60 frames a second: seconds 5 allows at most 300 steps. It stops on the first
        // score change and does not fail on timeout; the asserts that follow catch that.
        int score = Hud.ScoreNum;
        for (int i = 0; i < seconds * 60 && Hud.ScoreNum == score; i++)
        {
            Host.Step();
        }
    }

    [Fact]
    public void BoostPickupsRaiseSpeedScoreDiamondsAndHealth()
    {
        StartRace(1);
        UntilPickup(5);
        // The first pickup gives score 10, a gold popup of 100, health 199 to 200, the FengXian
        // effect and camera state 3. After 1.2 s the diver is at full boosted speed, and 3 s later
        // the boost has ended.
        Assert.Equal(10, Hud.ScoreNum);
        Assert.Equal(100, Hud.DiamondNum);
        Assert.InRange(Health.Playerhealth, 199, 200);
        Assert.True(V.OBGmanager[9].Find("FengXian").gameObject.activeSelf);
        Assert.Equal(3, V.OBGmanager[9].GetComponent<CameraFllow>().IntNum);
        Assert.Contains(Enumerable.Range(0, V.OBGmanager[7].childCount).Select(V.OBGmanager[7].GetChild),
            t => t.name == "Gold(Clone)" && t.Find("Label").GetComponent<UILabel>().text == "100");
        Do("wait 1.2");
        Assert.Equal(Diver.MoveSpeedUp, Diver.MoveSpeed, 0);
        Do("wait 3");
        Assert.False(V.OBGmanager[9].Find("FengXian").gameObject.activeSelf);
        Assert.Equal(4, V.OBGmanager[9].GetComponent<CameraFllow>().IntNum);
        Assert.True(Diver.MoveSpeed < Diver.MoveSpeedUp);

        UntilPickup(20);
        // The third pickup raises the score by 20 instead of 10.
        Assert.Equal(20, Hud.ScoreNum);
        Assert.InRange(Health.Playerhealth, 150, 151);
        UntilPickup(5);
        Assert.Equal(40, Hud.ScoreNum);
        Assert.InRange(Health.Playerhealth, 242, 243);
    }

    [Fact]
    public void HealthRunsOutAndEndsTheRace()
    {
        // Set before StartRace so the race loads it.
        PlayerPrefs.SetString("UpGrade", "5,5,10");
        StartRace(34);
        int health = Health.Playerhealth;
        Do("wait 1");
        // Health drains about 5 per second.
        Assert.InRange(Health.Playerhealth, health - 6, health - 4);
        int earned = 0;
        // Records the HUD diamonds before each step, so earned holds the value from just before
        // the step that ended the race.
        while (Diver.isDead)
        {
            earned = Hud.DiamondNum;
            Host.Step();
        }
        Assert.True(Health.Playerhealth <= 0);
        Assert.Equal(1, V.OBGmanager[9].GetComponent<ImageEffect_GaussianBlur>().BlurSize);
        Assert.True(Shown("PanelGameOver/SpriteList"));
        Assert.False(Shown("UI Root/PanelGame"));
        Assert.True(V.OBGmanager[0].Find("qsy01RagDoll").gameObject.activeSelf);
        Assert.False(V.OBGmanager[0].Find("qsy01").gameObject.activeSelf);
        int z = (int)V.OBGmanager[0].position.z;
        Assert.Equal(z, V.DistanceNum);
        Assert.Equal(z, PlayerPrefs.GetInt("DistanceNum"));

        int row = GameDate.Instance.intDistance.FindIndex(p => p.Name == "PlayerFlay");
        int coins = int.Parse(Text("Rank" + (row + 1) + "/LabelGold"));
        // The payout has integer rounding. For example, earned 250 gives 250*110/100 = 275 coins
        // in the row. Finishing second multiplies that by 3, giving 825 on the HUD. First, second
        // and third place multiply by 5, 3 and 2, and the rest by 1.
        int times = row == 0 ? 5 : row == 1 ? 3 : row == 2 ? 2 : 1;
        Assert.Equal(earned * 110 / 100, coins);
        Assert.Equal(coins * times, Hud.DiamondNum);
        Do("tap SpriteList");
        Assert.Equal(Hud.DiamondNum.ToString(), Text("SpriteFinished/LabelScore"));
        // Saved diamonds end up 10 above the HUD total.
        Assert.Equal(10 + Hud.DiamondNum, PlayerPrefs.GetInt("DiamondNum"));
        int[] racerCoins = { V.DiamondNum1, V.DiamondNum2, V.DiamondNum3, V.DiamondNum4, V.DiamondNum5, V.DiamondNum6, V.DiamondNum7 };
        for (int i = 0; i < 7; i++)
        {
            // Any racer at z 1500 or beyond must hold at least 950, the one-step bonus in the
            // theory below.
            Assert.True(racerCoins[i] >= (V.Follower[i].position.z >= 1500 ? 950 : 0));
        }
    }

    [Fact]
    public void FishNearbyPayTwentyTimesTheStreakEachSecond()
    {
        StartRace(1);
        GameObject fish = Object.Instantiate(V.TFish[0].gameObject);
        // Parented to slot 0 five units ahead, so the fish rides along with the diver.
        fish.transform.SetParent(V.OBGmanager[0]);
        fish.transform.localPosition = new Vector3(0, 0, 5);
        var paid = new List<int>();
        for (int i = 0; i < 150; i++)
        {
            int before = Hud.DiamondNum;
            Host.Step();
            if (Hud.DiamondNum != before)
            {
                paid.Add(Hud.DiamondNum - before);
            }
        }
        // The 100 payments, which are pickups, are dropped. What remains must be exactly 20 and
        // then 40, showing the streak growing over 150 frames.
        Assert.Equal(new[] { 20, 40 }, paid.Where(n => n != 100));
    }

    [Fact]
    public void MilestonesEvery1500PayAndFillTheBar()
    {
        StartRace(7);
        while (Diver.DNum < 1 && Diver.isDead)
        {
            Host.Step();
        }
        Assert.Equal("1", Text("LabelDistanceNum0"));
        Assert.Equal("2", Text("LabelDistanceNum1"));
        int diamonds = 0;
        while (Diver.DNum < 2 && Diver.isDead)
        {
            diamonds = Hud.DiamondNum;
            Host.Step();
        }
        // The second milestone pays exactly 666. One step later, the rank bar shows how far z is
        // into the next 1500: for example, z 3750 gives (3750-3000)/1500 = 0.5.
        Assert.Equal(666, Hud.DiamondNum - diamonds);
        Assert.Equal("2", Text("LabelDistanceNum0"));
        Host.Step();
        Assert.Equal((V.OBGmanager[0].position.z - 3000) / 1500, Hud.floatControlRank, 2);
        Assert.Equal(Hud.floatControlRank, Find("ControlRank").GetComponent<UISlider>().value, 2);
    }

    [Fact]
    public void RacersRaceRankCrashRespawnScoreAndSwerve()
    {
        StartRace(1);
        Do("wait 5");
        Transform diver = V.OBGmanager[0];
        Assert.All(V.Follower, racer => Assert.True(racer.position.z > 150));
        List<PlayerList> ranking = GameDate.Instance.intDistance;
        Assert.Equal(8, ranking.Count);
        Assert.Equal(ranking.Select(p => p.Total.position.z).OrderByDescending(z => z), ranking.Select(p => p.Total.position.z));
        Assert.Equal(ranking.FindIndex(p => p.Name == "PlayerFlay") + 1, Hud.RankNum);

        // A racer 150 behind is pulled back to within 20 to 22 behind in one step.
        V.Follower[0].position = diver.position - new Vector3(0, 0, 150);
        Host.Step();
        Assert.InRange(V.Follower[0].position.z, diver.position.z - 22, diver.position.z - 20);

        Transform tile = Host.Objects.First(o => o.activeInHierarchy && o.GetComponent<CreatePosition>() != null).transform;
        Follower crashing = V.Follower[3].GetComponent<Follower>();
        // Placing the racer 10 below a tile puts it inside the tile's box. It stops, shows its
        // crash model, and 1.5 s later reappears 40 ahead of the diver and 60 to one side.
        crashing.transform.position = tile.position + new Vector3(0, -10, 0);
        Host.Step();
        Assert.Equal(0, crashing.MoveSpeed);
        Assert.True(crashing.transform.Find("qsy02").gameObject.activeSelf);
        Do("wait 1.5");
        Assert.True(crashing.transform.Find("qsy01").gameObject.activeSelf);
        Assert.Equal(diver.position.z + 40, crashing.transform.position.z, 1);
        Assert.Equal(60, System.Math.Abs(crashing.transform.position.x - diver.position.x), 1);

        Transform prop = Host.Objects.First(o => o.activeInHierarchy && o.name == "Cube").transform;
        int coins = V.DiamondNum2;
        V.Follower[1].position = prop.position;
        Host.Step();
        // A Cube pickup gives racer 2 140 coins and a speed-up; another pickup after 10.5 s speeds
        // it up again.
        Assert.Equal(coins + 140, V.DiamondNum2);
        Assert.True(V.Follower[1].GetComponent<Follower>().isSpeedUp);
        Do("wait 10.5");
        V.Follower[1].position = Host.Objects.First(o => o.activeInHierarchy && o.name == "Cube").transform.position;
        Do("wait 1.5");
        Assert.True(V.Follower[1].GetComponent<Follower>().isSpeedUp);

        Transform wall = Host.Objects.First(o => o.activeInHierarchy && o.GetComponent<Border>() != null && o.transform.position.x > 0).transform;
        Transform swerving = V.Follower[4];
        // At x 190, facing +x, the racer is 20 short of the right wall at 210 and must turn by
        // more than 3° in one frame.
        swerving.position = new Vector3(190, 138, wall.position.z);
        swerving.rotation = Quaternion.Euler(0, 90, 0);
        Host.Step();
        Assert.True(Quaternion.Angle(Quaternion.Euler(0, 90, 0), swerving.rotation) > 3);
    }

    [Fact]
    public void HudShowsDistanceRankHealthAndHidesBarsWhenNotRacing()
    {
        Boot(1);
        Do("wait 0.5", "tap ButtonStart", "wait 1");
        Assert.False(Find("ControlHealth").activeSelf);
        Assert.False(Find("ControlRank").activeSelf);
        Assert.False(Find("PanelGame/Tips").activeSelf);
        Do("wait 5");
        float z = V.OBGmanager[0].position.z;
        Assert.InRange(int.Parse(Text("PanelGame/LabelDistance")), z - 2, z);
        string[] places = { "1st", "2nd", "3rd", "4th", "5th", "6th", "7th", "8th" };
        Assert.Equal(places[Hud.RankNum - 1], Text("LabelRank"));
        // A full health bar stands for 200 health. Setting health to 40 turns the bar red and
        // shows the tips.
        Assert.InRange(Find("ControlHealth").GetComponent<UISlider>().value * 200, Health.Playerhealth, Health.Playerhealth + 1);
        Assert.Equal("HealthGreen", Sprite("ControlHealth/Foreground"));
        Health.Playerhealth = 40;
        Host.Step();
        Assert.Equal("HealthRed", Sprite("ControlHealth/Foreground"));
        Assert.True(Find("PanelGame/Tips").activeSelf);
    }

    [Fact]
    public void CrashOnTheGroundEndsTheRaceAndOpensTheResultsLater()
    {
        PlayerPrefs.SetString("UpGrade", "5,5,10");
        StartRace(8);
        // Seed 8 ends the race by a crash with health left: no ragdoll-free end, camera state 2,
        // and the distance saved at once. The results appear between 2.9 and 3.1 s later.
        RaceUntilOver(10);
        Assert.False(Diver.isDead);
        Assert.True(Health.Playerhealth > 0);
        Assert.True(V.OBGmanager[0].Find("qsy01RagDoll").gameObject.activeSelf);
        Assert.False(Shown("UI Root/PanelGame"));
        Assert.Equal(2, V.OBGmanager[9].GetComponent<CameraFllow>().IntNum);
        Assert.Equal((int)V.OBGmanager[0].position.z, PlayerPrefs.GetInt("DistanceNum"));
        Do("wait 2.9");
        Assert.False(Shown("UI Root/PanelGameOver"));
        Do("wait 0.2");
        Assert.True(Shown("PanelGameOver/SpriteList"));
        Do("tap SpriteList");
        Assert.Equal(Hud.DiamondNum.ToString(), Text("SpriteFinished/LabelScore"));
        Assert.Equal(10 + Hud.DiamondNum, PlayerPrefs.GetInt("DiamondNum"));
    }

    [Fact]
    public void ResultsListTheRacersSaveOnTapAndGoHome()
    {
        StartRace(1);
        // With AdvertisingNum at 3, the end of the race logs hiding the banner and playing an
        // interstitial.
        TimeDate.Instance.AdvertisingNum = 3;
        RaceUntilOver();
        Do("wait 3.1");
        Assert.Contains("log: hide bannaer", output.ToString());
        Assert.Contains("log: play Inser", output.ToString());
        Assert.Equal("RACE" + Diver.DNum, Text("SpriteList/LabelDistance"));
        string[] names = Enumerable.Range(1, 8).Select(i => Text("Rank" + i + "/LabelName")).ToArray();
        // Sorted ordinally, so "YOU" comes after the mixed-case names.
        Assert.Equal(new[] { "Jerone", "Jotei", "Misaki", "MoMaek", "Pablo", "Tores", "Vajra", "YOU" }, names.OrderBy(n => n, System.StringComparer.Ordinal));
        int coins = Hud.DiamondNum;
        Assert.True(coins > 0);

        Do("tap SpriteList");
        Assert.True(Shown("SpriteFinished/LabelScore"));
        Assert.Equal(coins.ToString(), Text("SpriteFinished/LabelScore"));
        Assert.Equal(10 + coins, PlayerPrefs.GetInt("DiamondNum"));
        Do("tap ButtonHomeScreen", "wait 0.5");
        Assert.Equal((10 + coins).ToString(), Text("StartPanel/LabelDiamond"));
        Assert.True(Shown("ButtonStart"));
    }

    [Fact]
    public void ResultsShareAndScoreVideoThenRestart()
    {
        StartRace(1);
        RaceUntilOver();
        Do("wait 3.1", "tap SpriteList");
        int coins = Hud.DiamondNum;
        Do("tap ButtonShare");
        Assert.Contains("log: FBShare", output.ToString());
        // One share leaves shareNum at 2. Watching the video then doubles the race's coins on top
        // of the 10 base.
        Assert.Equal(2, GameDate.Instance.shareNum);
        Do("tap ButtonWatchVideo", "wait 0.5");
        Assert.Equal((10 + 2 * coins).ToString(), Text("StartPanel/LabelDiamond"));

        StartRace(8);
        RaceUntilOver(10);
        Do("wait 3.1", "tap SpriteList", "tap ButtonReStart", "wait 0.5");
        // Restarting leaves two GameManager objects in the scene.
        Assert.Equal(2, Host.Objects.Count(o => o.name == "GameManager"));
        Assert.True(Shown("ButtonStart"));
        Assert.Equal(PlayerPrefs.GetInt("DistanceNum").ToString(), Text("StartPanel/LabelDistance"));
    }

    [Fact]
    public void DepthOfFieldIsOnAndWrittenEachFrame()
    {
        StartRace();
        DepthOfFieldModel depth = V.OBGmanager[9].GetComponent<PostProcessingBehaviour>().profile.depthOfField;
        Assert.True(depth.enabled);
        // These are the depth-of-field settings at race start. Setting focusDistanceFloat to 50
        // must reach the profile within one frame.
        Assert.Equal(140, depth.settings.focusDistance);
        Assert.Equal(3, depth.settings.aperture);
        Assert.Equal(200, depth.settings.focalLength);
        Assert.Equal(DepthOfFieldModel.KernelSize.Medium, depth.settings.kernelSize);
        V.OBGmanager[9].GetComponent<DepthOfFieldTest>().focusDistanceFloat = 50;
        Host.Step();
        Assert.Equal(50, depth.settings.focusDistance);
    }

    [Theory]
    [InlineData(1600, 950)]
    [InlineData(3000, 1900)]
    [InlineData(4600, 3800)]
    public void RacerDistanceBonusCountsEachStepOf1500(float z, int bonus)
    {
        // Calls AddScore directly, without stepping a frame. The three rows are 1, 2 and 3 whole
        // steps of 1500, paying 950, 1900 and 3800.
        Boot();
        V.Follower[0].position = new Vector3(0, 0, z);
        V.Follower[0].GetComponent<Follower>().AddScore();
        Assert.Equal(bonus, V.DiamondNum1);
    }
}
