/*
 * Drives the Carport scene through the host as a player would: choosing bodies and skins,
 * previewing, paying with diamonds, confirming, turning the show car and leaving. EnterCarport
 * boots a fresh save, lets an arrange step write through the data holders, then restarts with a
 * diamond count, so the garage loads from that save. Slot 0 of CurrentLocalData follows the car
 * being previewed and slot 1 the confirmed one, and the labels compare the two. The helpers look
 * objects up by name, and Unity's GameObject.Find only finds active objects, so Shown doubles as a
 * visibility check.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Engine;

public class CarportTests
{
    static void Choose(string toggle, float seconds = 0.1f)
    {
        // The host must return an empty string; after that, the given seconds of frames run so the
        // garage can react.
        Assert.Equal(string.Empty, Host.Toggle(toggle));
        Host.Wait(seconds);
    }

    static T Find<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    /// <summary>Starts the game with the given diamonds and saved data, enters the garage from Main.</summary>
    static void EnterCarport(int diamonds = 0, Action arrange = null)
    {
        // The first Start gives a fresh save for arrange to change; Restart keeps that save and
        // sets Diamond before the game boots and reads it.
        Engine.Start();
        if (arrange != null)
        {
            arrange();
        }
        Engine.Restart(() => PlayerPrefs.SetInt("Diamond", diamonds));
        // The 1.5 seconds let the scene load finish before its name is checked.
        Press("Garage", 1.5f);
        Assert.Equal("Carport", SceneManager.GetActiveScene().name);
    }

    static void Own(int car, int skin)
    {
        LocalData.instance.GetData(car).IsHave[skin] = 1;
        LocalData.instance.SetData();
    }

    static float Height(int car)
    {
        return GameObject.Find("Car" + car).transform.position.y;
    }

    /// <summary>The show car's heading around the world's up axis, in degrees.</summary>
    static float Heading()
    {
        Vector3 right = GameObject.Find("ShowCar").transform.right;
        // Atan2 of the right vector's -z and x gives the turn about the up axis: right (1,0,0)
        // gives 0 and right (0,0,-1) gives 90.
        return (float)(Math.Atan2(-right.z, right.x) * 180 / Math.PI);
    }

    /// <summary>How far the show car turned since the heading from, in degrees (-180..180).</summary>
    static float TurnedSince(float from)
    {
        // C# % keeps the sign, so +540 lifts the first remainder above zero before the second %
        // folds it into -180..180. Going from -170 to 170 gives 340, then 880 % 360 = 160, and 160
        // - 180 = -20; a difference of -350 gives 190 - 180 = 10.
        return ((Heading() - from) % 360 + 540) % 360 - 180;
    }

    static void AssertSlot(int slot, int index, string name, int color, int time, int beishu)
    {
        CurrentCarInfo info = CurrentLocalData.instance.GetData(slot);
        // Packing both sides into object arrays lets one assert report all five fields at once.
        Assert.Equal(new object[] { index, name, color, time, beishu }, new object[] { info.Index, info.Name, info.Color, info.Time, info.Beishu });
    }

    [Fact]
    public void EnteringShowsDiamondsRaisesTheConfirmedCarAndLocksUnownedBodies()
    {
        EnterCarport(350, () =>
        {
            // Car 2 is owned and written into slot 1 as the confirmed car, so the garage should
            // open on it.
            Own(2, 0);
            CurrentCarInfo confirmed = CurrentLocalData.instance.GetData(1);
            confirmed.Index = 2;
            confirmed.Name = "车型3";
            CurrentLocalData.instance.SetData();
        });

        Assert.Equal("350", Label("ZuanshiNum"));
        Assert.Equal("车型3", Label("CarName"));
        Assert.True(Find<Toggle>("Body2").isOn);
        Assert.True(Shown("PifuInfo2"));
        // The selected car is raised to height 0, and the others wait lowered at -3.
        Assert.Equal(0f, Height(2), 3);
        Assert.Equal(-3f, Height(0), 3);
        Assert.Equal(-3f, Height(7), 3);
        CheckCarbody owned = Find<CheckCarbody>("Body0");
        CheckCarbody locked = Find<CheckCarbody>("Body7");
        Assert.False(owned.SuoUI.activeSelf);
        Assert.Equal(Color.white.r, owned.CarImage.color.r);
        // Unowned bodies show SuoUI and a half-bright image; owned ones keep white.
        Assert.True(locked.SuoUI.activeSelf);
        Assert.Equal(0.5f, locked.CarImage.color.r);
        Assert.Equal(0.5f, locked.carImage.color.g);

        Assert.False(Shown("ExitUI"));
        // Escape opens ExitUI, and Back closes it.
        Host.Execute("key Escape");
        Host.Wait(0.1f);
        Assert.True(Shown("ExitUI"));
        Press("Back");
        Assert.False(Shown("ExitUI"));
    }

    [Fact]
    public void ChoosingABodyShowsItsPanelRaisesItsCarAndLocksTheBodiesForASecond()
    {
        EnterCarport();

        Choose("Body3");
        Assert.True(Shown("PifuInfo3"));
        Assert.False(Shown("PifuInfo0"));
        Assert.Equal("车型4", Label("CarName"));
        // Choosing a body changes only slot 0; slot 1 stays on car 0.
        Assert.Equal(3, CurrentLocalData.instance.GetData(0).Index);
        Assert.Equal("车型4", CurrentLocalData.instance.GetData(0).Name);
        Assert.Equal(0, CurrentLocalData.instance.GetData(1).Index);
        Assert.False(Find<Toggle>("Body5").interactable);
        // At 0.1 s after Body3 the bodies are still locked, so this toggle is refused and Body5
        // stays off.
        Choose("Body5", 0.8f);
        Assert.False(Find<Toggle>("Body5").isOn);

        // At 0.1 + 0.8 + 0.2 = 1.1 s the other bodies take input again; Body3, now on, stays
        // non-interactable.
        Host.Wait(0.2f);
        Assert.True(Find<Toggle>("Body5").interactable);
        Assert.False(Find<Toggle>("Body3").interactable);
        Assert.Equal(0f, Height(3), 3);
        Assert.Equal(-3f, Height(0), 3);
        Assert.Equal(-3f, Height(5), 3);
    }

    [Fact]
    public void ComingSoonBodiesShowTheirPanelWithTheComingSoonNotice()
    {
        EnterCarport();
        Assert.False(Shown("JingqingqidaiUI"));

        // This body is clicked as a button rather than toggled, and its panel's name starts in
        // lower case.
        Press("Body12");
        Assert.True(Shown("pifuInfo12"));
        Assert.True(Shown("JingqingqidaiUI"));
        Assert.False(Shown("PifuInfo0"));

        Choose("Body1");
        Assert.True(Shown("PifuInfo1"));
        Assert.False(Shown("pifuInfo12"));
        Assert.False(Shown("JingqingqidaiUI"));
    }

    [Fact]
    public void PreviewingASkinChangesTheCarAndComparesItWithTheConfirmedOne()
    {
        EnterCarport();

        // Skin 1 of car 0 swaps the texture and puts colour 1 and Beishu 2 into slot 0. Slot 1
        // still holds Beishu 1, so the difference reads +1 and the two sliders read 2 and 1.
        Choose("CarInfo_1");
        CarMoveInCarport car = Find<CarMoveInCarport>("Car0");
        Assert.Same(car.TextureList[1], car.CarMaterial.mainTexture);
        AssertSlot(0, 0, "车型1", 1, 60, 2);
        AssertSlot(1, 0, "车型1", 0, 60, 1);
        Assert.Equal("x2", Label("CurrentBeishu"));
        Assert.Equal("+1", Label("DifferBeishu"));
        Assert.Equal(2f, Find<Slider>("BeishuUp").value);
        Assert.Equal(1f, Find<Slider>("BeishuNormal").value);
        Assert.Equal("60·S", Label("CurrentTime"));
        Assert.Equal("+0", Label("DifferTime"));
        Assert.True(Shown("PayUI"));
        // Skin 1 is not owned, so PayUI opens with its name, its 500 price, its Beishu and its
        // time.
        Assert.Equal(new[] { "车型1", "500", "2", "60" }, new[] { Label("PayName"), Label("PayPrice"), Label("PayBeishu"), Label("PayTime") });
        Assert.Same(car._carcolorList[1], Find<Image>("PayColor").sprite);

        Press("Close");
        // Back on owned skin 0, the first texture and slot 0 return, and BeishuUp, PayUI and
        // JiesuoTishi1 are all hidden.
        Choose("CarInfo");
        Assert.Same(car.TextureList[0], car.CarMaterial.mainTexture);
        AssertSlot(0, 0, "车型1", 0, 60, 1);
        Assert.Equal("+0", Label("DifferBeishu"));
        Assert.False(Shown("BeishuUp"));
        Assert.False(Shown("PayUI"));
        Assert.False(Shown("JiesuoTishi1"));
    }

    [Fact]
    public void AnUnownedCarsFirstSkinShowsTheUnlockHintInsteadOfThePayPanel()
    {
        EnterCarport();

        // Car 4 owns no skin, so its first skin shows JiesuoTishi1 instead of PayUI, while skin 2
        // can still be bought for 1000.
        Choose("Body4");
        Assert.True(Shown("JiesuoTishi1"));
        Assert.False(Shown("PayUI"));
        Assert.Equal("x1", Label("CurrentBeishu"));

        Choose("CarInfo_2");
        Assert.False(Shown("JiesuoTishi1"));
        Assert.Equal("1000", Label("PayPrice"));
        Press("Close");
        Choose("CarInfo");
        Assert.True(Shown("JiesuoTishi1"));
        Assert.False(Shown("PayUI"));
    }

    [Fact]
    public void PayingWithEnoughDiamondsBuysTheSkinAndKeepsIt()
    {
        EnterCarport(700);

        Choose("CarInfo_1");
        Press("Pay");
        // 700 - 500 = 200, both saved and shown; skin 1 is now owned, so Choose_1 appears and
        // NohaveColor hides.
        Assert.Equal(200, PlayerPrefs.GetInt("Diamond"));
        Assert.Equal("200", Label("ZuanshiNum"));
        Assert.Equal(new[] { 1, 1, 0 }, LocalData.instance.GetData(0).IsHave);
        Assert.True(Shown("PaySuccess"));
        Assert.False(Shown("PayUI"));
        Assert.True(Shown("Choose_1"));
        Assert.False(Find<ChooseCarColor>("CarInfo_1").NohaveColor.activeSelf);

        // The purchase and the new balance both survive a restart.
        Engine.Restart();
        Assert.Equal(new[] { 1, 1, 0 }, LocalData.instance.GetData(0).IsHave);
        Assert.Equal(200, PlayerPrefs.GetInt("Diamond"));
    }

    [Fact]
    public void PayingWithTooFewDiamondsShowsFailureAndDeductsNothing()
    {
        EnterCarport(999);

        Choose("CarInfo_2");
        // 999 is one short of the 1000 price, so nothing is deducted or unlocked.
        Press("Pay");
        Assert.Equal(999, PlayerPrefs.GetInt("Diamond"));
        Assert.Equal("999", Label("ZuanshiNum"));
        Assert.Equal(new[] { 1, 0, 0 }, LocalData.instance.GetData(0).IsHave);
        Assert.True(Shown("PayFail"));
        Assert.False(Shown("PaySuccess"));
        Assert.False(Shown("PayUI"));
        Assert.False(Shown("Choose_2"));
        Press("FailClose");
        Assert.False(Shown("PayFail"));
    }

    [Fact]
    public void ClosingThePayPanelHidesItAndBuysNothing()
    {
        EnterCarport(700);

        Choose("CarInfo_1");
        Press("Close");
        Assert.False(Shown("PayUI"));
        Assert.Equal(700, PlayerPrefs.GetInt("Diamond"));
        Assert.Equal(new[] { 1, 0, 0 }, LocalData.instance.GetData(0).IsHave);
    }

    [Fact]
    public void ChoosingAnOwnedSkinConfirmsItForTheNextRace()
    {
        EnterCarport(0, () =>
        {
            // Car 3 owns skins 0 and 2, so skin 2 can be confirmed without paying.
            Own(3, 0);
            Own(3, 2);
        });

        Choose("Body3");
        Choose("CarInfo_2");
        Assert.False(Shown("PayUI"));
        Press("Choose_2");
        // Confirming writes the skin into both slots, so preview and confirmed match and the
        // difference is +0.
        AssertSlot(0, 3, "车型4", 2, 60, 3);
        AssertSlot(1, 3, "车型4", 2, 60, 3);
        Assert.True(Shown("CurrentColor"));
        Assert.Equal("CarInfo_2", GameObject.Find("CurrentColor").transform.parent.name);
        Assert.False(Shown("Choose_2"));
        Assert.Equal("x3", Label("CurrentBeishu"));
        Assert.Equal("+0", Label("DifferBeishu"));
        CarMoveInCarport car = Find<CarMoveInCarport>("Car3");
        Assert.Same(car.TextureList[2], car.CarMaterial.mainTexture);

        Press("Return", 1);
        // The race reads slot 1: its time of 60 and Beishu of 3 show in the game labels, and slot
        // 1 survives a restart.
        Press("StartGame", 5);
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        Assert.Equal("60s", CarManager.instance.TimeText.text);
        Assert.Equal("3", CarManager.instance.CurrentBeishu.text);
        Engine.Restart();
        AssertSlot(1, 3, "车型4", 2, 60, 3);
    }

    [Fact]
    public void OnlyOwnedSkinsOfferTheChooseButton()
    {
        EnterCarport(0, () => Own(3, 0));

        Choose("Body3");
        Assert.True(Shown("Choose"));
        Choose("CarInfo_1");
        Press("Close");
        // Skins 1 and 2 are not owned, so neither gets a Choose button, and slot 1 keeps the
        // default car.
        Assert.False(Shown("Choose_1"));
        Assert.True(Find<ChooseCarColor>("CarInfo_1").NohaveColor.activeSelf);
        Choose("CarInfo_2");
        Press("Close");
        Assert.False(Shown("Choose_2"));
        AssertSlot(1, 0, "车型1", 0, 60, 1);
    }

    [Fact]
    public void DraggingTurnsTheShowCarAndItSpinsAgainASecondAfterABodyChange()
    {
        EnterCarport();
        float before = Heading();
        Host.Wait(1);
        // With no input, the show car turns about 10 degrees per second.
        Assert.Equal(10f, TurnedSince(before), 1);

        before = Heading();
        // A drag of 120 turns it by -20 degrees within one frame.
        Host.Execute("drag 120");
        Host.Frames(1);
        Assert.Equal(-20f, TurnedSince(before), 1);

        Choose("Body2", 0.5f);
        before = Heading();
        // At 0.5 + 0.4 = 0.9 s after the body change the car has not turned; by 1.4 s it is
        // turning again.
        Host.Wait(0.4f);
        Assert.Equal(0f, TurnedSince(before), 3);
        Host.Wait(0.5f);
        Assert.True(TurnedSince(before) > 1);
    }

    [Fact]
    public void ReturningToMainSavesTheOnlineCountdown()
    {
        Engine.Start();
        Engine.Restart(() => PlayerPrefs.SetFloat("OnlineTime", 300));
        // One frame is enough to load the garage, and entering saves the countdown, already a
        // little under 300.
        Press("Garage", 1f / 60);
        Assert.Equal("Carport", SceneManager.GetActiveScene().name);
        float entered = PlayerPrefs.GetFloat("OnlineTime");
        Assert.InRange(entered, 298f, 299.5f);

        Host.Wait(3);
        Press("Return", 1f / 60);
        Assert.Equal("Main", SceneManager.GetActiveScene().name);
        // Three seconds in the garage lower the saved countdown by about 3 on the way back to
        // Main.
        Assert.InRange(PlayerPrefs.GetFloat("OnlineTime"), entered - 3.1f, entered - 2.9f);
    }
}
