/*
 * Checks each game behaviour through the example's scenes by calling menu methods, setting keys
 * and tilt, sending collisions and triggers, and counting frames at a deltaTime of 1/60. The
 * engine state is static. The constructor, which xUnit runs before each test, registers the scenes
 * and clears saved prefs, held keys and tilt. Each test then loads its own scene, which destroys
 * what earlier tests left except kept objects. Vectors are compared as two-decimal strings, so
 * rounding left by many small frame steps doesn't count.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CinematicEffects;
using Xunit;

/// <summary>
/// One test for each of the game's jobs (Crash aside), through the start's scenes. The stand-in engine
/// is global state, so the tests sit in one class and run one at a time.
/// </summary>
public class Jobs
{
    public Jobs()
    {
        Scenes.Register();
        // DeleteAll also rewrites the prefs file, so progress saved by an example run doesn't
        // carry into a test. Quality, frame rate and isQuitting aren't reset here, so the tests
        // that check them set them first.
        PlayerPrefs.DeleteAll();
        Input.held.Clear();
        Input.acceleration = new Vector3();
    }

    static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    [Fact]
    public void MenuButtonsShowOnePanelAndHideTheOther()
    {
        Scenes.Load(0);
        var m = Find<MainMenu>("Menu");
        // The clicks are chained so each starts from the panel the previous one showed. Each step
        // checks both the panel it opens and the one it leaves.
        foreach (var (click, shown, hidden) in new (Action, GameObject, GameObject)[] {
            (m.Play, m.LevelSelect, m.Main), (m.Next, m.LevelSelect_2, m.LevelSelect), (m.PreviousLevels, m.LevelSelect, m.LevelSelect_2),
            (m.Back, m.Main, m.LevelSelect), (m.Settings, m.SettingsMenu, m.Main), (m.ToSteeringMenu, m.SteeringMenu, m.SettingsMenu),
            (m.BackFromSteeringMenu, m.SettingsMenu, m.SteeringMenu), (m.ToGraphicsMenu, m.GraphicsMenu, m.SettingsMenu),
            (m.BackFromGraphicsMenu, m.SettingsMenu, m.GraphicsMenu), (m.BackFromSettings, m.Main, m.SettingsMenu) })
        {
            click();
            Assert.True(shown.activeSelf);
            Assert.False(hidden.activeSelf);
        }
    }

    [Fact]
    public void SavedProgressUnlocksTheLevelButtonsUpToIt()
    {
        Scenes.Load(0);
        Assert.Equal(new[] { true, false, false }, Find<MainMenu>("Menu").btn.Select(button => button.interactable));
        PlayerPrefs.SetInt("pL", 1);
        // The menu is loaded again after pL changes, and pL 1 then unlocks buttons 0 and 1.
        Scenes.Load(0);
        Assert.Equal(new[] { true, true, false }, Find<MainMenu>("Menu").btn.Select(button => button.interactable));
    }

    [Fact]
    public void SelectLevelLoadsItsBuildIndex()
    {
        Scenes.Load(0);
        Find<MainMenu>("Menu").SelectLevel(2);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.NotNull(GameObject.Find("Player"));
    }

    [Fact]
    public void SteeringSettingSwitchesTiltAndButtonsInTheNextLevel()
    {
        Scenes.Load(0);
        var menu = Find<MainMenu>("Menu");
        // The first case makes no choice, so it checks the defaults. Count converts each Find
        // result to bool, with null counting as false, so tilt leaves none of the four buttons.
        foreach (var (choose, tilt) in new (Action, bool)[] { (() => { }, false), (menu.AccelerometerInput, true), (menu.ButtonInput, false) })
        {
            choose();
            Scenes.Load(1);
            Assert.Equal(tilt, Find<AccelerometerInput>("Player").enabled);
            Assert.Equal(tilt ? 0 : 4, new[] { "Forward", "Backward", "Left", "Right" }.Count(name => GameObject.Find(name)));
        }
    }

    [Fact]
    public void GraphicsSettingSwitchesBloomInTheNextLevelAndSetsQuality()
    {
        Scenes.Load(0);
        var menu = Find<MainMenu>("Menu");
        foreach (var (choose, bloom) in new (Action, bool)[] { (() => { }, true), (menu.BloomOff, false), (menu.BloomOn, true) })
        {
            choose();
            Scenes.Load(1);
            Assert.Equal(bloom, Find<Bloom>("Main Camera").enabled);
        }
        menu.HighLevel();
        Assert.Equal(5, QualitySettings.GetQualityLevel());
        menu.LowLevel();
        Assert.Equal(0, QualitySettings.GetQualityLevel());
    }

    [Fact]
    public void QuitAsksTheGameToQuit()
    {
        Scenes.Load(0);
        // isQuitting is static and survives between tests, so it is cleared for the assert to
        // prove anything.
        Application.isQuitting = false;
        Find<MainMenu>("Menu").Quit();
        Assert.True(Application.isQuitting);
    }

    [Fact]
    public void HeldKeysPushTheBallWhateverTheSteering()
    {
        PlayerPrefs.SetInt("Steering", 1);
        Scenes.Load(1);
        var rb = Find<Rigidbody>("Player");
        // With tilt steering and no tilt change since the load, each one-frame key adds 0.10 on
        // its axis. W gives z 0.10, D adds x 0.10, and S and A take both back to zero.
        foreach (var (key, velocity) in new[] { (KeyCode.W, "(0.00, 0.00, 0.10)"), (KeyCode.D, "(0.10, 0.00, 0.10)"), (KeyCode.S, "(0.10, 0.00, 0.00)"), (KeyCode.A, "(0.00, 0.00, 0.00)") })
        {
            Input.held.Add(key);
            Engine.Frame();
            Input.held.Remove(key);
            Assert.Equal(velocity, rb.velocity.ToString());
        }
    }

    [Fact]
    public void OnScreenButtonsPushTheBallFromDownToUp()
    {
        Scenes.Load(1);
        var rb = Find<Rigidbody>("Player");
        // Two held frames give 0.20 on the button's axis, and the frame after pointer up adds
        // nothing. Going through the four buttons in turn returns the ball to zero.
        foreach (var (name, velocity) in new[] { ("Forward", "(0.00, 0.00, 0.20)"), ("Right", "(0.20, 0.00, 0.20)"), ("Backward", "(0.20, 0.00, 0.00)"), ("Left", "(0.00, 0.00, 0.00)") })
        {
            Find<IPointerDownHandler>(name).OnPointerDown(new PointerEventData());
            Engine.Frame();
            Engine.Frame();
            Find<IPointerUpHandler>(name).OnPointerUp(new PointerEventData());
            Engine.Frame();
            Assert.Equal(velocity, rb.velocity.ToString());
        }
    }

    [Fact]
    public void TiltFromTheStartingHoldPushesTheBall()
    {
        PlayerPrefs.SetInt("Steering", 1);
        Input.acceleration = new Vector3(0, 0, -1);
        Scenes.Load(1);
        var rb = Find<Rigidbody>("Player");
        // Loading with the reading (0, 0, -1) leaves the ball still. One frame after the reading
        // changes to (0.2, 0, -0.8), the velocity is (6.25, 0, -6.25).
        Assert.Equal("(0.00, 0.00, 0.00)", rb.velocity.ToString());
        Input.acceleration = new Vector3(0.2f, 0, -0.8f);
        Engine.Frame();
        Assert.Equal("(6.25, 0.00, -6.25)", rb.velocity.ToString());
    }

    [Fact]
    public void FallingOntoTheBorderEndsTheRunAndFollowersStay()
    {
        Scenes.Load(1);
        var player = GameObject.Find("Player");
        var controller = player.GetComponent<Controller>();
        // Moving the ball off the origin gives the camera and light something to follow if they
        // went on following after the fall.
        player.transform.position = new Vector3(3, 1, 0);
        Engine.Collide(player, GameObject.Find("Border"));
        // Positions are taken after the collision but before the frame, so the frame is what must
        // leave them unchanged.
        var camera = GameObject.Find("Main Camera").transform.position.ToString();
        var light = GameObject.Find("Point light").transform.position.ToString();
        Engine.Frame();
        Assert.False(player);
        Assert.False(controller.aliveCanvas.activeSelf);
        Assert.True(controller.deathCanvas.activeSelf);
        Assert.Equal(camera, GameObject.Find("Main Camera").transform.position.ToString());
        Assert.Equal(light, GameObject.Find("Point light").transform.position.ToString());
    }

    [Fact]
    public void RedBallHitFreezesShrinksDimsAndShowsDeath()
    {
        Scenes.Load(1);
        var player = GameObject.Find("Player");
        var controller = player.GetComponent<Controller>();
        Engine.Collide(player, GameObject.Find("Red ball"));
        // Six frames are enough for the ball to shrink from 1 to 0.90 and for the light to dim
        // from 8 to 7.
        Scenes.Frames(6);
        Assert.True(controller.redBallSound.isPlaying);
        Assert.True(controller.rb.isKinematic);
        Assert.Equal("(0.90, 0.90, 0.90)", player.transform.localScale.ToString());
        Assert.Equal(7f, Find<Light>("Point light").intensity, 3);
        Assert.False(controller.aliveCanvas.activeSelf);
        Assert.True(controller.deathCanvas.activeSelf);
    }

    [Fact]
    public void FinishSavesHigherProgressGrowsTheLightAndDarkensRedBalls()
    {
        // From pL 0, finishing scene 1 saves 1; from 2 it stays 2, so a finish never lowers saved
        // progress. 600 frames, 10 s, let the finish light grow from range 10 to about 100.
        foreach (var (saved, expected) in new[] { (0, 1), (2, 2) })
        {
            PlayerPrefs.SetInt("pL", saved);
            Scenes.Load(1);
            var player = GameObject.Find("Player");
            var finish = Find<Finish>("Finish");
            Engine.Collide(player, finish.gameObject);
            Scenes.Frames(600);
            Assert.Equal(expected, PlayerPrefs.GetInt("pL", 0));
            Assert.True(finish.src.isPlaying);
            Assert.InRange(finish.bLight.range, 100f, 100.17f);
            Assert.True(finish.Acomplished.activeSelf);
            Assert.False(finish.MMenu.activeSelf);
            Assert.True(player.GetComponent<Rigidbody>().isKinematic);
            Assert.InRange(Find<Renderer>("Red ball").material.color.r, 0f, 0.01f);
            Assert.False(player.GetComponent<Controller>().deathCanvas.activeSelf);
        }
    }

    [Fact]
    public void InGameMenuRetriesContinuesAndLeaves()
    {
        Scenes.Load(1);
        var player = GameObject.Find("Player");
        Find<InGameMenu>("In-game menu").Retry();
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.False(player);
        // Each call finds the menu again because the previous load replaced it. From scene 1,
        // Continue(7) lands in scene 2.
        Find<InGameMenu>("In-game menu").Continue(7);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Find<InGameMenu>("In-game menu").Exit(1);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Find<InGameMenu>("In-game menu").Menu(0);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void ObstaclesMoveAtTheirSpeedAndBounceAtTheirBorders()
    {
        Scenes.Load(1);
        // Each entry gives a name, the distance covered in one second, and the position of the far
        // border.
        var movers = new[] {
            ("Red ball", new Vector3(0, 0, 2), new Vector3(0, 1, 20)), ("Red ball 2", new Vector3(3, 0, 0), new Vector3(5, 1, 25)),
            ("Platform", new Vector3(0, 0, 1), new Vector3(0, 0, 8)), ("Platform 2", new Vector3(1, 0, 0), new Vector3(3, 0, 30)),
            ("Lift", new Vector3(0, 1, 0), new Vector3(0, 3, 35)) };
        var starts = movers.Select(mover => GameObject.Find(mover.Item1).transform.position).ToArray();
        // 60 frames are one second, so each mover sits at its start plus that distance; the red
        // ball, for example, goes from z 10 to 12.
        Scenes.Frames(60);
        Assert.Equal(movers.Select((mover, i) => (starts[i] + mover.Item2).ToString()), movers.Select(mover => GameObject.Find(mover.Item1).transform.position.ToString()));
        // Each mover placed on its far border must turn back, so after another second it is one
        // second's distance inside: the red ball goes from z 20 to 18.
        foreach (var (name, _, top) in movers) GameObject.Find(name).transform.position = top;
        Scenes.Frames(60);
        Assert.Equal(movers.Select(mover => (mover.Item3 - mover.Item2).ToString()), movers.Select(mover => GameObject.Find(mover.Item1).transform.position.ToString()));
    }

    [Fact]
    public void FallingBlockIsReleasedByThePlayerAndRemovedByTheBorder()
    {
        Scenes.Load(1);
        var block = GameObject.Find("Falling block");
        Engine.Collide(block, GameObject.Find("Red ball"));
        // A red ball touching the block leaves it kinematic, and the player's touch is what
        // releases it.
        Assert.True(block.GetComponent<Rigidbody>().isKinematic);
        Engine.Collide(block, GameObject.Find("Player"));
        Assert.False(block.GetComponent<Rigidbody>().isKinematic);
        Engine.Collide(block, GameObject.Find("Border"));
        Assert.False(block);
    }

    [Fact]
    public void CameraEasesAndLightKeepsItsOffset()
    {
        Scenes.Load(1);
        GameObject.Find("Player").transform.position = new Vector3(80, 1, 0);
        Engine.Frame();
        // The camera has eased only from x 0 to 0.17 toward the ball at x 80, while the light is
        // already at the ball plus (0, 4, 0).
        Assert.Equal("(0.17, 5.00, -8.00)", GameObject.Find("Main Camera").transform.position.ToString());
        Assert.Equal("(80.00, 5.00, 0.00)", GameObject.Find("Point light").transform.position.ToString());
    }

    [Fact]
    public void DiamondSpinsAboutUpAtItsSpeed()
    {
        Scenes.Load(1);
        var transform = GameObject.Find("Diamond").transform;
        var start = transform.eulerAngles;
        Scenes.Frames(60);
        Assert.Equal((start + new Vector3(0, 90, 0)).ToString(), transform.eulerAngles.ToString());
    }

    [Fact]
    public void OnlyThePlayerRevealsTheTutorialText()
    {
        Scenes.Load(1);
        var trigger = GameObject.Find("Tutorial trigger");
        Engine.Trigger(trigger, GameObject.Find("Red ball"));
        Assert.False(trigger.GetComponent<TextShow>().text.activeSelf);
        Engine.Trigger(trigger, GameObject.Find("Player"));
        Assert.True(trigger.GetComponent<TextShow>().text.activeSelf);
    }

    [Fact]
    public void OneMusicPlayerSurvivesSceneLoadsAndCapsTheFrameRate()
    {
        // The frame rate is reset so the last assert shows that the menu load set it to 60.
        Application.targetFrameRate = -1;
        Scenes.Load(0);
        // Single throws on zero or several music players, and Assert.Same checks that the second
        // load kept that very object.
        var first = GameObject.FindGameObjectsWithTag("Music").Single();
        Scenes.Load(0);
        Assert.Same(first, GameObject.FindGameObjectsWithTag("Music").Single());
        Assert.Equal(60, Application.targetFrameRate);
    }
}
