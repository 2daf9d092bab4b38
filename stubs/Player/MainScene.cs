// Stand-in for the Main (title) scene file: the title screen, its panels and buttons.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
    static void BuildMain()
    {
        GameObject title = Make("Title", Make("Canvas", null).transform);
        Transform ui = title.transform;
        MainManager main = title.AddComponent<MainManager>();
        main.ZuanshiNum = Make("ZuanshiNum", ui).AddComponent<Text>();

        main.LoadUI = Make("LoadUI", ui);
        Fill(main.LoadUI.AddComponent<Loading>());

        main.ExitUI = Make("ExitUI", ui);
        ExitGame exit = main.ExitUI.AddComponent<ExitGame>();
        exit._ExitUI = main.ExitUI;
        Button("Exit", main.ExitUI.transform, exit.Exit);
        Button("Back", main.ExitUI.transform, exit.Return);

        main.Shezhi = Make("Shezhi", ui, false);
        Transform settings = main.Shezhi.transform;
        main.MusicOn = Button("MusicOn", settings, main.OpenMusic).gameObject;
        main.MusicOff = Button("MusicOff", settings, main.CloseMusic).gameObject;
        main.SoundOn = Button("SoundOn", settings, main.OpenSound).gameObject;
        main.SoundOff = Button("SoundOff", settings, main.CloseSound).gameObject;
        main.SourceSlider = Make("SourceSlider", settings).AddComponent<Slider>();
        main.SourceSlider.value = 1;
        main.SourceSlider.onValueChanged.AddListener(value => main.SetSource());
        Button("ResetSound", settings, main.ResetSource);
        Button("CloseSettings", settings, main.CloseShezhi);

        main.TeachUI = Make("TeachUI", ui, false);
        Button("CloseRules", main.TeachUI.transform, main.CloseTeachUI);
        main.YanfatuanduiUI = Make("YanfatuanduiUI", ui, false);
        Button("CloseTeam", main.YanfatuanduiUI.transform, main.CloseYanfaUI);
        main.bgBodyList = new List<GameObject> { Make("Background0", null), Make("Background1", null) };

        Button("StartGame", ui, main.LoadGame);
        Button("Garage", ui, main.LoadCarport);
        Button("Settings", ui, main.ShowShezhi);
        Button("DailyBonus", ui, main.ShowMeiriJiangli);
        Button("Rules", ui, main.ShowTeachUI);
        Button("Team", ui, main.ShowYanfaUI);

        // Made before DailyBonusManager, so its Start sees a new day before the sign-in saves today.
        GameObject onlineObject = Make("OnlineRewards", ui);
        OnlineRewards online = onlineObject.AddComponent<OnlineRewards>();
        online._timeList = new List<int> { 0, 600, 1200, 3600, 3600, 0 };
        online._diamondNum = new List<int> { 20, 30, 50, 80, 100 };
        online._ZuanshiText = main.ZuanshiNum;
        online.OpenJiangli = Button("OnlineChest", onlineObject.transform, online.OpenOnlineRewardsUI).gameObject;
        online._JiangliUI = Make("OnlineJiangliUI", onlineObject.transform);
        online._OnlineDiamondNum = Make("OnlineDiamondNum", online._JiangliUI.transform).AddComponent<Text>();
        Button("OnlineGet", online._JiangliUI.transform, online.GetRewards);
        Button("OnlineDouble", online._JiangliUI.transform, online.GetDoubleRewards);
        Fill(online);

        GameObject dailyObject = Make("DailyBonusManager", ui);
        DailyBonusManager daily = dailyObject.AddComponent<DailyBonusManager>();
        daily._DailyBonusUI = main.MeiriJiangliUI = Make("MeiriJiangliUI", dailyObject.transform);
        Transform panel = daily._DailyBonusUI.transform;
        Button("CloseDailyBonus", panel, main.CloseMeiriJiangli);
        UnityAction[] claims = { daily.GetBonus1, daily.GetBonus2, daily.GetBonus3, daily.GetBonus4, daily.GetBonus5, daily.GetBonus6, daily.GetBonus7 };
        for (int i = 0; i < 7; i++)
        {
            Transform slot = Make("Day" + (i + 1), panel).transform;
            daily._SuoUI.Add(Make("Locked" + (i + 1), slot));
            daily._LingquUI.Add(Button("ClaimDay" + (i + 1), slot, claims[i]).gameObject);
            daily._YilingUI.Add(Make("Claimed" + (i + 1), slot));
        }
        Transform seventh = panel.GetChild(7);
        daily._InfoNameList = new List<Text>();
        daily._InfoNumList = new List<Text>();
        for (int i = 0; i < 3; i++)
        {
            daily._InfoNameList.Add(Make("Day7Name" + i, seventh).AddComponent<Text>());
            daily._InfoNumList.Add(Make("Day7Num" + i, seventh).AddComponent<Text>());
            daily._CarImageList.Add(Make("Day7Image" + i, seventh).AddComponent<Image>());
        }
        daily._CarSprite = Art<Sprite>("CarSprite", 3);
        daily.DiamondText = main.ZuanshiNum;
        daily._OpenboxUI = Make("DailyOpenbox", dailyObject.transform);
        daily._JiangliUI = Make("DailyJiangliUI", dailyObject.transform);
        daily._JiangliDiamondNum = Make("DailyDiamondNum", daily._JiangliUI.transform).AddComponent<Text>();
        Button("DailyClose", daily._JiangliUI.transform, daily.CloseUI);
        Button("DailyDouble", daily._JiangliUI.transform, daily.GetDoubleDiamond);
        Fill(daily);

        GameObject watchObject = Make("WatchForDiamonds", ui);
        WatchForDiamonds watch = watchObject.AddComponent<WatchForDiamonds>();
        watch._ZuanshiNum = main.ZuanshiNum;
        Button("WatchVideo", watchObject.transform, watch.Watching);
        watch._JiangliUI = Make("WatchJiangliUI", watchObject.transform);
        watch._diamondText = Make("WatchDiamondNum", watch._JiangliUI.transform).AddComponent<Text>();
        Fill(watch);
        Fill(main);

        FloorMove floor = Make("Floor", null).AddComponent<FloorMove>();
        floor.pos = Make("FloorStart", null).transform;
        floor.pos.position = new Vector3(-20, 0, 0);
        Make("ShowCar", null).AddComponent<ShoeRotate>();
    }
}
