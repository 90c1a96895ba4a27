/*
 * Checks start-up behaviour: ad unit choice and the interstitial flow, banner visibility by
 * status, AudioManager playback, the idle prompt, objects kept across level loads, the splash
 * delay, the level-select buttons, camera aspect and the quadratic logger. Each test starts from
 * EngineHost.Reset. Results are read either from components or from EngineHost.Log, where random
 * rolls appear as "Random: n" lines that Rolls turns into numbers in order. GameManager.bannerView
 * and GoogleMobileAd are reached statically, so tests read them there rather than through an
 * instance.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Ads, sound, splash, level select, screen shape and the quadratic.</summary>
public class StartTests
{
    public StartTests() { EngineHost.Reset(); }

    /// <summary>
    /// Returns a GameManager on an object that also holds an AudioSource. Tests Step before reading
    /// anything it sets up.
    /// </summary>
    static GameManager Manager()
    {
        GameObject go = Play.Obj("GameManager");
        go.AddComponent<AudioSource>();
        return go.AddComponent<GameManager>();
    }

    /// <summary>
    /// Skips the 8 characters of "Random: ", so "Random: 42" yields 42; the array keeps the order
    /// in which the rolls were logged.
    /// </summary>
    static int[] Rolls() { return EngineHost.Log.Where(l => l.StartsWith("Random: ")).Select(l => int.Parse(l.Substring(8))).ToArray(); }

    [Fact]
    public void AdsRollTheUnitsLoadAnInterstitialAndShowTheBannerByStatus()
    {
        Manager();
        ManagerBanner banner = Play.Obj("ManagerBanner").AddComponent<ManagerBanner>();
        banner.status = 1;
        EngineHost.Step();

        // The first roll picks the banner unit: a roll under 30 takes the extra id, so 12 picks
        // extra and 30 picks main.
        Assert.True(GoogleMobileAd.IsInterstitialReady);
        Assert.False(GameManager.bannerView.ShowOnLoad);
        Assert.True(GameManager.bannerView.IsVisible);
        int[] rolls = Rolls();
        Assert.Equal(rolls[0] < 30 ? "YOUR_EXTRA_BANNER_UNIT_ID" : "YOUR_MAIN_BANNER_UNIT_ID", GoogleMobileAd.BannersUnitID);
    }

    [Fact]
    public void UnitRollPicksExtraIdsBelowThirtyAndMainIdsOtherwise()
    {
        bool sawExtra = false, sawMain = false;
        // Reseeds until one run picks the extra interstitial and another picks the main one, with
        // at most 40 seeds. The second roll decides the interstitial in the same way that the
        // first decides the banner.
        for (int seed = 0; seed < 40 && !(sawExtra && sawMain); seed++)
        {
            EngineHost.Reset(seed);
            Manager();
            EngineHost.Step();
            int[] rolls = Rolls();
            bool extra = rolls[1] < 30;
            Assert.Equal(rolls[0] < 30 ? "YOUR_EXTRA_BANNER_UNIT_ID" : "YOUR_MAIN_BANNER_UNIT_ID", GoogleMobileAd.BannersUnitID);
            Assert.Equal(extra ? "YOUR_EXTRA_INTERSTITIAL_UNIT_ID" : "YOUR_MAIN_INTERSTITIAL_UNIT_ID", GoogleMobileAd.InterstisialsUnitID);
            sawExtra |= extra;
            sawMain |= !extra;
        }
        Assert.True(sawExtra && sawMain);
    }

    [Fact]
    public void BannerStatusZeroHidesOtherValuesLeaveItAndLoadingNeverShowsIt()
    {
        Manager();
        Play.Obj("Banner").AddComponent<ManagerBanner>().status = 1;
        EngineHost.Step();
        // Status 2 leaves the banner as status 1 made it, and status 0 hides it.
        Play.Obj("Banner").AddComponent<ManagerBanner>().status = 2;
        EngineHost.Step();
        Assert.True(GameManager.bannerView.IsVisible);
        Play.Obj("Banner").AddComponent<ManagerBanner>().status = 0;
        EngineHost.Step();
        Assert.False(GameManager.bannerView.IsVisible);

        // The Loading scene spawns a status 1 banner, yet after that scene loads the banner must
        // stay hidden. Two Steps let the load finish and the new banner start.
        EngineHost.Register("Loading", () => Play.Obj("Banner").AddComponent<ManagerBanner>().status = 1);
        Application.LoadLevel("Loading");
        EngineHost.Step(2);
        Assert.Equal("Loading", Application.loadedLevelName);
        Assert.False(GameManager.bannerView.IsVisible);
    }

    [Fact]
    public void ShowInterStitialFlagShowsAReadyAdAndItsCloseRollsAndLoadsTheNext()
    {
        GameManager manager = Manager();
        EngineHost.Step();
        bool opened = false;
        // The handler records the flag at the moment the ad opens, so the test can check that it
        // was true then and false once the ad has closed.
        GoogleMobileAd.OnInterstitialOpened += () => opened = manager.isShowingInsterstitial;
        ManagerBanner banner = Play.Obj("Banner").AddComponent<ManagerBanner>();
        banner.status = 2;
        banner.ShowInterStitial = true;
        EngineHost.Step();

        Assert.True(opened);
        Assert.False(manager.isShowingInsterstitial);
        // Closing the ad rolls a third time, stores that roll in randomInterstitial and loads a
        // new interstitial.
        Assert.Equal(3, Rolls().Length);
        Assert.Equal(manager.randomInterstitial, Rolls()[2]);
        Assert.True(GoogleMobileAd.IsInterstitialReady);
    }

    [Fact]
    public void ShowInterStitialFlagDoesNothingWithoutAReadyAd()
    {
        bool opened = false;
        GoogleMobileAd.OnInterstitialOpened += () => opened = true;
        ManagerBanner banner = Play.Obj("Banner").AddComponent<ManagerBanner>();
        banner.status = 2;
        banner.ShowInterStitial = true;
        EngineHost.Step();
        Assert.False(opened);
        Assert.False(GoogleMobileAd.IsInterstitialReady);
    }

    [Fact]
    public void AudioManagerPlaysMusicAndEffectsThatCutEachOther()
    {
        AudioManager audio = Play.Audio();
        AudioClip music = Play.Clip("music"), a = Play.Clip("a"), b = Play.Clip("b");
        Play.Obj("PlayMusic").AddComponent<PlayMusic>().audioClip = music;
        EngineHost.Step();
        Assert.Same(music, audio.musicSource.clip);
        Assert.True(audio.musicSource.isPlaying);
        // PlayMusic plays its clip once without looping; PlayMusicLoop turns looping on.
        Assert.False(audio.musicSource.loop);
        audio.PlayMusicLoop(music);
        Assert.True(audio.musicSource.loop);

        audio.PlaySingle(a);
        // A second PlaySingle with false replaces the clip that is playing.
        audio.PlaySingle(b, false);
        Assert.Same(b, audio.effectSource.clip);
        audio.PlaySingleLoop(a);
        Assert.True(audio.effectSource.loop && audio.effectSource.isPlaying);
        audio.StopSingle(a);
        Assert.False(audio.effectSource.isPlaying);

        audio.stopAudio();
        Assert.False(audio.musicSource.isPlaying);
    }

    [Fact]
    public void PlaySingleWithLoopStartsOnlyOnAnIdleSource()
    {
        AudioManager audio = Play.Audio();
        AudioClip a = Play.Clip("a", 0.5f), b = Play.Clip("b");
        EngineHost.Step();
        audio.PlaySingle(a);
        // Clip a lasts 0.5 s. While it plays, the call with true is ignored; once a has ended the
        // same call plays b and leaves loop off, so that argument is not a loop switch.
        audio.PlaySingle(b, true);
        Assert.Same(a, audio.effectSource.clip);
        EngineHost.Run(0.5f);
        audio.PlaySingle(b, true);
        Assert.Same(b, audio.effectSource.clip);
        Assert.False(audio.effectSource.loop);
    }

    [Fact]
    public void IdlePromptPlaysAfterTenSecondsAgainWhileIdleAndAClickRestartsTheWait()
    {
        Play.MainCamera();
        AudioManager audio = Play.Audio();
        CheckNotTouch check = Play.Obj("Check").AddComponent<CheckNotTouch>();
        check.audioClip = Play.Clip("prompt", 0.5f);
        // The prompt starts between 9.9 and 10.1 s without input. It is 0.5 s long and is playing
        // again 0.6 s later.
        EngineHost.Run(9.9f);
        Assert.False(audio.effectSource.isPlaying);
        EngineHost.Run(0.2f);
        Assert.Same(check.audioClip, audio.effectSource.clip);
        EngineHost.Run(0.6f);
        Assert.True(audio.effectSource.isPlaying);

        // A tap restarts the wait: nothing plays 0.6 s or 9.6 s after it, and the prompt is
        // playing by 10.1 s.
        Play.Tap(0, 0);
        EngineHost.Run(0.6f);
        Assert.False(audio.effectSource.isPlaying);
        EngineHost.Run(9.0f);
        Assert.False(audio.effectSource.isPlaying);
        EngineHost.Run(0.5f);
        Assert.True(audio.effectSource.isPlaying);
    }

    [Fact]
    public void MainStaticAndGameManagerSurviveLoadLevelAndASecondMainStaticIsDestroyed()
    {
        GameManager manager = Manager();
        MainStatic first = Play.Obj("MainStatic").AddComponent<MainStatic>();
        MainStatic second = null;
        EngineHost.Register("Home", () => second = Play.Obj("MainStatic").AddComponent<MainStatic>());
        EngineHost.Step();
        Application.LoadLevel("Home");
        // Home creates a second MainStatic. After the load, the first one is still the static
        // instance, the new one is destroyed and the GameManager still exists.
        EngineHost.Step(3);

        Assert.True(manager != null);
        Assert.Same(first, MainStatic.mainStatic);
        Assert.True(first != null);
        Assert.True(second == null);
    }

    [Fact]
    public void SplashLoadsHomeTwoSecondsAfterStartAndNotBefore()
    {
        EngineHost.Register("Home", () => Play.Obj("Home"));
        Play.Obj("Terms").AddComponent<Terms>();
        EngineHost.Step();
        // 1.98 s after the first Step, Home is not loaded yet; one more Step loads it.
        EngineHost.Run(1.98f);
        Assert.NotEqual("Home", Application.loadedLevelName);
        EngineHost.Step();
        Assert.Equal("Home", Application.loadedLevelName);
    }

    /// <summary>
    /// Saves "Level" + n = n for each given level. It then builds ten buttons, of which only the
    /// first is interactable, each with an Icon child (Button, disabled Animator) at index 0 and a
    /// Lock child at index 1.
    /// </summary>
    static GameObject[] LevelButtons(params int[] saved)
    {
        foreach (int level in saved) PlayerPrefs.SetInt("Level" + level, level);
        var buttons = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            buttons[i] = Play.Obj("Level" + (i + 1));
            buttons[i].AddComponent<Button>().interactable = i == 0;
            GameObject icon = Play.Obj("Icon", 0, 0, buttons[i]);
            icon.AddComponent<Button>().interactable = i == 0;
            icon.AddComponent<Animator>().enabled = false;
            Play.Obj("Lock", 0, 0, buttons[i]);
        }
        Play.Obj("Choose").AddComponent<ManagerChooseLevel>().btnChooseLevel = buttons;
        EngineHost.Step();
        return buttons;
    }

    /// <summary>
    /// A level counts as open when both the button and its icon accept clicks, and as marked when
    /// the icon animates and its Lock child is shown.
    /// </summary>
    static bool Open(GameObject b) { return b.GetComponent<Button>().interactable && b.transform.GetChild(0).GetComponent<Button>().interactable; }
    static bool Marked(GameObject b) { return b.transform.GetChild(0).GetComponent<Animator>().enabled && b.transform.GetChild(1).gameObject.activeSelf; }

    [Fact]
    public void LevelSelectOpensSavedLevelsAndMarksTheHighest()
    {
        // With 2 and 3 saved, levels 2 and 3 open, the Lock on level 2 is hidden and only level 3,
        // the highest, is marked.
        GameObject[] b = LevelButtons(2, 3);
        Assert.True(Open(b[1]) && Open(b[2]));
        Assert.False(b[1].transform.GetChild(1).gameObject.activeSelf);
        Assert.True(Marked(b[2]));
        Assert.False(Marked(b[1]) || Open(b[3]));
    }

    [Fact]
    public void LevelSelectStopsAtAGapAndMarksNoneWhenAllAreOpen()
    {
        // With 2 and 4 saved, opening stops at the missing 3, so level 2 is marked and level 4
        // stays shut.
        GameObject[] gap = LevelButtons(2, 4);
        Assert.True(Marked(gap[1]));
        Assert.False(Open(gap[3]));

        EngineHost.Reset();
        // With levels 2 to 10 saved, all ten buttons open and none is marked.
        GameObject[] all = LevelButtons(2, 3, 4, 5, 6, 7, 8, 9, 10);
        Assert.True(all.All(Open));
        Assert.DoesNotContain(all, Marked);
    }

    [Fact]
    public void FullScreenMakesTheCameraFiveByThree()
    {
        Camera camera = Play.MainCamera();
        camera.aspect = 4f / 3;
        camera.gameObject.AddComponent<FullScreen>();
        EngineHost.Step();
        // Starting from 4:3, the aspect becomes 5/3, compared to four decimals.
        Assert.Equal(5f / 3, camera.aspect, 4);
    }

    /// <summary>
    /// For 1, -3, 2 the discriminant is 9 - 8 = 1, giving roots 2 and 1; for 1, -2, 1 it is 0,
    /// giving the single root 1; for 1, 0, 1 it is -4, giving no real roots. Each expected line
    /// must match a whole log entry.
    /// </summary>
    [Theory]
    [InlineData(1, -3, 2, "Co 2 Nghiem Phan Biet la:\nx1=2\nx2 = 1")]
    [InlineData(1, -2, 1, "Phuong co 1 nghiem duy nhat:x=1")]
    [InlineData(1, 0, 1, "PT VO NGHIEM")]
    public void QuadraticLogsItsRoots(int a, int b, int c, string line)
    {
        Test test = Play.Obj("Test").AddComponent<Test>();
        test.a = a;
        test.b = b;
        test.c = c;
        EngineHost.Step();
        Assert.Contains(line, EngineHost.Log);
    }
}
