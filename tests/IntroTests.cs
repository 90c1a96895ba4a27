/*
 * Checks the talking intro components and the popup's skip button against a clock that counts from
 * when each component is added. At advances the host by the gap since the previous checkpoint. It
 * then asserts facts given as a clip that must be playing, a character and animation name pair, an
 * object and x pair, or an object and active flag pair. Shows wraps At to prove a step appears
 * exactly at its time. Again rewinds the clock and hides next, so a second component can be timed
 * on the same characters.
 */
using UnityEngine;
using Spine.Unity;
using Xunit;

/// <summary>The talking intros, timed from their Start, and the popup's skip button.</summary>
public class IntroTests
{
    readonly AudioManager audio;
    readonly AudioClip[] c = { Play.Clip("c0"), Play.Clip("c1"), Play.Clip("c2"), Play.Clip("c3") };
    readonly GameObject me, nv, next, host;
    /// <summary>
    /// This is the source the clips are checked on. Tests for intros that use music switch it to
    /// musicSource.
    /// </summary>
    AudioSource src;
    /// <summary>
    /// Starting at -0.02 means the first At(0.5) runs 0.52 s of host time.
    /// </summary>
    float now = -0.02f;

    public IntroTests()
    {
        EngineHost.Reset();
        src = (audio = Play.Audio()).effectSource;
        me = Nv(); nv = Nv(); next = Play.Hidden("Next"); host = Play.Obj("GM");
    }

    /// <summary>
    /// Every character starts at 9,-1 with a SkeletonAnimation whose animation name the facts read.
    /// </summary>
    static GameObject Nv() { return Play.Obj("Nv", 9, -1).AddComponent<SkeletonAnimation>().gameObject; }

    // Runs to t s after Start; facts: clip playing, (nv, animation), (object, x), (object, shown).
    void At(float t, params object[] facts)
    {
        // Only the difference is run, so checkpoints must come in increasing time.
        EngineHost.Run(t - now);
        now = t;
        foreach (object f in facts)
            switch (f)
            {
                case AudioClip clip: Assert.True(src.clip == clip && src.isPlaying); break;
                case (GameObject g, string anim): Assert.Equal(anim, g.GetComponent<SkeletonAnimation>().AnimationName); break;
                // x is compared to three decimal places.
                case (GameObject g, float x): Assert.Equal(x, g.transform.position.x, 3); break;
                case (GameObject g, bool on): Assert.Equal(on, g.activeSelf); break;
            }
    }

    /// <summary>
    /// The step must still be hidden 0.02 s before t, then shown at t along with the facts.
    /// </summary>
    void Shows(float t, GameObject step, params object[] facts) { At(t - 0.02f, (step, false)); At(t, facts); Assert.True(step.activeSelf); }

    /// <summary>
    /// The characters are not moved back, so a second intro starts from where the first one left
    /// them.
    /// </summary>
    void Again() { now = -0.02f; next.SetActive(false); }

    [Fact]
    public void GameManager1()
    {
        var gm = host.AddComponent<GameManager1>();
        gm.nvMe = me; gm.nvNhanVien = nv; gm.thungRac = next;
        gm.audioClip = c[0]; gm.audioClip1 = c[1]; gm.audioClip2 = c[2]; gm.audioClip3 = c[3];
        gm.time1 = 1; gm.time2 = 1.5f; gm.time3 = 2;
        // GameManager1's clips are checked on the music source, not the effect source.
        src = audio.musicSource;
        At(0.5f, (me, -2.26f), c[2]);
        At(1, (nv, 2.37f), (me, "noichuyen"), c[0]);
        At(2, (me, "dung"));
        At(2.5f, (nv, "noichuyen"), c[1]);
        At(4, (nv, "dung1"));
        At(5, (me, -6.26f), (nv, "noichuyen"), c[3]);
        At(7, (nv, "dung1"));
        Shows(7.5f, next, (nv, 6.37f));
    }

    [Fact]
    public void GameManager3()
    {
        var gm = host.AddComponent<GameManager3>();
        gm.nvMe = me; gm.nvNhanVien = nv; gm.actionNext = next;
        gm.audioClip = c[0]; gm.audioClip1 = c[1]; gm.audioClip2 = c[2]; gm.audioClip3 = c[3];
        At(0.5f, (me, -0.76f), c[0]);
        At(3.1f, (me, "noichuyen"), c[1]);
        At(5.7f, (me, "dung"));
        // The employee enters at 6.2 s, walking to -2.86 while talking and playing the third clip.
        At(6.2f, (nv, -2.86f), (nv, "talk"), c[2]);
        At(9.7f, (nv, "stand"));
        At(10.7f, (me, -6f));
        At(11.2f, (nv, -6f), c[3]);
        Shows(15.7f, next);
    }

    [Fact]
    public void GameManager5And8()
    {
        var five = host.AddComponent<GameManager_5>();
        five.nvMe = me; five.nvNhanVien = nv; five.bar = next;
        five.audioClip = c[0]; five.audioClip1 = c[1]; five.audioClip2 = c[2];
        At(1, (me, 1.73f), (nv, -1.96f), (me, "noichuyen"), c[0]);
        At(3.8f, (me, "dung"));
        At(4.3f, (nv, "noichuyen"), c[1]);
        At(8.1f, (nv, "dung1"));
        // The bar is GameManager_5's final step, shown at 9.1 s once both characters have left and
        // the third clip plays.
        Shows(9.1f, next, (me, 6f), (nv, -6f), c[2]);

        Again();
        // GameManager8 is added to the same host after the rewind, so its times again count from
        // when it is added.
        var eight = host.AddComponent<GameManager8>();
        eight.nv1 = me; eight.nv2 = nv; eight.banTayNext = next;
        eight.audioClip = c[0]; eight.audioClip1 = c[1]; eight.audioClip2 = c[2];
        At(1, (me, 2.21f), (nv, -1.66f), (me, "noichuyen"), c[0]);
        At(6.2f, (me, "dung"));
        At(7.2f, (nv, "noichuyen"), c[1]);
        At(9.5f, (nv, "dung1"));
        At(11, (me, 6f));
        Shows(11.5f, next, (nv, -6f));
    }

    [Fact]
    public void GameManager6And7()
    {
        var six = host.AddComponent<GameManager6>();
        six.nv = nv; six.thungRac = Play.Hidden("Bin"); six.banTayNext = next; six.audioClip = c[0]; six.audioClip2 = c[2];
        At(0.5f, (nv, -2.83f), (nv, "talk"), c[0]);
        At(4.2f, (nv, "stand"));
        At(5.2f, (nv, -6f), c[2]);
        // GameManager6 shows the bin at 5.7 s and next two seconds later, at 7.7 s.
        Shows(5.7f, six.thungRac);
        Shows(7.7f, next);

        Again();
        var seven = host.AddComponent<GameManager7>();
        seven.nv = me; seven.banTayNext = next; seven.audioClip = c[0]; seven.audioClip2 = c[2];
        At(0.5f, (me, 2.71f), (me, "talk"), c[0]);
        At(3.6f, (me, "stand"));
        At(5.1f, (me, 6f), c[2]);
        Shows(5.6f, next);
    }

    [Fact]
    public void GameManager9AndNvLv1()
    {
        var gm = host.AddComponent<GameManager9>();
        gm.nvNhanVien = nv; gm.actionNext = next; gm.audioClip = c[0];
        At(0.8f, (nv, -2.86f), (nv, "talk"), c[0]);
        At(6.4f, (nv, "stand"));
        Shows(7.4f, next, (nv, -6f));

        Again();
        src = audio.musicSource;
        // Nv_Lv1 goes on the character itself. posX -1 is the x expected at 0.5 s, and the
        // character walks out to -8 by 3.5 s.
        var lv1 = me.AddComponent<Nv_Lv1>();
        lv1.actionNext = next; lv1.time = 2; lv1.posX = -1; lv1.audioClip = c[0]; lv1.audioClip2 = c[2];
        At(0.5f, (me, -1f), (me, "talk"), c[0]);
        At(2.5f, (me, "stand"));
        Shows(3.5f, next, (me, -8f), c[2]);
    }

    /// <summary>
    /// Runs once letting the popup finish and once tapping skip.
    /// </summary>
    [Theory, InlineData(false), InlineData(true)]
    public void PopupShowsTheNextStepWhenDoneOrSkipped(bool skip)
    {
        Play.MainCamera();
        var popup = host.AddComponent<ManagerNvNoi>();
        popup.actionNext = next; popup.popUpNv = host; popup.timeSound = 2; popup.audioClip = c[0];
        var skipper = Play.Obj("Skip", 5, 3, null, 0.5f).AddComponent<SkipPopup>();
        skipper.popUpNvNoi = host; skipper.actionNext = next;
        At(0.5f, c[0]);
        if (skip)
        {
            // Tapping the skip button at 5,3 destroys the popup host, shows next and stops the
            // sound in the same frame. The null check relies on Unity's equality for destroyed
            // objects.
            Play.Tap(5, 3);
            Assert.True(host == null && next.activeSelf && !src.isPlaying);
            return;
        }
        // Without a skip, the popup keeps scale 1 at 2.5 s. At 3 s it is hidden with zero scale
        // and next shows.
        At(2.5f);
        Assert.Equal(new Vector3(1, 1), host.transform.localScale);
        Shows(3, next, (host, false));
        Assert.Equal(Vector3.zero, host.transform.localScale);
    }
}
