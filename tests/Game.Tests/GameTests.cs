/*
 * Plays races in the Game scene through the host, frame by frame, with a scripted player. Race
 * boots a fresh save, sets the Lv and everyTime prefs, seeds Unity's Random so the random road
 * repeats, and clicks StartGame. Drive reads the road tag under the car each frame and holds, taps
 * or lets go, and Press passes each of these to the host only when the state changes. The static
 * flags carry the player's state between frames and between Press and Drive, so Race clears them
 * for each race. Pieces, Callouts and the label helpers read the outcome back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Engine;

/// <summary>The race, entered from Main's start button and played frame by frame as a person plays it.</summary>
public class GameTests
{
    /// <summary>
    /// Whether the host is holding the screen; Press sends a command only when this changes.
    /// </summary>
    static bool s_held;
    /// <summary>
    /// Set by any release, so a curve that was let go is not pressed again; cleared on plain road.
    /// </summary>
    static bool s_curveDone;
    /// <summary>
    /// Set on the first frame over a short strip, so the strip gets one tap.
    /// </summary>
    static bool s_tapped;

    /// <summary>
    /// Starts the game with nothing saved but the level, everyTime and what before saves, seeds Random (the random
    /// road), then presses Start in Main and waits for the race.
    /// </summary>
    static void Race(int level = 1, int seed = 0, int everyTime = 7, Action before = null)
    {
        Engine.Start();
        // These prefs are written while Main is open, after Start's one second, and are read once
        // the race begins.
        PlayerPrefs.SetInt("Lv", level);
        PlayerPrefs.SetInt("everyTime", everyTime);
        if (before != null)
        {
            before();
        }
        // Seeding just before the click makes the random road repeat: seed 7 at level 2 gives the
        // same pieces every run.
        UnityEngine.Random.InitState(seed);
        Assert.Equal(string.Empty, Host.Click("StartGame"));
        // Frames run one at a time, so the test takes over as soon as the Game scene is active.
        while (SceneManager.GetActiveScene().name != "Game")
        {
            Host.Frames(1);
        }
        // The flags are static and would otherwise carry the last race's state.
        s_held = s_curveDone = s_tapped = false;
    }

    /// <summary>Presses or lets go of the screen; letting go ends the person's drift through the curve.</summary>
    static void Press(bool down)
    {
        if (down != s_held)
        {
            Host.Execute(down ? "hold" : "release");
            s_held = down;
            // Any release marks the curve as done, including the release that follows a tap.
            s_curveDone |= !down;
        }
    }

    static Transform Car()
    {
        return CarManager.instance.transform;
    }

    /// <summary>The strip of road under the car, as the person sees it.</summary>
    static string Below()
    {
        RaycastHit hit;
        // The ray reaches 5 units down; an empty string means there is no road below.
        return Physics.Raycast(new Ray(Car().position, -Vector3.up), out hit, 5f) ? hit.collider.tag : string.Empty;
    }

    /// <summary>
    /// Plays on as a person who follows the road: presses where a yellow curve starts and holds through it, taps the
    /// short yellow strips, keeps off plain road, and presses or lets go when a level-1 hint stops time. Ends when
    /// the round is over, after the given seconds, or at the first frame where until says so.
    /// </summary>
    static void Drive(float seconds, Func<bool> until = null)
    {
        // seconds * 60 counts 60 frames per second, and the loop also stops once
        // GameManager.IsGame turns false.
        for (int frame = 0; frame < seconds * 60 && GameManager.instance.IsGame && (until == null || !until()); frame++)
        {
            string road = Below();
            if (Time.timeScale == 0)
            {
                // Time stops at the level-1 hints, and flipping the press is what each hint asks
                // for.
                Press(!s_held);
            }
            else if (road.StartsWith("rotate"))
            {
                // Once held, the press is kept; if not held, it presses only when this curve has
                // not been let go yet.
                Press(s_held || !s_curveDone);
            }
            else if (road == "shortSpeedUp")
            {
                // On the first frame this presses and sets s_tapped; on the next frame it is false
                // and lets go, giving a one-frame tap.
                Press(!s_held && !s_tapped);
                s_tapped = true;
            }
            else if (!road.EndsWith("Error"))
            {
                Press(false);
                s_curveDone = s_tapped = false;
            }
            Host.Frames(1);
        }
    }

    /// <summary>The names of the chained road pieces, in driving order.</summary>
    static string[] Pieces()
    {
        Vector3[] path = RoadControl.instance.GetVector3s();
        // Each piece adds ten points after a shared first point, so 81 points give 8 pieces.
        string[] pieces = new string[(path.Length - 1) / 10];
        for (int i = 0; i < pieces.Length; i++)
        {
            RaycastHit hit;
            // The midpoint of points 5 and 6 lies inside piece i, and the hit collider's
            // grandparent is the piece, named after its prefab.
            Physics.Raycast(new Ray((path[i * 10 + 5] + path[i * 10 + 6]) / 2, -Vector3.up), out hit, 5f);
            pieces[i] = hit.collider.transform.parent.parent.name.Replace("(Clone)", string.Empty);
        }
        return pieces;
    }

    /// <summary>The call-outs (Perfect, Too soon...) shown over the race so far.</summary>
    static List<string> Callouts()
    {
        // The triggers set on the call-out Animator, in the order they fired.
        return CarManager.instance.TishiyuUI.GetComponent<Animator>().Triggers;
    }

    static string LastCallout()
    {
        return Callouts()[Callouts().Count - 1];
    }

    static bool Enabled(string button)
    {
        return GameObject.Find(button).GetComponent<Button>().enabled;
    }

    /// <summary>Holds from the start: Too soon opens the revive panel, Skip ends the round.</summary>
    static void DieAtOnce()
    {
        Press(true);
        // A hold from the start dies at once; 7.5 s later the release and Skip end the round.
        Host.Wait(7.5f);
        Press(false);
        Assert.Equal(string.Empty, Host.Click("Skip"));
        Host.Frames(1);
    }

    [Fact]
    public void TeachRoadRaceSetsOffAtTwoSecondsWithReadyGoCountdownAndThemes()
    {
        Race();
        // Level 1 builds the fixed teach road, with none of the Road_n scenery.
        Assert.Equal(new[] { "_Start", "Straight", "LeftCurve", "Straight", "RightCurve", "UpDown", "Straight", "_End" }, Pieces());
        Assert.True(Shown("TeachRoad"));
        Assert.False(Shown("Road_1") || Shown("Road_2") || Shown("Road_3") || Shown("Road_4"));
        Transform ai = AICarControl.instance.transform;
        AudioSource effectB = AudioManager.Instance.gameObject.GetComponents<AudioSource>()[2];

        Host.Wait(1.9f);
        // Before 2 s both cars wait: the player at z 0 and the rival 15 ahead; by 3.1 s both have
        // moved.
        Assert.Equal(0.02f, Car().position.y, 3);
        Assert.Equal(0f, Car().position.z);
        Assert.Equal(15f, ai.position.z, 3);
        Host.Wait(1.2f);
        Assert.True(Car().position.z > 0);
        Assert.True(ai.position.z > 15);
        // Ready and then Go play on effect B.
        Assert.Equal("PD_Ready", effectB.clip.name);
        Host.Wait(1);
        Assert.Equal("PD_Go", effectB.clip.name);
        Host.Wait(1);
        // Counting from the set-off at 2 s, 5.1 - 2 = 3.1 s have passed, leaving 56.9 of 60, shown
        // as 56s.
        Assert.Equal("56s", Label("lastGameTime"));
        Assert.Equal(56.9f / 60, GameObject.Find("TimeSlider").GetComponent<Slider>().value, 2);
        Assert.Null(RenderSettings.skybox);

        Drive(10);
        // After 10 s of driving the first theme sets SkyBox0 and the road texture; 15 s later
        // SkyBox1 and the fog arrive.
        Assert.Equal("SkyBox0", RenderSettings.skybox.name);
        Assert.Equal("Lvse5", RoadControl.instance.GetComponent<ChangeSceneColor>().RoadMaterial.mainTexture.name);
        Drive(15);
        Assert.Equal("SkyBox1", RenderSettings.skybox.name);
        Assert.Equal(0.9f, RenderSettings.fogColor.r, 3);
    }

    [Fact]
    public void HigherLevelChainsRandomPiecesByTimeAndEveryTimeKeepingUpPiecesInPlace()
    {
        Race(level: 2, seed: 7, everyTime: 4);

        string[] pieces = Pieces();
        // _Start, then floor((60 - 2 * 4) / 4 + 0.5) = 13 random pieces, then _End.
        Assert.Equal(15, pieces.Length);
        List<int> up = new List<int>();
        for (int i = 0; i < 13; i++)
        {
            if (pieces[i + 1].StartsWith("Up"))
            {
                up.Add(i);
            }
        }
        // One Up piece, not first, where i % 10 is 5..9; the ones drawn elsewhere went back to the pool.
        Assert.Equal(new[] { 5 }, up);
        Assert.False(Shown("TeachRoad"));
        // Exactly one of Road_1 and Road_2 is shown.
        Assert.True(Shown("Road_1") != Shown("Road_2"));
        List<Road> taken = RoadPool.instance.rangeRoadList;
        // The pool lists 20 drawn pieces, and every inactive one is an UpDown piece that was sent
        // back.
        Assert.Equal(20, taken.Count);
        Assert.All(taken.FindAll(road => !road.gameObject.activeSelf), road => Assert.StartsWith("UpDown", road.name));

        // An Up piece drawn before slot 5 goes back without using up the one allowed.
        Race(level: 2, seed: 0, everyTime: 4);
        // Index 6 is random slot 5, the first slot where an Up piece is kept.
        Assert.Equal("UpDown_0", Pieces()[6]);
    }

    [Fact]
    public void DriftPressHoldAndReleaseScoreAndCurvesStripsAndSpeedUpsShow()
    {
        Race(level: 2, seed: 7, everyTime: 4);
        // Drive up to the right curve, then take over the press by hand.
        Drive(20, () => Below() == "rotateRight");

        Press(true);
        Host.Frames(1);
        Assert.Equal("+5", Label("CurrentScoreText"));
        GameObject trail = GameObject.Find("Tuowei(Clone)_0");
        Assert.Equal(Car(), trail.transform.parent);
        Host.Frames(60);
        // +5 on the press frame and +35 after 60 more frames: 30 points per 60 frames of holding.
        Assert.Equal("+35", Label("CurrentScoreText"));
        Press(false);
        Host.Frames(1);
        // Letting go adds the drift to ScoreText, removes the running label and spawns a Sixstars
        // effect.
        Assert.Equal("35", Label("ScoreText"));
        Assert.False(Shown("CurrentScoreText"));
        Assert.True(Shown("Sixstars(Clone)_0"));
        Drive(5, () => Below() == "map");
        // Reaching plain road after the drift gives Combo_lost, and CurrentBeishu drops back to 1.
        Assert.Equal("Combo_lost", LastCallout());
        Assert.Equal("1", Label("CurrentBeishu"));

        Drive(10, () => Below() == "speedUp");
        Host.Frames(1);
        // On the speedUp strip effectJiasu shows and the trail is hidden.
        Assert.True(CarManager.instance.effectJiasu.activeSelf);
        Assert.False(trail.activeSelf);
        Drive(10, () => Below() == "shortSpeedUp");
        // By the short strip the last call-out is Epic and CurrentBeishu is 2.
        Assert.Equal("Epic", LastCallout());
        Assert.Equal("2", Label("CurrentBeishu"));
        int score = int.Parse(Label("ScoreText"));
        Press(true);
        Host.Frames(1);
        Press(false);
        Host.Frames(1);
        Assert.Equal("Perfect", LastCallout());
        Assert.Equal("3", Label("CurrentBeishu"));
        // A one-frame tap on the short strip is Perfect: CurrentBeishu rises to 3 and 2 points are
        // added.
        Assert.Equal((score + 2).ToString(), Label("ScoreText"));
    }

    [Fact]
    public void LevelOneStopsTimeAtTheHintsAndOnTheCurveUntilPressed()
    {
        Race();
        // At 25 s, time stops at the first hint on the leftError strip, and the car stays put
        // while it is stopped.
        Host.Wait(25);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("_FirstInRotateUI"));
        Assert.Equal("leftError", Below());
        Vector3 stopped = Car().position;
        Host.Wait(1);
        Assert.Equal(stopped, Car().position);

        Press(true);
        // Pressing resumes time; 3 s later it stops again at the last hint, with the drift still
        // counting.
        Host.Wait(3);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("_LastInRotateUI"));
        string drift = Label("CurrentScoreText");
        Press(false);
        Host.Frames(1);
        Assert.Equal(1, Time.timeScale);
        // The running label carries a leading +, so dropping its first character gives the score
        // that letting go commits.
        Assert.Equal(drift.Substring(1), Label("ScoreText"));

        Host.Wait(10);
        Assert.Equal(0, Time.timeScale);
        // Next, time stops at the put-down hint on the right curve, and pressing resumes it at
        // once with +10.
        Assert.True(Shown("_PutdownInRotateUI"));
        Assert.Equal("rotateRight", Below());
        Press(true);
        Host.Frames(1);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("+10", Label("CurrentScoreText"));

        // Let go at once and pressed again to the curve's end: only the first hold is graded.
        Press(false);
        Host.Frames(1);
        Press(true);
        Drive(10, () => Below() == "map");
        Assert.Equal("Combo_lost", LastCallout());
    }

    [Fact]
    public void FirstDeathOffersReviveAndTheNextDeathEndsTheRound()
    {
        Race();
        // After 28 s of following the road the car is on plain road.
        Drive(28);
        Assert.Equal("map", Below());
        // Pressing on plain road is Too_soon: _FuhuoUI opens and the car body hides.
        Press(true);
        Host.Frames(2);
        Assert.Equal("Too_soon", LastCallout());
        Assert.True(Shown("_FuhuoUI"));
        Assert.Equal("还差56%追上前车", Label("_LastTimeTishi"));
        Assert.False(CarManager.instance.CarBody.activeSelf);
        Vector3 car = Car().position;
        Vector3 ai = AICarControl.instance.transform.position;
        // While _FuhuoUI is up, both cars stay put for 9 s and Skip is still offered.
        Host.Wait(9);
        Assert.Equal(car, Car().position);
        Assert.Equal(ai, AICarControl.instance.transform.position);
        Assert.True(Shown("Skip"));

        Press(false);
        // The press is released first; Revive then starts the video.
        Assert.Equal(string.Empty, Host.Click("Revive"));
        // The countdown waits while the video plays, however long it takes.
        Host.Frames(120);
        Assert.True(Shown("_FuhuoUI"));
        // Host.Watch finishes the video and returns the callback it ran; two frames later the
        // panel closes and both cars move on.
        Assert.Equal("watched _FuhuoUICircleProcess", Host.Watch());
        Host.Frames(2);
        Assert.False(Shown("_FuhuoUI"));
        Assert.True(CarManager.instance.CarBody.activeSelf);
        Assert.NotEqual(car, Car().position);
        Assert.NotEqual(ai, AICarControl.instance.transform.position);

        // The second curve: let go at its hint, then press again and hold on past its end.
        Drive(20, () => Shown("_LastInRotateUI"));
        Press(false);
        Host.Frames(1);
        Press(true);
        Host.Wait(3);
        // Holding past the curve's end is Too_late, and with the revive already used the round
        // ends without _FuhuoUI.
        Assert.Equal("Too_late", LastCallout());
        Assert.False(Shown("_FuhuoUI"));
        Assert.True(Shown("GameOverUI"));
        Assert.Equal("SkyBox2", RenderSettings.skybox.name);
        Host.Wait(3);
        // The score becomes BestScore, shows on the game-over panel, and XinjiluUI marks it as a
        // record.
        string score = PlayerPrefs.GetInt("BestScore").ToString();
        Assert.NotEqual("0", score);
        Assert.Equal(score, Label("OverScoreText"));
        Assert.Equal(score, Label("OverBestScore"));
        Assert.True(Shown("XinjiluUI"));
        Assert.False(Shown("LishijiluUI"));
        Assert.Equal("2", Label("Level"));
        Host.Wait(2);
        Assert.Equal("钻石 x100", Label("DiamondText"));
    }

    [Fact]
    public void MissingACurveThenSkipEndsTheRoundAndTheScoreBecomesExperience()
    {
        // less1/4 starts at 2, so the assert below shows it is cleared after a round with points.
        Race(level: 2, seed: 7, everyTime: 4, before: () => PlayerPrefs.SetInt("less1/4", 2));
        // Stop on the right curve once some points are in; holding nothing there for 4 s is
        // Missing.
        Drive(30, () => Below() == "rotateRight" && CarManager.instance._score > 0);
        int score = CarManager.instance._score;
        Host.Wait(4);
        Assert.Equal("Missing", LastCallout());
        Assert.True(Shown("_FuhuoUI"));

        Assert.Equal(string.Empty, Host.Click("Skip"));
        Host.Frames(1);
        Assert.False(Shown("_FuhuoUI"));
        Assert.True(Shown("GameOverUI"));
        Host.Wait(3);
        Assert.Equal(score.ToString(), Label("OverScoreText"));
        // The round's score becomes CurrentExp, while Lv and everyTime 4 stay as they were.
        Assert.Equal(score, PlayerPrefs.GetFloat("CurrentExp"), 3);
        Assert.Equal(2, PlayerPrefs.GetInt("Lv"));
        Assert.Equal(0, PlayerPrefs.GetInt("less1/4"));
        Assert.Equal(4, PlayerPrefs.GetInt("everyTime"));
    }

    [Fact]
    public void DeathPastTheExperienceBarLevelsUpWithFiftyToOneHundredFiftyDiamonds()
    {
        Race(level: 2, seed: 7, everyTime: 4, before: () =>
        {
            // Ten short of the 4500 bar, so any points level the player up.
            PlayerPrefs.SetFloat("FullExp", 4500);
            PlayerPrefs.SetFloat("CurrentExp", 4490);
        });
        Drive(20, () => Below() == "map" && CarManager.instance._score > 0);
        // A press on plain road after scoring kills the car; then release, wait and Skip.
        Press(true);
        Host.Frames(2);
        Press(false);
        Host.Wait(2);
        Assert.Equal(string.Empty, Host.Click("Skip"));
        Host.Wait(5);

        Assert.Equal("3", Label("Level"));
        Assert.Equal(3, PlayerPrefs.GetInt("Lv"));
        // Lv becomes 3 and FullExp 4500 * 1.5 = 6750; JiangliUI gives 50 to 150 diamonds.
        Assert.Equal(6750f, PlayerPrefs.GetFloat("FullExp"));
        Assert.True(Shown("JiangliUI"));
        int diamonds = int.Parse(Label("DiamondText").Substring("钻石 x".Length));
        Assert.InRange(diamonds, 50, 150);
    }

    [Fact]
    public void CatchingTheRivalWinsANewCarTheTeachRoadLevelAndDoubledDiamonds()
    {
        Race();
        Drive(5);
        // Drive on until the car is within 2.5 units of the rival, and read the score there,
        // before the catch bonus.
        Drive(60, () => Vector3.Distance(Car().position, AICarControl.instance.transform.position) < 2.5f);
        int score = int.Parse(Label("ScoreText"));
        Drive(5);

        Assert.Contains("New_car", Callouts());
        // The catch adds a fifth with integer division: a score of 47 becomes 47 + 9 = 56.
        Assert.Equal(score + score / 5, PlayerPrefs.GetInt("BestScore"));
        // The prize is car 0's skin 1: slot 1 gets colour 1 and Beishu 2 while slot 0 stays on
        // skin 0, which is what the x2 and +1 labels compare.
        Assert.Equal(new[] { 1, 1, 0 }, LocalData.instance.GetData(0).IsHave);
        CurrentCarInfo now = CurrentLocalData.instance.GetData(1);
        CurrentCarInfo before = CurrentLocalData.instance.GetData(0);
        Assert.Equal((0, 1, 2), (now.Index, now.Color, now.Beishu));
        Assert.Equal((0, 0, 1), (before.Index, before.Color, before.Beishu));
        // After the catch, everyTime drops from 7 to 6.
        Assert.Equal(6, PlayerPrefs.GetInt("everyTime"));
        Host.Wait(2.2f);
        Assert.Equal("x2", Label("CurrentBeishu"));
        Assert.Equal("+1", Label("DifferBeishu"));
        Assert.Equal("车型1", Label("_NewcarName"));
        Assert.True(Shown("NewCar0"));

        Assert.Equal(string.Empty, Host.Click("Next"));
        Host.Frames(1);
        Assert.True(Shown("OpenBoxUI"));
        // While OpenBoxUI runs, the game-over buttons take no clicks.
        Assert.False(Enabled("Restart") || Enabled("Return") || Enabled("Garage") || Enabled("FreeCar"));
        Host.Wait(2.1f);
        Assert.Equal((score + score / 5).ToString(), Label("OverScoreText"));
        Assert.True(Shown("TishiUI"));
        Assert.Equal("2", Label("Level"));
        Assert.Equal("钻石 x100", Label("DiamondText"));
        // Double plays a video; once it is watched, the reward goes from 100 to 200.
        Assert.Equal(string.Empty, Host.Click("Double"));
        Host.Frames(1);
        Assert.Equal("watched GameManagerGetDoubleDiamond", Host.Watch());
        Host.Wait(1);
        Assert.Equal("钻石 x200", Label("DiamondText"));
        Assert.Equal(string.Empty, Host.Click("Close"));
        Host.Wait(0.5f);
        // The buttons stay off 0.5 s after Close and are on by 2.5 s.
        Assert.False(Enabled("Restart") || Enabled("Return") || Enabled("Garage") || Enabled("FreeCar"));
        Host.Wait(2f);
        Assert.True(Enabled("Restart") && Enabled("Return") && Enabled("Garage") && Enabled("FreeCar"));
        // The diamonds are saved, while Lv, FullExp and a CurrentExp of 0 are unchanged.
        Assert.Equal(200, PlayerPrefs.GetInt("Diamond"));
        Assert.Equal("200", Label("ZuanshiNum"));
        Assert.Equal(2, PlayerPrefs.GetInt("Lv"));
        Assert.Equal(4500f, PlayerPrefs.GetFloat("FullExp"));
        Assert.Equal(0f, PlayerPrefs.GetFloat("CurrentExp"));
    }

    [Fact]
    public void CatchSkipsCarThreeForTheFirstUnownedSkinAndKeepsEveryTimeAtFour()
    {
        Race(level: 2, seed: 7, everyTime: 4, before: () =>
        {
            for (int i = 0; i < 3; i++)
            {
                // Cars 0 to 2 own every skin, so the catch has to look further down the list.
                LocalData.instance.GetData(i).IsHave = new List<int> { 1, 1, 1 };
            }
            LocalData.instance.SetData();
        });
        Drive(60);

        CurrentCarInfo now = CurrentLocalData.instance.GetData(1);
        Assert.Equal((4, 0), (now.Index, now.Color));
        Assert.Equal(new[] { 1, 0, 0 }, LocalData.instance.GetData(4).IsHave);
        // Car 3 is passed over, and car 4's first skin is given and shown.
        Assert.Equal(new[] { 0, 0, 0 }, LocalData.instance.GetData(3).IsHave);
        Assert.True(Shown("Car4"));
        // Started at 4, everyTime stays 4 after the catch, where 7 went to 6 above.
        Assert.Equal(4, PlayerPrefs.GetInt("everyTime"));
    }

    [Fact]
    public void PauseStopsTheRaceContinueResumesAndHomeReturnsToMain()
    {
        Race();
        Host.Wait(6);
        Assert.Equal(string.Empty, Host.Click("Pause"));
        Host.Frames(1);
        // Pause sets timeScale to 0, and the car stays put.
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("_StopScene"));
        Vector3 stopped = Car().position;
        Host.Wait(1);
        Assert.Equal(stopped, Car().position);

        Assert.Equal(string.Empty, Host.Click("Continue"));
        Host.Frames(2);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("_StopScene"));
        Assert.NotEqual(stopped, Car().position);
        Assert.Equal(string.Empty, Host.Click("Pause"));
        Host.Frames(1);
        Assert.Equal(string.Empty, Host.Click("Home"));
        Host.Frames(1);
        Assert.Equal("Main", SceneManager.GetActiveScene().name);
        // Home from pause leaves timeScale back at 1 in Main.
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void GameOverButtonsWaitForTheirAnimationThenRestartReturnAndOpenTheGarage()
    {
        Race();
        DieAtOnce();
        Assert.True(Shown("GameOverUI"));
        // The buttons wait about 1.1 s for their animation.
        Assert.False(Enabled("Restart"));
        Host.Wait(1.1f);
        Assert.True(Enabled("Restart") && Enabled("Return") && Enabled("Garage") && Enabled("FreeCar"));

        Assert.Equal(string.Empty, Host.Click("Restart"));
        Host.Frames(1);
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        Assert.False(Shown("GameOverUI"));
        DieAtOnce();
        Host.Wait(1.1f);
        Assert.Equal(string.Empty, Host.Click("Return"));
        Host.Wait(0.5f);
        Assert.Equal("Main", SceneManager.GetActiveScene().name);

        Assert.Equal(string.Empty, Host.Click("StartGame"));
        Host.Wait(3);
        DieAtOnce();
        Host.Wait(1.1f);
        // After three zero-point rounds everyTime has gone from 7 to 8, and less1/4 is back at 0.
        Assert.Equal(8, PlayerPrefs.GetInt("everyTime"));
        Assert.Equal(0, PlayerPrefs.GetInt("less1/4"));
        Assert.Equal(string.Empty, Host.Click("Garage"));
        Host.Frames(1);
        Assert.Equal("Carport", SceneManager.GetActiveScene().name);
        // Opening the garage from game over leaves isNewcar at 0.
        Assert.Equal(0, PlayerPrefs.GetInt("isNewcar"));
    }

    [Fact]
    public void FreeCarCountsWatchedVideosAndGivesCarOneItsSecondSkinAtFive()
    {
        // Four videos are already counted, so the next watch reaches five and gives car 1 its skin
        // 1.
        Race(before: () => PlayerPrefs.SetInt("WatchedTimes", 4));
        DieAtOnce();
        Host.Wait(1.1f);
        Assert.Equal(string.Empty, Host.Click("FreeCar"));
        Host.Frames(2);
        Assert.Equal("(4/5)", Label("WatchedNum"));
        Assert.True(Shown("Jiesuo") && !Shown("Got"));

        Assert.Equal(string.Empty, Host.Click("Watch"));
        Host.Frames(1);
        Assert.Equal("watched FreeCarUIWatchForNewcar", Host.Watch());
        Host.Frames(1);
        Assert.Equal("(5/5)", Label("WatchedNum"));
        Assert.Equal(5, PlayerPrefs.GetInt("WatchedTimes"));
        Assert.Equal(new[] { 0, 1, 0 }, LocalData.instance.GetData(1).IsHave);
        Assert.True(Shown("Got"));
    }

    [Fact]
    public void HoldingFromTheStartIsTooSoonAndEndsTheRoundWithNoPoints()
    {
        Race();
        Press(true);
        Host.Wait(6);
        // Only Too_soon fired; with no Skip, _FuhuoUI goes away within 10 s and the round ends.
        Assert.Equal(new List<string> { "Too_soon" }, Callouts());
        Assert.True(Shown("_FuhuoUI"));
        Press(false);
        Host.Wait(10);
        Assert.False(Shown("_FuhuoUI"));
        Assert.True(Shown("GameOverUI"));
        Host.Wait(3);

        Assert.Equal("0", Label("OverScoreText"));
        Assert.Equal("0", Label("OverBestScore"));
        // With 0 points, LishijiluUI shows rather than XinjiluUI, nothing goes into BestScore or
        // CurrentExp, and less1/4 counts 1.
        Assert.True(Shown("LishijiluUI"));
        Assert.Equal(0, PlayerPrefs.GetInt("BestScore"));
        Assert.Equal(0f, PlayerPrefs.GetFloat("CurrentExp"));
        Assert.Equal(1, PlayerPrefs.GetInt("less1/4"));
        // No line in the host log for the whole run starts with Exception.
        Assert.DoesNotContain(Host.Log, line => line.StartsWith("Exception"));
    }
}
