// The host's part of the three scenes (../shared/scenes.md): the objects that the scripts find by
// name or have wired into their fields, with the components and values the editor would give them.
using UnityEngine;

public static class Scenes {
    public const float ElephantHeight = -101.1686f;

    public static void Register() {
        Engine.AddScene("MainMenu", MainMenu);
        Engine.AddScene("LevelSelection", LevelSelection);
        Engine.AddScene("Time Mode", TimeMode);
    }

    static GameObject Obj(string name, GameObject parent = null) {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    static GameObject Button(string name, GameObject parent = null, string sprite = null) {
        GameObject go = Obj(name, parent);
        go.AddComponent<DialogButton>();
        go.AddComponent<SpriteRenderer>().sprite = new Sprite { name = sprite ?? name.ToLowerInvariant() };
        return go;
    }

    static GameObject Text(string name, GameObject parent = null) {
        GameObject go = Obj(name, parent);
        go.AddComponent<TextMesh>();
        return go;
    }

    static void Sounds(params string[] names) {
        foreach (string name in names) Obj(name).AddComponent<AudioSource>();
    }

    static void AddLevels(GameObject go) {
        Levels levels = go.AddComponent<Levels>();
        levels.lInfo = new LevelInfo[20];
        for (int n = 1; n <= 20; n++) {
            GameObject spawn = Obj("Spawn" + n);
            spawn.transform.position = new Vector3(5 * n, ElephantHeight, 40 * n);
            levels.lInfo[n - 1] = new LevelInfo { targetScore = 20 + 10 * n, timeLimit = 60 + 30 * n, randomPoistion = spawn };
        }
    }

    static void MainMenu() {
        MainMenuClickListener menu = Obj("MainMenu").AddComponent<MainMenuClickListener>();
        menu.play = Button("Play");
        menu.sound = Button("Sound");
        menu.rateus = Button("RateUs");
        menu.moreapp = Button("MoreApps");
        menu.setting = Button("Setting", null, "settings");
        menu.effects = Button("Effects");
        menu.FB = Button("FB");
        menu.Achievements = Button("Achievements");
        menu.Signin = Button("Signin");
        menu.Rate = Obj("Rate");
        menu.Rate.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "rate" };
        menu.Rate.SetActive(false);
        Obj("AdMob");
        Sounds("MainMenuSound", "btnClickSound");
    }

    static void LevelSelection() {
        GameObject levels = Obj("Levels");
        LevelSelctionClickListener listener = levels.AddComponent<LevelSelctionClickListener>();
        for (int n = 1; n <= 20; n++)
            Button("Level" + n, levels, n == 1 ? "1o" : "locked").GetComponent<DialogButton>().Tagging = n - 1;
        AddLevels(levels);
        listener.lockeddialog = Obj("LockedDialog");
        listener.lockeddialog.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "locked dialog" };
        listener.OK = Button("LockedOK", listener.lockeddialog);
        listener.back = Button("Back");
        Sounds("MainMenuSound", "btnClickSound");
    }

    static void TimeMode() {
        GameObject elephant = Obj("Elephant");
        elephant.tag = "Player";
        ClickListeners game = elephant.AddComponent<ClickListeners>();
        elephant.AddComponent<CharacterController>();
        elephant.AddComponent<Animation>();
        game.player = elephant.transform;

        Text("Time");
        Text("Score").GetComponent<TextMesh>().text = "0";
        GameObject textDisplay = Text("TextDisplay");
        game.JumpButton = Button("JumpButton");
        game.pauseButton = Button("PauseButton");
        game.BlastButton = Button("BlastButton");
        game.Controls = Obj("Controls");
        game.MainCamera = Obj("MainCamera");
        GameObject rotateCamera = Obj("RotateCamera");
        GameObject sideCamera = Obj("SideCamera");
        game.smallElephant = Obj("SmallElephant");
        Obj("CameraViewPoint").AddComponent<MyDetonator>();
        AddLevels(Obj("Levels"));

        game.ObjectiveObj = Obj("ObjectiveObj");
        ObjectiveDialogButtons objective = game.ObjectiveObj.AddComponent<ObjectiveDialogButtons>();
        Text("dText", game.ObjectiveObj);
        Text("lvno", game.ObjectiveObj);
        objective.OK = Button("ObjectiveOK", game.ObjectiveObj);
        objective.objectiveDialog = game.ObjectiveObj;
        objective.Controls = game.Controls;
        objective.JumpButton = game.JumpButton;
        objective.BlastButton = game.BlastButton;
        objective.pauseButton = game.pauseButton;

        game.PauseObject = Obj("PauseObject");
        PauseMenuButtons pause = game.PauseObject.AddComponent<PauseMenuButtons>();
        pause.resume = Button("Resume", game.PauseObject);
        pause.restart = Button("PauseRestart", game.PauseObject);
        pause.MainMenuButton = Button("PauseMainMenu", game.PauseObject);
        pause.PauseObj = game.PauseObject;
        pause.Controls = game.Controls;
        pause.jumpBtn = game.JumpButton;
        pause.blastBtn = game.BlastButton;
        game.PauseObject.SetActive(false);

        game.GameOverObject = Obj("GameOverObject");
        GameoverMenuButtons over = game.GameOverObject.AddComponent<GameoverMenuButtons>();
        over.restart = Button("GameOverRestart", game.GameOverObject);
        over.MainMenuButton = Button("GameOverMainMenu", game.GameOverObject);
        over.PauseObj = game.PauseObject;
        over.Controls = game.Controls;

        game.GameWinOBJ = Obj("GameWinOBJ");
        GamewinMenuButtons win = game.GameWinOBJ.AddComponent<GamewinMenuButtons>();
        win.Next = Button("Next", game.GameWinOBJ);
        win.restart = Button("WinRestart", game.GameWinOBJ);
        win.MainMenuButton = Button("WinMainMenu", game.GameWinOBJ);
        win.PauseObj = game.PauseObject;
        win.Controls = game.Controls;

        GUITexture joystick = game.Controls.AddComponent<GUITexture>();
        game.Controls.transform.position = new Vector3(0.1f, 0.15f, 0);
        joystick.pixelInset = new Rect(-50, -50, 100, 100);
        if (Application.platform == RuntimePlatform.Android) {
            PlayerJoyStick stick = game.Controls.AddComponent<PlayerJoyStick>();
            stick.player = elephant.transform;
            stick.maxJoyDelta = 0.1f;
            stick.MainCamera = game.MainCamera;
            stick.RotateCamera = rotateCamera;
        } else {
            PlayerJoyStickMouse stick = game.Controls.AddComponent<PlayerJoyStickMouse>();
            stick.player = elephant.transform;
            stick.maxJoyDelta = 0.1f;
            stick.MainCamera = game.MainCamera;
            stick.FrontCamera = rotateCamera;
            stick.SideCamera = sideCamera;
        }

        Sounds("btnClickSound", "GameplaySound", "LevelCompleteSound", "LevelFailSound", "ElephantSound", "Explosion");
        string[] street = { "Car", "FuelTank", "JohnnyPump", "Wall", "TrashCan", "Umbrella", "Pedestrian" };
        int[] scores = { 10, 10, 5, 5, 5, 5, 10 };
        for (int i = 0; i < street.Length; i++) {
            GameObject thing = Obj(street[i]);
            thing.tag = street[i];
            thing.transform.position = new Vector3(10 * i, ElephantHeight, 50);
            thing.AddComponent<Collider>();
            if (i < 2) thing.AddComponent<MyDetonator>();
            Collisionwithobjects hit = thing.AddComponent<Collisionwithobjects>();
            hit.score = scores[i];
            hit.hitClip = new AudioClip { name = street[i] + "Hit" };
            hit.textdisplay = textDisplay;
        }
    }
}
