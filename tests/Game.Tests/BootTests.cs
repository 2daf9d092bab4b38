/*
 * Checks the boot path and the shared services, each test starting from Engine's reset so no
 * singleton or saved data from an earlier test leaks in. Boot must fill LocalData,
 * CurrentLocalData and LoginEveryLocalData from the tables, and changes saved with SetData must
 * survive Engine.Restart. GameData must read its stored values back in a new instance. Pool_Comp
 * must hand out, take back and re-create SixstarsEffect units, and AudioManager must switch effect
 * clips and keep its volumes across a restart.
 */
using JalveTia.Comp;
using JalveTia.Pool;
using UnityEngine;
using Xunit;

public class BootTests
{
    [Fact]
    public void BootFillsTheDataHoldersFromTheTables()
    {
        Engine.Start();

        // Ten cars with three skins each: IsHave and Price hold one value per skin, and on a new
        // install car 0 owns only its first skin.
        Assert.Equal(10, LocalData.instance.localCarInfoData.Count);
        Assert.Equal("车型4", LocalData.instance.GetData(3).Name);
        Assert.Equal(new[] { 1, 0, 0 }, LocalData.instance.GetData(0).IsHave);
        Assert.Equal(new[] { 0, 500, 1000 }, LocalData.instance.GetData(9).Price);
        Assert.Equal(2, CurrentLocalData.instance.localCurrentCarInfoData.Count);
        Assert.Equal(60, CurrentLocalData.instance.GetData(1).Time);
        Assert.Equal(7, LoginEveryLocalData.instance.localLoginEveryDayInfoData.Count);
        Assert.Equal(1000, LoginEveryLocalData.instance.GetData(6).Number);
        // The table rows reach the holders but are not written into the string saved under the
        // GameData key.
        Assert.DoesNotContain("CarInfoConfigData", PlayerPrefs.GetString("GameData"));
    }

    [Fact]
    public void ASecondStartReadsTheSavedDataBack()
    {
        Engine.Start();
        LocalData.instance.GetData(2).IsHave[1] = 1;
        // SetData writes the changed flag to PlayerPrefs; Restart calls Clean but not DeleteAll,
        // so the next boot reads this value instead of the defaults.
        LocalData.instance.SetData();

        Engine.Restart();

        Assert.Equal(new[] { 0, 1, 0 }, LocalData.instance.GetData(2).IsHave);
    }

    [Fact]
    public void GameDataStoreIsReadBackByAFreshInstance()
    {
        // Clean nulls GameData's static s_Instance, so the next GameData.Instance is a new object;
        // DeleteAll makes both reads fall back to the given defaults.
        Engine.Clean();
        PlayerPrefs.DeleteAll();
        Assert.Equal(5, GameData.Instance.GetInt("count", 5));
        Assert.Equal("none", GameData.Instance.GetString("name", "none"));

        GameData.Instance.SetInt("count", 12);
        GameData.Instance.SetString("name", "车型1");
        // This second Clean drops the instance that was written to, so the reads below pass only
        // if the values reached PlayerPrefs.
        Engine.Clean();

        Assert.Equal(12, GameData.Instance.GetInt("count", 5));
        Assert.Equal("车型1", GameData.Instance.GetString("name", "none"));
        Assert.DoesNotContain("count", PlayerPrefs.GetString("GameData"));
    }

    [Fact]
    public void PoolHandsOutTakesBackAndReusesUnits()
    {
        Engine.Clean();
        GameObject template = new GameObject("Star");
        // The template stays inactive, and takeUnit is expected to activate the clone it hands
        // out.
        template.SetActive(false);
        template.AddComponent<SixstarsEffect>();
        Pool_Comp pool = Singletons.Get<Pool_Comp>("Effect");
        pool.getList<SixstarsEffect>().setTemplate(template);

        SixstarsEffect first = pool.takeUnit<SixstarsEffect>();
        Assert.True(first.gameObject.activeSelf);
        Assert.Equal(first.transform, first.m_transform);
        // Detaching the unit lets the next asserts show that restore moves it back under the
        // pool's transform.
        first.transform.SetParent(null);

        first.restore();
        Assert.False(first.gameObject.activeSelf);
        Assert.Equal(pool.transform, first.transform.parent);
        Assert.Same(first, pool.takeUnit<SixstarsEffect>());

        // With the pooled object destroyed, takeUnit has to clone again, and the name shows this
        // is the second clone made.
        Object.DestroyImmediate(first.gameObject);
        SixstarsEffect second = pool.takeUnit<SixstarsEffect>();
        Assert.NotSame(first, second);
        Assert.Equal("Star(Clone)_1", second.name);
    }

    [Fact]
    public void AudioEffectsSwitchUnlessOneShotAndVolumesAreKept()
    {
        Engine.Start();
        // Index 0 is the background source, 1 is effect A and 2 is effect B, as the volume asserts
        // below show.
        AudioSource effectA = AudioManager.Instance.gameObject.GetComponents<AudioSource>()[1];

        AudioManager.Instance.PlayAudioEffectA("engine");
        // With the true flag this call leaves the playing engine clip alone; the plain call below
        // replaces it.
        AudioManager.Instance.PlayAudioEffectA("bang", true);
        Assert.Equal("engine", effectA.clip.name);
        Assert.True(effectA.isPlaying);
        AudioManager.Instance.PlayAudioEffectA("drift");
        Assert.Equal("drift", effectA.clip.name);

        AudioManager.Instance.SetAudioEffectVolumns(0.25f);
        AudioManager.Instance.SetAudioBackgroundVolumns(0.5f);
        // Both volumes must come back after the new boot, and effect B takes the effect volume
        // too.
        Engine.Restart();

        AudioSource[] sources = AudioManager.Instance.gameObject.GetComponents<AudioSource>();
        Assert.Equal(0.5f, sources[0].volume);
        Assert.Equal(0.25f, sources[1].volume);
        Assert.Equal(0.25f, sources[2].volume);
    }
}
