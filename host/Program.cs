// The start: does for the game what the Unity player does. It builds the scene in code, sets every field
// before Awake, then runs frames and takes typed commands from standard input, one a line (see README).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

static class Program
{
    static Camera secondCamera;

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.parent = parent?.transform;
        go.SetActive(active);
        return go;
    }

    static GUIText Text(GameObject parent, string name, string text = "")
    {
        var t = Make(name, parent).AddComponent<GUIText>();
        t.text = text;
        return t;
    }

    /// <summary>A MenuButton of 200 by 80 pixels at x, y, with its flags set.</summary>
    static GameObject Button(GameObject screen, string name, float x, float y, Action<MenuButton> flags)
    {
        var go = Make(name, screen);
        go.AddComponent<GUITexture>().pixelInset = new Rect(x, y, 200, 80);
        flags(go.AddComponent<MenuButton>());
        return go;
    }

    static GameObject Box(GameObject parent, string name, float x, float y, float width, float height)
    {
        var go = Make(name, parent);
        go.transform.position = new Vector3(x, y, 0);
        go.AddComponent<BoxCollider>().size = new Vector3(width, height, 1);
        return go;
    }

    static GameObject WinScreen(GameObject ingame, string name)
    {
        var screen = Make(name, ingame, false);
        var wings = screen.AddComponent<Winimation>();
        wings.leftWingObject = Make("leftWing", screen);
        wings.rightWingObject = Make("rightWing", screen);
        Button(screen, "menu", 200, 100, b => b.menuButton = true);
        return screen;
    }

    /// <summary>An object kept in Resources under its name, out of the scene.</summary>
    static GameObject Prefab(string name)
    {
        var go = new GameObject(name);
        Player.scene.Remove(go);
        Resources.assets[name] = go;
        return go;
    }

    static void Build()
    {
        Application.identifier = "com.example.flightgame";
        Application.companyName = "ExampleGames";
        Resources.assets["strings"] = new TextAsset { name = "strings", text = System.IO.File.ReadAllText(System.IO.Path.Combine(AppContext.BaseDirectory, "strings.txt")) };
        var materials = new[] { "lock", "blank", "one", "two", "full" }.Select(n => new Material { name = n }).ToArray();

        var mainCamera = Make("mainCamera");
        mainCamera.tag = "MainCamera";
        mainCamera.transform.position = new Vector3(0, 10, -500);
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<CameraFollow2D>();
        secondCamera = Make("secondCamera").AddComponent<Camera>();
        secondCamera.enabled = false;

        var persistentObject = Make("persistent");
        var persistent = persistentObject.AddComponent<Persistent>();
        persistent.secondCamera = secondCamera;
        persistent.radar_quad = Make("radar", null, false);
        persistent.radar_quad.AddComponent<MeshRadar>();
        persistent.velo_quad = Make("velo", null, false);
        persistent.velo_quad.AddComponent<MeshVelo>();
        persistent.toastText = Text(persistentObject, "toast");
        persistent.toastText.gameObject.SetActive(false);
        persistent.material_select_lock = materials[0];
        persistent.materials_select_blank = materials[1];
        persistent.material_select_one = materials[2];
        persistent.material_select_two = materials[3];
        persistent.material_select_full = materials[4];
        persistentObject.AddComponent<AudioSource>();
        persistentObject.AddComponent<SoundHandler>().clip_button = new AudioClip { name = "button" };

        var controlsObject = Make("controls");
        var controls = controlsObject.AddComponent<ControlHandler>();
        controls.analogueControls = Make("analogue", controlsObject, false);
        Make("stick", controls.analogueControls).AddComponent<Joystick>();
        controls.digitalControls = Make("digital", controlsObject, false);
        Make("lever", controls.digitalControls).AddComponent<Lever>();
        controls.bottomControls = Make("bottom", controlsObject, false);
        Make("battery", controls.bottomControls).AddComponent<BatteryIndicator>();
        Button(controls.bottomControls, "restartIngame", 20, 440, b => b.restartIngame = true);
        Button(controls.bottomControls, "exitIngame", 740, 440, b => b.exitIngame = true);

        var title = Make("title", null, false);
        title.AddComponent<GUIText>();
        var phoneText = title.AddComponent<iPhoneTextCS>();
        phoneText.subFont = Text(title, "shadow");

        var intro = Make("intro").AddComponent<Menu_Intro>();
        Button(intro.gameObject, "analogue", 200, 300, b => b.analogueButton = true);
        Button(intro.gameObject, "digital", 560, 300, b => b.digitalButton = true);
        intro.moreGamesButton = Button(intro.gameObject, "moreGames", 80, 100, b => b.moreGamesButton = true);
        Button(intro.gameObject, "rateMe", 380, 100, b => b.rateMeButton = true);
        Button(intro.gameObject, "ad", 680, 100, b => b.adButton = true);
        intro.followObj = Make("follow", intro.gameObject);
        intro.lookObj = Make("look", intro.gameObject);

        var levelSelect = Make("levelSelect", null, false).AddComponent<Menu_LevelSelect>();
        intro.levelSelect = levelSelect.gameObject;
        levelSelect.mobControls = controlsObject.AddComponent<mobileControlsCS>();
        levelSelect.phoneText = phoneText;
        levelSelect.moreGamesButton = intro.moreGamesButton.GetComponent<GUITexture>();
        levelSelect.loadingScreen = Text(null, "loading", "Loading").gameObject;
        levelSelect.loadingScreen.SetActive(false);
        for (int i = 0; i < 30; i++) {
            var level = Box(levelSelect.gameObject, (i + 1).ToString(), 130 + i % 6 * 140, 80 + i / 6 * 80, 120, 60);
            levelSelect.LevelButtons.Add(level.GetComponent<BoxCollider>());
            levelSelect.LevelLocks.Add(Make("lock", level).AddComponent<MeshRenderer>());
        }
        Box(levelSelect.gameObject, "undo", 80, 490, 120, 60);
        Box(levelSelect.gameObject, "toggleView", 880, 490, 120, 60);
        levelSelect.toggleArrow = Make("arrow", levelSelect.gameObject).transform;
        levelSelect.toggleArrow.localEulerAngles = new Vector3(90, 0, 0);

        var ingameObject = Make("ingame");
        var ingame = ingameObject.AddComponent<Menu_Ingame>();
        ingame.MenuBackground = Make("MenuBackground", ingameObject, false);
        ingame.clickGuard = Make("clickGuard", ingameObject, false);
        ingame.clickGuard.AddComponent<GUITexture>();
        ingame.WinScreen = WinScreen(ingameObject, "WinScreen");
        Button(ingame.WinScreen, "next", 560, 100, b => b.nextButton = true);
        ingame.winText1 = Text(ingame.WinScreen, "winText");
        ingame.winText2 = Text(ingame.WinScreen, "winShadow");
        ingame.WinScreenLastLevel = WinScreen(ingameObject, "WinScreenLastLevel");
        ingame.RestartScreen = Make("RestartScreen", ingameObject, false);
        Button(ingame.RestartScreen, "restart", 560, 100, b => b.restartButton = true);
        Button(ingame.RestartScreen, "menu", 200, 100, b => b.menuButton = true);
        ingame.medalText1 = Text(ingame.RestartScreen, "medal");
        ingame.medalText2 = Text(ingame.RestartScreen, "medalShadow");
        ingame.bestScore1 = Text(ingame.RestartScreen, "best");
        ingame.bestScore2 = Text(ingame.RestartScreen, "bestShadow");
        ingame.myScore1 = Text(ingame.RestartScreen, "score");
        ingame.myScore2 = Text(ingame.RestartScreen, "scoreShadow");
        ingame.RestartScreenBasic = Make("RestartScreenBasic", ingameObject, false);
        Button(ingame.RestartScreenBasic, "restart", 560, 100, b => b.restartButton = true);
        Button(ingame.RestartScreenBasic, "menu", 200, 100, b => b.menuButton = true);
        ingame.restartText1 = Text(ingame.RestartScreenBasic, "reason");
        ingame.restartText2 = Text(ingame.RestartScreenBasic, "reasonShadow");
        ingame.enjoyScreen = Make("enjoyScreen", ingameObject, false);
        Button(ingame.enjoyScreen, "yesEnjoy", 560, 100, b => b.yesEnjoyButton = true);
        Button(ingame.enjoyScreen, "noRate", 200, 100, b => b.noRateButton = true);
        ingame.rateScreen = Make("rateScreen", ingameObject, false);
        Button(ingame.rateScreen, "yesRate", 560, 100, b => b.yesRateButton = true);
        Button(ingame.rateScreen, "noRate", 200, 100, b => b.noRateButton = true);
        ingame.briefScreen = Make("briefScreen", ingameObject, false);
        Button(ingame.briefScreen, "brief", 380, 250, b => b.briefButton = true);
        ingame.briefReader = ingame.briefScreen.AddComponent<BriefReader>();
        ingame.briefReader.briefText = Text(ingame.briefScreen, "briefText");
        ingame.briefReader.briefShadow = Text(ingame.briefScreen, "briefShadow");
        ingame.backScreen = Make("backScreen", ingameObject, false);
        Button(ingame.backScreen, "continue", 200, 250, b => b.secondCamera = b.preExit_ContinueButton = true);
        Button(ingame.backScreen, "exit", 560, 250, b => b.secondCamera = b.preExit_ExitButton = true);
        Button(ingame.backScreen, "preExitAd", 380, 400, b => b.secondCamera = b.preExit_AdButton = true);

        Prefab(Menu_LevelSelect.bikeString).AddComponent<Motorcycle_Controller>();
        for (int i = 1; i <= 30; i++) {
            Prefab("lev_" + i).AddComponent<LoopScript>();
        }
        Player.Load();
    }

    static string Path(GameObject go) =>
        go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;

    /// <summary>The first active object with this name or the end of this path, and the screen point over it.</summary>
    static Vector3? Find(string name)
    {
        var go = Player.scene.FirstOrDefault(o => o.activeInHierarchy && ("/" + Path(o)).EndsWith("/" + name));
        if (go == null) {
            Console.WriteLine("no active object named " + name);
            return null;
        }
        var texture = go.GetComponent<GUITexture>();
        if (texture != null) {
            return new Vector3(texture.pixelInset.x + texture.pixelInset.width / 2, texture.pixelInset.y + texture.pixelInset.height / 2, 0);
        }
        return go.transform.position + (go.GetComponent<BoxCollider>()?.center ?? new Vector3());
    }

    /// <summary>One frame; what was pressed or released in it is over after it.</summary>
    static void Step()
    {
        Player.Frame();
        Input.mouseDown = Input.mouseUp = false;
        Input.keyDown = Input.keyUp = null;
        Input.touches = new Touch[0];
    }

    static void Show()
    {
        foreach (var go in Player.scene.Where(o => o.activeInHierarchy)) {
            string line = Path(go);
            var text = go.GetComponent<GUIText>();
            var renderer = go.GetComponent<Renderer>();
            var collider = go.GetComponent<Collider>();
            if (text != null) line += " \"" + text.text + "\"";
            if (renderer != null && renderer.enabled) line += " material:" + renderer.material?.name;
            if (collider != null && !collider.enabled) line += " [off]";
            var angles = go.transform.localEulerAngles;
            if (angles.x != 0 || angles.y != 0 || angles.z != 0) line += " rotation" + angles;
            Console.WriteLine(line);
        }
        Console.WriteLine("camera on: " + (secondCamera.enabled ? "second" : Camera.main ? "main" : "none")
            + "; main camera at " + CameraFollow2D.self.transform.position);
    }

    static void Main()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Build();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit") {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try {
                if (words.Length > 0 && !Command(words)) {
                    Console.WriteLine("unknown command: " + line);
                }
            } catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
                Console.WriteLine("wrong arguments: " + line);
            }
        }
    }

    static bool Command(string[] words)
    {
        Vector3? point;
        switch (words[0]) {
        case "frames":
            for (int i = int.Parse(words[1]); i > 0; i--) Step();
            return true;
        case "click":
            if ((point = Find(words[1])) == null) return true;
            Input.mousePosition = point.Value;
            Input.mouseDown = true;
            Step();
            Input.mouseUp = true;
            Step();
            Input.mousePosition = new Vector3(-1, -1, 0);
            return true;
        case "touch":
            if ((point = Find(words[1])) == null) return true;
            Input.touches = new[] { new Touch { position = new Vector2(point.Value.x, point.Value.y), phase = TouchPhase.Began } };
            Step();
            Step();
            return true;
        case "key":
            var key = Enum.Parse<KeyCode>(words[1], true);
            Input.keyDown = key;
            Step();
            Input.keyUp = key;
            Step();
            return true;
        case "platform":
            Application.platform = Enum.Parse<RuntimePlatform>(words[1], true);
            return true;
        case "show":
            Show();
            return true;
        case "complete":
            LoopScript.did_get_all_loops = int.Parse(words[1]) != 0;
            Motorcycle_Controller.timeLeft = float.Parse(words[2]);
            Menu_LevelSelect.LevelComplete();
            return true;
        case "crash":
            Persistent.crash_reason = int.Parse(words[1]);
            Menu_LevelSelect.LevelCrash();
            return true;
        case "distance":
            Motorcycle_Controller.bikePos = float.Parse(words[1]);
            Menu_Ingame.showRestartScreen();
            return true;
        case "enjoy":
            Menu_Ingame.showEnjoyScreen();
            return true;
        }
        return false;
    }
}
