// The start program. It does the engine host's part: it builds the scene as the Unity scene holds
// it, wires each UI button to the button sound and the handler the inspector gives it, runs frames
// at 30 a second and reads typed commands (press, tap, swipe, back, wait, look) from standard input.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the scene that build creates. Command turns each input line into engine input, a button
/// handler call or a printout, and then steps frames. buttons and texts are filled only through the
/// button and text helpers, so they list exactly what press and look can reach.
/// </summary>
public class Host
{
    public LoadLevel game;
    public GooglePlay googlePlay;
    public MenuController menuController;
    AudioEffects audioEffects;
    /// <summary>
    /// Each button object is paired with the handler its click runs, in creation order. press takes
    /// the first entry whose name matches and whose object is active, so order decides between two
    /// buttons that share a name.
    /// </summary>
    List<KeyValuePair<GameObject, Action>> buttons = new List<KeyValuePair<GameObject, Action>>();
    /// <summary>
    /// Every Text made through text(), whether it shows a label, a score or a result; look prints
    /// those that are active.
    /// </summary>
    List<Text> texts = new List<Text>();
    GameObject canvas;
    ResultMenu result;

    /// <summary>
    /// Reads commands until standard input ends or the game calls Application.Quit, which sets
    /// isQuitting.
    /// </summary>
    public static void Main(string[] args)
    {
        Host host = new Host();
        string line;
        while (!Application.isQuitting && (line = Console.ReadLine()) != null)
        {
            host.Command(line);
        }
    }

    public Host()
    {
        // Reset empties the engine's static object and behaviour lists, so a second Host starts
        // from an empty scene instead of adding to the first one.
        Engine.Reset();
        build();
        // build sets every reference before any frame runs, so each Start sees its fields already
        // wired. These frames run the Starts and a few Updates before the first command.
        frames(3);
    }

    public void Command(string line)
    {
        // RemoveEmptyEntries drops extra spaces, so "press   bPlay" gives two words. A blank line
        // returns here and steps no frames.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "press":
                press(words[1]);
                break;
            case "tap":
                // The press is seen during one frame, where the engine raycasts and sends
                // OnMouseDown. EndFrame then clears it, and mouseUp is delivered by the first of
                // the three frames at the end of Command.
                Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0f);
                Input.mouseDown = true;
                frames(1);
                Input.mouseUp = true;
                break;
            case "swipe":
                // Only "left" swipes left; any other word swipes right.
                swipe(words[1] == "left" ? -150f : 150f);
                break;
            case "back":
                // The key is read during the next frame, which is the first of the trailing three,
                // and is cleared after it.
                Input.keyDown = KeyCode.Escape;
                break;
            case "wait":
                // Seconds become frames at 30 a second, rounded up: "wait 1.5" runs 45 frames,
                // plus the usual three after.
                frames(Mathf.CeilToInt(float.Parse(words[1]) * 30f));
                break;
            case "look":
                look();
                break;
            default:
                Console.WriteLine("Commands: press NAME, tap X Y, swipe left|right, back, wait S, look");
                break;
        }
        // Every command, the usage text included, is followed by three frames, so its effects are
        // visible to the next command.
        frames(3);
    }

    static void frames(int count)
    {
        // Stops early once the game has quit, so no Update runs after Application.Quit.
        for (int i = 0; i < count && !Application.isQuitting; i++)
        {
            Engine.Frame();
        }
    }

    /// <summary>
    /// Works only on the handler list, not on positions. A button nested under an inactive menu is
    /// skipped because activeInHierarchy is false.
    /// </summary>
    void press(string name)
    {
        foreach (KeyValuePair<GameObject, Action> button in buttons)
        {
            if (button.Key.name != name || !button.Key.activeInHierarchy) continue;
            try
            {
                // Each button's click list holds the button sound before its own handler.
                audioEffects.playButtonClickSound();
                // The sound runs before the handler, so an exception from the handler still leaves
                // the click sound played.
                button.Value();
            }
            catch (Exception e)
            {
                // The exception is only logged, so one failing handler does not end the command
                // loop.
                Console.Error.WriteLine(e);
            }
            // Only the first matching active button is pressed.
            return;
        }
        Console.WriteLine("No button " + name + " on the screen");
    }

    // A finger that lands, moves twice and rests before it lifts.
    static void swipe(float dx)
    {
        Vector2 start = new Vector2(540f, 960f);
        // With dx = -150 the finger sits at x 540, 390, 240 and 240, and each frame's
        // deltaPosition equals that step. The last step is zero, so the finger rests before it
        // lifts.
        float[] moves = { 0f, dx, dx, 0f };
        Vector2 position = start;
        foreach (float move in moves)
        {
            position = new Vector2(position.x + move, position.y);
            Touch touch = new Touch();
            touch.position = position;
            touch.deltaPosition = new Vector2(move, 0f);
            // EndFrame clears touches after every frame, so each frame sees exactly one touch, and
            // the frames after the swipe see none, meaning the finger has lifted.
            Input.touches = new Touch[] { touch };
            frames(1);
        }
    }

    void look()
    {
        List<string> names = new List<string>();
        foreach (Transform child in canvas.transform.children)
        {
            // Fade overlays are left out of the menu list. activeSelf is used here, while buttons
            // and texts use activeInHierarchy.
            if (child.gameObject.activeSelf && child.GetComponent<AlphaTrasperacyOnGui>() == null) names.Add(child.gameObject.name);
        }
        Console.WriteLine("Menus: " + string.Join(", ", names));
        names.Clear();
        foreach (KeyValuePair<GameObject, Action> button in buttons)
        {
            if (button.Key.activeInHierarchy) names.Add(button.Key.name);
        }
        Console.WriteLine("Buttons: " + string.Join(", ", names));
        foreach (Text text in texts)
        {
            if (text.gameObject.activeInHierarchy) Console.WriteLine("Text " + text.gameObject.name + ": " + text.text);
        }
        if (result.gameObject.activeInHierarchy)
        {
            // Counts only the coloured stars. The grey ones sit at the same spot and are not
            // counted.
            Console.WriteLine("Stars: " + Array.FindAll(result.stars, star => star.activeSelf).Length);
        }
        foreach (GameObject tile in GameObject.FindGameObjectsWithTag("GameQuad"))
        {
            Vector3 p = Camera.main.WorldToScreenPoint(tile.transform.position);
            // The tile's form must hold at least nine entries. The first nine are printed as three
            // groups of three.
            int[] form = tile.GetComponent<DrawFigure>().form;
            string rows = "";
            for (int i = 0; i < 9; i++)
            {
                // A space follows only entries 2 and 5: a form of 1,0,1,0,1,0,1,0,1 prints as "101
                // 010 101".
                rows += form[i] + (i % 3 == 2 && i < 8 ? " " : "");
            }
            Console.WriteLine("Tile at " + Mathf.Round(p.x) + " " + Mathf.Round(p.y) + ": " + rows + " " + tile.GetComponent<MeshRenderer>().material.color);
        }
    }

    /// <summary>
    /// Every UI object gets a RectTransform, which is why the multiplicator box can be cast to
    /// RectTransform later. A null parent leaves the object at the root.
    /// </summary>
    static GameObject make(string name, GameObject parent)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    static GameObject make(string name, GameObject parent, float y)
    {
        GameObject go = make(name, parent);
        go.transform.position = new Vector3(540f, y, 0f);
        return go;
    }

    Text text(string name, GameObject parent, string value)
    {
        Text t = make(name, parent).AddComponent<Text>();
        t.text = value;
        texts.Add(t);
        return t;
    }

    /// <summary>
    /// The object gets an Image but no Button component. Its click exists only as the handler that
    /// press calls.
    /// </summary>
    GameObject button(string name, GameObject parent, float y, Action onClick)
    {
        GameObject go = make(name, parent, y);
        go.AddComponent<Image>();
        buttons.Add(new KeyValuePair<GameObject, Action>(go, onClick));
        return go;
    }

    /// <summary>
    /// A black overlay whose AlphaTrasperacyOnGui runs from clear to black. look omits these from
    /// the menu list.
    /// </summary>
    static AlphaTrasperacyOnGui fade(string name, GameObject parent)
    {
        GameObject go = make(name, parent);
        Image img = go.AddComponent<Image>();
        img.color = Color.black;
        AlphaTrasperacyOnGui transp = go.AddComponent<AlphaTrasperacyOnGui>();
        transp.imgimg = img;
        transp.fromColor = Color.clear;
        transp.toColor = Color.black;
        return transp;
    }

    static GameObject world(string name, GameObject parent)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.AddComponent<MeshFilter>();
        go.AddComponent<MeshRenderer>();
        return go;
    }

    /// <summary>
    /// The clip holds only a name, which is enough to tell the sounds apart.
    /// </summary>
    static AudioSource sound(GameObject go, string clip)
    {
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = new AudioClip();
        source.clip.name = clip;
        return source;
    }

    static ColorSkin skin(GameObject parent, string name, Color main, Color selection, Sprite star)
    {
        ColorSkin s = new GameObject(name).AddComponent<ColorSkin>();
        s.transform.parent = parent.transform;
        s.mainColor = main;
        s.selectionColor = selection;
        // Shadows are the colour 40 percent of the way toward black: main (0.2, 0.5, 0.9) gives
        // (0.12, 0.3, 0.54).
        s.normalShadowColor = Color.Lerp(main, Color.black, 0.4f);
        s.selectedShadowColor = Color.Lerp(selection, Color.black, 0.4f);
        s.boxesColor = Color.white;
        s.startSprite = star;
        return s;
    }

    void build()
    {
        GameObject cameraObject = new GameObject("Main Camera");
        // The tag makes this the camera that Camera.main returns, which the engine's raycast and
        // look's screen positions both use.
        cameraObject.tag = "MainCamera";
        cameraObject.transform.position = new Vector3(0f, 0f, -100f);
        cameraObject.AddComponent<Camera>().orthographicSize = 1000f;
        // The music source stays in the scene but is silent.
        sound(cameraObject, "music").volume = 0f;

        googlePlay = new GameObject("GooglePlay").AddComponent<GooglePlay>();
        new GameObject("GameSettings").AddComponent<GameSettings>();

        // Prefabs sit under an inactive holder: they never run or show, only their copies do.
        GameObject prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        GameObject quad = world("Quad", prefabs);
        quad.AddComponent<MyQuadTest>();
        GameObject upTri = world("UpTriangle", prefabs);
        // The two triangle prefabs differ only in isUp.
        upTri.AddComponent<DrawMesh>().isUp = true;
        GameObject bottomTri = world("BottomTriangle", prefabs);
        bottomTri.AddComponent<DrawMesh>().isUp = false;
        GameObject tile = world("Tile", prefabs);
        tile.AddComponent<BoxCollider>();
        DrawFigure figure = tile.AddComponent<DrawFigure>();
        figure.quadPrefab = quad.GetComponent<MyQuadTest>();
        figure.upTriangle = upTri;
        figure.bottomTriangle = bottomTri;
        figure.size = 50;

        Pools pools = new GameObject("Pools").AddComponent<Pools>();
        pools.quadPrefab = quad;
        pools.topTri = upTri;
        pools.bottomTri = bottomTri;
        pools.fullQuad = tile;

        GameObject schemesObject = new GameObject("ColorSchemes");
        ColorSchemes schemes = schemesObject.AddComponent<ColorSchemes>();
        Sprite star = new Sprite();
        star.name = "star";
        // All three skins share one star sprite. ColorSchemes.randomColor picks among exactly
        // these three.
        schemes.skins = new ColorSkin[] {
            skin(schemesObject, "Blue", new Color(0.2f, 0.5f, 0.9f), new Color(1f, 0.8f, 0.2f), star),
            skin(schemesObject, "Green", new Color(0.3f, 0.7f, 0.3f), new Color(0.9f, 0.3f, 0.5f), star),
            skin(schemesObject, "Orange", new Color(0.95f, 0.55f, 0.2f), new Color(0.2f, 0.6f, 0.9f), star),
        };

        GameObject trQuad = world("TrQuad", null);
        trQuad.transform.position = new Vector3(0f, 0f, -20f);
        // Sets the colour on sharedMaterial, so it applies to whatever uses that material.
        trQuad.GetComponent<MeshRenderer>().sharedMaterial.color = Color.black;

        GameObject sounds = new GameObject("Sounds");
        sound(sounds, "click");
        sound(sounds, "level end");
        sound(sounds, "win");
        sound(sounds, "button");

        GameObject controller = new GameObject("GameController");
        Levels levels = controller.AddComponent<Levels>();
        GoogleAnalyticsV3 analytics = controller.AddComponent<GoogleAnalyticsV3>();
        AdMob admob = controller.AddComponent<AdMob>();
        MiniGestureRecognizer gestures = controller.AddComponent<MiniGestureRecognizer>();
        audioEffects = controller.AddComponent<AudioEffects>();
        // AudioEffects finds its sounds through this holder of four named sources.
        audioEffects.audioSorcePack = sounds;
        game = controller.AddComponent<LoadLevel>();

        canvas = make("Canvas", null);
        AlphaTrasperacyOnGui trQuadUi = fade("TrQuadUi", canvas);
        // The game-level fade overlay starts hidden.
        trQuadUi.gameObject.SetActive(false);

        GameObject startMenu = make("StartMenu", canvas);
        GameObject levelMenu = make("LevelMenu", canvas);
        GameObject inGameMenu = make("InGameMenu", canvas);
        GameObject resultMenuObject = make("ResultMenu", canvas);
        GameObject logoAndScore = make("LogoAndScore", canvas);
        GameObject mainControllsObject = make("MainControlls", canvas);
        // Only the start menu, the logo and score, and the main controls are active at start, so
        // at first look lists only their buttons.
        levelMenu.SetActive(false);
        inGameMenu.SetActive(false);
        resultMenuObject.SetActive(false);

        StartMenuScript startScript = startMenu.AddComponent<StartMenuScript>();
        AlphaTrasperacyOnGui startTransp = fade("TranspQuad", startMenu);
        startScript.transparentQuad = startTransp;
        button("bPlay", startMenu, 1100f, () => game.playGame(startTransp));
        button("bRush", startMenu, 900f, () => game.loadTimedMode());
        button("bLeaderboard", startMenu, 700f, () => googlePlay.showLevelboard());
        // The two leaderboard buttons share a height and differ only by name and handler.
        button("bLeaderboardRush", startMenu, 700f, () => game.showLeaderBoardsRush());
        GameObject rate = button("bRate", startMenu, 150f, () => game.rateMe());

        fade("TranspQuad", levelMenu);
        GameObject pannel = make("LevelPannel", levelMenu);
        LevelMenu menu = pannel.AddComponent<LevelMenu>();
        menu.buttons = new GameObject[46];
        for (int i = 0; i < 46; i++)
        {
            LevelButton levelButton = null;
            // levelButton is declared before the lambda and assigned afterwards. The closure reads
            // it when clicked, by which time it holds the component. The height uses integer steps
            // of four per row: i = 21 gives 21 % 16 = 5, then 5 / 4 = 1, so y = 1250.
            levelButton = button("Level" + (i + 1), pannel, 1500f - i % 16 / 4 * 250f, () => levelButton.doAction()).AddComponent<LevelButton>();
            levelButton.levelNumber = i;
            // Skins follow the page: level index 35 is on page 35 / 16 = 2, so it gets skin 2 % 3,
            // which is Orange.
            levelButton.currentSkin = schemes.skins[i / menu.buttonsOnPage % schemes.skins.Length];
            // The label shares the button's name but is not in the button list, so press never
            // confuses the two.
            levelButton.label = text("Level" + (i + 1), levelButton.gameObject, "" + (i + 1));
            levelButton.cntr = game;
            // LevelMenu pages through this array in index order, 16 to a page.
            menu.buttons[i] = levelButton.gameObject;
        }

        GameObject menuButton = button("bLevelMenu", inGameMenu, 1800f, () => game.goToLevelMenuFromGame());
        Text scoreText = text("Score", inGameMenu, "0");
        GameObject multiplicatorBox = make("MultiplicatorBox", inGameMenu);
        multiplicatorBox.AddComponent<Image>();
        GameObject clockIcon = make("ClockIcon", inGameMenu);
        clockIcon.AddComponent<Image>();
        GameObject countDownLine = make("CountDownLine", inGameMenu);
        countDownLine.AddComponent<Image>();
        Text countDownTimer = text("CountDownTimer", inGameMenu, "");

        result = resultMenuObject.AddComponent<ResultMenu>();
        result.resultText = text("ResultText", resultMenuObject, "");
        result.levelText = text("LevelText", resultMenuObject, "");
        result.blackLine = make("BlackLine", resultMenuObject, 1000f);
        result.blackLine.AddComponent<Image>();
        result.stars = new GameObject[3];
        result.greyStars = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            result.greyStars[i] = make("GreyStar" + (i + 1), resultMenuObject, 1300f);
            result.greyStars[i].AddComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
            result.stars[i] = make("Star" + (i + 1), resultMenuObject, 1300f);
            result.stars[i].AddComponent<Image>();
        }
        // Only these three buttons go to ResultMenu. The rush, home and share buttons are wired to
        // LoadLevel only.
        result.buttons = new GameObject[] {
            button("bNextLevel", resultMenuObject, 600f, () => game.nextLevel()),
            button("bTryAgain", resultMenuObject, 450f, () => game.tryAgain()),
            button("bMenu", resultMenuObject, 300f, () => game.goToLevelMenu()),
        };
        button("bTryAgainRush", resultMenuObject, 450f, () => game.tryAgainRushMode());
        button("bHome", resultMenuObject, 150f, () => game.goToMainMenu());
        button("bShare", resultMenuObject, 150f, () => game.shareOnTwitter());
        text("RushResults", resultMenuObject, "RUSH");
        result.trQuad = fade("TranspQuad", resultMenuObject);

        Text completeScore = text("CompleteScore", logoAndScore, "0");

        MainControlls mainControlls = mainControllsObject.AddComponent<MainControlls>();
        SoundButton soundButton = null;
        // Same late binding as the level buttons: soundButton is assigned on the next line, before
        // any click can happen.
        GameObject soundButtonObject = button("SoundButton", mainControllsObject, 150f, () => soundButton.doAction());
        soundButton = soundButtonObject.AddComponent<SoundButton>();
        soundButton.soundOn = new Sprite();
        soundButton.soundOn.name = "sound on";
        soundButton.soundOff = new Sprite();
        soundButton.soundOff.name = "sound off";
        soundButton.cntr = game;
        // The child image starts on the sound-on sprite.
        make("Image", soundButtonObject).AddComponent<Image>().sprite = soundButton.soundOn;
        mainControlls.buttons = new GameObject[] { soundButtonObject, rate };
        startScript.soundButton = soundButtonObject;
        startScript.ratingsButton = rate;

        menuController = canvas.AddComponent<MenuController>();
        menuController.MainMenu = startMenu;
        menuController.LevelMenu = levelMenu;
        menuController.ResultMenu = resultMenuObject;

        // The controller's references are set last, once every object they point to exists.
        game.lMenu = menu;
        game.countDownLine = countDownLine;
        game.countDownTimer = countDownTimer;
        game.clockIcon = clockIcon;
        game.googleAnalytics = analytics;
        game.admob = admob;
        game.trQuad = trQuad;
        game.scoreText = scoreText;
        game.levelObj = levels;
        game.multiplicatorBox = (RectTransform)multiplicatorBox.transform;
        game.resultMenu = resultMenuObject;
        game.resultText = result.resultText;
        game.stars = result.stars;
        game.startMenu = startMenu;
        game.inGameMenu = inGameMenu;
        game.levelMenu = levelMenu;
        game.mainControlls = mainControllsObject;
        game.gestureRecognizer = gestures;
        game.logoAndScore = logoAndScore;
        game.completeScoreText = completeScore;
        game.trQuadUi = trQuadUi;
        game.menuButton = menuButton;
        game.googlePlay = googlePlay;
        // The result screen's level text is the one the controller writes the level number into.
        game.currentResultLevelNumber = result.levelText;
    }
}
