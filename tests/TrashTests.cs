/*
 * Checks trash items dropped into a bin: each item is dragged in one frame from y 3 onto the bin
 * at (3, -2), and the tests time what the drop triggers, such as the lid, effects, moving trucks
 * or bins, hints and panel swaps. The constructor builds the shared bin, tagged "ThungRac", with a
 * Body child and a Lid child at index 1 that holds an Animator. It also adds a status 2 banner and
 * an effect prefab tagged "Effect" so that spawned copies can be found. ShowsAfter checks that an
 * object turns on within the last frame of a given delay.
 */
using UnityEngine;
using Xunit;
using static Play;
using static UnityEngine.EngineHost;
using static Xunit.Assert;

/// <summary>Trash into bins (HoaQuaThoi, Rac_6, Rac7, ThungRac_7, TuiDo_10).</summary>
public class TrashTests
{
    readonly GameObject bin, effect;
    readonly AudioManager audio;

    public TrashTests()
    {
        Reset();
        MainCamera();
        audio = Audio();
        Obj("Banner").AddComponent<ManagerBanner>().status = 2;
        // The bin's trigger has radius 1 around (3, -2), which is where Drop releases.
        bin = Obj("Bin", 3, -2, null, 1, "ThungRac");
        Obj("Body", 3, -2, bin);
        Obj("Lid", 3, -1, bin).AddComponent<Animator>();
        effect = Prefab("Effect");
        effect.tag = "Effect";
    }

    static GameObject Trash(float x, GameObject parent = null, string tag = "Untagged")
    {
        // A radius of 0.3 at (x, 3) lets Drop's press at (x, 3) pick this item; the Hand child
        // sits at index 0.
        GameObject g = Obj("Trash", x, 3, parent, 0.3f, tag);
        Obj("Hand", x, 3, g);
        g.AddComponent<Dragable2>();
        return g;
    }

    static void Drop(GameObject g)
    {
        Press(g.transform.position.x, 3);
        // One frame of drag takes the item to the bin, and the release happens there.
        DragTo(3, -2, 1);
        Release();
    }

    static void ShowsAfter(float seconds, GameObject g)
    {
        // Runs all but 0.02 s of the delay and expects g still hidden, then one Step must show it.
        // A 1.5 s delay thus reads hidden at 1.48 s and shown on the next frame.
        Run(seconds - 0.02f);
        False(g.activeSelf);
        Step();
        True(g.activeSelf);
    }

    [Fact]
    public void SixFruitsCloseTheLidTakeTheBinAwayAndShowTheBar()
    {
        // dem is static and outlives each test, so it is set before the fruits are made; starting
        // from 5, the lid closes only after the sixth drop.
        HoaQuaThoi.dem = 5;
        GameObject bar = Hidden("Bar");
        var fruits = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            HoaQuaThoi h = (fruits[i] = Trash(i - 5)).AddComponent<HoaQuaThoi>();
            h.thungRac = bin; h.bar = bar; h.effect = effect;
        }
        Step();
        Animator lid = bin.transform.GetChild(1).GetComponent<Animator>();
        foreach (GameObject f in fruits)
        {
            Drop(f);
            // After each drop the lid is still open 0.98 s later, and the next Step ends that
            // wait. The lid reports DongNap only after the last fruit.
            Run(0.98f);
            False(lid.GetBool("DongNap"));
            Step();
        }
        True(lid.GetBool("DongNap"));
        // By then the fifth fruit is destroyed. 1.8 s later the bar shows, and the bin and the
        // last fruit are gone.
        True(fruits[4] == null);
        ShowsAfter(1.8f, bar);
        True(bin == null && fruits[5] == null);
    }

    [Fact]
    public void Rac6ShowsNextWithCheckAfterTheBinLeaves()
    {
        Rac_6 a = Trash(-5).AddComponent<Rac_6>(), b = Trash(-4).AddComponent<Rac_6>();
        foreach (Rac_6 r in new[] { a, b }) { r.effect = effect; r.thungRac = bin; r.actionNext = Hidden("Next"); }
        // Only b has check set, so only b's drop moves the bin. a's drop leaves one effect at the
        // bin and puts a at (2.91, -1.23) with the bin still at (3, -2), while b's drop moves the
        // bin to (6.23, -1.15).
        b.check = true;
        Step();
        Drop(a.gameObject);
        Equal(bin.transform.position, Single(GameObject.FindGameObjectsWithTag("Effect")).transform.position);
        ShowsAfter(1, a.actionNext);
        Equal(new Vector3(2.91f, -1.23f), a.transform.position);
        Equal(new Vector3(3, -2), bin.transform.position);
        Drop(b.gameObject);
        ShowsAfter(1.5f, b.actionNext);
        Equal(new Vector3(6.23f, -1.15f), bin.transform.position);
    }

    /// <summary>
    /// Builds a Rac7 of the given type with hidden next, rac2 and nvMe objects and a truck at
    /// (-1.65, -0.31). It also gets a machine whose Animator is off and whose Fixed child is
    /// hidden, plus three clips.
    /// </summary>
    Rac7 R7(Rac7.Type type, float x)
    {
        Rac7 r = Trash(x).AddComponent<Rac7>();
        r.type = type; r.effect = effect; r.actionNext = Hidden("Next"); r.rac2 = Hidden("Rac2"); r.nvMe = Hidden("Me");
        r.xeChoDo = Obj("Truck", -1.65f, -0.31f);
        r.nutAn = Obj("Machine");
        r.nutAn.AddComponent<Animator>().enabled = false;
        Hidden("Fixed", r.nutAn);
        r.audioClip = Clip("truck"); r.audioClip1 = Clip("machine"); r.audioClip2 = Clip("done");
        return r;
    }

    [Fact]
    public void Rac7KT1DrivesTheTruckOffAndBackThenShowsNext()
    {
        Rac7 r = R7(Rac7.Type.KT1, -5);
        Transform truck = r.xeChoDo.transform;
        Step();
        Drop(r.gameObject);
        // 1.5 s after the drop, the item sits on the bin at zero scale and the truck clip loops as
        // music.
        Run(1.5f);
        Equal(bin.transform.position, r.transform.position);
        Equal(Vector3.zero, r.transform.localScale);
        True(audio.musicSource.isPlaying && audio.musicSource.loop);
        Same(r.audioClip, audio.musicSource.clip);
        // The truck reaches x -10 at 5.5 s. rac2 shows at 8.5 s, with the truck at x 10 facing the
        // other way (scale x -1). At 12.5 s the next step shows, the music stops and the truck is
        // back at (-1.65, -0.31).
        Run(4);
        Equal(new Vector3(-10, -0.31f), truck.position);
        ShowsAfter(3, r.rac2);
        Equal(new Vector3(10, -0.31f), truck.position);
        Equal(new Vector3(-1, 1), truck.localScale);
        ShowsAfter(4, r.actionNext);
        False(audio.musicSource.isPlaying);
        Equal(new Vector3(-1.65f, -0.31f), truck.position);
    }

    [Fact]
    public void Rac7NormalShowsNextSuamayRepairsKT2ShowsMe()
    {
        Rac7 normal = R7(Rac7.Type.Normal, -5), fix = R7(Rac7.Type.SUAMAY, -4), kt2 = R7(Rac7.Type.KT2, -3);
        Animator machine = fix.nutAn.GetComponent<Animator>();
        Step();
        // The Normal type only shows its next step, 1.5 s after the drop.
        Drop(normal.gameObject);
        ShowsAfter(1.5f, normal.actionNext);

        Drop(fix.gameObject);
        // The repair runs the machine with audioClip1 as music from 1.5 s to 5.5 s, then plays
        // audioClip2 as an effect. rac2 shows 1 s later, the Fixed child is shown, and the item is
        // destroyed without showing actionNext.
        Run(1.5f);
        True(machine.enabled && audio.musicSource.isPlaying);
        Same(fix.audioClip1, audio.musicSource.clip);
        Run(4);
        False(machine.enabled || audio.musicSource.isPlaying);
        Same(fix.audioClip2, audio.effectSource.clip);
        ShowsAfter(1, fix.rac2);
        True(fix.nutAn.transform.GetChild(0).gameObject.activeSelf && fix == null && !fix.actionNext.activeSelf);

        Drop(kt2.gameObject);
        // KT2 ends by showing nvMe at 8.5 s, with no music playing and neither actionNext nor rac2
        // shown.
        ShowsAfter(8.5f, kt2.nvMe);
        False(audio.musicSource.isPlaying || kt2.actionNext.activeSelf || kt2.rac2.activeSelf);
    }

    [Fact]
    public void ThungRac7HintsEachNextThenSwapsPanelsAfterTen()
    {
        ThungRac_7 t = bin.AddComponent<ThungRac_7>();
        t.effect = effect; t.panel1 = Obj("Panel1"); t.panel2 = Hidden("Panel2");
        t.listBanTayNext = new GameObject[10];
        var trash = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            // Each item is tagged "Rac". For the first nine drops, hint i + 1 shows 2.5 s after
            // item i lands.
            t.listBanTayNext[i] = Hidden("Hint");
            trash[i] = Trash(i - 5, null, "Rac");
        }
        Step();
        for (int i = 0; i < 9; i++)
        {
            Drop(trash[i]);
            ShowsAfter(2.5f, t.listBanTayNext[i + 1]);
        }
        // The tenth drop swaps panel1 for panel2 4.5 s later and hides the first hint.
        Drop(trash[9]);
        ShowsAfter(4.5f, t.panel2);
        False(t.panel1.activeSelf || t.listBanTayNext[0].activeSelf);
    }

    [Fact]
    public void TuiDoSwapsGroupsAtSixAndFinishesAtTwelve()
    {
        // dem is static, so it is set to a known value, 7, before the run.
        TuiDo_10.dem = 7;
        GameObject g1 = Obj("Group1", 1.91f, -2.96f), g2 = Obj("Group2", 1.91f, -2.96f), bar = Obj("Bar", 0, -4), next = Hidden("Next");
        g2.SetActive(false);
        CircleCollider2D me = Obj("Me", -6, -4, null, 0.5f).GetComponent<CircleCollider2D>();
        me.enabled = false;
        var items = new GameObject[12];
        for (int i = 0; i < 12; i++)
        {
            // Items 0 to 5 sit under group1 and items 6 to 11 under group2, each set of six at x
            // -5 to 0, and all of them drag with the Scale type.
            TuiDo_10 t = (items[i] = Trash(i % 6 - 5, i < 6 ? g1 : g2)).AddComponent<TuiDo_10>();
            t.type = i < 6 ? TuiDo_10.Type.group1 : TuiDo_10.Type.group2;
            t.GetComponent<Dragable2>().type = Dragable2.Type.Scale;
            t.effect = effect; t.group1 = g1; t.group2 = g2; t.bar = bar; t.actionNext = next; t.me = me.gameObject;
        }
        Step();
        for (int i = 0; i < 12; i++)
        {
            Drop(items[i]);
            Run(1.5f);
            // group1 stays shown through the fifth drop and group2 takes over from the sixth (i =
            // 5). next and the me collider stay off until 0.5 s after the twelfth drop, when the
            // bar has moved to (0, -6).
            Equal(i < 5, g1.activeSelf);
            Equal(i >= 5, g2.activeSelf);
            False(next.activeSelf || me.enabled);
        }
        Run(0.5f);
        True(next.activeSelf && me.enabled);
        Equal(new Vector3(0, -6), bar.transform.position);
    }
}
