/*
 * Builds the game's three scenes in code and registers each builder with Engine under the name
 * that SceneManager.LoadScene is later called with. Each builder starts with the shared camera,
 * canvas and sound objects, then creates its controllers and fills their public fields with the
 * objects and prefabs it has just made. Scripts find many of these objects by the tags set here
 * (GameplayManager, WaveController, HUDManager, SoundManager, planet, moon, missileEnemy), so a
 * tag changed here must change with its lookups. The small helpers at the end give every banner,
 * button, sprite and shockwave the same fixed settings.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's three scenes in code, as Unity does from its scene files: each object with its
/// name, tag, components and inspector values, and the prefabs outside the scene. Art and sound are
/// blank placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The names must match the strings that are loaded: TitleScene in Program.Main and
    /// ResultsScene in GameplayManager.Update. Program calls Register before its first LoadScene.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("TitleScene", BuildTitleScene);
        Engine.AddScene("GameScene", BuildGameScene);
        Engine.AddScene("ResultsScene", BuildResultsScene);
    }

    /// <summary>
    /// Every scene: the camera, the canvas and the sound manager.
    /// </summary>
    private static void BuildCommonObjects()
    {
        GameObject cameraObject = new GameObject("Main Camera");
        // Camera.main, which Commands and LaunchEnemyMissiles use, finds the camera by this tag.
        cameraObject.tag = "MainCamera";
        // With the camera at z -10, a screen point given a depth of 10 maps to z 0, the plane the
        // sprites sit on. LaunchEnemyMissiles passes that depth.
        cameraObject.transform.position = new Vector3(0, 0, -10);
        cameraObject.AddComponent<Camera>();

        GameObject canvas = new GameObject("Canvas");
        // The canvas is 1600 by 900 units.
        canvas.AddComponent<RectTransform>().sizeDelta = new Vector2(1600, 900);

        GameObject soundManager = new GameObject("SoundManager");
        // Scripts look up AudioList on the object that has this tag.
        soundManager.tag = "SoundManager";
        AudioList audioList = soundManager.AddComponent<AudioList>();
        audioList.clipMissileFire = Clip("missileFire");
        // Two explosion clips, so a random pick has two to choose from.
        audioList.clipMissileExplosion = new AudioClip[] { Clip("missileExplosion1"), Clip("missileExplosion2") };
        audioList.clipEnemyDeath = Clip("enemyDeath");
        audioList.clipMoonDeathExplosion = Clip("moonDeathExplosion");
        audioList.clipPlanetDeathExplosion = Clip("planetDeathExplosion");
        audioList.clipResultsUISlide = Clip("resultsUISlide");
        audioList.clipResultsScoreBonus = Clip("resultsScoreBonus");
        audioList.clipResultsMoonStampPositive = Clip("resultsMoonStampPositive");
        audioList.clipResultsMoonStampNegative = Clip("resultsMoonStampNegative");
        AudioManager audioManager = soundManager.AddComponent<AudioManager>();
        // Each AddComponent call makes a separate source on the same object: the first goes to efx
        // and the second to music. PlaySingle's PlayOneShot then never uses the music source.
        // AudioManager.Start plays musicSource, so its clip must be set here.
        audioManager.efxSource = soundManager.AddComponent<AudioSource>();
        audioManager.musicSource = soundManager.AddComponent<AudioSource>();
        audioManager.musicSource.clip = Clip("music");
    }

    public static void BuildTitleScene()
    {
        BuildCommonObjects();
        // gameSetup.Awake reads the records from PlayerPrefs into static fields. Only the title
        // scene builds this object, so the records are read again each time the title scene loads,
        // and the static fields keep them while other scenes run.
        new GameObject("gameSetup").AddComponent<gameSetup>();

        GameObject titleText = UIObject("TitleText", new Vector3(0, 1.5f, 0));
        AddText(titleText, "Defend the Planet", new Color(0.6f, 0.6f, 0.8f));
        // Settings for the colour cycle that simpleColourCycle runs on the title text.
        titleText.AddComponent<simpleColourCycle>().colourVarianceRange = 0.3f;
        GameObject topBanner = Banner("TitleTopBanner", 3.5f, 1);
        GameObject bottomBanner = Banner("TitleBottomBanner", -3.5f, -1);
        // Starts empty. The controller gets this Text component below.
        Text recordScoreText = AddText(UIObject("RecordScoreText", new Vector3(0, 0, 0)), "", new Color(1, 1, 1));

        TitleScreen_Controller controller = new GameObject("TitleScreen_Controller").AddComponent<TitleScreen_Controller>();
        controller.titleTopBanner = topBanner;
        controller.titleBottomBanner = bottomBanner;
        // The button is built with its Image disabled, and Commands.Press ignores a button whose
        // Image is disabled. A press does nothing until the Image is enabled. The controller keeps
        // the button as startButtonObject.
        controller.startButtonObject = Button("StartButton", new Vector3(0, -1.5f, 0), false, controller.StartGameButton);
        // This button is shown from the start, and no field keeps a reference to it.
        Button("ReloadButton", new Vector3(6, -4, 0), true, controller.ReloadTitleScreen);
        controller.recordScoreText = recordScoreText;
    }

    public static void BuildGameScene()
    {
        BuildCommonObjects();

        GameObject gameplayManager = new GameObject("GameplayManager");
        // LaunchEnemyMissiles finds this object by its tag and reads isPlanetDestroyed from it.
        gameplayManager.tag = "GameplayManager";
        GameplayManager gameplay = gameplayManager.AddComponent<GameplayManager>();
        // Ten shots, one for each of the ten ammo icons built below. ResetShotsRemaining copies
        // this value to shotsRemaining.
        gameplay.shotsMax = 10;
        gameplay.scoreAmmoBonus = 5;
        gameplay.scoreMoonBonus = 50;
        // UpdateGameScore adds this value times the multiplier, so a multiplier of 3 adds 10 × 3 =
        // 30.
        gameplay.scoreForEnemyKill = 10;

        /// HUD
        GameObject topBorder = Border("TopBorder", 4.5f, 1);
        // The borders sit at y +4.5 and -4.5. The side argument is +1 for the top border and -1
        // for the bottom one.
        GameObject bottomBorder = Border("BottomBorder", -4.5f, -1);
        for (int i = 1; i <= 10; i++)
        {
            // x = -8 + 0.4 × i, so icon 1 sits at -7.6 and icon 10 at -4.0, all on the bottom
            // border's y of -4.5.
            GameObject ammoIcon = UIObject("AmmoIcon" + i, new Vector3(-8 + 0.4f * i, -4.5f, 0));
            ammoIcon.tag = "ammoUI";
            ammoIcon.AddComponent<Image>();
            Ammo_UI_Behaviour ammo = ammoIcon.AddComponent<Ammo_UI_Behaviour>();
            // The IDs run from 1 to 10, not from 0.
            ammo.ammoUI_ID = i;
            ammo.startColour = new Color(1, 1, 1, 1);
            ammo.fadeColour = new Color(1, 0.3f, 0.3f, 1);
        }
        GameObject waveNotificationText = UIObject("WaveNotificationText", new Vector3(0, 1, 0));
        AddText(waveNotificationText, "", new Color(1, 1, 1));
        GameObject friendlyFireText = UIObject("FriendlyFireText", new Vector3(0, 3.5f, 0));
        // The text starts disabled. Its message states the five-shot penalty.
        AddText(friendlyFireText, "Friendly fire! -5 shots", new Color(1, 0.3f, 0.3f)).enabled = false;
        // Alpha 0 makes the text invisible, and Commands.Show skips any text whose alpha is 0. It
        // is not listed until its alpha rises.
        Text theEndText = AddText(UIObject("TheEndText", new Vector3(0, 0, 0)), "The End", new Color(1, 1, 1, 0));
        GameObject recordText = UIObject("RecordText", new Vector3(6, 4.5f, 0));
        AddText(recordText, "Record!", new Color(1, 0.9f, 0.2f));
        // RecordFlashingText gets a flash timer of 0.25.
        recordText.AddComponent<RecordFlashingText>().flashTimerReset = 0.25f;

        GameObject hudManager = new GameObject("HUDManager");
        hudManager.tag = "HUDManager";
        HUD_Manager hud = hudManager.AddComponent<HUD_Manager>();
        hud.waveNotificationObject = waveNotificationText;
        hud.topBorderObject = topBorder;
        hud.bottomBorderObject = bottomBorder;
        // The curve goes from 0 at time 0 to 0.05 at time 1.
        hud.hudShakeAnimationCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 0.05f));
        hud.negativeColour = new Color(0.8f, 0.1f, 0.1f);
        hud.risingScorePrefab = RisingScorePrefab();
        hud.friendlyFireTextObject = friendlyFireText;
        // HUD_Manager gets a friendly-fire timer of 2.
        hud.friendlyFireTimerReset = 2;

        GameObject topNotification = Banner("TopNotification", 1.5f, 1);
        GameObject bottomNotification = Banner("BottomNotification", -1.5f, -1);
        for (int i = 0; i < 4; i++)
        {
            // The icons sit at x -1.5, -0.5, 0.5 and 1.5 with y -1, and are named MoonIcon1 to
            // MoonIcon4.
            GameObject moonIcon = UIObject("MoonIcon" + (i + 1), new Vector3(-1.5f + i, -1, 0));
            moonIcon.tag = "MoonUI";
            moonIcon.AddComponent<Image>();
            Moon_UI_Behaviour moonUI = moonIcon.AddComponent<Moon_UI_Behaviour>();
            // Moon_UI_Behaviour gets colours for invisible, visible, alive and dead.
            moonUI.invisibleColour = new Color(1, 1, 1, 0);
            moonUI.visibleColour = new Color(1, 1, 1, 1);
            moonUI.aliveColour = new Color(0.2f, 1, 0.2f, 1);
            moonUI.deadColour = new Color(1, 0.2f, 0.2f, 1);
        }

        /// Planet and Moons
        GameObject planet = Sprite("Planet", "planet", new Vector3(0, 0, 0), 1.5f, new Color(0.3f, 0.5f, 1));
        planet.AddComponent<CircleCollider2D>();
        // The planet's tag is planet. GameplayManager, LaunchEnemyMissiles and
        // MissileBehaviour_Enemy find it by that tag, and GameplayManager.Start reads this
        // PlanetCollision from it.
        PlanetCollision planetCollision = planet.AddComponent<PlanetCollision>();
        planetCollision.planetExplosionPrefab = ShockwavePrefab("PlanetExplosion", 4, new Color(1, 0.5f, 0.1f));
        planetCollision.theEndText = theEndText;
        // GameplayManager copies this value in Start. Once isPlanetDestroyed is set, it counts
        // these 3 seconds down before it saves the results and loads ResultsScene.
        planetCollision.planetDeathPauseTimer = 3;
        planetCollision.topBorderObject = topBorder;
        planetCollision.bottomBorderObject = bottomBorder;
        // One explosion-effect prefab and one shockwave prefab are made here, and all four moons
        // share them.
        GameObject moonExplosionEffect = Prefab("MoonExplosionEffect", "Untagged");
        GameObject moonShockwave = ShockwavePrefab("MoonShockwave", 3, new Color(0.8f, 0.8f, 1));
        for (int i = 0; i < 4; i++)
        {
            float angle = i * Mathf.PI / 2;
            // angle = i × π/2 on a radius of 2.5 puts Moon1 at (2.5, 0), Moon2 at about (0, 2.5),
            // Moon3 at (-2.5, 0) and Moon4 at about (0, -2.5). The moon tag is what SplitMissile
            // searches for when it picks a new target.
            GameObject moon = Sprite("Moon" + (i + 1), "moon", new Vector3(Mathf.Cos(angle), Mathf.Sin(angle), 0) * 2.5f, 0.4f, new Color(0.8f, 0.8f, 0.8f));
            moon.AddComponent<CircleCollider2D>();
            // MoonBehaviour gets an orbit speed of 20.
            moon.AddComponent<MoonBehaviour>().orbitSpeed = 20;
            MoonCollision moonCollision = moon.AddComponent<MoonCollision>();
            moonCollision.moonExplosionEffectPrefab = moonExplosionEffect;
            moonCollision.moonExplosionShockwavePrefab = moonShockwave;
        }

        /// Waves: each wave brings more enemies, launched faster, flying faster
        GameObject waveControllerObject = new GameObject("WaveController");
        // GameplayManager, LaunchEnemyMissiles and MissileBehaviour_Enemy find the wave state by
        // this tag.
        waveControllerObject.tag = "WaveController";
        WaveController wave = waveControllerObject.AddComponent<WaveController>();
        wave.topNotificationObject = topNotification;
        wave.bottomNotificationObject = bottomNotification;
        // Each setting comes as a Start, Upgrade and Max group. The spawn amount goes 3, 5, 7 and
        // so on, up to a stated limit of 20.
        wave.wave_EnemyMissile_SpawnAmount_Start = 3;
        wave.wave_EnemyMissile_SpawnAmount_Upgrade = 2;
        wave.wave_EnemyMissile_SpawnAmount_Max = 20;
        wave.wave_EnemyMissile_ReloadTime_Start = 3;
        // The upgrade is negative, so the limit of 1 lies below the start of 3. Going from 3 to 1
        // in steps of 0.25 takes eight steps.
        wave.wave_EnemyMissile_ReloadTime_Upgrade = -0.25f;
        wave.wave_EnemyMissile_ReloadTime_Max = 1;
        // MoveTowards uses this speed as world units per second. It starts at 0.75, and nine steps
        // of 0.25 reach 3.
        wave.wave_EnemyMissile_MissileSpeed_Start = 0.75f;
        wave.wave_EnemyMissile_MissileSpeed_Upgrade = 0.25f;
        wave.wave_EnemyMissile_MissileSpeed_Max = 3;
        // The split chance is a per cent, used in Random.Range(0f, 100f) < chance. At 0 that roll
        // never passes, so no missile splits. Eight steps of 5 reach 40.
        wave.wave_EnemyMissile_MissileSplitChance_Start = 0;
        wave.wave_EnemyMissile_MissileSplitChance_Upgrade = 5;
        wave.wave_EnemyMissile_MissileSplitChance_Max = 40;
        // The UFO chance is a per cent, rolled the same way, so at 0 only pooled missiles launch.
        // Six steps of 5 reach 30.
        wave.wave_EnemyMissile_UFOSpawnChance_Start = 0;
        wave.wave_EnemyMissile_UFOSpawnChance_Upgrade = 5;
        wave.wave_EnemyMissile_UFOSpawnChance_Max = 30;
        // Ten steps of 0.1 take the UFO speed from 0.5 to 1.5.
        wave.wave_EnemyMissile_UFOMoveSpeed_Start = 0.5f;
        wave.wave_EnemyMissile_UFOMoveSpeed_Upgrade = 0.1f;
        wave.wave_EnemyMissile_UFOMoveSpeed_Max = 1.5f;

        /// Player's shots
        GameObject explosion = Sprite("Explosion", "explosion", new Vector3(0, 0, 0), 0.1f, new Color(1, 1, 1));
        // The explosion sprite starts at scale 0.1, the same value as explosionScaleReset below.
        explosion.AddComponent<CircleCollider2D>();
        ExplosionBehaviour explosionBehaviour = explosion.AddComponent<ExplosionBehaviour>();
        explosionBehaviour.explosionScaleReset = 0.1f;
        explosionBehaviour.explosionScaleSpeed = 3;
        explosionBehaviour.explosionRotateSpeed = 5;
        // ExplosionBehaviour gets a maximum explosion size of 2.
        explosionBehaviour.maxExplosionSize = 2;
        explosionBehaviour.enemyExplosionEffectPrefab = Prefab("EnemyExplosionEffect", "Untagged");
        // The MakePrefab result is not kept. The missile and the launcher below both hold this
        // same explosion object.
        Engine.MakePrefab(explosion);
        GameObject missile = Sprite("PlayerMissile", "missilePlayer", new Vector3(0, 0, 0), 0.2f, new Color(0.4f, 1, 0.4f));
        MissileBehaviour_Player missileBehaviour = missile.AddComponent<MissileBehaviour_Player>();
        // The player's missile moves at 10.
        missileBehaviour.missileMoveSpeed = 10;
        missileBehaviour.explosionPrefab = explosion;
        Engine.MakePrefab(missile);
        // The reticule's alpha is 0, and Commands.Show skips any sprite whose alpha is 0.
        GameObject reticule = Sprite("Reticule", "Untagged", new Vector3(0, 0, 0), 0.5f, new Color(1, 1, 1, 0));
        reticule.AddComponent<ReticuleBehaviour>();
        Engine.MakePrefab(reticule);

        LaunchPlayerMissiles playerLauncher = new GameObject("PlayerLauncher").AddComponent<LaunchPlayerMissiles>();
        // ammoUIManager is given the HUDManager object, not the ammo icons.
        playerLauncher.ammoUIManager = hudManager;
        playerLauncher.missilePrefab = missile;
        playerLauncher.explosionPrefab = explosion;
        playerLauncher.reticulePrefab = reticule;

        /// Enemies
        GameObject enemyMissile = Sprite("EnemyMissile", "missileEnemy", new Vector3(0, 0, 0), 0.3f, new Color(1, 0.3f, 0.3f));
        // ActivateIdleMissile finds the pool by the missileEnemy tag. LaunchEnemyMissiles makes 20
        // copies of this prefab at x -170, and each copy returns to its own spawn point when it is
        // reset.
        enemyMissile.AddComponent<CircleCollider2D>();
        enemyMissile.AddComponent<MissileBehaviour_Enemy>();
        GameObject ufo = Sprite("UFO", "ufo", new Vector3(0, 0, 0), 0.6f, new Color(0.8f, 0.3f, 1));
        ufo.AddComponent<CircleCollider2D>();
        // The UFO prefab's tag is ufo. Launched UFOs get the planet's position as their target.
        ufo.AddComponent<ufoMovement>();
        LaunchEnemyMissiles enemyLauncher = new GameObject("EnemyLauncher").AddComponent<LaunchEnemyMissiles>();
        enemyLauncher.enemyMissilePrefab = Engine.MakePrefab(enemyMissile);
        enemyLauncher.ufoPrefab = Engine.MakePrefab(ufo);
    }

    public static void BuildResultsScene()
    {
        BuildCommonObjects();
        GameObject analyticsManager = new GameObject("AnalyticsManager");
        // The results scene's AnalyticsManager object carries this tag.
        analyticsManager.tag = "AnalyticsManager";
        analyticsManager.AddComponent<AnalyticsManager>();

        Text finalScoreText = AddText(UIObject("FinalScoreText", new Vector3(0, 1, 0)), "", new Color(1, 1, 1));
        // The record text is gold, unlike the white final score.
        Text recordScoreText = AddText(UIObject("RecordScoreText", new Vector3(0, 0, 0)), "", new Color(1, 0.9f, 0.2f));
        GameObject topBanner = Banner("ResultsTopBanner", 3.5f, 1);
        GameObject bottomBanner = Banner("ResultsBottomBanner", -3.5f, -1);

        GameObject controllerObject = new GameObject("ResultsScreen_Controller");
        ResultsScreen_Controller controller = controllerObject.AddComponent<ResultsScreen_Controller>();
        controller.finalScoreText = finalScoreText;
        controller.recordScoreText = recordScoreText;
        controller.titleTopBanner = topBanner;
        controller.titleBottomBanner = bottomBanner;
        // The back button also starts with its Image hidden, so Press ignores it. It is stored in
        // the controller's startButtonObject field.
        controller.startButtonObject = Button("BackButton", new Vector3(0, -1.5f, 0), false, controller.GoBackToTitleScreenButton);

        GameObject chunk = Sprite("PlanetChunk", "Untagged", new Vector3(0, 0, 0), 0.3f, new Color(0.3f, 0.5f, 1));
        PlanetChunkBehaviour chunkBehaviour = chunk.AddComponent<PlanetChunkBehaviour>();
        chunkBehaviour.planetChunkMoveSpeed = 2;
        // PlanetChunkBehaviour gets a move speed of 2 and a randomisation percentage of 20.
        chunkBehaviour.planetChunkMoveSpeed_RandomisationPercentage = 20;
        // The spawner sits on the controller's own object, not on an object of its own.
        simpleSpawnInCircle spawner = controllerObject.AddComponent<simpleSpawnInCircle>();
        spawner.spawnPrefab = Engine.MakePrefab(chunk);
        spawner.spawnAmount = 8;
        // The spawner makes 8 chunks on a circle of radius 0.5.
        spawner.circleRadius = 0.5f;
    }

    private static AudioClip Clip(string name)
    {
        // The clip has only a name and no sound data.
        return new AudioClip { name = name };
    }

    private static GameObject UIObject(string name, Vector3 localPosition)
    {
        GameObject uiObject = new GameObject(name);
        // The local position is set on the RectTransform added here.
        uiObject.AddComponent<RectTransform>().localPosition = localPosition;
        return uiObject;
    }

    private static Text AddText(GameObject uiObject, string text, Color colour)
    {
        // The Text is returned so callers can keep it or change it, as the friendly-fire text does
        // with enabled.
        Text textComponent = uiObject.AddComponent<Text>();
        textComponent.text = text;
        textComponent.color = colour;
        return textComponent;
    }

    /// <summary>
    /// A panel that slides in from moveDistance beyond its place along the given side.
    /// </summary>
    private static GameObject Banner(string name, float y, float side)
    {
        GameObject banner = UIObject(name, new Vector3(0, y, 0));
        banner.AddComponent<Image>().color = new Color(0.2f, 0.2f, 0.3f);
        UI_Panel_Position_Toggle slide = banner.AddComponent<UI_Panel_Position_Toggle>();
        // side becomes the sign of the slide direction: +1 for top banners and -1 for bottom ones,
        // with a distance of 3 and a speed of 10.
        slide.moveDistance = 3;
        slide.slideDirectionVector = new Vector3(0, side, 0);
        slide.slideSpeed = 10;
        return banner;
    }

    private static GameObject Border(string name, float y, float side)
    {
        GameObject border = Banner(name, y, side);
        // A border is a banner plus HUD_BorderBehaviour. HUD_Manager and PlanetCollision both hold
        // the same two border objects.
        border.AddComponent<HUD_BorderBehaviour>();
        return border;
    }

    private static GameObject Button(string name, Vector3 localPosition, bool shown, UnityEngine.Events.UnityAction onClick)
    {
        GameObject button = UIObject(name, localPosition);
        // shown sets whether the Image is enabled, and Commands.Press checks that flag before it
        // invokes onClick.
        button.AddComponent<Image>().enabled = shown;
        button.AddComponent<Button>().onClick.AddListener(onClick);
        return button;
    }

    private static GameObject Sprite(string name, string tag, Vector3 position, float scale, Color colour)
    {
        GameObject sprite = new GameObject(name);
        // This tag is what FindWithTag and FindGameObjectsWithTag look for elsewhere.
        sprite.tag = tag;
        sprite.transform.position = position;
        // x and y both take the scale, and z stays 1.
        sprite.transform.localScale = new Vector3(scale, scale, 1);
        sprite.AddComponent<SpriteRenderer>().color = colour;
        return sprite;
    }

    private static GameObject Prefab(string name, string tag)
    {
        GameObject prefab = new GameObject(name);
        prefab.tag = tag;
        // Used for prefabs that need only a name and a tag, with no components added.
        return Engine.MakePrefab(prefab);
    }

    private static GameObject ShockwavePrefab(string name, float expandSpeed, Color colour)
    {
        // Scale 0 makes the shockwave start with no size.
        GameObject shockwave = Sprite(name, "Untagged", new Vector3(0, 0, 0), 0, colour);
        PlanetExplosionShockwave behaviour = shockwave.AddComponent<PlanetExplosionShockwave>();
        behaviour.explosionExpandSpeed = expandSpeed;
        // The behaviour gets the same colour that the sprite was given.
        behaviour.explosionColour = colour;
        return Engine.MakePrefab(shockwave);
    }

    /// <summary>
    /// The rising score: a parent with one child that holds the text and its behaviour.
    /// </summary>
    private static GameObject RisingScorePrefab()
    {
        GameObject risingScore = UIObject("RisingScore", new Vector3(0, 0, 0));
        GameObject risingScoreText = UIObject("RisingScoreText", new Vector3(0, 0, 0));
        // worldPositionStays false keeps the child's local position at (0, 0, 0) relative to the
        // parent.
        risingScoreText.transform.SetParent(risingScore.transform, false);
        AddText(risingScoreText, "", new Color(1, 1, 0.5f));
        // The curve runs from 1 at time 0 down to 0.2 at time 1.
        risingScoreText.AddComponent<RisingScoreParent_behaviour>().risingScoreAnimation = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 0.2f));
        return Engine.MakePrefab(risingScore);
    }
}
