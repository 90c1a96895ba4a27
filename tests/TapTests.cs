/*
 * Checks tap-driven steps and the screwdriver sequence. Each test places colliders where Play.Tap
 * or Play.Drag will hit them in world units, steps the clock, and asserts which objects are shown,
 * where they moved and what the AudioManager plays. Shown and On turn GameObject activity and
 * Animator enabled flags into digit strings. Effects finds spawned copies through the "Fx" tag
 * that Effect puts on the prefab, and Child reads whether the first child, used here as the hint,
 * is active.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Taps that open things and the screwdriver.</summary>
public class TapTests
{
    readonly AudioManager audio;

    /// <summary>
    /// The AudioManager is kept so that tests can check the clip and state of its effect source.
    /// </summary>
    public TapTests() { EngineHost.Reset(); Play.MainCamera(); audio = Play.Audio(); }

    static string Shown(GameObject[] all) => string.Concat(all.Select(g => g.activeSelf ? 1 : 0));
    static string On(Animator[] all) => string.Concat(all.Select(a => a.enabled ? 1 : 0));
    static GameObject[] Effects() => GameObject.FindGameObjectsWithTag("Fx");
    static GameObject Effect() { GameObject fx = EngineHost.Prefab("Effect"); fx.tag = "Fx"; return fx; }
    static bool Child(Component c) => c.transform.GetChild(0).gameObject.activeSelf;

    [Fact]
    public void CabinetOpensShowingTheNextStepThenClosesShowingTheEnd()
    {
        // The cabinet sits at (2, 1) under a shelf at the same spot, so its local position starts
        // at zero.
        GameObject tu = Play.Obj("Tu", 2, 1, Play.Obj("Shelf", 2, 1), 0.5f);
        Play.Obj("Hint", 2, 1, tu);
        ClickTu click = tu.AddComponent<ClickTu>();
        (click.actionNext, click.actionEnd) = (Play.Hidden("Next"), Play.Hidden("End"));
        EngineHost.Step();
        Play.Tap(2, 1);
        Assert.False(Child(tu.transform));
        // The next step appears between 1.9 and 2.1 s after the tap, by which time the cabinet has
        // moved to local (0, -1.28).
        EngineHost.Run(1.9f);
        Assert.False(click.actionNext.activeSelf);
        EngineHost.Run(0.2f);
        Assert.True(click.actionNext.activeSelf);
        Assert.Equal(new Vector3(0, -1.28f), tu.transform.localPosition);

        // The second tap has to hit the cabinet where it now is: the shelf at (2, 1) plus local
        // (0, -1.28) gives world (2, -0.28).
        Play.Tap(2, -0.28f);
        EngineHost.Run(2.1f);
        Assert.True(click.actionEnd.activeSelf);
        Assert.Equal(new Vector3(0, -0.28f), tu.transform.localPosition);
    }

    [Fact]
    public void ATapOpensItsBarOnceButNutAnOpensItAgain()
    {
        // The bars are in the same order as the taps at x -3, 0 and 3, so the result reads left to
        // right.
        GameObject[] bars = { Play.Hidden("TheBar"), Play.Hidden("GiftBar"), Play.Hidden("NutBar") };
        ClickThe the = Play.Obj("The", -3, 0, null, 0.5f).AddComponent<ClickThe>();
        (the.bar, the.audioClip) = (bars[0], Play.Clip("the"));
        Play.Obj("HopQua", 0, 0, null, 0.5f).AddComponent<HopQua>().bar = bars[1];
        NutAn nut = Play.Obj("NutAn", 3, 0, null, 0.5f).AddComponent<NutAn>();
        nut.bar = bars[2];
        Play.Obj("Hint", 3, 0, nut.gameObject);
        EngineHost.Step();
        for (int round = 0; round < 2; round++)
        {
            // Every bar is hidden before each round, so a round counts only what its own taps
            // open.
            foreach (GameObject bar in bars) bar.SetActive(false);
            foreach (float x in new[] { -3f, 0, 3 }) Play.Tap(x, 0);
            // The first round opens all three bars; in the second round only NutAn opens its bar
            // again.
            Assert.Equal(round == 0 ? "111" : "001", Shown(bars));
        }
        Assert.Same(the.audioClip, audio.effectSource.clip);
        // NutAn's hint child is hidden once NutAn has been tapped.
        Assert.False(Child(nut));
    }

    [Fact]
    public void PenWritesItsThreeLinesThenClosesTheBarAndShowsTheNextStep()
    {
        GameObject pen = Play.Hidden("But");
        // The tip is a child of the hidden pen and starts with its Animator off, as do the three
        // text lines.
        Animator tip = Play.Obj("Tip", 0, 0, pen).AddComponent<Animator>();
        tip.enabled = false;
        SpriteRenderer sprite = tip.gameObject.AddComponent<SpriteRenderer>();
        Animator[] lines = new Animator[3];
        for (int i = 0; i < 3; i++) (lines[i] = Play.Obj("Text").AddComponent<Animator>()).enabled = false;
        But but = pen.AddComponent<But>();
        (but.text1, but.text2, but.text3) = (lines[0].gameObject, lines[1].gameObject, lines[2].gameObject);
        but.effect = Effect();
        but.bar = Play.Obj("Bar");
        Transform paper = Play.Obj("Paper", 0, 0, but.bar).transform;
        but.actionNext = Play.Hidden("Next");
        but.audioClip = Play.Clip("write");
        ClickBut click = Play.Obj("ClickBut", 0, -2, null, 0.5f).AddComponent<ClickBut>();
        click.but = pen;
        EngineHost.Step();

        Play.Tap(0, -2);
        // The tap destroys the ClickBut component.
        Assert.True(click == null);
        EngineHost.Run(1.1f);
        // The string lists the tip and then the three lines. 1.1 s after the tap, the tip and the
        // first line animate and the writing sound loops on the effect source.
        Assert.Equal("1100", On(new[] { tip }.Concat(lines).ToArray()));
        Assert.True(audio.effectSource.isPlaying && audio.effectSource.loop);
        // Each further line starts about 6.2 s after the one before it.
        EngineHost.Run(6.2f);
        Assert.Equal("110", On(lines));
        EngineHost.Run(6.2f);
        Assert.Equal("111", On(lines));
        // Five seconds after the third line, the tip stops and hides, the sound stops and one
        // effect is made. Two seconds later the bar is hidden, its paper has shrunk to zero and
        // the next step is shown.
        EngineHost.Run(5);
        Assert.False(tip.enabled || sprite.enabled || audio.effectSource.isPlaying);
        Assert.Single(Effects());
        EngineHost.Run(2);
        Assert.False(but.bar.activeSelf);
        Assert.Equal(Vector3.zero, paper.localScale);
        Assert.True(but.actionNext.activeSelf);
    }

    /// <summary>
    /// Builds a screwdriver at (1, 0) under step, with a hint child, a disabled Animator and four
    /// screws at (0..3, 2). It also gets a bar holding a Tool child and a trash object with a
    /// hidden TrashHint child; step2 starts hidden.
    /// </summary>
    static ToluaVit Driver(GameObject step)
    {
        GameObject d = Play.Obj("ToluaVit", 1, 0, step, 0.5f);
        Play.Obj("Hint", 1, 0, d);
        d.AddComponent<Animator>().enabled = false;
        d.AddComponent<SpriteRenderer>();
        ToluaVit t = d.AddComponent<ToluaVit>();
        t.listOc = Enumerable.Range(0, 4).Select(i => Play.Obj("Oc", i, 2, step)).ToArray();
        t.effect = Effect();
        (t.step1, t.step2, t.bar, t.rac) = (step, Play.Hidden("Step2"), Play.Obj("Bar"), Play.Obj("Rac"));
        Play.Obj("Tool", 0, 0, t.bar);
        Play.Hidden("TrashHint", t.rac);
        return t;
    }

    [Fact]
    public void ScrewdriverTakesOutTheFourScrewsThenStepTwoShows()
    {
        ToluaVit t = Driver(Play.Obj("Step1", 1, 0));
        EngineHost.Step();
        // The tap hides the hint. Within 3.1 s the first screw is gone and the single effect sits
        // where that screw was.
        Play.Tap(1, 0);
        Assert.False(Child(t));
        EngineHost.Run(3.1f);
        Assert.Equal("0111", Shown(t.listOc));
        Assert.Equal(t.listOc[0].transform.position, Effects().Single().transform.position);
        // All four screws are out by 14.6 s. Step two then replaces step one, and the screwdriver
        // rests at local (0.09, -1.15).
        EngineHost.Run(11.5f);
        Assert.Equal("0000", Shown(t.listOc));
        Assert.True(t.step2.activeSelf && !t.step1.activeSelf);
        Assert.Equal(new Vector3(0.09f, -1.15f), t.transform.localPosition);
    }

    [Fact]
    public void GearEndSwitchesTheScrewdriverWhichPutsTheScrewsBackClosesTheBarAndShowsTheTrashHint()
    {
        // Panel1 starts hidden and holds the screwdriver, whose screws and hint also start hidden.
        GameObject panel1 = Play.Hidden("Panel1"), panel2 = Play.Obj("Panel2"), crack = Play.Obj("VetNut");
        ToluaVit t = Driver(panel1);
        foreach (GameObject oc in t.listOc) oc.SetActive(false);
        t.transform.GetChild(0).gameObject.SetActive(false);
        // The slot is tagged "BanhPizza" and sits at (-3, 0) with its sprite off; the gear is
        // dragged onto it from (-3, -3).
        GameObject slot = Play.Obj("Slot", -3, 0, panel2, 0.5f, "BanhPizza");
        slot.AddComponent<SpriteRenderer>().enabled = false;
        Play.Obj("SlotHint", -3, 0, slot);
        GameObject gear = Play.Obj("Gear", -3, -3, panel2, 0.5f);
        gear.AddComponent<SpriteRenderer>();
        gear.AddComponent<Dragable2>().type = Dragable2.Type.Scale;
        BanhRang rang = gear.AddComponent<BanhRang>();
        rang.type = BanhRang.Type.END;
        rang.effect = EngineHost.Prefab("Spark");
        (rang.panel1, rang.panel2, rang.vetNut, rang.toluaVit) = (panel1, panel2, crack, t.gameObject);
        EngineHost.Step();

        // Dropping the END gear swaps panel2 for panel1, hides the crack, shows the screwdriver
        // hint and sets the screwdriver's type to END.
        Play.Drag(-3, -3, -3, 0);
        EngineHost.Run(0.5f);
        Assert.True(panel1.activeSelf && Child(t));
        Assert.False(panel2.activeSelf || crack.activeSelf);
        Assert.Equal(ToluaVit.Type.END, t.type);

        // In END mode the tap puts all four screws back, hides the screwdriver sprite and the bar,
        // and shrinks the bar's tool to zero. The trash hint shows only about a second later.
        Play.Tap(1, 0);
        EngineHost.Run(15.6f);
        Assert.Equal("1111", Shown(t.listOc));
        Assert.False(t.GetComponent<SpriteRenderer>().enabled || t.bar.activeSelf);
        Assert.Equal(Vector3.zero, t.bar.transform.GetChild(0).localScale);
        Assert.False(Child(t.rac.transform));
        EngineHost.Run(1);
        Assert.True(Child(t.rac.transform));
    }
}
