/*
 * Tests the six cleaning tool scripts, the crank that walks two characters and the car ride, by
 * holding or dragging the pointer over tagged spots and stepping engine time. Spot makes a tagged
 * object with a SpriteRenderer and a Hint child, whose alpha and visibility the assertions read.
 * Tool steps once so its script starts, then presses at (0, -3) and holds for ten frames, so that
 * later DragTo calls move the tool while the button stays down.
 */
using UnityEngine;
using Xunit;

/// <summary>Cleaning stains and webs, the crank and the car ride.</summary>
public class CleaningTests
{
    readonly GameObject fx, done;

    public CleaningTests()
    {
        EngineHost.Reset();
        Play.MainCamera();
        Play.Audio();
        fx = EngineHost.Prefab("Effect");
        done = Play.Hidden("Next");
    }

    static float Alpha(GameObject s) { return s.GetComponent<SpriteRenderer>().color.a; }
    static bool Child(GameObject g) { return g.transform.GetChild(0).gameObject.activeSelf; }
    static void At(GameObject g, float x, float y) { Assert.Equal(new Vector3(x, y), g.transform.position); }

    static GameObject Spot(float x, float y, string tag)
    {
        GameObject s = Play.Obj("Spot", x, y, null, 0.3f, tag);
        s.AddComponent<SpriteRenderer>();
        Play.Obj("Hint", 0, 0, s);
        return s;
    }

    // Even kinds hold Dragable1, whose proxy carries the cleaner; odd kinds drag the tool.
    GameObject Tool(int kind, GameObject[] hints, GameObject bar)
    {
        GameObject t = Spot(0, -3, "Untagged");
        Dragable1 d1 = null; Dragable2 d2 = null;
        if (kind % 2 == 1) d2 = t.AddComponent<Dragable2>();
        else
        {
            d1 = t.AddComponent<Dragable1>();
            t = d1.gameObjectMove = Play.Obj("Move", 0, -3, null, 0.3f);
            t.SetActive(false);
        }
        // By the test data, kinds 0 and 1 clean VetBan, 2 and 3 clean VetNuoc, and 4 and 5 clean
        // MangNhen. Kinds 0 and 1 get bar, kinds 2 to 5 get the hints array, and kinds 3 and 5
        // also get choiLau set to the tool itself.
        switch (kind)
        {
            case 0: var a = t.AddComponent<KhanLau_2>(); a.drag1 = d1; a.effect = fx; a.actionNext = done; a.bar = bar; break;
            case 1: var b = t.AddComponent<KhanLau3>(); b.effect = fx; b.actionNext = done; b.banTayNext = bar; break;
            case 2: var c = t.AddComponent<ChoiLauNuoc>(); c.drag1 = d1; c.effect = fx; c.actionNext = hints; c.actionNext1 = done; break;
            case 3: var d = t.AddComponent<ChoiLauNuoc_6>(); d.drag2 = d2; d.effect = fx; d.actionNext = hints; d.actionNext1 = done; d.choiLau = t; break;
            case 4: var e = t.AddComponent<ChoiQuetMangNhen>(); e.drag1 = d1; e.effect = fx; e.actionNext = hints; e.actionNext1 = done; break;
            case 5: var f = t.AddComponent<ChoiQuetMangNhen_6>(); f.drag2 = d2; f.effect = fx; f.actionNext = hints; f.actionNext1 = done; f.choiLau = t; break;
        }
        EngineHost.Step();
        Play.Press(0, -3);
        EngineHost.Step(10);
        return t;
    }

    [Theory]
    [InlineData(0, "VetBan", 1)]
    [InlineData(1, "VetBan", 5)]
    [InlineData(2, "VetNuoc", 3)]
    [InlineData(3, "VetNuoc", 3)]
    [InlineData(4, "MangNhen", 3)]
    [InlineData(5, "MangNhen", 4)]
    public void HoldingTheToolOnEachStainFadesItAndTheCountFinishesTheStep(int kind, string tag, int count)
    {
        GameObject[] spots = new GameObject[count], hints = new GameObject[count];
        for (int i = 0; i < count; i++) { spots[i] = Spot(1.5f * i - 3, 2, tag); hints[i] = Play.Hidden("Hand"); }
        // other carries a tag this tool does not clean, and it must keep alpha 1 to the end.
        GameObject other = Spot(0, -3, kind < 2 ? "MangNhen" : "VetBan"), bar = Play.Obj("Bar"), tool = Tool(kind, hints, bar);
        for (int i = 0; i < count; i++)
        {
            Play.DragTo(1.5f * i - 3, 2);
            // Half a second over a spot should leave it partly faded, with alpha between 0.01 and
            // 0.9. Four more seconds should fade it out and hide its hint, or remove the spot
            // altogether.
            EngineHost.Run(0.5f);
            Assert.InRange(Alpha(spots[i]), 0.01f, 0.9f);
            Assert.False(done.activeSelf);
            EngineHost.Run(4);
            Assert.True(spots[i] == null || Alpha(spots[i]) <= 0 && !Child(spots[i]));
            if (i == count - 1) break;
            Assert.Equal(kind > 1, hints[i].activeSelf);
            Assert.Equal(1, Alpha(spots[i + 1]));
        }
        // After the last spot and the release, done opens. Only kinds 3 and 5 leave the last hint
        // on, the tool is gone or hidden, and bar stays visible only for kinds above 1.
        EngineHost.Run(1.1f);
        Play.Release();
        Assert.True(done.activeSelf);
        Assert.Equal(kind == 3 || kind == 5, hints[count - 1].activeSelf);
        Assert.False(tool != null && tool.activeSelf);
        Assert.Equal(kind > 1, bar != null && bar.activeSelf);
        Assert.Equal(1, Alpha(other));
    }

    NhanVat Person(float x, NhanVat.Type type, float posX, float posY)
    {
        // Each hand is a child of a Body object at the same point and has a hidden BanTay child.
        // NhanVat sits on the hand, while the assertions read the body's position.
        GameObject hand = Play.Obj("Nv", x, 1, Play.Obj("Body", x, 1), 0.3f);
        Play.Hidden("BanTay", hand);
        var n = hand.AddComponent<NhanVat>();
        n.drag2 = hand.AddComponent<Dragable2>();
        n.type = type; n.posX = posX; n.posY = posY; n.effect = fx; n.finishJob = done;
        return n;
    }

    static Transform Mark(float x, float y) { return Play.Obj("Mark", x, y).transform; }
    /// <summary>
    /// Holds the pointer on the crank at (0, -3) for 55 frames, which is 1.1 seconds, then lets go.
    /// </summary>
    static void Turn() { Play.Press(0, -3); EngineHost.Step(55); Play.Release(); }

    [Fact]
    public void CrankWalksMeAndBoTheyTakeTheRugAndTheCarAndBoDrivesOff()
    {
        var crank = Spot(0, -3, "Untagged").AddComponent<BanhQuay>();
        crank.isEnableCirle = true;
        Spot(0, 2, "Tham");
        GameObject car = Spot(3, -1, "Oto"), meOto = Play.Hidden("MeOto"), boOto = Play.Hidden("BoOto");
        NhanVat me = Person(-4, NhanVat.Type.Me, -4, 3), bo = Person(4, NhanVat.Type.Bo, 2, -4);
        GameObject meHint = me.transform.GetChild(0).gameObject, boHint = bo.transform.GetChild(0).gameObject;
        GameObject meBody = me.transform.parent.gameObject, boBody = bo.transform.parent.gameObject;
        foreach (NhanVat n in new[] { me, bo })
        {
            n.banhQuay = crank; n.banTayChiOto = Play.Hidden("ChiOto"); n.meOto = meOto; n.boOto = boOto;
            n.banTayChiBo = boHint; n.Oto = car; n.actionNext = meHint;
        }
        crank.nvMe = meBody; crank.nvBo = boBody; crank.banTayChiMe = meHint; crank.banTayChiBo = boHint;
        crank.target = Mark(-4, 1.5f); crank.targetBo = Mark(4, 1.5f); crank.targetBo1 = Mark(4, 2);
        EngineHost.Step();

        // First turn: both bodies reach their marks at y 1.5, and the crank stops taking turns and
        // hides its own hint.
        Turn();
        At(meBody, -4, 1.5f);
        At(boBody, 4, 1.5f);
        Assert.True(meHint.activeSelf);
        Assert.False(crank.isEnableCirle || Child(crank.gameObject));

        // Dragging Me's hand to the Tham spot at (0, 2) sends Me's body to its posX, posY of (-4,
        // 3) and shows the crank's hint again. The second turn then moves Bo to (4, 2).
        Play.Drag(-4, 1.5f, 0, 2);
        EngineHost.Run(1.1f);
        At(meBody, -4, 3);
        Assert.True(Child(crank.gameObject));

        Turn();
        At(boBody, 4, 2);

        Play.Drag(4, 2, 0, 2);
        EngineHost.Run(1.1f);
        At(boBody, 2, -4);

        // The two drags onto the car at (3, -1) first remove Me's body and show Bo's hint, then
        // hide Bo's body. After 2.1 seconds the car stands at (8, -1) and done opens.
        Play.Drag(0, 3.5f, 3, -1);
        Assert.True(meOto.activeSelf && boHint.activeSelf && meBody == null);
        Assert.False(Child(car));

        Play.Drag(-2, -4, 3, -1);
        Assert.True(boOto.activeSelf && !boBody.activeSelf && !done.activeSelf);
        EngineHost.Run(2.1f);
        At(car, 8, -1);
        Assert.True(done.activeSelf);
    }
}
