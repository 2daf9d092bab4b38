// Stand-in for the Carport (garage) scene file: the ten show cars, the body and skin choosers and the pay panel.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
    static void BuildCarport()
    {
        GameObject root = Make("Carport", null);
        Transform ui = root.transform;
        CarportManager manager = root.AddComponent<CarportManager>();
        manager.ZuanshiNum = Make("ZuanshiNum", ui).AddComponent<Text>();
        manager.JiesuoTishi1 = Notice(Make("JiesuoTishi1", ui, false), "赢得比赛解锁");
        manager.JiesuoTishi2 = Make("JiesuoTishi2", ui, false);
        manager.JingqingqidaiUI = Notice(Make("JingqingqidaiUI", ui, false), "敬请期待");

        manager.PayUI = Make("PayUI", ui, false);
        Transform pay = manager.PayUI.transform;
        PayNewcar payNewcar = manager.PayUI.AddComponent<PayNewcar>();
        payNewcar._payUI = manager.PayUI;
        payNewcar._paySuccess = Notice(Make("PaySuccess", ui, false), "购买成功");
        payNewcar._payFail = Notice(Make("PayFail", ui, false), "钻石不足");
        Button("SuccessClose", payNewcar._paySuccess.transform, () => payNewcar._paySuccess.SetActive(false));
        Button("FailClose", payNewcar._payFail.transform, () => payNewcar._payFail.SetActive(false));
        payNewcar._ChangeEffect = Make("PayChangeEffect", ui, false);
        payNewcar._diamondText = manager.ZuanshiNum;
        Text payName = Make("PayName", pay).AddComponent<Text>();
        Text payPrice = Make("PayPrice", pay).AddComponent<Text>();
        Text payBeishu = Make("PayBeishu", pay).AddComponent<Text>();
        Text payTime = Make("PayTime", pay).AddComponent<Text>();
        Image payColor = Make("PayColor", pay).AddComponent<Image>();
        Button("Pay", pay, payNewcar.Pay);
        Button("Close", pay, manager.ClosePayUI);

        manager.ExitUI = Make("ExitUI", ui, false);
        ExitGame exit = manager.ExitUI.AddComponent<ExitGame>();
        exit._ExitUI = manager.ExitUI;
        Button("Exit", manager.ExitUI.transform, exit.Exit);
        Button("Back", manager.ExitUI.transform, exit.Return);
        Button("Return", ui, manager.Return);

        // Made before the choosers, so the cars have started before the first body toggle calls MoveUp,
        // and CheckCarColor has updated before CarcolorToggle shows the previewed skin.
        // The turntable's local Z points up: RotateShowCar turns it about that axis, and the lift stays on it.
        GameObject stage = Make("ShowCar", null);
        stage.transform.rotation = Quaternion.Euler(-90, 0, 0);
        stage.AddComponent<RotateShowCar>().RotateCar = stage;
        Transform top = Make("TopPoint", null).transform;
        Transform foot = Make("FootPoint", null).transform;
        foot.position = new Vector3(0, -3, 0);
        GameObject door = Make("Door", null);
        door.AddComponent<Animator>();
        List<GameObject> carObjects = new List<GameObject>();
        List<CarMoveInCarport> cars = new List<CarMoveInCarport>();
        for (int i = 0; i < 10; i++)
        {
            GameObject carObject = Make("Car" + i, stage.transform);
            carObject.transform.position = foot.position;
            CarMoveInCarport car = carObject.AddComponent<CarMoveInCarport>();
            car._index = i;
            car.TopPoint = top;
            car.FootPoint = foot;
            car.JiesuoTishi1 = manager.JiesuoTishi1;
            car.JiesuoTishi2 = manager.JiesuoTishi2;
            car.PayUI = manager.PayUI;
            car._CarName = payName;
            car._CarPrice = payPrice;
            car._CarBeishu = payBeishu;
            car._CarTime = payTime;
            car._CarColor = payColor;
            car._carcolorList = Art<Sprite>("Car" + i + "Color", 3);
            car.CarMaterial = new Material();
            car.CarMaterial.name = "Car" + i;
            car.TextureList = Art<Texture>("Car" + i + "Texture", 3);
            car.Door = door;
            Fill(car);
            CheckCarColor check = carObject.AddComponent<CheckCarColor>();
            check.Index = i;
            check.CarMaterial = car.CarMaterial;
            check.CartextureList = new List<Texture>(car.TextureList);
            carObjects.Add(carObject);
            cars.Add(car);
        }
        foreach (CarMoveInCarport car in cars)
        {
            car.CarList = new List<GameObject>(carObjects);
        }

        // Panels 0..9 hold the skins of their car; 10..19 are the coming-soon cars. Fields and methods are
        // bound by name, as the scene file binds them.
        UnityAction[] showPanels = new UnityAction[20];
        for (int i = 0; i < 20; i++)
        {
            string panelName = (i < 9 ? "PifuInfo" : "pifuInfo") + i;
            GameObject panel = Make(panelName, ui, false);
            typeof(CarportManager).GetField(panelName).SetValue(manager, panel);
            showPanels[i] = (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), manager, "Show" + panelName);
            if (i < 10)
            {
                SkinToggles(panel, cars[i]);
            }
        }

        GameObject bodies = Make("Bodies", ui);
        ToggleGroup bodyGroup = bodies.AddComponent<ToggleGroup>();
        CarbodyToggleCD cooldown = bodies.AddComponent<CarbodyToggleCD>();
        for (int i = 0; i < 20; i++)
        {
            if (i >= 10)
            {
                Button("Body" + i, bodies.transform, showPanels[i]);
                continue;
            }
            Toggle toggle = Make("Body" + i, bodies.transform).AddComponent<Toggle>();
            toggle.group = bodyGroup;
            UnityAction show = showPanels[i];
            CarMoveInCarport car = cars[i];
            toggle.onValueChanged.AddListener(on =>
            {
                if (on)
                {
                    show();
                    car.MoveUp();
                }
            });
            cooldown.toggles.Add(toggle);
            cooldown.images.Add(Make("Selected", toggle.transform).AddComponent<Image>());
            CheckCarbody body = toggle.gameObject.AddComponent<CheckCarbody>();
            body.CarbodyIndex = i;
            body.SuoUI = Notice(Make("SuoUI", toggle.transform), "未解锁");
            Fill(body);
        }

        GameObject multiple = Make("Multiple", ui);
        ShowMultipleData beishu = multiple.AddComponent<ShowMultipleData>();
        beishu.SliderUp = Meter("BeishuUp", multiple.transform, 10);
        beishu.SliderNormal = Meter("BeishuNormal", multiple.transform, 10);
        beishu.SliderDown = Meter("BeishuDown", multiple.transform, 10);
        beishu.CurrentBeishu = Make("CurrentBeishu", multiple.transform).AddComponent<Text>();
        beishu.DifferBeishu = Make("DifferBeishu", multiple.transform).AddComponent<Text>();
        GameObject times = Make("Times", ui);
        ShowTimeData time = times.AddComponent<ShowTimeData>();
        time.SliderUp = Meter("TimeUp", times.transform, 100);
        time.SliderNormal = Meter("TimeNormal", times.transform, 100);
        time.SliderDown = Meter("TimeDown", times.transform, 100);
        time.CurrentTime = Make("CurrentTime", times.transform).AddComponent<Text>();
        time.DifferTime = Make("DifferTime", times.transform).AddComponent<Text>();
        Fill(manager);
    }

    /// <summary>A panel's three skin toggles, each confirming its skin with a choose button shown while it may be chosen.</summary>
    static void SkinToggles(GameObject panel, CarMoveInCarport car)
    {
        CarcolorToggle colors = panel.AddComponent<CarcolorToggle>();
        colors.CarMaterial = car.CarMaterial;
        colors.CarTextures = new List<Texture>(car.TextureList);
        ToggleGroup group = panel.AddComponent<ToggleGroup>();
        UnityAction<Toggle>[] changes = { car.ChangeTexture0, car.ChangeTexture1, car.ChangeTexture2 };
        for (int k = 0; k < 3; k++)
        {
            string suffix = k == 0 ? string.Empty : "_" + k;
            Toggle toggle = Make("CarInfo" + suffix, panel.transform).AddComponent<Toggle>();
            toggle.group = group;
            UnityAction<Toggle> change = changes[k];
            toggle.onValueChanged.AddListener(on => change(toggle));
            toggle.gameObject.AddComponent<Animation>();
            ChooseCarColor choose = toggle.gameObject.AddComponent<ChooseCarColor>();
            choose.CarbodyIndex = car._index;
            choose.CarcolorIndex = k;
            choose._Price = Make("Price", toggle.transform);
            choose._price = Make("PriceText", choose._Price.transform).AddComponent<Text>();
            choose.ChangeColor = Button("Choose" + suffix, toggle.transform, choose.SetColor).gameObject;
            choose.CurrentColor = Notice(Make("CurrentColor", toggle.transform), "当前");
            choose.NohaveColor = Notice(Make("NohaveColor", toggle.transform), "未拥有");
            Fill(choose);
        }
    }

    static GameObject Notice(GameObject go, string text)
    {
        go.AddComponent<Text>().text = text;
        return go;
    }

    static Slider Meter(string name, Transform parent, float max)
    {
        Slider slider = Make(name, parent).AddComponent<Slider>();
        slider.maxValue = max;
        return slider;
    }
}
