/*
 * Builds the game's scenes in code: the menu at build index 0 and two levels at 1 and 2. The
 * levels come from one builder, so their layouts are the same. Register maps each build index to
 * its builder. Load has SceneManager clear the old scene and call that builder, then runs one
 * frame. Make is the common step for every object, and RedBall adds the pieces both red balls
 * share.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CinematicEffects;

/// <summary>
/// The engine's part that scene files play in Unity: the menu (build index 0) and the levels (1, 2)
/// built in code, with the objects, names, tags and set fields that the scripts look up or are given.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Register builds scenes 0 to Levels, and the menu gets Levels + 1 level buttons.
    /// </summary>
    public const int Levels = 2;

    public static void Register()
    {
        Engine.Scenes[0] = Menu;
        for (int i = 1; i <= Levels; i++)
        {
            Engine.Scenes[i] = Level;
        }
    }

    /// <summary>Loads the scene and runs its first frame.</summary>
    public static void Load(int buildIndex)
    {
        SceneManager.LoadScene(buildIndex);
        // The builder runs inside LoadScene, but scripts get Start only in a frame, so this frame
        // gives the new scripts Start before the caller reads anything.
        Engine.Frame();
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame();
        }
    }

    static GameObject Make(string name, Vector3 position, GameObject parent = null, bool active = true)
    {
        var obj = new GameObject(name);
        obj.transform.position = position;
        if (parent != null)
        {
            obj.transform.parent = parent.transform;
        }
        // The parent is set before the active flag. A child of an inactive parent is hidden from
        // GameObject.Find, and its scripts don't run, because both check activeInHierarchy.
        obj.SetActive(active);
        return obj;
    }

    static void Menu()
    {
        // AddComponent runs the script's Awake at once, so the fields assigned below are seen from
        // Start on, not in Awake.
        var menu = Make("Menu", new Vector3()).AddComponent<MainMenu>();
        menu.Main = Make("Main", new Vector3());
        menu.LevelSelect = Make("LevelSelect", new Vector3(), active: false);
        menu.LevelSelect_2 = Make("LevelSelect_2", new Vector3(), active: false);
        menu.SettingsMenu = Make("SettingsMenu", new Vector3(), active: false);
        menu.SteeringMenu = Make("SteeringMenu", new Vector3(), active: false);
        menu.GraphicsMenu = Make("GraphicsMenu", new Vector3(), active: false);
        // Finishing the last level saves its build index, so one button more than there are levels.
        menu.btn = new Button[Levels + 1];
        for (int i = 0; i < menu.btn.Length; i++)
        {
            // The buttons, named Level 1 to Level 3, sit under LevelSelect and start unclickable.
            // After a load, the progress test finds the first one clickable.
            menu.btn[i] = Make("Level " + (i + 1), new Vector3(), menu.LevelSelect).AddComponent<Button>();
            menu.btn[i].interactable = false;
        }
        var music = Make("Music Player", new Vector3());
        music.tag = "Music";
        music.AddComponent<AudioSource>();
        music.AddComponent<MusicPlayer>();
    }

    static void Level()
    {
        var player = Make("Player", new Vector3(0, 1, 0));
        var rb = player.AddComponent<Rigidbody>();
        player.AddComponent<Collider>();
        var controller = player.AddComponent<Controller>();
        controller.speed = 6;
        controller.redBallSound = player.AddComponent<AudioSource>();
        var tilt = player.AddComponent<AccelerometerInput>();
        tilt.rb = rb;
        // Tilt starts disabled, and the steering test finds it enabled after a load only when
        // Steering is 1.
        tilt.enabled = false;

        // Light and camera start at the ball's (0, 1, 0) plus their offsets, which puts them at
        // (0, 5, 0) and (0, 5, -8).
        var pointLight = Make("Point light", new Vector3(0, 5, 0));
        pointLight.AddComponent<Light>().intensity = 8;
        var lightPos = pointLight.AddComponent<LightPos>();
        lightPos.target = player.transform;
        lightPos.offset = new Vector3(0, 4, 0);

        var camera = Make("Main Camera", new Vector3(0, 5, -8));
        camera.AddComponent<Bloom>();
        var follow = camera.AddComponent<CameraFollow>();
        follow.target = player.transform;
        follow.offset = new Vector3(0, 4, -8);

        // The steering buttons and the in-game menu are children of the alive canvas, so hiding it
        // hides them and stops their scripts.
        var alive = Make("Alive canvas", new Vector3());
        var death = Make("Death canvas", new Vector3(), active: false);
        controller.aliveCanvas = alive;
        controller.deathCanvas = death;
        var forward = Make("Forward", new Vector3(), alive).AddComponent<Forward>();
        forward.rb = rb;
        forward.speed = 6;
        var backward = Make("Backward", new Vector3(), alive).AddComponent<Backward>();
        backward.rb = rb;
        backward.speed = 6;
        var left = Make("Left", new Vector3(), alive).AddComponent<Left>();
        left.rb = rb;
        left.speed = 6;
        var right = Make("Right", new Vector3(), alive).AddComponent<Right>();
        right.rb = rb;
        right.speed = 6;
        var inGameMenu = Make("In-game menu", new Vector3(), alive);
        inGameMenu.AddComponent<InGameMenu>();

        var finishObj = Make("Finish", new Vector3(0, 1, 40));
        finishObj.AddComponent<Collider>();
        var finish = finishObj.AddComponent<Finish>();
        finish.src = finishObj.AddComponent<AudioSource>();
        finish.MMenu = inGameMenu;
        finish.Acomplished = Make("Accomplished", new Vector3(), active: false);
        // The finish test sees this range of 10 grow to about 100.
        Make("Finish light", new Vector3(0, 3, 40), finishObj).AddComponent<Light>().range = 10;

        Make("Border", new Vector3(0, -10, 0)).AddComponent<Collider>();

        // Each mover starts on one border: the red ball runs along z from 10 to 20 at 2, and the
        // second along x from -5 to 5 at 3.
        var redBall = RedBall("Red ball", new Vector3(0, 1, 10));
        var zMover = redBall.AddComponent<BallMovement>();
        zMover.borderLeft = 10;
        zMover.borderRight = 20;
        zMover.speed = 2;
        var xMover = RedBall("Red ball 2", new Vector3(-5, 1, 25)).AddComponent<X_BallMovement>();
        xMover.borderLeft = -5;
        xMover.borderRight = 5;
        xMover.speed = 3;

        // No speed is set for the platforms or the lift, and the obstacle test sees each of them
        // move 1 unit a second.
        var platform = Make("Platform", new Vector3(0, 0, 5)).AddComponent<PlatformHorizontalMovement>();
        platform.borderLeft = 5;
        platform.borderRight = 8;
        var xPlatform = Make("Platform 2", new Vector3(-3, 0, 30)).AddComponent<X_PlatformHorizontalMovement>();
        xPlatform.borderLeft = -3;
        xPlatform.borderRight = 3;
        var lift = Make("Lift", new Vector3(0, 0, 35)).AddComponent<PlatformVerticalMovement>();
        lift.borderDown = 0;
        lift.borderUp = 3;

        var block = Make("Falling block", new Vector3(2, 1, 15));
        // While the block is kinematic, Engine.Frame doesn't move it.
        block.AddComponent<Rigidbody>().isKinematic = true;
        block.AddComponent<Collider>();
        block.AddComponent<ActivateRB>();

        Make("Diamond", new Vector3(0, 2, 38)).AddComponent<DiamondAnimation>().speed = 90;

        var tutorial = Make("Tutorial trigger", new Vector3(0, 1, 2));
        tutorial.AddComponent<Collider>();
        tutorial.AddComponent<TextShow>().text = Make("Tutorial text", new Vector3(), active: false);

        var music = Make("In-game music", new Vector3()).AddComponent<InGameMusicScript>();
        music.src = music.gameObject.AddComponent<AudioSource>();
        music.clp = new AudioClip();
    }

    static GameObject RedBall(string name, Vector3 position)
    {
        var ball = Make(name, position);
        ball.tag = "redball";
        ball.AddComponent<RedBall>();
        ball.AddComponent<Collider>();
        var material = ball.AddComponent<Renderer>().material;
        // Colour and emission are both set to red, and the finish test sees color.r fall near 0.
        material.color = new Color(1, 0, 0, 1);
        material.SetColor("_EmissionColor", new Color(1, 0, 0, 1));
        return ball;
    }
}
