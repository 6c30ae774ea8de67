// The host, doing what Unity's scene loading and the player's taps would do. It builds the game's
// scene in code, starts it, and prints the screen; then each line of standard input names an
// object to click (or is empty), after which three seconds of frames run and the screen is printed
// again; a line that is a number runs that many seconds instead, with no click. Application.Quit
// or the end of input ends it. "--log" turns the game's logging on.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;

/// <summary>
/// Every pass of the loop starts from an empty line, including the first, so the opening screen
/// goes through the same path as a blank input: no click, three seconds of frames, then the print.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        GameScene.Build(args.Contains("--log"));
        for (string line = ""; line != null && !Engine.Quitting; line = Console.ReadLine())
        {
            line = line.Trim();
            // Parsed with the invariant culture, so "1.5" is a wait and "1,5" is taken as a name.
            // A line that parses as a number never clicks, even if an object has that name. "0" or
            // a negative number runs no frames and only prints the screen again.
            bool wait = float.TryParse(line, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds);
            // A failed click still lets the frames run below, so the game carries on.
            if (line != "" && !wait && !Engine.Click(line))
                Console.WriteLine("(nothing shown to click named " + line + ")");
            Engine.Run(wait ? seconds : 3);
            // A quit during the frames ends the program without printing the screen.
            if (Engine.Quitting)
                break;
            Console.WriteLine("--- screen ---");
            Engine.Screen().ForEach(Console.WriteLine);
        }
    }
}

// The scene as a Unity scene would hold it: each object built inactive, its fields set, then the
// AppController's object activated. The screens stay off until the game shows them.
public static class GameScene
{
    /// <summary>
    /// Child gives an object an Animation when its name is in this list.
    /// </summary>
    static readonly string[] animated = { "QuitWindow", "ConfirmWindow", "WholeWheel", "WinWindow", "Kura" };
    /// <summary>
    /// Child gives an object an AudioSource when its name is in this list.
    /// </summary>
    static readonly string[] sounding = { "Light", "Logo", "Wheel" };
    /// <summary>
    /// An object named here gets a ParticleSystem instead of a text or a sprite, so the screen
    /// print never shows it.
    /// </summary>
    static readonly string[] particles = { "Light", "Logo", "Particles", "BtnLuckyWheelPS", "Sparks", "Konfety", "Explosion", "Bubbles" };

    public static AppController Build(bool logging = false)
    {
        // Clears every object and sets the time back to zero, so a second Build starts from an
        // empty world.
        Engine.Reset();
        var prefabs = new GameObject("Prefabs");
        // The prefabs sit under an inactive root, so their scripts never wake. Instantiate copies
        // activeSelf, which is true on each prefab, so each copy wakes as soon as it is made.
        prefabs.SetActive(false);
        var appObject = new GameObject("AppController");
        // Kept inactive until the end of Build, so no Awake or OnEnable runs before every field
        // below is set.
        appObject.SetActive(false);
        appObject.AddComponent<AudioSource>();
        appObject.AddComponent<MusicController>();
        appObject.AddComponent<AppConfig>();
        appObject.AddComponent<GameConfig>();
        appObject.AddComponent<LevelConfig>();
        appObject.AddComponent<TextConfig>();
        appObject.AddComponent<ConfigManager>();
        AppController app = appObject.AddComponent<AppController>();
        app._bEnableLogging = logging;

        app._sceneMenu = Screen<SceneMenu>(app);
        MenuComponents menu = app._sceneMenu._components;
        // Fill made these children of the screen; nesting them under the window means that
        // switching the window off also hides its buttons and label.
        Nest(menu._goQuitWindow, menu._goBtnQuitYes, menu._goBtnQuitNo, menu._goQuitLabel);
        Nest(menu._goBtnLuckyWheel, menu._goBtnLuckyWheelGlow);
        // The fish sent when the menu shows swims to this local position.
        menu._goBtnPlay.transform.localPosition = new Vector3(0, -1.5f, 0);
        menu._goQuitWindow.SetActive(false);
        menu._goQuitMask.SetActive(false);
        Child(app._sceneMenu.transform, "Wisp", app).AddComponent<SmallWisp>().transform.localPosition = new Vector3(2, 3, 0);

        app._sceneInstruction = Screen<SceneInstruction>(app);

        app._sceneLevel = Screen<SceneLevel>(app);
        QuickViewController quickView = app._sceneLevel.gameObject.AddComponent<QuickViewController>();
        // Set before Fill, because Fill only gives a child to GameObject fields that are still
        // null, so the tile prefab is kept.
        quickView._components = new ViewComponents { _goPrefTile = TilePrefab(prefabs.transform, app) };
        Fill(quickView._components, app._sceneLevel.transform, app);

        app._sceneLuckyWheel = Screen<SceneLuckyWheel>(app);
        LuckyWheelComponents wheel = app._sceneLuckyWheel._components;
        Nest(wheel._goBtnSpin, wheel._goBtnSpinLabel);
        Nest(wheel._goWholeWheel, wheel._goWheel);
        Nest(wheel._goWinWindow, wheel._goTopLabel, wheel._goCount, wheel._goBooster, wheel._goDesc);
        var wheelController = wheel._goWheel.AddComponent<LuckyWheelController>();
        // Fill runs after this, so this reference to the wheel screen is kept and not replaced by
        // a new child.
        wheelController._goLuckyWheel = app._sceneLuckyWheel.gameObject;
        Fill(wheelController, wheel._goWheel.transform, app);
        wheelController._acWheelEnter = new AudioClip { name = "wheelEnter" };
        wheelController._acWheelSpinning = new AudioClip { name = "wheelSpinning" };
        wheelController._acWheelReward = new AudioClip { name = "wheelReward" };
        wheelController.animationCurves = new List<AnimationCurve> { EaseOut() };
        wheel._goKura.AddComponent<BoxCollider>();
        Kuriatko kura = wheel._goKura.AddComponent<Kuriatko>();
        kura._animBody = Child(wheel._goKura.transform, "KuraBody", app).AddComponent<Animation>();
        kura._sClips = new[] { "kuraIdle", "kuraWave", "kuraJump", "kuraHappy" };

        app._sceneGamePause = Screen<SceneGamePause>(app);
        SceneGamePauseComponents pause = app._sceneGamePause._components;
        Nest(pause._goContent, pause._goBtnRestart, pause._goBtnMusic, pause._goBtnInstructions, pause._goBtnAbout, pause._goBtnBack, pause._goLabel);
        Nest(pause._goConfirmWindow, pause._goBtnConfirmYes, pause._goBtnConfirmNo, pause._goConfirmLabel);

        // Left inactive here; it is switched on when a level starts.
        var gameObject = new GameObject("Game");
        gameObject.SetActive(false);
        app._game = gameObject.AddComponent<Game>();
        app._game._goBlockPrefab = BlockPrefab(prefabs.transform, app);
        Fill(app._game, gameObject.transform, app);

        app._goScarabPrefab = ScarabPrefab(prefabs.transform, app);
        appObject.SetActive(true);
        return app;
    }

    static T Screen<T>(AppController app) where T : Scene
    {
        var screen = new GameObject(typeof(T).Name);
        screen.SetActive(false);
        T scene = screen.AddComponent<T>();
        // T must have a public field named _components. Its type needs a parameterless
        // constructor, because Activator creates it.
        FieldInfo components = typeof(T).GetField("_components");
        object holder = Activator.CreateInstance(components.FieldType);
        Fill(holder, screen.transform, app);
        components.SetValue(scene, holder);
        return scene;
    }

    // Gives each GameObject field still empty a child object named after the field ("_goBtnPlay"
    // makes "BtnPlay"), with the parts its name calls for.
    static void Fill(object holder, Transform parent, AppController app)
    {
        // Public GameObject fields only; Substring(3) drops the first three characters, so
        // "_goBtnPlay" becomes "BtnPlay".
        foreach (FieldInfo field in holder.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject) && f.GetValue(holder) == null))
            field.SetValue(holder, Child(parent, field.Name.Substring(3), app));
    }

    static GameObject Child(Transform parent, string name, AppController app)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        // For example "BtnSpinLabel" counts as text, so the next test keeps it from becoming a
        // button even though it starts with "Btn".
        bool text = name.StartsWith("Fnt") || name.EndsWith("Label") || name.EndsWith("Text") || name is "Count" or "Desc";
        // A button gets a ButtonFuncion and a BoxCollider, which Engine.Click needs before it will
        // click the object by name. Names ending in "PS" or "Glow" are effects, not buttons.
        if (name.StartsWith("Btn") && !text && !name.EndsWith("PS") && !name.EndsWith("Glow"))
        {
            go.AddComponent<ButtonFuncion>()._appController = app;
            go.AddComponent<BoxCollider>();
        }
        else if (name.StartsWith("Unv") || name is "Window" or "Content")
            go.AddComponent<UniversalAVComponents>();
        // A container gets no sprite or text, so it prints nothing itself; only its children show.
        if (name.StartsWith("Container"))
            return go;
        if (animated.Contains(name))
            go.AddComponent<Animation>();
        if (sounding.Contains(name))
            go.AddComponent<AudioSource>();
        // Each object gets exactly one of a particle system, a text or a sprite, in that order of
        // precedence.
        if (particles.Contains(name))
            go.AddComponent<ParticleSystem>();
        else if (text)
            go.AddComponent<TextMeshPro>();
        else
            (name == "WindowSprite" ? go.AddComponent<tk2dSlicedSprite>() : go.AddComponent<tk2dSprite>()).SetSprite("IMG_" + name);
        // Engine.Screen skips any object whose MeshRenderer is off. Among names starting with
        // "Spr", only "Spr" and "SprTile" print from the start.
        if (name.StartsWith("Spr"))
            go.AddComponent<MeshRenderer>().enabled = name is "Spr" or "SprTile"; // a tile's overlays start hidden
        return go;
    }

    static void Nest(GameObject parent, params GameObject[] children)
    {
        foreach (GameObject child in children)
            child.transform.parent = parent.transform;
    }

    static GameObject TilePrefab(Transform prefabs, AppController app)
    {
        var tile = new GameObject("Tile");
        tile.transform.parent = prefabs;
        QuickViewTile view = tile.AddComponent<QuickViewTile>();
        // The inactive colour is white at half alpha.
        view._components = new QuickViewComponents { _cActive = Color.white, _cInactive = new Color(1, 1, 1, 0.5f) };
        Fill(view._components, tile.transform, app);
        return tile;
    }

    static GameObject BlockPrefab(Transform prefabs, AppController app)
    {
        var block = new GameObject("Block");
        block.transform.parent = prefabs;
        block.AddComponent<AudioSource>();
        block.AddComponent<BoxCollider>();
        Fill(block.AddComponent<Block>(), block.transform, app);
        return block;
    }

    static GameObject ScarabPrefab(Transform prefabs, AppController app)
    {
        var fish = new GameObject("Fish");
        fish.transform.parent = prefabs;
        RandomScarab scarab = fish.AddComponent<RandomScarab>();
        // "FishSprite" is neither text nor a listed particle name, so Child gives it a sprite, and
        // GetComponent finds one.
        scarab.sprite = Child(fish.transform, "FishSprite", app).GetComponent<tk2dSprite>();
        // "Bubbles" is in the particles list, so Child gives it a ParticleSystem.
        scarab.particles = Child(fish.transform, "Bubbles", app).GetComponent<ParticleSystem>();
        return fish;
    }

    // Fast at first, slowing to a stop: 1 - (1 - t)^2, in ten straight pieces.
    static AnimationCurve EaseOut() =>
        new AnimationCurve(Enumerable.Range(0, 11).Select(i => new Keyframe(i / 10f, 1 - (1 - i / 10f) * (1 - i / 10f))).ToArray());
}
