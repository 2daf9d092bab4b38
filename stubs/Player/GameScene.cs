// Stand-in for the Game scene file: the road and its pieces, both cars, the effect pools and the race's panels.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void BuildGame()
    {
        GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
        GameObject camera = Make("Camera", null);
        camera.AddComponent<Animator>().Play("CameraAnimation");
        manager.Camera = camera;

        // The road: the teach road's pieces under AllPaodao, the random pieces' templates in RoadPool.
        GameObject road = Make("Road", null);
        RoadPool pool = Make("RoadPool", null).AddComponent<RoadPool>();
        pool.roadList = new List<GameObject>();
        foreach (string kind in new[] { "Straight", "SpeedUp", "LeftCurve", "RightCurve", "UpDown" })
        {
            pool.roadList.Add(RoadPiece(kind, kind, pool.transform, false));
        }
        pool.rangeRoadList = new List<Road>();
        GameObject teach = Make("TeachRoad", road.transform);
        GameObject all = Make("AllPaodao", teach.transform);
        List<Transform> putdown = new List<Transform>();
        List<Transform> mouseup = new List<Transform>();
        foreach (string kind in new[] { "Straight", "LeftCurve", "Straight", "RightCurve", "UpDown", "Straight" })
        {
            GameObject piece = RoadPiece(kind, kind, all.transform, true);
            // The first curve stops time at its put-down hint on the approach, the second on the curve itself;
            // both stop at their let-go hint near the curve's end.
            if (kind == "LeftCurve")
            {
                putdown.Add(Make("PutdownPos", piece.transform).transform);
                putdown[0].localPosition = new Vector3(0, 0, 3.5f);
            }
            if (kind.EndsWith("Curve"))
            {
                mouseup.Add(Make("MouseupPos", piece.transform).transform);
                mouseup[mouseup.Count - 1].localPosition = new Vector3(0, 0, 9.2f);
            }
            if (kind == "RightCurve")
            {
                // Passed after the last curve, before the rival is caught (about halfway along the road).
                GameObject pass = Make("isPassTeach", piece.transform);
                pass.tag = "isPassTeach";
                BoxCollider passBox = pass.AddComponent<BoxCollider>();
                passBox.isTrigger = true;
                passBox.center = new Vector3(0, 0.5f, 9.5f);
                passBox.size = new Vector3(4, 1, 0.2f);
            }
        }
        RoadControl control = road.AddComponent<RoadControl>();
        control.AllPaodao = all;
        control._Start = RoadPiece("Straight", "_Start", road.transform, true).transform;
        control._End = RoadPiece("Zhongdian", "_End", road.transform, true).transform;
        control.roadPool = pool;
        ChooseRoad choose = road.AddComponent<ChooseRoad>();
        choose.TeachRoad = teach;
        Fill(choose);
        ChangeSceneColor colors = road.AddComponent<ChangeSceneColor>();
        colors.FogcolorList = new List<Color> { new Color(0.4f, 0.8f, 0.4f, 1), new Color(0.9f, 0.4f, 0.5f, 1), new Color(0.6f, 0.4f, 0.9f, 1) };
        colors.LvseTexture = Art<Texture>("Lvse", 7);
        colors.ZihongTexture = Art<Texture>("Zihong", 7);
        colors.ZiseTexture = Art<Texture>("Zise", 7);
        colors.TuoweiTexture = Art<Texture>("Tuowei", 3);
        colors.SkyBox = Art<Material>("SkyBox", 3);
        Fill(colors);

        TrailingEffectPool trails = Make("TrailingEffectPool", null).AddComponent<TrailingEffectPool>();
        trails.effect = Make("Tuowei", trails.transform, false);
        trails.list = new List<TrailingEffect2>();
        trails.list2 = new List<GameObject>();
        SixstarsPool stars = Make("SixstarsPool", null).AddComponent<SixstarsPool>();
        stars.effect = Make("Sixstars", stars.transform, false);
        stars.list = new List<SixstarsEffect>();

        // The player's car drives 0.02 above the road; its trigger box stays clear of the surface.
        GameObject car = Make("Car", null);
        BoxCollider carBox = car.AddComponent<BoxCollider>();
        carBox.isTrigger = true;
        carBox.center = new Vector3(0, 0.5f, 0);
        carBox.size = new Vector3(1, 0.6f, 2);
        CarManager player = car.AddComponent<CarManager>();
        manager.Cartransform = car.transform;
        manager.CarNormalPoint = CameraPoint("CarNormalPoint", car.transform, 0, -6);
        manager.CarSpeedUpPoint = CameraPoint("CarSpeedUpPoint", car.transform, 0, -8);
        manager.CarLeftPos = CameraPoint("CarLeftPos", car.transform, -2, -6);
        manager.CarRightPos = CameraPoint("CarRightPos", car.transform, 2, -6);
        player.CarBody = Make("CarBody", car.transform);
        player._carBody = new List<GameObject>();
        for (int i = 0; i < 10; i++)
        {
            GameObject body = Make("Car" + i, player.CarBody.transform);
            CheckCarColor color = body.AddComponent<CheckCarColor>();
            color.Index = i;
            color.CartextureList = Art<Texture>("Car" + i + "Texture", 3);
            Fill(color);
            player._carBody.Add(body);
        }
        player.CarBody.AddComponent<ChooseCarbody>().CarbodyList = player._carBody;
        for (int i = 0; i < 2; i++)
        {
            player.Weideng.Add(Make("Weideng" + i, car.transform));
            player.Qianlun.Add(Make("Qianlun" + i, car.transform));
        }
        player._putdownPos = putdown;
        player._mouseupPos = mouseup;
        Fill(car.AddComponent<Lighting>());

        GameObject ai = Make("AICar", null);
        ai.tag = "AICar";
        BoxCollider aiBox = ai.AddComponent<BoxCollider>();
        aiBox.center = new Vector3(0, 0.5f, 0);
        aiBox.size = new Vector3(1, 0.6f, 2);
        AICarControl rival = ai.AddComponent<AICarControl>();
        rival.CarBody = Make("CarBody", ai.transform);
        rival._AIcarbodyList = new List<GameObject>();
        for (int i = 0; i < 10; i++)
        {
            GameObject body = Make("AICar" + i, rival.CarBody.transform);
            CheckAICarColor color = body.AddComponent<CheckAICarColor>();
            color._AICarbodyIndex = i;
            color._AICarTexture = Art<Texture>("AICar" + i + "Texture", 3);
            Fill(color);
            rival._AIcarbodyList.Add(body);
        }
        Fill(rival);

        // The race's screen: the in-game HUD, the call-outs, the revive panel and the panels after the round.
        Transform canvas = Make("Canvas", null).transform;
        GameObject hud = Make("Game", canvas, false);
        player.Game = hud;
        player.TimeText = GameText("TimeText", hud.transform);
        player.lastGameTime = GameText("lastGameTime", hud.transform);
        player.TimeSlider = Make("TimeSlider", hud.transform).AddComponent<Slider>();
        player.ScoreText = GameText("ScoreText", hud.transform);
        player.BestScore = GameText("BestScore", hud.transform);
        player.Zuanshi_Num = GameText("Zuanshi_Num", hud.transform);
        player.CurrentBeishu = GameText("CurrentBeishu", hud.transform);
        player.CurrentBeishu.gameObject.AddComponent<Animator>();
        Button pause = Button("Pause", hud.transform, manager.StopGame);
        pause.gameObject.AddComponent<OnButtonPressed>();
        player.CurrentScoreText = GameText("CurrentScoreText", canvas, false);
        player.TishiyuUI = Make("TishiyuUI", canvas);
        player.TishiyuUI.AddComponent<Animator>();
        player.OverText = GameText("OverText", canvas, false, "游戏结束").gameObject;
        player._FirstInRotateUI = GameText("_FirstInRotateUI", canvas, false, "按住屏幕").gameObject;
        player._PutdownInRotateUI = GameText("_PutdownInRotateUI", canvas, false, "按住不放").gameObject;
        player._LastInRotateUI = GameText("_LastInRotateUI", canvas, false, "松开手指").gameObject;

        GameObject fuhuo = Make("_FuhuoUI", canvas, false);
        CircleProcess circle = fuhuo.AddComponent<CircleProcess>();
        circle._FuhuoUI = fuhuo;
        circle._TiaoguoBtn = Button("Skip", fuhuo.transform, circle.Tiaoguo).gameObject;
        Button("Revive", fuhuo.transform, circle.GuankanFuhuo);
        Fill(circle);
        foreach (Transform child in fuhuo.transform)
        {
            if (child.name == "processTrans")
            {
                child.gameObject.AddComponent<Image>();
            }
        }
        player._FuhuoUI = fuhuo;
        player._LastTimeTishi = GameText("_LastTimeTishi", fuhuo.transform);

        GameObject hecheng = Make("HechengUI", canvas, false);
        manager.HechengUI = hecheng;
        Button("Next", hecheng.transform, manager.ShowGameOverUI);
        ShowMultipleData multiple = Fill(Make("Beishu", hecheng.transform).AddComponent<ShowMultipleData>());
        multiple.SliderUp.maxValue = multiple.SliderNormal.maxValue = multiple.SliderDown.maxValue = 3;
        ShowTimeData times = Fill(Make("Time", hecheng.transform).AddComponent<ShowTimeData>());
        times.SliderUp.maxValue = times.SliderNormal.maxValue = times.SliderDown.maxValue = 60;
        GameObject newcar = Make("_Newcarbody", canvas, false);
        manager._Newcarbody = newcar;
        CheckNewcarbody newcarBodies = newcar.AddComponent<CheckNewcarbody>();
        newcarBodies.CarbodyList = new List<GameObject>();
        for (int i = 0; i < 10; i++)
        {
            newcarBodies.CarbodyList.Add(Make("NewCar" + i, newcar.transform));
        }
        Fill(newcarBodies);

        GameObject over = Make("GameOverUI", canvas, false);
        manager.GameOverUI = over;
        over.AddComponent<Animator>().Play("GameOverUIAnimation");
        AnimatorControl overControl = over.AddComponent<AnimatorControl>();
        manager.OverScoreText = player.OverScoreText = GameText("OverScoreText", over.transform);
        player.OverBestScore = GameText("OverBestScore", over.transform);
        player.XinjiluUI = GameText("XinjiluUI", over.transform, true, "新纪录").gameObject;
        player.LishijiluUI = GameText("LishijiluUI", over.transform, true, "历史最佳").gameObject;
        player.Level = GameText("Level", over.transform);
        player.Exp = Make("Exp", over.transform).AddComponent<Slider>();
        player.ExpToLevelup = GameText("ExpToLevelup", over.transform);
        manager.DiamondText = player.ZuanshiNum = GameText("ZuanshiNum", over.transform);
        manager.TishiUI = GameText("TishiUI", over.transform, true, "新车已入库").gameObject;
        GameObject menu = Make("Buttons", over.transform);
        menu.AddComponent<Animation>();
        GameoverUIAnimationControl menuControl = menu.AddComponent<GameoverUIAnimationControl>();
        menuControl._RestartBtn = Button("Restart", menu.transform, manager.Restart);
        menuControl._ReturnBtn = Button("Return", menu.transform, manager.Goback);
        menuControl._CarportBtn = Button("Garage", menu.transform, manager.CarPort);
        menuControl._FreecarBrn = Button("FreeCar", menu.transform, manager.ShowFreeCarUI);
        List<Button> menuButtons = new List<Button> { menuControl._RestartBtn, menuControl._ReturnBtn, menuControl._CarportBtn, menuControl._FreecarBrn };
        overControl._GameoverUI = over;
        overControl._RestartBtn = menuControl._RestartBtn;
        overControl._ButtonList = menuButtons;

        manager.OpenBoxUI = GameText("OpenBoxUI", canvas, false, "宝箱").gameObject;
        GameObject jiangli = Make("JiangliUI", canvas, false);
        manager.JiangliUI = jiangli;
        jiangli.AddComponent<Animation>();
        manager.dianmondText = player.DiamondText = GameText("DiamondText", jiangli.transform);
        jiangli.AddComponent<JiangliUIAnimationControl>()._CloseBtn = Button("Close", jiangli.transform, manager.CloseJiangliUI);
        Button("Double", jiangli.transform, manager.GetDoubleDiamond);
        GameObject zuanshi = Make("ZuanshiEffect", canvas, false);
        manager.ZuanshiEffect = overControl._Zuanshi = zuanshi;
        zuanshi.AddComponent<Animator>().Play("AddDiamondAnim");
        zuanshi.AddComponent<Animation>();
        HideDiamond hide = zuanshi.AddComponent<HideDiamond>();
        hide._RestartBtn = menuButtons[0];
        hide._ReturnBtn = menuButtons[1];
        hide._CarportBtn = menuButtons[2];
        hide._FreecarBrn = menuButtons[3];

        GameObject freeCar = Make("FreeCarUI", canvas, false);
        manager.FreeCarUI = freeCar;
        WatchForNewcar watch = freeCar.AddComponent<WatchForNewcar>();
        for (int i = 0; i < 5; i++)
        {
            Transform slot = Make("Slot" + i, freeCar.transform).transform;
            watch._WatchedNum.Add(GameText("WatchedNum", slot));
            watch._ToGetInfo.Add(GameText("ToGet", slot, true, "未获得").gameObject);
            watch._GotInfo.Add(GameText("Got", slot, true, "已获得").gameObject);
            watch._JiesuoInfo.Add(GameText("Jiesuo", slot, true, "需先解锁上一辆").gameObject);
        }
        Button("Watch", freeCar.transform, watch.Watched);

        GameObject stop = Make("_StopScene", canvas, false);
        manager._StopScene = stop;
        Button("Continue", stop.transform, manager.GoOnGame);
        Button("Home", stop.transform, manager.GoMain);
        Fill(Make("FPS", canvas).AddComponent<ShowFPS>());

        Fill(player);
        foreach (GameObject effect in new[] { player.effectPerfectLong, player.effectPerfectShort, player.effectDown, player.CarBianshen })
        {
            effect.AddComponent<SetFalseSelf>().Timer = 1;
        }
        player.effectDead.SetActive(false);
    }

    /// <summary>
    /// A road piece 10 units long on local +Z: child 0 holds its tagged surface strips (tops at y = 0),
    /// child 1 its 11 waypoints; the last is the joint, turned where the road bends.
    /// </summary>
    static GameObject RoadPiece(string kind, string name, Transform parent, bool active)
    {
        (string, float, float)[] strips;
        float turn = 0;
        switch (kind)
        {
            case "SpeedUp":
                strips = new[] { ("map", 0f, 3f), ("speedUp", 3f, 7f), ("map", 7f, 10f) };
                break;
            case "LeftCurve":
                strips = new[] { ("map", 0f, 2f), ("leftError", 2f, 4f), ("rotateLeft", 4f, 8f), ("down", 8f, 10f) };
                turn = -20;
                break;
            case "RightCurve":
                strips = new[] { ("map", 0f, 2f), ("rightError", 2f, 4f), ("rotateRight", 4f, 8f), ("down", 8f, 10f) };
                turn = 20;
                break;
            case "UpDown":
                strips = new[] { ("map", 0f, 4f), ("shortSpeedUp", 4f, 5f), ("down", 5f, 7f), ("map", 7f, 10f) };
                break;
            case "Zhongdian":
                strips = new[] { ("Zhongdian", 0f, 10f) };
                break;
            default:
                strips = new[] { ("map", 0f, 10f) };
                break;
        }
        GameObject piece = Make(name, parent, active);
        Transform surface = Make("Surface", piece.transform).transform;
        foreach ((string tag, float from, float to) in strips)
        {
            GameObject strip = Make(tag, surface);
            strip.tag = tag;
            BoxCollider box = strip.AddComponent<BoxCollider>();
            box.center = new Vector3(0, -0.5f, (from + to) / 2);
            box.size = new Vector3(4, 1, to - from);
        }
        Transform points = Make("Points", piece.transform).transform;
        for (int z = 0; z <= 10; z++)
        {
            Make("Point" + z, points).transform.localPosition = new Vector3(0, 0, z);
        }
        points.GetChild(10).localRotation = Quaternion.Euler(0, turn, 0);
        return piece;
    }

    static Transform CameraPoint(string name, Transform car, float x, float z)
    {
        Transform point = Make(name, car).transform;
        point.localPosition = new Vector3(x, 3, z);
        return point;
    }

    static Text GameText(string name, Transform parent, bool active = true, string text = "")
    {
        Text label = Make(name, parent, active).AddComponent<Text>();
        label.text = text;
        return label;
    }
}
