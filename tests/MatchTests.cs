/*
 * Tests drag-and-drop pieces that lock onto a slot whose tag matches, and the shared counters that
 * make the last piece of a set finish a step. Pieces are Dragable2 sprites at y -3, and slots sit
 * at y 3 with a hidden sprite and a Hint child. Shown means a slot's sprite came on and its hint
 * went off. Locked means the piece's sprite hid and its Dragable2 check2 flag is false. The
 * constructor zeroes the static dem counters of the piece classes, because statics would otherwise
 * keep counts from an earlier test.
 */
using System.Linq;
using UnityEngine;
using Spine.Unity;
using Xunit;

/// <summary>Pieces dropped on their tagged slots, and the counted steps they finish.</summary>
public class MatchTests
{
    /// <summary>
    /// The effect prefab carries an Animator, so tests find spawned effects by looking up an
    /// Animator.
    /// </summary>
    readonly GameObject fx;
    readonly AudioManager audio;
    GameObject[] slots;

    public MatchTests()
    {
        EngineHost.Reset();
        Play.MainCamera();
        audio = Play.Audio();
        fx = EngineHost.Prefab("Effect");
        fx.AddComponent<Animator>();
        Toy.dem = ThungHang.dem = ManhGhep.dem = HoaQuaDeKe.dem = KeoNghi.dem = 0;
    }

    static GameObject Piece(float x, GameObject parent = null)
    {
        GameObject p = Play.Obj("Piece", x, -3, parent, 0.5f);
        p.AddComponent<SpriteRenderer>();
        p.AddComponent<Dragable2>().type = Dragable2.Type.Scale;
        return p;
    }

    static GameObject Slot(string tag, float x)
    {
        GameObject s = Play.Obj("Slot", x, 3, null, 0.5f, tag);
        // The slot's sprite starts disabled, so a successful drop shows up as the sprite turning
        // on.
        s.AddComponent<SpriteRenderer>().enabled = false;
        Play.Obj("Hint", x, 3, s);
        return s;
    }

    /// <summary>
    /// Puts piece i and slot i at the same x, 1.5 apart starting from -4.5; four items span -4.5 to
    /// 0. The slots are stored in the field for DropRow, so each call to Row replaces the previous
    /// set.
    /// </summary>
    T[] Row<T>(int n, string tag, GameObject parent = null) where T : MonoBehaviour, new()
    {
        slots = new GameObject[n];
        var row = new T[n];
        for (int i = 0; i < n; i++)
        {
            row[i] = Piece(1.5f * i - 4.5f, parent).AddComponent<T>();
            slots[i] = Slot(tag, 1.5f * i - 4.5f);
        }
        return row;
    }

    /// <summary>
    /// Drops piece i on slot i for i from from up to but not including to.
    /// </summary>
    void DropRow(Component[] pieces, int from, int to)
    {
        for (int i = from; i < to; i++) Drop(pieces[i], slots[i]);
    }

    static void Drop(Component piece, GameObject slot)
    {
        // World positions are used, so a piece under a parent is pressed where it actually
        // appears.
        Vector3 a = piece.transform.position, b = slot.transform.position;
        Play.Press(a.x, a.y);
        Play.DragTo(b.x, b.y, 1);
        Play.Release();
    }

    static bool Shown(GameObject slot) { return slot.GetComponent<SpriteRenderer>().enabled && !slot.transform.GetChild(0).gameObject.activeSelf; }
    static bool Locked(Component piece) { return !piece.GetComponent<SpriteRenderer>().enabled && !piece.GetComponent<Dragable2>().check2; }

    /// <summary>
    /// Gives several piece tests a GameManager_5 with a hidden bar and two characters that have
    /// SkeletonAnimation.
    /// </summary>
    void Manager5()
    {
        GameManager_5 m = Play.Obj("GameManager_5").AddComponent<GameManager_5>();
        m.effect = fx;
        m.bar = Play.Hidden("Bar5");
        (m.nvMe = Play.Obj("Me")).AddComponent<SkeletonAnimation>();
        (m.nvNhanVien = Play.Obj("NhanVien")).AddComponent<SkeletonAnimation>();
    }

    [Theory]
    [InlineData(typeof(GhepLogo), "TieuDe", 1f)]
    [InlineData(typeof(The), "The", 0.5f)]
    [InlineData(typeof(BanhRang), "BanhPizza", 0.5f)]
    [InlineData(typeof(BanhGhep), "BanhPizza", 0.5f)]
    [InlineData(typeof(BanhHamberger), "BanhHamberger", 0.5f)]
    public void APieceIgnoresOtherSlotsAndOnItsOwnShowsItLocksAndOpensTheNextStep(System.Type kind, string tag, float delay)
    {
        Manager5();
        GameObject piece = Piece(0), wrong = Slot("Untagged", -3), slot = Slot(tag, 3), next = Play.Hidden("Next");
        Component c = piece.AddComponent(kind);
        ((dynamic)c).actionNext = next;
        if (kind.GetField("effect") != null) ((dynamic)c).effect = fx;
        // A drop on the untagged slot leaves the slot unchanged and the piece unlocked and back at
        // 0,-3 after 0.6 s.
        Drop(c, wrong);
        EngineHost.Run(0.6f);
        Assert.False(Shown(wrong) || Locked(c));
        Assert.Equal(new Vector3(0, -3), piece.transform.position);

        Drop(c, slot);
        // On the matching slot, the lock and an effect placed at the slot happen at once. next
        // shows only after the type's delay: it is checked 0.04 s early and 0.06 s late, so 0.46
        // and 0.56 s for a delay of 0.5.
        Assert.True(Shown(slot) && Locked(c));
        Assert.Equal(slot.transform.position, Object.FindObjectOfType<Animator>().transform.position);
        EngineHost.Run(delay - 0.04f);
        Assert.False(next.activeSelf);
        EngineHost.Run(0.1f);
        Assert.True(next.activeSelf);
        Assert.Equal(slot.transform.position, piece.transform.position);
        // Five more seconds and no Animator remains, so the effect has been removed.
        EngineHost.Run(5);
        Assert.Null(Object.FindObjectOfType<Animator>());
    }

    [Fact]
    public void RevealingPiecesShowTheirOwnObjectsAndOpenTheNextStep()
    {
        Manager5();
        GameObject food = Play.Hidden("Cooked"), next = Play.Hidden("Next"), next2 = Play.Hidden("Next2"), onScreen = Play.Obj("OnScreen");
        GameObject[] cart = { Play.Hidden("A"), Play.Hidden("B") };
        CheBienKeo keo = Piece(-4).AddComponent<CheBienKeo>();
        keo.colEnable = food;
        keo.actionNext = next;
        ThanhPham item = Piece(0).AddComponent<ThanhPham>();
        item.listDoTrongGio = cart;
        // dem is set to 1 before the drop; the drop is then expected to show cart[1] and leave
        // cart[0] hidden.
        item.dem = 1;
        item.effect = fx;
        item.actionNext = next2;
        TemDan label = Piece(4).AddComponent<TemDan>();
        label.effect = fx;
        label.quaTrenManHinh = onScreen;
        GameObject pot = Slot("BanhPizza", -4), basket = Slot("GioHang", 0), bag = Slot("Tui", 4);
        Play.Obj("Back", 4, 3, bag);
        // plain is the Back child, added before labelled. The label drop hides plain, shows
        // labelled and destroys onScreen.
        GameObject labelled = Play.Hidden("Labelled", bag), plain = bag.transform.GetChild(0).gameObject;
        Drop(keo, pot);
        Drop(item, basket);
        Drop(label, bag);

        Assert.True(food.activeSelf && cart[1].activeSelf && labelled.activeSelf && onScreen == null);
        Assert.False(cart[0].activeSelf || pot.GetComponent<SpriteRenderer>().enabled || plain.activeSelf);
        Assert.True(Locked(keo) && Locked(item) && Locked(label));
        // next from the keo drop shows by 0.6 s. next2 and plain return only by 1.1 s.
        EngineHost.Run(0.6f);
        Assert.True(next.activeSelf);
        Assert.False(next2.activeSelf || plain.activeSelf);
        EngineHost.Run(0.5f);
        Assert.True(next2.activeSelf && plain.activeSelf);
    }

    [Fact]
    public void TheFourthToySwapsTheGroupsHalfASecondLater()
    {
        GameObject group1 = Play.Obj("Group1"), group2 = Play.Hidden("Group2"), next = Play.Hidden("Next");
        // The toys are children of group1, so hiding group1 also hides them.
        Toy[] toys = Row<Toy>(4, "Toy", group1);
        foreach (Toy t in toys) { t.effect = fx; t.actionNext = next; t.group1 = group1; t.group2 = group2; }
        // Three toys lock and show next by 0.6 s, but the groups stay as they were.
        DropRow(toys, 0, 3);
        EngineHost.Run(0.6f);
        Assert.True(next.activeSelf && group1.activeSelf && Shown(slots[2]) && Locked(toys[2]));
        Assert.False(group2.activeSelf);
        // The swap comes after the fourth toy, between 0.4 and 0.6 s after it.
        DropRow(toys, 3, 4);
        EngineHost.Run(0.4f);
        Assert.True(group1.activeSelf);
        EngineHost.Run(0.2f);
        Assert.True(group2.activeSelf);
        Assert.False(group1.activeSelf);
    }

    [Fact]
    public void TheSixthBoxOpensTheNextStep()
    {
        GameObject next = Play.Hidden("Next");
        ThungHang[] boxes = Row<ThungHang>(6, "ThungHang");
        foreach (ThungHang b in boxes) { b.effect = fx; b.actionNext = next; }
        // Five boxes lock without opening next; the sixth opens it with no wait.
        DropRow(boxes, 0, 5);
        Assert.True(Shown(slots[4]) && Locked(boxes[4]));
        Assert.False(next.activeSelf);
        DropRow(boxes, 5, 6);
        Assert.True(next.activeSelf);
    }

    [Fact]
    public void TheFourthFruitOnTheShelfClosesTheBarAndOpensTheNextStep()
    {
        GameObject bar = Play.Obj("Bar"), next = Play.Hidden("Next");
        HoaQuaDeKe[] fruits = Row<HoaQuaDeKe>(4, "KeHang", bar);
        foreach (HoaQuaDeKe f in fruits) { f.effect = fx; f.actionNext = next; f.bar = bar; }
        // Each shelf slot gets a hidden Fruit as its second child, after the Hint. A drop hides
        // the Hint and shows the fruit.
        foreach (GameObject s in slots) Play.Hidden("Fruit", s);
        DropRow(fruits, 0, 3);
        Assert.True(slots[2].transform.GetChild(1).gameObject.activeSelf && Locked(fruits[2]) && bar.activeSelf);
        Assert.False(slots[2].transform.GetChild(0).gameObject.activeSelf || next.activeSelf);
        DropRow(fruits, 3, 4);
        Assert.False(bar.activeSelf);
        Assert.True(next.activeSelf);
    }

    [Fact]
    public void FourWrongSpotsOpenTheNextStepAndEnableTheListedTagsASecondLater()
    {
        GameObject next = Play.Hidden("Next");
        // The Keo-tagged object's collider starts disabled. Each spot lists the tag Keo in s, and
        // the fourth drop enables that collider and shows next between 0.9 and 1.1 s later.
        CircleCollider2D scissors = Play.Obj("Keo", 6, 0, null, 0.5f, "Keo").GetComponent<CircleCollider2D>();
        scissors.enabled = false;
        KeoSai[] spots = Row<KeoSai>(4, "KeoSai");
        foreach (KeoSai k in spots) { k.effect = fx; k.actionNext = next; k.s = new[] { "Keo" }; }
        DropRow(spots, 0, 3);
        // Even 1.1 s after three drops nothing is enabled, so only the fourth drop triggers the
        // change.
        EngineHost.Run(1.1f);
        Assert.True(Shown(slots[2]) && Locked(spots[2]));
        Assert.False(next.activeSelf || scissors.enabled);
        DropRow(spots, 3, 4);
        EngineHost.Run(0.9f);
        Assert.False(next.activeSelf || scissors.enabled);
        EngineHost.Run(0.2f);
        Assert.True(next.activeSelf && scissors.enabled);
    }

    [Fact]
    public void TappingThePlaneOpensItsBarAndTheFourthPieceFinishesThePlaneThenThePopup()
    {
        GameObject bar = Play.Hidden("Bar"), panel = Play.Obj("Panel", 0, 0, bar), outside = Play.Obj("BarNgoai"),
            plane = Play.Hidden("MayBay"), popup = Play.Hidden("Popup");
        ClickGhepMayBay click = Play.Obj("Click", 6, 0, null, 0.5f).AddComponent<ClickGhepMayBay>();
        GameObject hint = Play.Obj("Hint", 6, 0, click.gameObject);
        click.bar = bar;
        click.audioClip = Play.Clip("tap");
        ManhGhep[] pieces = Row<ManhGhep>(4, "ManhGhep", panel);
        foreach (ManhGhep m in pieces) { m.effect = fx; m.bar = bar; m.barNgoai = outside; m.mayBay = plane; m.popUpFinish = popup; }
        // Tapping the plane button opens its bar, hides its hint and plays the tap clip on the
        // effect source.
        Play.Tap(6, 0);
        Assert.True(bar.activeSelf);
        Assert.False(hint.activeSelf);
        Assert.Same(click.audioClip, audio.effectSource.clip);

        DropRow(pieces, 0, 3);
        EngineHost.Run(1.1f);
        Assert.True(bar.activeSelf && Shown(slots[2]) && Locked(pieces[2]));
        DropRow(pieces, 3, 4);
        EngineHost.Run(0.9f);
        // 0.9 s after the fourth piece, the panel is shrinking below scale 0.5 while the bar
        // stays. By 1.1 s the plane shows and both bars are hidden; the popup follows between 5.9
        // and 6.1 s.
        Assert.True(bar.activeSelf && panel.transform.localScale.x < 0.5f);
        EngineHost.Run(0.2f);
        Assert.True(plane.activeSelf);
        Assert.False(bar.activeSelf || outside.activeSelf);
        EngineHost.Run(4.8f);
        Assert.False(popup.activeSelf);
        EngineHost.Run(0.2f);
        Assert.True(popup.activeSelf);
    }

    [Fact]
    public void TheFinalBurgerPieceClosesTheBuildBarAndShowsTheBurgerTwoSecondsLater()
    {
        Manager5();
        GameObject build = Play.Obj("BarGhep"), panel = Play.Obj("Panel", 0, 0, build), burger = Play.Hidden("Burger"),
            bar = Play.Hidden("Bar"), next = Play.Hidden("Next");
        BanhHamberger top = Piece(0, panel).AddComponent<BanhHamberger>();
        // With check true, this one drop is enough to finish the burger.
        top.check = true;
        top.actionNext = next;
        top.barGhepBanhHamberger = build;
        top.banhHam = burger;
        top.bar = bar;
        Drop(top, Slot("BanhHamberger", 0));
        // At 1.9 s the build panel has shrunk below 0.2 and nothing else has changed. By 2.1 s the
        // build bar is closed and burger, bar and next all show.
        EngineHost.Run(1.9f);
        Assert.True(build.activeSelf && panel.transform.localScale.x < 0.2f);
        Assert.False(next.activeSelf || burger.activeSelf || bar.activeSelf);
        EngineHost.Run(0.2f);
        Assert.True(next.activeSelf && burger.activeSelf && bar.activeSelf);
        Assert.False(build.activeSelf);
    }

    [Fact]
    public void TheGiftOpensTheBowBarAndFourBowPiecesDarkenTheirShapesAndCloseTheFrame()
    {
        GameObject bar = Play.Hidden("Bar"), frame = Play.Obj("Khung"), next = Play.Hidden("Next"),
            gift = Play.Obj("Gift", 6, 0, null, 0.5f), box = Play.Obj("Box", 0, 3, null, 0.5f, "HopQua");
        gift.AddComponent<HopQua>().bar = bar;
        frame.AddComponent<KhungNghi>();
        Transform p0 = Play.Obj("P0", 0, 1).transform, p1 = Play.Obj("P1", 0, 2).transform;
        var shapes = new GameObject[4];
        var bows = new KeoNghi[5];
        for (int i = 0; i < 5; i++)
        {
            if (i < 4) (shapes[i] = Play.Obj("Shape")).AddComponent<SpriteRenderer>();
            GameObject p = Piece(1.5f * i - 4.5f, bar);
            // Tags cycle K1 to K4, so the fifth piece, i = 4, repeats K1.
            p.tag = "K" + (i % 4 + 1);
            KeoNghi k = bows[i] = p.AddComponent<KeoNghi>();
            k.point0 = p0;
            k.point1 = p1;
            k.listDoVatNghi = shapes;
            k.effect = fx;
            k.actionNext = next;
            k.khungNghi = frame;
        }
        // Gives one digit per shape: 1 where its sprite colour is black, otherwise 0.
        string Dark() { return string.Concat(shapes.Select(s => s.GetComponent<SpriteRenderer>().color == Color.black ? 1 : 0)); }

        Play.Tap(6, 0);
        // Tapping the gift destroys it, opens the bow bar and writes the given entry to the host
        // log.
        Assert.True(bar.activeSelf && gift == null);
        Assert.Contains("Akon", EngineHost.Log);
        Drop(bows[0], box);
        // During its flight the bow sits on the TouchItem layer. After 1.1 s it is on Defaut at
        // point1 with zero scale. The fifth piece, which shares tag K1, has its collider disabled.
        Assert.Equal("TouchItem", bows[0].GetComponent<SpriteRenderer>().sortingLayerName);
        EngineHost.Run(1.1f);
        Assert.Equal("Defaut", bows[0].GetComponent<SpriteRenderer>().sortingLayerName);
        Assert.Equal(p1.position, bows[0].transform.position);
        Assert.Equal(Vector3.zero, bows[0].transform.localScale);
        Assert.False(bows[4].GetComponent<CircleCollider2D>().enabled);
        Drop(bows[1], box);
        Drop(bows[2], box);
        EngineHost.Run(1.1f);
        // Three drops give 1011, and the frame is still shown.
        Assert.Equal("1011", Dark());
        Assert.True(frame.activeSelf);
        Drop(bows[3], box);
        EngineHost.Run(1.1f);
        Assert.Equal("1111", Dark());
        // The fourth drop makes all four shapes black and hides the frame. next follows a second
        // later, between 1.1 and 2.1 s after that drop.
        Assert.False(frame.activeSelf || next.activeSelf);
        EngineHost.Run(1);
        Assert.True(next.activeSelf);
    }
}
