// The scenes that Unity would load from its scene files, built in code and wired as the editor would wire them.
// Art and audio are named blank placeholders.
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Also the menu's MAXLevels; with Menu at index 0 and Tutorial at 1, each level's scene index
    /// equals its number, Level10 being scene 10.
    /// </summary>
    public const int LevelCount = 10;
    /// <summary>
    /// LandedLayer is given to no object here; it appears only in the side sensors' mask.
    /// </summary>
    const int LandedLayer = 8, BoardLayer = 9, CaptainLayer = 10;

    /// <summary>
    /// Registration order fixes the scene indices that Engine.Load and Application.loadedLevel use.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("Menu", Menu);
        Engine.AddScene("Tutorial", () => Level(1));
        for (int level = 2; level <= LevelCount; level++)
        {
            // A fresh copy per pass is needed because lambdas capture the variable; without it
            // every level scene would see the loop's final value, 11.
            int n = level;
            Engine.AddScene("Level" + n, () => Level(n));
        }
    }

    /// <summary>
    /// The parent is set before localPosition, so x and y are offsets from the parent; with no
    /// parent they are world coordinates.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        var gameObject = new GameObject(name);
        if (parent != null) gameObject.transform.parent = parent.transform;
        gameObject.transform.localPosition = new Vector3(x, y, 0);
        return gameObject;
    }

    static T Placeholder<T>(string name) where T : Object, new()
    {
        return new T { name = name };
    }

    /// <summary>
    /// Width and height give the box's size; its depth is always 1.
    /// </summary>
    static Collider Box(GameObject gameObject, bool isTrigger = false, float width = 1, float height = 1)
    {
        var box = gameObject.AddComponent<Collider>();
        box.isTrigger = isTrigger;
        box.size = new Vector3(width, height, 1);
        return box;
    }

    static void Menu()
    {
        var secondCamera = Make("SecondCamera").AddComponent<Camera>();
        var audio = Make("MenuAudio").AddComponent<MenuAudioManager>();
        audio.source = audio.gameObject.AddComponent<AudioSource>();
        audio.source.clip = Placeholder<AudioClip>("menu music");

        var panels = Make("UI Root").AddComponent<GuiPanelManager>();
        panels.ContainerMain = Make("ContainerMain", panels.gameObject);
        panels.ContainerOptions = Make("ContainerOptions", panels.gameObject);
        panels.ContainerGame = Make("ContainerGame", panels.gameObject);
        Make("BtnGame", panels.ContainerMain).AddComponent<BtnGameClick>().manager = panels;
        Make("BtnOptions", panels.ContainerMain).AddComponent<BtnOptionsClick>().manager = panels;
        Make("BtnExit", panels.ContainerMain).AddComponent<BtnExitClick>();
        Make("BtnBackFromOptions", panels.ContainerOptions).AddComponent<BtnBackFromOptionsClick>().manager = panels;
        Make("BtnBackFromGame", panels.ContainerGame).AddComponent<BtnBackFromGameClick>().manager = panels;

        var soundOn = Make("MenuTurnOnSound", panels.ContainerOptions).AddComponent<MenuTurnOnSound>();
        var soundOff = Make("MenuTurnOffSound", panels.ContainerOptions).AddComponent<MenuTurnOffSound>();
        // Both sound toggles share one audio manager and are cross-wired: each holds its own
        // UIButton as thisButton and the other's as onButton or offButton.
        soundOn.soundManager = soundOff.soundManager = audio;
        soundOn.thisButton = soundOff.onButton = soundOn.gameObject.AddComponent<UIButton>();
        soundOff.thisButton = soundOn.offButton = soundOff.gameObject.AddComponent<UIButton>();

        var levels = Make("LevelManager", panels.ContainerGame).AddComponent<LevelManager>();
        levels.MAXLevels = LevelCount;
        levels.secondCamera = secondCamera;
        levels.UnlockedLevel = Placeholder<Texture>("unlocked");
        levels.LockedLevel = Placeholder<Texture>("locked");
        levels.LevelCompleted = Placeholder<Texture>("completed");
        // Level1 to Level9, each with a Texture and a Label child; Show reads those children to
        // print a button's text and texture.
        for (int i = 1; i <= 9; i++)
        {
            var button = Make("Level" + i, panels.ContainerGame).AddComponent<GameLevelButton>();
            button.Level = i;
            button.LevelMan = levels;
            Make("Texture", button.gameObject).AddComponent<UITexture>();
            Make("Label", button.gameObject).AddComponent<UILabel>();
        }
        Make("LeftArrow", panels.ContainerGame).AddComponent<LeftArrowClick>().LevelMan = levels;
        Make("RightArrow", panels.ContainerGame).AddComponent<RightArrowClick>().LevelMan = levels;
    }

    // The falling beam: a block with a small trigger on its underside, so that it kills the captain it falls on.
    static Transform BeamPrefab(string name)
    {
        var block = Make(name);
        Box(block);
        // The trigger sits 0.4 below the block's centre and is 0.2 high, so it spans from 0.5 to
        // 0.3 below the centre, the block's bottom edge, and is 0.6 wide against the block's 1.
        var beam = Make("Beam", block, 0, -0.4f);
        beam.tag = "Beam";
        Box(beam, true, 0.6f, 0.2f);
        // Taking the block and its Beam child out of the scene means only clones act; the Beam tag
        // set above is carried by those clones.
        Engine.Prefab(block);
        return block.transform;
    }

    static GameObject StaticPrefab(string name, string triggerTag)
    {
        var cube = Make(name);
        cube.layer = BoardLayer;
        Box(cube);
        if (triggerTag != null)
        {
            // The tagged trigger sits one cell above the cube and is three cells wide, so it
            // covers the cell above and the cells to either side of it.
            var trigger = Make(triggerTag, cube, 0, 1);
            trigger.tag = triggerTag;
            Box(trigger, true, 3);
        }
        Engine.Prefab(cube);
        return cube;
    }

    static void Level(int n)
    {
        // Centred on the board: x 5.5 lies midway between columns 0 and 11, and y 10 is half of
        // the 20 rows.
        var camera = Make("Main Camera", null, 5.5f, 10).AddComponent<Camera>();
        camera.tag = "MainCamera";

        var boardObject = Make("Board");
        var board = boardObject.AddComponent<Board>();
        var generate = boardObject.AddComponent<GenerateShape>();
        var moveDown = boardObject.AddComponent<MoveShapeDown>();
        var land = boardObject.AddComponent<LandShape>();
        var checkRow = boardObject.AddComponent<CheckAndDestroyRow>();
        var leftRight = boardObject.AddComponent<MoveShapeLeftRight>();
        var rotate = boardObject.AddComponent<RotateShape>();
        var drop = boardObject.AddComponent<DropShapeDown>();
        var statics = boardObject.AddComponent<GenerateStaticBlock>();
        // All eight board scripts share this one Board and its grid.
        generate.Board = moveDown.Board = land.Board = checkRow.Board = leftRight.Board = rotate.Board = drop.Board = statics.Board = board;
        generate.Block1 = BeamPrefab("Block1");
        generate.Block2 = BeamPrefab("Block2");
        generate.Block3 = BeamPrefab("Block3");
        // The references form a chain: MoveShapeDown holds LandShape, LandShape holds
        // CheckAndDestroyRow, and DropShapeDown holds the MoveShapeDown it calls over and over.
        moveDown.DestroyRow = land;
        land.CheckRow = checkRow;
        drop.MoveShapeDown = moveDown;

        // Border cubes fill the bottom row and both side columns, leaving the top open: 12 + 19 +
        // 19 = 50 cubes on the 12 by 20 board.
        for (int x = 0; x < board.Width; x++)
            for (int y = 0; y < board.Height; y++)
                if (y == 0 || x == 0 || x == board.Width - 1)
                {
                    var cube = Make("BorderCube", null, x, y);
                    cube.tag = "Board";
                    cube.layer = BoardLayer;
                    Box(cube);
                    cube.AddComponent<RegisterStaticBlockToBoard>().Board = board;
                }

        statics.NormalStaticCube = StaticPrefab("NormalStaticCube", null);
        statics.ChillyStaticCube = StaticPrefab("ChillyStaticCube", "Chilly");
        statics.DirectionChangerStaticCube = StaticPrefab("DirectionChangerStaticCube", "DirectionChanger");
        // Level 1 has none; on other levels three sit in row 1, just above the floor, at x 6, 9
        // and 10, with even levels putting Chilly at 6 and DirectionChanger at 10 and odd levels
        // swapping them.
        var first = n % 2 == 0 ? StaticBlockType.Chilly : StaticBlockType.DirectionChanger;
        var second = n % 2 == 0 ? StaticBlockType.DirectionChanger : StaticBlockType.Chilly;
        statics.StaticBlocks = n == 1 ? new StaticBlock[0] : new[] {
            new StaticBlock { Position = new Vector2(6, 1), Type = first },
            new StaticBlock { Position = new Vector2(9, 1), Type = StaticBlockType.Normal },
            new StaticBlock { Position = new Vector2(10, 1), Type = second } };

        var inputControls = Make("InputControls");
        // Keyboard and touch drive the same three shape scripts, so both kinds of input act on the
        // same falling shape.
        var keyboard = inputControls.AddComponent<KeyboardInputControl>();
        keyboard.MoveShapeLeftRight = leftRight;
        keyboard.DropShapeDown = drop;
        keyboard.RotateShape = rotate;
        var touchControls = Make("TouchControls");
        var touch = touchControls.AddComponent<TouchControl>();
        touch.MoveShapeLeftRight = leftRight;
        touch.DropShapeDown = drop;
        touch.RotateShape = rotate;

        var sound = Make("SoundManager").AddComponent<SoundManager>();
        var music = sound.gameObject.AddComponent<AudioSource>();
        sound.impact = Placeholder<AudioClip>("impact");
        sound.beamDropDown = Placeholder<AudioClip>("beamDropDown");
        sound.victory = Placeholder<AudioClip>("victory");
        sound.defeat = Placeholder<AudioClip>("defeat");
        sound.backgroundLoops = new AudioClip[7];
        // Seven loops, named background0 to background6.
        for (int i = 0; i < 7; i++) sound.backgroundLoops[i] = Placeholder<AudioClip>("background" + i);
        sound.LandShape = land;
        drop.SoundManager = checkRow.SoundManager = sound;

        var game = Make("GameManager").AddComponent<GameManager>();
        game.DestroyAllComponents = game.gameObject.AddComponent<DestroyAllComponents>();
        // The board, keyboard and touch objects make up the scene list given to the game manager.
        game.SceneObjects = new List<Transform> { boardObject.transform, inputControls.transform, touchControls.transform };
        game.TouchControls = touchControls;
        game.InputControls = inputControls;
        game.SoundManager = sound;
        game.cameraLerpSpeed = 1;

        // Starts in column 3 at height 1.6, above the floor row 0.
        var captain = Make("Captain", null, 3, 1.6f);
        // Sized to the sensors' fixed offsets: he turns at the walls and static blocks before his up sensor
        // reaches them, fits a pit two cells wide, and his own box is narrow enough to pass beside a beam's trigger.
        captain.transform.localScale = new Vector3(2.2f, 2, 1);
        captain.layer = CaptainLayer;
        Box(captain, false, 0.5f);
        var actor = captain.AddComponent<Actor>();
        var walk = captain.AddComponent<Walk>();
        var climb = captain.AddComponent<Climb>();
        var fall = captain.AddComponent<Fall>();
        var freeze = captain.AddComponent<Freeze>();
        var changeDirection = captain.AddComponent<ChangeDirection>();
        captain.AddComponent<Collect>();
        captain.AddComponent<BeamSensor>().GameManager = game;
        captain.AddComponent<ObjectiveSensor>().GameManager = game;
        captain.AddComponent<ChillyStaticBlockSensor>().Freeze = freeze;
        captain.AddComponent<ChangeDirectionStaticBlockSensor>().ChangeDirection = changeDirection;
        actor.walk = walk;
        walk.Actor = climb.Actor = fall.Actor = actor;
        walk.WalkSpeed = 1;
        // He walks at 1 and climbs or falls at twice that.
        climb.ClimbSpeed = fall.FallSpeed = 2;
        climb.Walk = freeze.Walk = changeDirection.Walk = walk;
        freeze.Multiplier = 2;
        foreach (var direction in new[] { SensorDirection.Left, SensorDirection.Right })
        {
            // Named LeftSensor and RightSensor from the enum values, as children of the captain.
            var sensor = Make(direction + "Sensor", captain).AddComponent<HorizontalSensor>();
            sensor.SensorDirection = direction;
            // He does not turn at the landed beams: he climbs them.
            sensor.mask = 1 << CaptainLayer | 1 << LandedLayer;
            sensor.Walk = walk;
        }
        foreach (var direction in new[] { SensorDirection.Up, SensorDirection.Down })
        {
            var sensor = Make(direction + "Sensor", captain).AddComponent<VerticalSensor>();
            sensor.SensorDirection = direction;
            // Unlike the side sensors' 1 << 10 | 1 << 8 = 1280, this mask is only 1 << 10 = 1024,
            // so landed beams are left out of it.
            sensor.mask = 1 << CaptainLayer;
            sensor.Fall = fall;
            sensor.Climb = climb;
        }
        var animation = captain.AddComponent<AnimationManager>();
        animation.actor = actor;
        animation.walk = walk;
        animation.gameManager = game;
        animation.animator = captain.AddComponent<Animator>();
        animation.actorTransform = Make("Model", captain).transform;

        // The goal trigger is at x 10, height 4.5, and a half-cell Collect trigger is at x 2,
        // close to the captain's start.
        var objective = Make("Objective", null, 10, 4.5f);
        objective.tag = "Objective";
        Box(objective, true);
        var item = Make("Item", null, 2, 1.5f);
        item.tag = "Collect";
        Box(item, true, 0.5f, 0.5f);

        var root = Make("UI Root");
        var gui = root.AddComponent<GUIManager>();
        var size = root.AddComponent<ChangeSize>();
        size.root = root.AddComponent<UIRoot>();
        size.pauseButton = Make("BtnPause", root);
        size.pauseButton.AddComponent<PauseButtonClick>().GUImanager = gui;
        gui.gameManager = game;
        gui.SoundManager = music;
        game.GUImanager = gui;
        gui.PauseContainer = Make("PauseContainer", root);
        gui.WinContainer = Make("WinContainer", root);
        gui.LoseContainer = Make("LoseContainer", root);
        // While inactive, these panels' buttons are skipped by GameObject.Find, so the click
        // command cannot reach them.
        gui.WinContainer.SetActive(false);
        gui.LoseContainer.SetActive(false);
        Make("BtnResume", gui.PauseContainer).AddComponent<ResumeButtonClick>().GUImanager = gui;
        Make("BtnRestart", gui.PauseContainer).AddComponent<RestartButtonClick>().GUImanager = gui;
        Make("BtnQuit", gui.PauseContainer).AddComponent<QuitButtonClick>().GUImanager = gui;
        var soundOn = Make("BtnSoundOn", gui.PauseContainer).AddComponent<SoundOnButtonClick>();
        var soundOff = Make("BtnSoundOff", gui.PauseContainer).AddComponent<SoundOffButtonClick>();
        soundOn.GUImanager = soundOff.GUImanager = gui;
        soundOn.thisButton = soundOff.onButton = soundOn.gameObject.AddComponent<UIButton>();
        soundOff.thisButton = soundOn.offButton = soundOff.gameObject.AddComponent<UIButton>();
        Make("BtnNextLevel", gui.WinContainer).AddComponent<NextLevelButtonClick>().GUImanager = gui;
        // QuitButtonClick is placed on three buttons, one in each panel, all wired to the same
        // GUIManager.
        Make("BtnWinQuit", gui.WinContainer).AddComponent<QuitButtonClick>().GUImanager = gui;
        Make("BtnLoseRestart", gui.LoseContainer).AddComponent<RestartButtonClick>().GUImanager = gui;
        Make("BtnLoseQuit", gui.LoseContainer).AddComponent<QuitButtonClick>().GUImanager = gui;

        var background = Make("Background").AddComponent<BackgroundManager>();
        background.ThisBackground = background.gameObject.AddComponent<GUITexture>();
        // Three textures to choose from; Show prints the name of the one in use.
        background.Backgrounds = new[] { Placeholder<Texture>("background A"), Placeholder<Texture>("background B"), Placeholder<Texture>("background C") };
        Make("ResetLevel").AddComponent<ResetLevel>();

        // Only the tutorial scene, level 1, gets the tutorial manager and the Tooltip panel with
        // its start button.
        if (n != 1) return;
        Make("TutorialManager").AddComponent<TutorialManager>().gameManager = game;
        var tooltip = Make("Tooltip", root);
        var start = Make("BtnStartTutorial", tooltip).AddComponent<StartTutorialButtonClick>();
        start.gameManager = game;
        start.tooltip = tooltip;
    }
}
