// The start: plays the host's part of the engine. It builds the Loader scene, registers the
// Startup scene, which holds what the editor's scene would, and reads a user's commands, one a
// line, from standard input: wait S, click OBJECT METHOD, tilt X, show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Commands name objects by their GameObject name, and every command after the first sees whatever
/// the earlier ones changed, because the world lives in Host's static lists.
/// </summary>
public static class Game
{
    /// <summary>
    /// Start only registers and builds; no frame runs until the first wait or click, so the Loader
    /// is awoken then. Input ends when ReadLine returns null.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
            Do(line);
    }

    public static void Start()
    {
        // The Startup builder is registered before the Loader exists, so a level load of "Startup"
        // finds it. Host calls it at the end of a frame, after it has removed every object then in
        // the scene.
        Host.scenes["Startup"] = Startup;
        Add<LoaderControler>("Loader");
    }

    public static void Do(string line)
    {
        // RemoveEmptyEntries makes runs of spaces count as one, so "wait   2" parses like "wait
        // 2". A blank line gives no words, matches no branch and prints nothing.
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            // Seconds become frames at 60 a second, rounded. For example, wait 0.5 runs 30 frames,
            // wait 0.01 rounds up to 1, and a negative time runs none.
            if (word.Length == 2 && word[0] == "wait")
                Host.Run((int)Math.Round(float.Parse(word[1], CultureInfo.InvariantCulture) * 60));
            else if (word.Length == 2 && word[0] == "tilt")
                Input.acceleration = new Vector3(float.Parse(word[1], CultureInfo.InvariantCulture), 0, 0);
            else if (word.Length == 3 && word[0] == "click")
            {
                // Find matches only objects active in the hierarchy, so the button of a hidden
                // panel is reported as not showing.
                GameObject target = GameObject.Find(word[1]);
                if (target)
                {
                    // The method is called on every behaviour of the object that has it. One frame
                    // follows, so a scene load, or the Awake and Start of objects the click made,
                    // happens before the next command.
                    target.SendMessage(word[2]);
                    Host.Run(1);
                }
                else
                    Console.WriteLine("no object named " + word[1] + " is showing");
            }
            else if (word.Length == 1 && word[0] == "show")
                Show();
            else if (word.Length > 0)
                Console.WriteLine("unknown command: " + line + " (wait S, click OBJECT METHOD, tilt X, show)");
        }
        catch (Exception e)
        {
            // A number float.Parse cannot read, or an exception thrown inside a game method, ends
            // up here. Call in the engine invokes with DoNotWrapExceptions, so the message printed
            // is the game's own.
            Console.WriteLine("error: " + e.Message);
        }
    }

    /// <summary>
    /// Prints the state, each active widget with its value, the car's position and how many
    /// active objects of each other name there are.
    /// </summary>
    static void Show()
    {
        GameManager game = GameManager.Instance;
        // Before Startup is built there is no GameManager, so "loading" prints. A GameManager
        // removed by a scene load also tests false through the implicit bool.
        Console.WriteLine(game ? "state " + game.activeState + ", level " + LevelManager.Instance.levelstate : "loading");
        var others = new List<string>();
        // Host.objects leaves out prefabs, so the warner and bullet prefabs never appear. The
        // first widget type found decides the line: label, then sprite, then texture, then
        // GUIText.
        foreach (GameObject o in Host.objects.Where(o => o.activeInHierarchy))
        {
            if (o.GetComponent<UILabel>())
                Console.WriteLine(o.name + ": " + o.GetComponent<UILabel>().text);
            else if (o.GetComponent<UISprite>())
                Console.WriteLine(o.name + ": fill " + o.GetComponent<UISprite>().fillAmount.ToString("F2", CultureInfo.InvariantCulture));
            else if (o.GetComponent<UITexture>())
                Console.WriteLine(o.name + ": texture " + o.GetComponent<UITexture>().mainTexture?.name);
            else if (o.GetComponent<GUIText>())
                Console.WriteLine(o.name + ": " + o.GetComponent<GUIText>().text);
            else
                others.Add(o.name);
        }
        // The car's line prints only when a GameManager exists, since LevelManager.Instance is set
        // in the same scene.
        if (game)
            Console.WriteLine("car " + LevelManager.Instance.currentplayer.transform.position);
        // Names are counted in order of first appearance. For example, three active Coin pickups
        // print as "Coin 3".
        Console.WriteLine(string.Join(", ", others.GroupBy(name => name).Select(g => g.Key + " " + g.Count())));
    }

    /// <summary>
    /// The position is set as local after parenting, so x, y and z are offsets from the parent, or
    /// world coordinates when there is none.
    /// </summary>
    static GameObject Make(string name, Component parent = null, float x = 0, float y = 0, float z = 0)
    {
        var made = new GameObject(name);
        made.transform.parent = parent?.transform;
        made.transform.localPosition = new Vector3(x, y, z);
        return made;
    }

    /// <summary>
    /// The new object gets the single component T, which is returned so the caller can wire its
    /// fields.
    /// </summary>
    static T Add<T>(string name, Component parent = null, float x = 0, float y = 0, float z = 0) where T : Component, new()
    {
        return Make(name, parent, x, y, z).AddComponent<T>();
    }

    /// <summary>
    /// The array keeps argument order, so index i holds the texture of the i-th name.
    /// </summary>
    static Texture[] Blank(params string[] names)
    {
        return names.Select(name => new Texture(name)).ToArray();
    }

    static GameObject WarnerPrefab(string name)
    {
        // The warner is built in the scene and given its GUIText, then pulled out as a prefab. It
        // gets no frames until Instantiate copies it, and the copy's warner field then points at
        // the copy's own GUIText.
        Warner warner = Add<Warner>(name);
        warner.warner = warner.gameObject.AddComponent<GUIText>();
        return Host.Prefab(warner.gameObject);
    }

    static GameElement Pickup(string name, Component road)
    {
        PowerUp pickup = Add<PowerUp>(name, road);
        pickup.controller = pickup.gameObject.AddComponent<CharacterController>();
        // The trigger is a child of the pickup. Its tag comes from the name: Gas becomes Clock,
        // Obstacle becomes Enemy, and Coin or Sack keep their own name.
        Add<CapsuleCollider>(name + "Trigger", pickup).gameObject.tag = name == "Gas" ? "Clock" : name == "Obstacle" ? "Enemy" : name;
        return pickup;
    }

    /// <summary>
    /// The Startup scene: the panels with their controllers and widgets, the car, the road and its
    /// pool, the camera and the flags, wired as the editor would wire them.
    /// </summary>
    static void Startup()
    {
        MainMenuController menu = Add<MainMenuController>("MainMenu");
        BGController bg = menu.gameObject.AddComponent<BGController>();
        bg.textures = Blank("BG0", "BG1", "BG2", "BG3");
        bg.BGtexture = Add<UITexture>("Background", menu);
        menu.soundBtnOn = Make("SoundOn", menu);
        menu.soundBtnOff = Make("SoundOff", menu);
        menu.musicBtnOn = Make("MusicOn", menu);
        menu.musicBtnOff = Make("MusicOff", menu);
        // A single RemoveAds object is shared by the menu and the background controller.
        menu.removeBtn = bg.removeBtn = Make("RemoveAds", menu);

        CharacterSelectController picker = Add<CharacterSelectController>("CharacterSelect");
        picker.Car1 = Make("Car1", picker);
        // Car2 and Car3 sit 3000 along x from the picker, where Car1 is at offset 0.
        picker.Car2 = Make("Car2", picker, 3000);
        picker.Car3 = Make("Car3", picker, 3000);
        picker.leftArrowButton = Make("LeftArrow", picker);
        picker.rigthArrowButton = Make("RightArrow", picker);
        picker.rigthArrowButton.SetActive(false);
        picker.mainMat = new Material();
        picker.textures = Blank("Car1", "Car2", "Car3");
        Add<CarSpinController>("DisplayCar", picker);

        TutorialController tutorial = Add<TutorialController>("Tutorial");
        GamePlayController play = Add<GamePlayController>("GamePlay");
        play.fuel = Add<UISprite>("Fuel", play);
        play.labelScore = Add<UILabel>("Score", play);
        // PausePanel starts at local y 800. That is where PausePanelMover slides it back to, and
        // its ShowPause slide to 0 brings it in.
        PauseController pause = Add<PauseController>("PausePanel", null, 0, 800);
        pause.gameObject.AddComponent<PausePanelMover>();
        // The pause button hangs under GamePlay rather than PausePanel, so it shows and hides with
        // the play screen.
        pause.pauseBtn = Make("PauseButton", play);
        GameOverController over = Add<GameOverController>("GameOver");
        over.currentScore = Add<UILabel>("CurrentScore", over);
        over.highScore = Add<UILabel>("HighScore", over);

        GameManager game = Add<GameManager>("GameManager");
        // The order must follow GameManager.State (menu, character select, tutorial, game play,
        // game over), with pause last, because GameManager builds its screens by index.
        game.panels = new MonoBehaviour[] { menu, picker, tutorial, play, over, pause }.Select(panel => panel.gameObject).ToArray();
        // Every panel starts inactive. GameManager.Start then shows the panel for activeState,
        // which is MAIN_MENU unless it is set beforehand.
        foreach (GameObject panel in game.panels)
            panel.SetActive(false);
        game.FindingText = "selection_ball_2";

        Add<InputManager>("InputManager");
        Add<DialogController>("Dialog");
        Add<ChooseColor>("ColorLabel").gameObject.AddComponent<UILabel>();

        Player car = Add<Player>("Car", null, 100);
        car.controller = car.gameObject.AddComponent<CharacterController>();
        car.engineSource = car.gameObject.AddComponent<AudioSource>();
        car.systems = new[] { Add<ParticleSystem>("Exhaust", car) };
        car.F_Wheels = new[] { Make("WheelLeft", car), Make("WheelRight", car) };
        car.velocity = 20;
        PlayerHitScanner scanner = Add<PlayerHitScanner>("HitScanner", car);
        scanner.player = car;
        // This collider, radius 1.5, is on a child of the car so it moves with it. A trigger fires
        // when its centre comes closer to another collider's centre than the two radii added
        // together.
        scanner.gameObject.AddComponent<CapsuleCollider>().radius = 1.5f;
        car.gunGameobject = Make("Gun", car, 0, 1, 1);
        // The bullet becomes a prefab at once, so the original never updates and each shot is a
        // copy of it.
        car.gunGameobject.AddComponent<MachineGun>().bullet = Host.Prefab(Add<Shoot>("Bullet").gameObject);
        car.warner_red = WarnerPrefab("WarnerRed");
        car.warner_red.AddComponent<FXPlayer>();
        car.warner_green = WarnerPrefab("WarnerGreen");
        car.warner_yellow = WarnerPrefab("WarnerYellow");
        Add<LevelManager>("LevelManager").currentplayer = car;

        RoadController road = Add<RoadController>("Road");
        // All six pieces share the name RoadPiece. Select adds one piece per index when ToArray
        // runs it.
        road.roads = Enumerable.Range(0, 6).Select(i => Add<RoadElement>("RoadPiece", road)).ToArray();
        foreach (RoadElement piece in road.roads)
        {
            piece.mesh = piece.gameObject.AddComponent<MeshRenderer>();
            // Each piece spans 20 units, the step RoadController adds to its next z when it lays
            // that piece.
            piece.road_space_constant = 20;
        }
        // Ten pickups: three Coin, two Sack, two Gas and three Obstacle. RoadController places one
        // parked pickup, chosen at random, on each piece it lays.
        road.pool = "Coin Coin Coin Sack Sack Gas Gas Obstacle Obstacle Obstacle".Split(' ').Select(name => Pickup(name, road)).ToArray();

        Add<CameraFollow>("Main Camera").gameObject.AddComponent<Camera>();
        ScoreController flagScore = Add<ScoreController>("FlagScore");
        flagScore.gameObject.AddComponent<UILabel>();
        Add<CarParms>("CarParms").scoreController = flagScore;
        // Both flags are named Flag, so "click Flag" reaches the first active one, the one at z 30
        // worth 10.
        Add<FlagController>("Flag", null, 0, 0, 30).SCORE = 10;
        Add<FlagController>("Flag", null, 0, 0, 50).SCORE = 20;
    }
}
