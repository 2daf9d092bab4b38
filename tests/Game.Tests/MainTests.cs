/*
 * Drives the main menu scene through the Engine and Host helpers and checks its effects on
 * PlayerPrefs, audio channels, UI labels and loaded scenes. Each test starts with Engine.Start,
 * seeds PlayerPrefs where needed and then calls Engine.Restart so the menu reads the seeded values
 * on start. Button presses, slider moves, key presses, video watches and waits go through Host and
 * Press, and results are read back through Shown, Label, PlayerPrefs and the AudioSource
 * components on the AudioManager object. StartOnANewDay backdates the last login so that a restart
 * is counted as the first start of a new day.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Engine;

public class MainTests
{
    /// <summary>
    /// The tests index these by position (0 music, 1 slider-driven, 2 sound), so they rely on the
    /// order GetComponents returns the sources in.
    /// </summary>
    static AudioSource[] Channels()
    {
        return AudioManager.Instance.gameObject.GetComponents<AudioSource>();
    }

    /// <summary>
    /// The login count is set first and LastLogIn is backdated one day in the same yyyyMMdd format
    /// the game stores, so the restart counts one more login, e.g. 1 becomes 2 as asserted in
    /// SignInCountsOnlyTheFirstStartOfADay.
    /// </summary>
    static void StartOnANewDay(int logInNum)
    {
        PlayerPrefs.SetInt("LogInNum", logInNum);
        PlayerPrefs.SetString("LastLogIn", DateTime.Now.AddDays(-1).ToString("yyyyMMdd"));
        Engine.Restart();
    }

    [Fact]
    public void TitleShowsDiamondsLevelExperienceAndTheNewCarHint()
    {
        Engine.Start();
        Assert.False(Shown("TishiUI"));
        // These values only show after the restart below, because the title reads them when the
        // scene starts.
        PlayerPrefs.SetInt("Diamond", 350);
        PlayerPrefs.SetInt("Lv", 3);
        PlayerPrefs.SetFloat("FullExp", 6750);
        PlayerPrefs.SetFloat("CurrentExp", 1350);
        PlayerPrefs.SetInt("isNewcar", 1);

        Engine.Restart();

        Assert.Equal("350", Label("ZuanshiNum"));
        Assert.Equal("3", Label("Level"));
        // The bar shows CurrentExp over FullExp: 1350 / 6750 = 0.2, compared to three decimal
        // places.
        Assert.Equal(0.2f, GameObject.Find("Exp").GetComponent<Slider>().value, 3);
        Assert.True(Shown("TishiUI"));
        // Exactly one of the two backgrounds is active.
        Assert.NotEqual(Shown("Background0"), Shown("Background1"));
        Assert.Contains(Host.Log, line => line.Contains("Call GameADprestrain"));
    }

    [Fact]
    public void SoundButtonsAndSliderSetAndKeepTheVolumes()
    {
        Engine.Start();
        Press("CloseDailyBonus");
        Press("Settings");
        Press("MusicOff");
        Assert.Equal(0f, Channels()[0].volume);
        Assert.True(Shown("MusicOn"));
        Assert.False(Shown("MusicOff"));

        // Music is muted at this point, so the slider value is stored and applied to channel 1
        // while channel 0 stays at 0 until MusicOn restores it to 0.4.
        Host.Slide("SourceSlider", 0.4f);
        Host.Wait(0.1f);
        Assert.Equal(0f, Channels()[0].volume);
        Assert.Equal(0.4f, Channels()[1].volume);
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("CurrentMusicValue"));
        Press("MusicOn");
        Assert.Equal(0.4f, Channels()[0].volume);
        Press("SoundOff");
        Assert.Equal(0f, Channels()[2].volume);

        // After restart the stored slider value comes back for music, while channel 1 is asserted
        // to be 0.
        Engine.Restart();
        Assert.Equal(0.4f, MainManager.instance.SourceSlider.value);
        Assert.Equal(0.4f, Channels()[0].volume);
        Assert.Equal(0f, Channels()[1].volume);
        Press("Settings");
        Assert.True(Shown("SoundOn"));
        // Reset puts music, sound and the slider back to 1 and shows the SoundOff button again.
        Press("ResetSound");
        Assert.Equal(1f, Channels()[0].volume);
        Assert.Equal(1f, Channels()[2].volume);
        Assert.Equal(1f, MainManager.instance.SourceSlider.value);
        Assert.True(Shown("SoundOff"));
    }

    [Fact]
    public void PanelsOpenAndCloseAndExitQuits()
    {
        Engine.Start();
        Assert.True(Shown("MeiriJiangliUI"));
        Press("CloseDailyBonus");
        Assert.False(Shown("MeiriJiangliUI"));
        Press("DailyBonus");
        Assert.True(Shown("MeiriJiangliUI"));
        Press("CloseDailyBonus");
        // Each entry holds the open button, the panel it shows and the close button for that
        // panel.
        foreach (string[] panel in new[] { new[] { "Settings", "Shezhi", "CloseSettings" }, new[] { "Rules", "TeachUI", "CloseRules" }, new[] { "Team", "YanfatuanduiUI", "CloseTeam" } })
        {
            Press(panel[0]);
            Assert.True(Shown(panel[1]));
            Press(panel[2]);
            Assert.False(Shown(panel[1]));
        }

        // Escape opens the exit dialog; the short wait lets a frame read the key.
        Host.Execute("key Escape");
        Host.Wait(0.1f);
        Assert.True(Shown("ExitUI"));
        Press("Back");
        Assert.False(Shown("ExitUI"));
        Host.Execute("key Escape");
        Host.Wait(0.1f);
        Press("Exit");
        // Exit does not stop the test run; the test checks the quit request flag instead.
        Assert.True(UnityEngine.Player.QuitRequested);
    }

    [Fact]
    public void SignInClaimShowsTheRewardAndCloseCountsItUpOnce()
    {
        Engine.Start();
        // The first start ever counts as login 1 and stamps today's date, so no second-day claim
        // is offered yet.
        Assert.Equal(1, PlayerPrefs.GetInt("LogInNum"));
        Assert.Equal(DateTime.Now.ToString("yyyyMMdd"), PlayerPrefs.GetString("LastLogIn"));
        Assert.False(Shown("ClaimDay2"));
        StartOnANewDay(1);

        Press("ClaimDay1", 1);
        Assert.True(Shown("DailyOpenbox"));
        Host.Wait(1);
        Assert.Equal("钻石 x100", Label("DailyDiamondNum"));
        // Claiming day 1 marks its entry with Have 2, while the unclaimed day 2 entry shows Have 1
        // in SignInCountsOnlyTheFirstStartOfADay.
        Assert.Equal(2, LoginEveryLocalData.instance.GetData(0).Have);
        Press("DailyDouble");
        Assert.StartsWith("watched", Host.Watch());
        Host.Wait(0.1f);
        Assert.Equal("钻石 x200", Label("DailyDiamondNum"));
        // The second doubling finds no video pending, so the reward is doubled only once: 100 to
        // 200.
        Press("DailyDouble");
        Assert.Equal("no video pending", Host.Watch());

        // Diamonds are credited on close, not on claim; the title count updates after a delay.
        Press("DailyClose");
        Assert.Equal(200, PlayerPrefs.GetInt("Diamond"));
        Assert.False(Shown("MeiriJiangliUI"));
        Host.Wait(2.5f);
        Assert.Equal("200", Label("ZuanshiNum"));

        Press("DailyBonus");
        Press("ClaimDay2", 2);
        // Day 2 pays 200 outright, so the total becomes 200 + 200 = 400.
        Assert.Equal("钻石 x200", Label("DailyDiamondNum"));
        Press("DailyClose");
        Assert.Equal(400, PlayerPrefs.GetInt("Diamond"));
    }

    [Fact]
    public void SignInCountsOnlyTheFirstStartOfADay()
    {
        Engine.Start();
        Press("CloseDailyBonus");
        Engine.Restart();
        Assert.Equal(1, PlayerPrefs.GetInt("LogInNum"));
        Assert.False(Shown("MeiriJiangliUI"));

        StartOnANewDay(1);
        Assert.Equal(2, PlayerPrefs.GetInt("LogInNum"));
        Assert.True(Shown("MeiriJiangliUI"));
        Assert.True(Shown("ClaimDay2"));
        Assert.Equal(1, LoginEveryLocalData.instance.GetData(1).Have);
    }

    [Fact]
    public void SeventhDayRewardDependsOnTheWeek()
    {
        Engine.Start();
        // Two backdated restarts bring the login count to 7, so day 6 and day 7 can be claimed.
        StartOnANewDay(5);
        StartOnANewDay(6);
        Press("ClaimDay6", 2);
        Press("DailyClose");
        Press("DailyBonus");
        Press("ClaimDay7", 2);
        // In the first week day 7 gives a car and no diamonds, so only the earlier day 6 claim
        // shows in the 600 total.
        Assert.Equal("车型4", Label("Day7Num0"));
        Assert.Equal("钻石 x0", Label("DailyDiamondNum"));
        Press("DailyClose");
        Assert.Equal(600, PlayerPrefs.GetInt("Diamond"));
        Assert.Equal(new[] { 1, 0, 0 }, LocalData.instance.GetData(3).IsHave);

        // Login 14 is a second seventh day, which sets the second entry of IsHave.
        StartOnANewDay(13);
        Press("ClaimDay7");
        Assert.Equal(new[] { 1, 1, 0 }, LocalData.instance.GetData(3).IsHave);

        // Login 21 is a third seventh day, which pays 1000 diamonds: 600 + 1000 = 1600.
        StartOnANewDay(20);
        Press("ClaimDay7", 2);
        Assert.Equal("钻石 x1000", Label("DailyDiamondNum"));
        Press("DailyClose");
        Assert.Equal(1600, PlayerPrefs.GetInt("Diamond"));
    }

    [Fact]
    public void OnlineRewardCountsDownAndPaysEachSlot()
    {
        Engine.Start();
        Press("CloseDailyBonus");
        // Slot 1 pays 20, doubled by the video to 40, and moves OnlineIndex to 1 with a ten-minute
        // countdown.
        Press("OnlineChest", 2);
        Assert.Equal("钻石 x20", Label("OnlineDiamondNum"));
        Press("OnlineDouble");
        Host.Watch();
        Host.Wait(0.1f);
        Assert.Equal("钻石 x40", Label("OnlineDiamondNum"));
        Press("OnlineGet", 1);
        Assert.Equal(40, PlayerPrefs.GetInt("Diamond"));
        Assert.Equal(1, PlayerPrefs.GetInt("OnlineIndex"));
        Assert.Equal("09:59", Label("OnlineTime"));

        // After 600 seconds the chest is back; slot 2 pays 30, doubled to 60, so 40 + 60 = 100 in
        // total.
        Host.Wait(600);
        Assert.True(Shown("OnlineChest"));
        Press("OnlineChest", 2);
        Assert.Equal("钻石 x30", Label("OnlineDiamondNum"));
        Press("OnlineDouble");
        Assert.StartsWith("watched", Host.Watch());
        Host.Wait(0.1f);
        Assert.Equal("钻石 x60", Label("OnlineDiamondNum"));
        Press("OnlineGet");
        Assert.Equal(100, PlayerPrefs.GetInt("Diamond"));
        Assert.Equal(1200f, PlayerPrefs.GetFloat("OnlineTime"));

        Engine.Restart();
        // The stored 1200 seconds gives a countdown of 19:59 after restart.
        Assert.Equal("19:59", Label("OnlineTime"));
    }

    [Fact]
    public void OnlineRewardEndsAfterTheFifthSlotAndStartsAgainOnANewDay()
    {
        Engine.Start();
        // Index 4 is the fifth and last slot, which pays 100; once it is taken the timer and chest
        // stay hidden, even across restarts.
        PlayerPrefs.SetInt("OnlineIndex", 4);
        Engine.Restart();
        Press("OnlineChest", 2);
        Assert.Equal("钻石 x100", Label("OnlineDiamondNum"));
        Press("OnlineGet");
        Assert.False(Shown("OnlineTime"));
        Engine.Restart();
        Assert.False(Shown("OnlineTime"));
        Assert.False(Shown("OnlineChest"));

        // The prefs in this callback set a stored timer and yesterday's date, and the asserts show
        // the slot index back at 0 with the chest visible again.
        Engine.Restart(() =>
        {
            PlayerPrefs.SetFloat("OnlineTime", 1195);
            PlayerPrefs.SetString("LastLogIn", DateTime.Now.AddDays(-1).ToString("yyyyMMdd"));
        });
        Assert.Equal(0, PlayerPrefs.GetInt("OnlineIndex"));
        Assert.True(Shown("OnlineChest"));
    }

    [Fact]
    public void WatchingAVideoAddsAHundredDiamonds()
    {
        Engine.Start();
        Press("ClaimDay1", 2);
        Press("DailyClose");
        Press("WatchVideo");
        Assert.Equal("watched WatchForDiamondsWatchForDiamonds", Host.Watch());
        Host.Wait(0.1f);
        // The watch credits 100 diamonds at once, 100 + 100 = 200; the reward label appears later
        // and the title count later still.
        Assert.Equal(200, PlayerPrefs.GetInt("Diamond"));
        Host.Wait(1.5f);
        Assert.Equal("钻石 x100", Label("WatchDiamondNum"));
        Host.Wait(4.5f);
        Assert.Equal("200", Label("ZuanshiNum"));
    }

    [Fact]
    public void StartButtonShowsTheLoadingBarAndLoadsTheRace()
    {
        Engine.Start();
        Press("CloseDailyBonus");
        Press("StartGame", 0.5f);
        Assert.True(Shown("LoadUI"));
        Assert.True(GameObject.Find("slider").GetComponent<Slider>().value > 0.3f);
        // Starting is logged as statistics button 27 and increments StartTimes before the race
        // scene loads.
        Assert.Contains(Host.Log, line => line.Contains("umStatisticsBtn(27)"));
        Assert.Equal(1, PlayerPrefs.GetInt("StartTimes"));
        Host.Wait(2);
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void GarageButtonClearsTheNewCarHintAndLoadsTheGarage()
    {
        Engine.Start();
        PlayerPrefs.SetInt("isNewcar", 1);
        Engine.Restart();
        Press("Garage");
        Assert.Equal(0, PlayerPrefs.GetInt("isNewcar"));
        Assert.Equal("Carport", SceneManager.GetActiveScene().name);
    }
}
