// Builds the game's two scenes in code with the real classes of src/, as shared/SCENE.md lists them; this is the
// part that Unity's scene and prefab files would hold. Art is a blank placeholder: empty objects, plain colliders.
using System;
using UnityEngine;
using UnityEngine.PostProcessing;

public static class Scenes
{
    /// <summary>
    /// Everything under "UI Root" ends up on this layer. Game.Look lists only this layer, and the
    /// UI camera draws only this layer.
    /// </summary>
    public const int UI = 5;
    /// <summary>
    /// Layer masks are built as 1 &lt;&lt; layer, so Fish gives 256 and Obstacle gives 512.
    /// </summary>
    const int Fish = 8;
    public const int Obstacle = 9;
    /// <summary>
    /// 1 &lt;&lt; 5 is 32, and its complement clears just that bit. World cameras therefore draw
    /// every layer but UI, while the UI camera draws UI alone.
    /// </summary>
    const int WorldCameras = ~(1 << UI);

    /// <summary>
    /// Game.Boot calls this before loading scene 0, so both builders exist by the time scene 0
    /// requests scene 1.
    /// </summary>
    public static void Register()
    {
        Host.RegisterScene(0, BuildBoot);
        Host.RegisterScene(1, BuildGame);
    }

    /// <summary>
    /// A child copies its parent's layer once, at creation. That is how children made under "UI
    /// Root" (layer 5) land on the UI layer. An object whose layer is changed after Make, as Gold
    /// is, passes the new layer only to children made afterwards. The position is local: world
    /// position when parent is null. Passing active false also leaves every later child inactive in
    /// the hierarchy.
    /// </summary>
    static GameObject Make(string name, Transform parent, float x = 0, float y = 0, float z = 0, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null)
        {
            go.layer = parent.gameObject.layer;
            go.transform.SetParent(parent);
        }
        go.transform.localPosition = new Vector3(x, y, z);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Makes a child object holding a UILabel with the given text, empty by default.
    /// </summary>
    static UILabel Label(string name, Transform parent, string text = "")
    {
        UILabel label = Make(name, parent).AddComponent<UILabel>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// An existing UIButton is reused, so calling Click twice on one object adds a second action to
    /// the same button rather than a second button. It returns the object so that calls can nest,
    /// as in Label("Label", Click(...).transform).
    /// </summary>
    static GameObject Click(GameObject go, Action action)
    {
        UIButton button = go.GetComponent<UIButton>() ?? go.AddComponent<UIButton>();
        button.onClick.Add(action);
        return go;
    }

    /// <summary>
    /// Colliders are solid unless trigger is true.
    /// </summary>
    static BoxCollider Box(GameObject go, Vector3 size, bool trigger = false)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// Walks a slash-separated path, reusing a child found by name and making any that is missing,
    /// then returns the deepest object. Two paths sharing "Bip001/Bip001 Pelvis/Bip001 Spine"
    /// therefore build that part once and then branch into the L and R chains.
    /// </summary>
    static Transform Chain(Transform parent, string path)
    {
        foreach (string part in path.Split('/'))
        {
            parent = parent.Find(part) ?? Make(part, parent).transform;
        }
        return parent;
    }

    static Camera WorldCamera(GameObject go)
    {
        Camera camera = go.AddComponent<Camera>();
        camera.cullingMask = WorldCameras;
        return camera;
    }

    /// <summary>
    /// Builds scene 0: one GameManager object whose TimeDate points back at that same object.
    /// </summary>
    static void BuildBoot()
    {
        var manager = new GameObject("GameManager");
        manager.AddComponent<GameBridge>();
        manager.AddComponent<TimeDate>().obj = manager;
        manager.AddComponent<FPSUpChoice>();
    }

    /// <summary>
    /// Builds scene 1. OBGmanager gets 30 slots; the ones not assigned at the end stay null.
    /// </summary>
    static void BuildGame()
    {
        var data = new GameObject("GameData");
        Vecter3Position positions = data.AddComponent<Vecter3Position>();
        data.AddComponent<GameDate>();
        positions.intNum = 3;
        positions.intSum = 9;
        positions.OBGmanager = new Transform[30];

        // The prefab root is inactive, so every template under it is inactive in the hierarchy. It
        // must be built before the ground looks up Tile1 to Tile4 and the slots look up Gold,
        // Surface, Wall and Prop by name.
        Transform prefabs = Make("Prefabs", null, active: false).transform;
        BuildPrefabs(positions, prefabs);

        GameObject startScene = Make("StartScene", null);
        GameObject startCamera = Make("Main Camera", startScene.transform, 0, 150, -10);
        WorldCamera(startCamera);
        Animator cameraAnimator = startCamera.AddComponent<Animator>();
        cameraAnimator.AddEvent("TriggerDiving1", 2, "SceneEvent");
        cameraAnimator.AddEvent("TriggerDiving2", 2, "SceneEvent");
        startCamera.AddComponent<StartCamera>();
        startCamera.AddComponent<DivingStart>();
        Make("Boat", startScene.transform).AddComponent<PlayerRotate>();

        // The game scene starts inactive, and the start scene is what shows first.
        GameObject gameScene = Make("GameScene", null, active: false);
        GameObject gameCamera = Make("Main Camera", gameScene.transform);
        WorldCamera(gameCamera);
        gameCamera.AddComponent<CameraFllow>();
        gameCamera.AddComponent<ImageEffect_GaussianBlur>();
        gameCamera.AddComponent<PostProcessingBehaviour>().profile = new PostProcessingProfile();
        gameCamera.AddComponent<DepthOfFieldTest>();
        // FengXian starts inactive under the game camera; the boost test expects it switched on
        // while a pickup lasts.
        Make("FengXian", gameCamera.transform, active: false);
        Make("tuowei1", gameScene.transform).AddComponent<TuoWei>();
        Make("tuowei2", gameScene.transform).AddComponent<TuoWei>();
        Make("GuangTiao", gameScene.transform).AddComponent<GuangTiao>().Target = gameCamera.transform;

        GameObject playerRoot = Make("PlayerRoot", null);
        playerRoot.AddComponent<AudioSource>();

        GameObject ground = Make("Ground", null);
        BGCreate tiles = ground.AddComponent<BGCreate>();
        tiles.BGPrefab = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // Transform.Find returns null for a missing name, and .gameObject would then throw, so
            // these tile names must match BuildPrefabs.
            tiles.BGPrefab[i] = prefabs.Find("Tile" + (i + 1)).gameObject;
        }
        ground.AddComponent<CreateBorder>();

        // There are seven racers, with playernum taken from 0 to 6. Each one senses obstacles
        // through a Detection child 3 units ahead on z, and hits only the Obstacle layer. It shows
        // qsy01 and keeps qsy02 hidden until a crash.
        positions.Follower = new Transform[7];
        for (int i = 0; i < 7; i++)
        {
            GameObject racer = Make("PlayerNum" + (i + 1), null);
            Follower follower = racer.AddComponent<Follower>();
            follower.playernum = (PlayerNum)i;
            follower.DetectionPos = new[] { Make("Detection", racer.transform, 0, 0, 3).transform };
            follower.canHitLayerMask = 1 << Obstacle;
            racer.AddComponent<Animator>();
            racer.AddComponent<Rigidbody>();
            Box(racer, new Vector3(2, 2, 4));
            Make("qsy01", racer.transform);
            Make("qsy02", racer.transform, active: false);
            positions.Follower[i] = racer.transform;
        }

        GameObject uiRoot = Make("UI Root", null);
        uiRoot.layer = UI;
        // At scale 2/1920, 1920 UI units span 2 world units. That is the full view height of an
        // orthographic camera with size 1, since the size is half the height.
        uiRoot.transform.localScale = new Vector3(2f / 1920, 2f / 1920, 2f / 1920);
        Camera uiCamera = Make("Camera", uiRoot.transform).AddComponent<Camera>();
        uiCamera.orthographic = true;
        uiCamera.orthographicSize = 1;
        uiCamera.cullingMask = 1 << UI;

        GameObject startPanel = BuildStartPanel(positions, uiRoot.transform);
        GameObject gameOver = BuildGameOver(uiRoot.transform);
        // This needs the game-over panel built first. ButtonQuit already forwards to
        // StartPanel.ButtonEvent; Click reuses its UIButton, so a tap runs both that handler and
        // GameOverPanel.Quit.
        Click(startPanel.transform.Find("ButtonQuit").gameObject, gameOver.GetComponent<GameOverPanel>().Quit);
        GameObject panelGame = BuildPanelGame(uiRoot.transform);
        GameObject warningGold = BuildWarningGold(uiRoot.transform);
        GameObject mask = Make("PanelMask", uiRoot.transform, active: false);
        GameObject spriteMask = Make("SpriteMask", mask.transform);
        spriteMask.AddComponent<UISprite>();
        // The mask sprite fades from opaque (1) to clear (0).
        TweenAlpha fade = spriteMask.AddComponent<TweenAlpha>();
        fade.from = 1;
        fade.to = 0;
        mask.AddComponent<PanelMask>().spritemask = spriteMask.transform;
        GameObject warningVideo = Make("PanelWarningVideo", uiRoot.transform, active: false);
        PanelWarning videoWarning = warningVideo.AddComponent<PanelWarning>();
        videoWarning.wt = WarningType.Video;
        // Gives LabelShow, a label under the video warning, a child label named Label.
        Label("Label", Label("LabelShow", warningVideo.transform).transform);
        Click(Make("SpriteClose", warningVideo.transform), videoWarning.CloseEvent);

        // Scripts and tests reach objects through these fixed indices. Slots 0 and 3 start as the
        // same PlayerRoot, and indices such as 4 or 13 to 15 stay null here.
        Transform[] slots = positions.OBGmanager;
        slots[0] = playerRoot.transform;
        slots[1] = startScene.transform;
        slots[2] = gameScene.transform;
        slots[3] = playerRoot.transform;
        slots[5] = startPanel.transform;
        slots[6] = gameOver.transform;
        slots[7] = panelGame.transform;
        slots[8] = warningGold.transform;
        slots[9] = gameCamera.transform;
        slots[10] = ground.transform;
        slots[11] = prefabs.Find("Gold");
        slots[12] = mask.transform;
        slots[16] = warningVideo.transform;
        slots[21] = prefabs.Find("Surface");
        slots[22] = prefabs.Find("Wall");
        slots[29] = prefabs.Find("Prop");
    }

    static void BuildPrefabs(Vecter3Position positions, Transform prefabs)
    {
        GameObject gold = Make("Gold", prefabs);
        // Gold's layer is set to UI before its Label child is made, so that label inherits UI too.
        gold.layer = UI;
        gold.AddComponent<Gold>();
        Label("Label", gold.transform);
        Make("Surface", prefabs);
        GameObject wall = Make("Wall", prefabs);
        wall.layer = Obstacle;
        wall.AddComponent<Border>();
        Box(wall, new Vector3(10, 300, 150));
        GameObject prop = Make("Prop", prefabs);
        prop.tag = "AddSpeed";
        prop.AddComponent<AddSpeed>();
        // The prop is a trigger tagged "AddSpeed", so things pass through it instead of bouncing
        // off.
        Box(prop, new Vector3(10, 10, 10), true);

        // Fish 0 to 24 are Clownfish and 25 to 31 are FishBig, each with a child 3 units ahead.
        // Fish 32 to 34 are FishJelly, and fish 35 has only its trigger box. The tests copy
        // TFish[0] and TFish[25].
        positions.TFish = new Transform[36];
        for (int i = 0; i < 36; i++)
        {
            GameObject fish = Make("Fish" + i, prefabs);
            fish.layer = Fish;
            Box(fish, new Vector3(2, 2, 2), true);
            if (i < 25)
            {
                fish.AddComponent<Clownfish>().canHitLayerMask = 1 << Obstacle;
            }
            else if (i < 32)
            {
                fish.AddComponent<FishBig>().canHitLayerMask = 1 << Obstacle;
                Make("GameObject", fish.transform, 0, 0, 3);
            }
            else if (i < 35)
            {
                fish.AddComponent<FishJelly>();
            }
            positions.TFish[i] = fish.transform;
        }

        // There are eight diver templates. Each has its own Camera child at (0,3,-6), which starts
        // inactive, and a ragdoll copy of the model that is hidden until the diver crashes.
        positions.PlayerList = new Transform[8];
        for (int i = 0; i < 8; i++)
        {
            GameObject diver = Make("Player" + (i + 1), prefabs);
            diver.AddComponent<PlayerFlay>();
            diver.AddComponent<PlayerHealth>();
            diver.AddComponent<PlayerScores>().canHitLayerMask = 1 << Fish;
            Animator animator = diver.AddComponent<Animator>();
            animator.AddEvent("TriggerDiving1", 3, "SetActiveEvent");
            animator.AddEvent("TriggerDiving2", 3, "SetActiveEvent");
            diver.AddComponent<Rigidbody>();
            Box(diver, new Vector3(2, 2, 4));
            GameObject camera = Make("Camera", diver.transform, 0, 3, -6, false);
            WorldCamera(camera);
            camera.AddComponent<ImageEffect_GaussianBlur>();
            Transform model = Make("qsy01", diver.transform).transform;
            Make("Level_light", model, active: false);
            // The two leg chains share everything up to Bip001 Spine, which Chain builds only
            // once.
            Chain(model, "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 L Thigh/Bip001 L Calf/Bip001 L Foot/Bip001 L Toe0");
            Chain(model, "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 R Thigh/Bip001 R Calf/Bip001 R Foot/Bip001 R Toe0");
            Chain(Make("qsy01RagDoll", diver.transform, active: false).transform, "Bip001/Bip001 Pelvis");
            positions.PlayerList[i] = diver.transform;
        }

        // Each tile is a solid, 250-square obstacle box whose centre sits 10 units below the tile
        // origin. It carries one fish spawn point, three prop spawn points, two shell spawn points
        // and two start points at x = ±60. Only Tile4 adds a Reef pillar.
        for (int i = 1; i <= 4; i++)
        {
            GameObject tile = Make("Tile" + i, prefabs);
            tile.tag = "BG";
            tile.layer = Obstacle;
            Box(tile, new Vector3(250, 10, 250)).center = new Vector3(0, -10, 0);
            CreatePosition create = tile.AddComponent<CreatePosition>();
            create.FishPosition = new[] { Make("FishPosition", tile.transform, 125, 90, 0).transform };
            create.PropPosition = new[]
            {
                Make("PropPosition1", tile.transform, 125, 90, -80).transform,
                Make("PropPosition2", tile.transform, 125, 92, 80).transform,
                Make("PropPosition3", tile.transform, -125, 90, 0).transform
            };
            create.ShellPosition = new[]
            {
                Make("ShellPosition1", tile.transform, 40, 1, 40).transform,
                Make("ShellPosition2", tile.transform, -40, 1, -40).transform
            };
            create.SeaStartPosition = new[]
            {
                Make("SeaStartPosition1", tile.transform, 60, 20, 0).transform,
                Make("SeaStartPosition2", tile.transform, -60, 20, 0).transform
            };
            if (i == 4)
            {
                GameObject reef = Make("Reef", tile.transform, 125, 45, 100);
                reef.tag = "BG";
                Box(reef, new Vector3(20, 100, 20));
            }
        }
    }

    static GameObject BuildStartPanel(Vecter3Position positions, Transform uiRoot)
    {
        GameObject panel = Make("StartPanel", uiRoot);
        StartPanel start = panel.AddComponent<StartPanel>();
        panel.AddComponent<AudioSource>();
        Transform t = panel.transform;
        start.DistanceText = Label("LabelDistance", t);
        start.ScoreText = Label("LabelScore", t);
        start.DiamondText = Label("LabelDiamond", t);

        GameObject buttonStart = Make("ButtonStart", t);
        buttonStart.AddComponent<ButtonEvent>();
        // Each lambda passes its own button object to the one shared StartPanel.ButtonEvent
        // handler.
        Click(buttonStart, () => start.ButtonEvent(buttonStart));
        GameObject buttonQuit = Make("ButtonQuit", t);
        Click(buttonQuit, () => start.ButtonEvent(buttonQuit));
        GameObject video = Make("SpriteVideo", t);
        Click(video, () => start.ButtonEvent(video));
        start.videoTime = Label("Label", video.transform);
        GameObject prize = Make("SpritePrize", t);
        Click(prize, () => start.ButtonEvent(prize));
        start.PrizeTime = Label("Label", prize.transform);
        start.SpriteShow = Make("SpriteShow", prize.transform).transform;

        GameObject function = Make("SpriteFunction", t);
        Click(function, () => start.ButtonEvent(function));
        Make("Sprite", function.transform);
        // The function background starts hidden and scales up from zero.
        GameObject background = Make("SpriteBG", function.transform, active: false);
        FunctionBG functionBG = background.AddComponent<FunctionBG>();
        TweenScale scale = background.AddComponent<TweenScale>();
        scale.from = Vector3.zero;
        background.AddComponent<TweenPosition>();
        Click(Make("ButtonClose", background.transform), functionBG.ColseEvent);

        Transform upgrade = Tab(start, functionBG, t, "SpriteUpGrade");
        Transform upgradeShow = Show(start, upgrade, "SpriteUpGradeShow");
        for (int i = 0; i < 3; i++)
        {
            GameObject cell = Make("UpGrade" + (i + 1), upgradeShow);
            UpGradeGrid grid = cell.AddComponent<UpGradeGrid>();
            grid.upgrade = (UpGradeGridType)i;
            Label("Label", cell.transform);
            // The Buy sprite gets the grid's BuyEvent click and its own label, through Click
            // returning the object it was given.
            Label("Label", Click(Make("SpriteBuy", cell.transform), grid.BuyEvent).transform);
        }

        Transform skin = Tab(start, functionBG, t, "SpriteSKin");
        // The odd names "SpriteSiknShow" and "Sikn" are kept as the scripts use them.
        Transform skinShow = Show(start, skin, "SpriteSiknShow");
        skinShow.gameObject.AddComponent<SpriteSiknShow>();
        start.SpriteSiknShow = skinShow;
        // The prices become the buy-label text of skin cells 5 to 8; cells 1 to 4 get empty
        // labels.
        string[] prices = { "", "", "", "", "20000", "50000", "100000", "200000" };
        positions.SkinList = new Transform[8];
        for (int i = 0; i < 8; i++)
        {
            GameObject cell = Make("Sikn" + (i + 1), skinShow);
            SpriteSiknGrid grid = cell.AddComponent<SpriteSiknGrid>();
            grid.SiknGridType = (SpriteSiknGridType)i;
            Click(cell, grid.ButtonEvent);
            Label("Label", Make("SpriteBuy", cell.transform).transform, prices[i]);
            Label("Label", Make("SpriteOwm", cell.transform).transform);
            Label("Label", Make("SpriteEquip", cell.transform).transform);
            positions.SkinList[i] = cell.transform;
        }

        Transform shop = Tab(start, functionBG, t, "SpriteShop");
        Transform shopShow = Show(start, shop, "SpriteShopShow");
        positions.ShopList = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            GameObject cell = Make("ShopGrid" + (i + 1), shopShow);
            ShopGrid grid = cell.AddComponent<ShopGrid>();
            grid.shopType = (ShopGridType)i;
            Click(cell, grid.BuyEvent);
            Label("Label1", cell.transform);
            Make("SpriteBuy", cell.transform).AddComponent<UISprite>();
            positions.ShopList[i] = cell.transform;
        }

        Transform music = Tab(start, functionBG, t, "SpriteMusic");
        // This is the only tab in toggle group 1 that starts on.
        music.GetComponent<UIToggle>().value = true;
        GameObject musicShow = Make("SpriteMusicShow", music);
        MusicSet musicSet = musicShow.AddComponent<MusicSet>();
        musicSet.SpritMusic = Make("SpritMusic", musicShow.transform).transform;
        musicSet.SpritMusic.gameObject.AddComponent<UISprite>();
        musicSet.SpritSound = Make("SpritSound", musicShow.transform).transform;
        musicSet.SpritSound.gameObject.AddComponent<UISprite>();
        musicSet.ButtonMusic = Click(Make("ButtonMusic", musicShow.transform), musicSet.MusicSetting).transform;
        musicSet.ButtonSound = Click(Make("ButtonSound", musicShow.transform), musicSet.SoundSetting).transform;

        GameObject award = Make("SpriteGoldAward", t);
        GoldAward goldAward = award.AddComponent<GoldAward>();
        Label("LabelGlod", Make("SpriteGold", award.transform).transform);
        Click(Make("ButtonClose", award.transform), goldAward.ButtonEventClose);
        Click(Make("ButtonVideo", award.transform), goldAward.ButtonEventVideo);

        GameObject seaMew = Make("SpriteSeaMew", t, -480, 440, 0);
        SeaMew gull = seaMew.AddComponent<SeaMew>();
        gull.ADS = seaMew.AddComponent<AudioSource>();
        GameObject bird = Click(Make("SeaMew", seaMew.transform), gull.ButtonEvent);
        Make("Package", bird.transform, active: false);

        GameObject giftBag = Make("SpriteGiftBag", t, active: false);
        Label("Label", Make("SpriteGold", giftBag.transform, active: false).transform);
        Make("SpriteDebris", giftBag.transform, active: false);
        return panel;
    }

    /// <summary>
    /// All four tabs share toggle group 1, so tapping one notifies FunctionBG.ToggleChange and also
    /// forwards the tap to StartPanel.ButtonEvent.
    /// </summary>
    static Transform Tab(StartPanel start, FunctionBG functionBG, Transform parent, string name)
    {
        GameObject tab = Make(name, parent);
        tab.AddComponent<UISprite>();
        UIToggle toggle = tab.AddComponent<UIToggle>();
        toggle.group = 1;
        toggle.onChange.Add(() => functionBG.ToggleChange(toggle));
        Click(tab, () => start.ButtonEvent(tab));
        return tab.transform;
    }

    /// <summary>
    /// The panel under a tab starts hidden, with a TweenPosition starting from 100 units below. Its
    /// SpriteClose button forwards to StartPanel.ButtonEvent.
    /// </summary>
    static Transform Show(StartPanel start, Transform tab, string name)
    {
        GameObject show = Make(name, tab, active: false);
        show.AddComponent<TweenPosition>().from = new Vector3(0, -100, 0);
        GameObject close = Make("SpriteClose", show.transform);
        Click(close, () => start.ButtonEvent(close));
        return show.transform;
    }

    static GameObject BuildGameOver(Transform uiRoot)
    {
        // The results panel starts hidden. The ranked list is visible inside it, and
        // SpriteFinished stays hidden until the list is tapped.
        GameObject panel = Make("PanelGameOver", uiRoot, active: false);
        GameOverPanel over = panel.AddComponent<GameOverPanel>();
        GameObject list = Make("SpriteList", panel.transform);
        Click(list, () => over.ButtonEvent(list));
        Label("LabelDistance", list.transform);
        // There are eight rank rows, one per racer including the player; each row has a name label
        // and a gold label.
        over.Rank = new Transform[8];
        for (int i = 0; i < 8; i++)
        {
            GameObject row = Make("Rank" + (i + 1), list.transform);
            row.AddComponent<UISprite>();
            Label("LabelName", row.transform);
            Label("LabelGold", row.transform);
            over.Rank[i] = row.transform;
        }
        GameObject finished = Make("SpriteFinished", panel.transform, active: false);
        Label("LabelScore", finished.transform);
        foreach (string name in new[] { "ButtonReStart", "ButtonWatchVideo", "ButtonHomeScreen", "ButtonShare" })
        {
            GameObject button = Make(name, finished.transform);
            // In C# each foreach pass has its own loop variable, so every lambda keeps its own
            // button.
            Click(button, () => over.ButtonEvent(button));
            if (name == "ButtonHomeScreen" || name == "ButtonShare")
            {
                Label("Label", button.transform);
            }
        }
        return panel;
    }

    static GameObject BuildPanelGame(Transform uiRoot)
    {
        GameObject panel = Make("PanelGame", uiRoot, active: false);
        PanelGame hud = panel.AddComponent<PanelGame>();
        Transform t = panel.transform;
        hud.ScoreText = Label("LabelScore", t);
        hud.DiamondText = Label("LabelDiamond", t);
        hud.DistanceText = Label("LabelDistance", t);
        hud.RankText = Label("LabelRank", t);
        hud.DistanceNum0Text = Label("LabelDistanceNum0", t);
        hud.DistanceNum1Text = Label("LabelDistanceNum1", t);
        hud.Tips = Make("Tips", t).transform;
        GameObject rank = Make("ControlRank", t);
        // ControlRank and ControlHealth are sliders. The tests read ControlHealth's Foreground
        // sprite name to see its colour state.
        rank.AddComponent<UISlider>();
        hud.ControlRank = rank.transform;
        GameObject health = Make("ControlHealth", t);
        health.AddComponent<UISlider>();
        Make("Foreground", health.transform).AddComponent<UISprite>();
        hud.ControlHealth = health.transform;
        return panel;
    }

    static GameObject BuildWarningGold(Transform uiRoot)
    {
        GameObject panel = Make("PanelWarningGold", uiRoot, active: false);
        PanelWarning warning = panel.AddComponent<PanelWarning>();
        warning.wt = WarningType.Gold;
        // The gold warning starts with WarningNum 1. It has a close sprite with a label and a buy
        // sprite, each wired to its own handler.
        warning.WarningNum = 1;
        warning.WarningShow = Label("LabelShow", panel.transform);
        Label("Label", Click(Make("SpriteClose", panel.transform), warning.CloseEvent).transform);
        Click(Make("SpriteBuy", panel.transform), warning.BuyEvent);
        return panel;
    }
}
