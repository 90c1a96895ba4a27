/*
 * Drives the food-assembly bar items, the scene events on FunctionManager and the coconut knife
 * using taps and simulated time. The constructor builds one shared scene: a GameManager_5 that
 * holds the bar objects, a FunctionManager wired to the same bar and pizza bar, and an effect
 * prefab tagged Effect so that Effects can count spawned copies. The audio manager's effect source
 * is kept so tests can check which clip plays. Tap creates each item on the bar and taps it
 * immediately, so the item's fields are already set when the tap reaches it.
 */
using UnityEngine;
using Spine.Unity;
using Xunit;

/// <summary>The food bar, FunctionManager's scene events and the coconut knife.</summary>
public class FoodBarTests
{
    readonly AudioSource sound;
    readonly GameManager_5 gm;
    readonly FunctionManager fm;

    public FoodBarTests()
    {
        EngineHost.Reset();
        Play.MainCamera();
        sound = Play.Audio().effectSource;
        gm = Play.Obj("GM").AddComponent<GameManager_5>();
        // Disabled before the first step, so its own Start and Update do not run. The tests use it
        // only to hold bar references.
        gm.enabled = false;
        gm.bar = Play.Obj("Bar");
        // The pizza bar gets a Base child; after VisibleBar that child is expected to have zero
        // scale.
        Play.Obj("Base", 0, 0, gm.barGhepBanhPizza = Play.Hidden("Bar1"));
        gm.barGhepBanhHamberger = Play.Hidden("Hamberger"); gm.barGhepDua = Play.Hidden("DuaHau");
        gm.tuongOt = Play.Hidden("TuongOt"); gm.hatTieu = Play.Hidden("HatTieu");
        (gm.effect = EngineHost.Prefab("Effect")).tag = "Effect";
        fm = Play.Obj("FM").AddComponent<FunctionManager>();
        fm.gameObject.AddComponent<AudioSource>();
        fm.bar = gm.bar; fm.barGhepBanhPizza = gm.barGhepBanhPizza;
        fm.banhPizza = Play.Hidden("Pizza"); fm.banTayNext = Play.Hidden("Hand");
        EngineHost.Step();
    }

    static bool On(GameObject g) { return g.activeSelf; }
    static int Effects() { return GameObject.FindGameObjectsWithTag("Effect").Length; }

    /// <summary>
    /// Places the item at x on the bar with a Hint child and three hidden objects, then taps it.
    /// The tests check the Hint and whichever of the three objects matches the action.
    /// </summary>
    OnClickItem Tap(string action, float x)
    {
        GameObject go = Play.Obj(action, x, 0, gm.bar, 0.4f);
        Play.Obj("Hint", x, 0, go);
        var item = go.AddComponent<OnClickItem>();
        item.nameAction = action;
        item.audioClip = Play.Clip(action);
        item.object1 = Play.Hidden("1"); item.object2 = Play.Hidden("2"); item.object3 = Play.Hidden("3");
        Play.Tap(x, 0);
        return item;
    }

    [Fact]
    public void PizzaOpensItsBarAndVisibleBarClosesIt()
    {
        var pizza = Tap("Pizza", 1);
        Assert.True(On(gm.barGhepBanhPizza) && !On(gm.bar) && !On(pizza.transform.GetChild(0).gameObject));
        fm.VisibleBar();
        // VisibleBar acts at once in two ways: it spawns one effect and disables the
        // FunctionManager's own audio source. Everything else waits 2 s.
        Assert.True(Effects() == 1 && !fm.GetComponent<AudioSource>().enabled);
        // At 1.98 s the hand is still hidden; the next 0.02 s crosses the 2 s mark.
        EngineHost.Run(1.98f);
        Assert.False(On(fm.banTayNext));
        EngineHost.Run(0.02f);
        Assert.True(On(fm.banTayNext) && On(fm.banhPizza) && On(gm.bar) && !On(gm.barGhepBanhPizza));
        Assert.Equal(Vector3.zero, gm.barGhepBanhPizza.transform.GetChild(0).localScale);
    }

    [Fact]
    public void EachItemOpensItsBarOrSauceOrPlays()
    {
        // The first two items, hamburger and coconut, hide the main bar but stay visible
        // themselves. The two sauces keep the bar on and hide their own item.
        GameObject[] opens = { gm.barGhepBanhHamberger, gm.barGhepDua, gm.tuongOt, gm.hatTieu };
        for (int i = 0; i < 4; i++)
        {
            var item = Tap(opens[i].name, i);
            Assert.True(On(opens[i]) && On(gm.bar) == i > 1 && On(item.gameObject) == i < 2, opens[i].name);
            // Re-enables the bar so the next item can be tapped.
            gm.bar.SetActive(true);
        }
        fm.VisibleTuongOt();
        Assert.True(Effects() == 1 && !On(gm.tuongOt) && On(fm.banTayNext));
        // Each NutAn item shows only the object whose number matches, plays its clip on the effect
        // source and stays visible.
        for (int n = 1; n <= 3; n++)
        {
            var nut = Tap("NutAn" + n, 4 + n);
            Assert.True(On(nut.object1) == (n == 1) && On(nut.object2) == (n == 2) && On(nut.object3) == (n == 3)
                && sound.clip == nut.audioClip && sound.isPlaying && On(nut.gameObject));
        }
    }

    [Fact]
    public void EventsOpenTheLidAndShowSteps()
    {
        GameObject next = Play.Hidden("N"), parent = Play.Obj("P"), first = Play.Hidden("0", parent), second = Play.Hidden("1", parent);
        var lid = Play.Obj("Bin").AddComponent<Animator>();
        fm.actionNext = Play.Hidden("N1");
        // Each event is called once. The checks are the lid's MoNap flag, the given step, only the
        // first child of parent, and actionNext.
        fm.EnabeThungRac(lid.gameObject); fm.EnableActionNext(next); fm.EnableChild(parent); fm.EnableActionNext1();
        Assert.True(lid.GetBool("MoNap") && On(next) && On(first) && !On(second) && On(fm.actionNext));
    }

    [Fact]
    public void NvNoiWaitsForBothToLeaveNvNoi1DoesNot()
    {
        // NvNoi plays talk, and by 3.9 s has nu standing at 6,-1.37. The hint appears only at 4.4
        // s (3.9 + 0.48 + 0.02), when bo has reached x -3.03.
        GameObject hint = fm.banTayChiVongQuay = Play.Hidden("Hint"), nu = fm.nvNu = Play.Obj("Nu", 1, 1), bo = fm.nvBo = Play.Obj("Bo");
        var talk = nu.AddComponent<SkeletonAnimation>();
        fm.audioClip = Play.Clip("talk");
        fm.SendMessage("NvNoi");
        Assert.True(talk.AnimationName == "talk" && sound.isPlaying);
        EngineHost.Run(3.9f);
        Assert.True(talk.AnimationName == "stand" && new Vector3(6, -1.37f) == nu.transform.position);
        EngineHost.Run(0.48f);
        Assert.False(On(hint));
        EngineHost.Run(0.02f);
        Assert.True(On(hint) && bo.transform.position.x == -3.03f);

        // NvNoi1 shows the hint at 4.6 s with nu standing, then has nu at -6,-1.27 by 5.1 s.
        hint.SetActive(false);
        fm.SendMessage("NvNoi1");
        EngineHost.Run(4.58f);
        Assert.False(On(hint));
        EngineHost.Run(0.02f);
        Assert.True(On(hint) && talk.AnimationName == "stand");
        EngineHost.Run(0.5f);
        Assert.Equal(new Vector3(-6, -1.27f), nu.transform.position);
    }

    [Fact]
    public void KnifeChopsThreeTimesThenOpensTheCoconut()
    {
        GameObject bar = Play.Obj("Bar"), lid = Play.Obj("Lid", 0, 0, bar);
        // The knife sits under a stage at 1,1, so its local stops are offsets from that point.
        GameObject knife = Play.Obj("Knife", 3, 0, Play.Obj("Stage", 1, 1), 0.5f), hint = Play.Obj("Hint", 3, 0, knife);
        // The animator starts disabled so the test can see each chop switch it on.
        var anim = knife.AddComponent<Animator>(); anim.enabled = false;
        var sprite = knife.AddComponent<SpriteRenderer>();
        var dao = knife.AddComponent<ConDao>();
        dao.bar = bar; dao.duaChuaBo = Play.Obj("D1"); dao.duaBoRoi = Play.Hidden("D2"); dao.miengDua = Play.Hidden("D3");
        dao.audioClip = Play.Clip("chop");
        Play.Tap(3, 0);
        Assert.False(On(hint));
        // After 0.98 s the knife is at the first stop. Each stop turns the animator and chop sound
        // on for one second, and another second passes before the next stop; there is no extra
        // wait after the last stop.
        EngineHost.Run(0.98f);
        foreach (Vector3 stop in new[] { new Vector3(0.7f, 0.43f), new Vector3(0.04f, 1.1f), new Vector3(0.1f, 0.21f) })
        {
            Assert.True(stop == knife.transform.localPosition && anim.enabled && sound.isPlaying);
            EngineHost.Run(1);
            Assert.False(anim.enabled);
            if (stop.x != 0.1f) EngineHost.Run(1);
        }
        // After the third chop, one effect appears, the coconut changes from D1 to D2 and the
        // knife sprite hides. Two seconds later D3 shows, the bar closes and the lid is scaled to
        // zero.
        Assert.True(Effects() == 1 && On(dao.duaBoRoi) && !On(dao.duaChuaBo) && !sprite.enabled);
        EngineHost.Run(2);
        Assert.True(On(dao.miengDua) && !On(bar) && lid.transform.localScale == Vector3.zero);
        // The stop 0.1,0.21 plus the stage's 1,1 gives world 1.1,1.21. Tapping there after the
        // sequence leaves the knife at that stop.
        Play.Tap(1.1f, 1.21f);
        EngineHost.Run(1);
        Assert.Equal(new Vector3(0.1f, 0.21f), knife.transform.localPosition);
    }
}
