/*
 * Tests the basket, bag, food and tray scripts by building a scene in the constructor and driving
 * it with drags and timed engine steps. The constructor resets the engine and also the static
 * HoaQuaTrongGio.dem, because statics outlive each test instance, and makes a basket tagged
 * GioHang whose children are a hint followed by four hidden slots. Item, Drop and Fruit make and
 * throw draggable items, and Tray adds a tray with three customers. The assertions read
 * visibility, positions and how many Effect copies exist after given times.
 */
using UnityEngine;
using Xunit;

/// <summary>Basket and bag, feeding, tray and customers.</summary>
public class BasketTests
{
    readonly GameObject fx, next, basket, bg, p1, p2;
    readonly GameObject[] ticks = new GameObject[4];

    public BasketTests()
    {
        EngineHost.Reset();
        HoaQuaTrongGio.dem = 0;
        Play.MainCamera();
        Play.Audio();
        fx = EngineHost.Prefab("Effect");
        fx.tag = "Effect";
        next = Play.Hidden("Next");
        basket = Play.Obj("Gio", 0, 2, null, 0.5f, "GioHang");
        Play.Obj("Hint", 0, 0, basket);
        for (int i = 0; i < 4; i++) { Play.Hidden("Slot", basket); ticks[i] = Play.Hidden("Tick"); }
        bg = Play.Obj("Bg");
        p1 = Play.Obj("Panel1");
        p2 = Play.Hidden("Panel2");
    }

    /// <summary>
    /// Each item also gets a SpriteRenderer and a Dragable2 of type Scale before the script under
    /// test. When T is Dragable2 itself, GetComponent returns that one, so no second copy is added.
    /// </summary>
    static T Item<T>(float x, float y, string tag = "Untagged") where T : Component, new()
    {
        GameObject go = Play.Obj("Item", x, y, null, 0.3f, tag);
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<Dragable2>().type = Dragable2.Type.Scale;
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    static void Drop(Component c, float x, float y)
    {
        // One frame first, so the item's new behaviours have run Awake and Start before the drag
        // starts from wherever the item stands.
        EngineHost.Step();
        Vector3 p = c.transform.position;
        Play.Drag(p.x, p.y, x, y);
    }

    static void At(Component c, float x, float y) { Assert.Equal(new Vector3(x, y), c.transform.position); }
    static int Effects() { return GameObject.FindGameObjectsWithTag("Effect").Length; }
    /// <summary>
    /// Child 0 of the basket is the hint, so slot i is child i and the four slots are children 1 to
    /// 4.
    /// </summary>
    bool Slot(int i) { return basket.transform.GetChild(i).gameObject.activeSelf; }

    HoaQuaTrongGio Fruit(float x, GameObject after)
    {
        var f = Item<HoaQuaTrongGio>(x, -3);
        f.actionNext = after; f.listTick = ticks; f.bg = bg; f.effect = fx; f.panel1 = p1; f.panel2 = p2;
        Drop(f, 0, 2);
        return f;
    }

    [Fact]
    public void FruitsFillTheNextSlotAndTickSlideTheBackgroundAndSwapPanels()
    {
        for (int i = 0; i < 4; i++)
        {
            HoaQuaTrongGio f = Fruit(2 * i - 3, next);
            Assert.True(Slot(i + 1) && ticks[i].activeSelf && next.activeSelf);
            Assert.False(Slot(0) || f.GetComponent<SpriteRenderer>().enabled);
            Assert.Equal(i + 1, Effects());
            EngineHost.Run(1);
            At(f, 0, 2);
            // Expected background x one second after each fruit: 0 after the first, -4 after the
            // second and third, and -7 after the fourth. A further 1.1 seconds brings it to -10.
            Assert.Equal(i < 1 ? 0 : i < 3 ? -4 : -7, bg.transform.position.x, 0);
        }
        EngineHost.Run(1.1f);
        At(bg.transform, -10, 0);
        Assert.True(p2.activeSelf && !p1.activeSelf);
    }

    [Fact]
    public void WithoutActionNextFruitsReuseTheFirstSlotAndOnlyTheBasketTakesThem()
    {
        Play.Obj("Plate", 4, 2, null, 0.5f);
        var f = Item<HoaQuaTrongGio>(4, -3);
        Drop(f, 4, 2);
        EngineHost.Run(0.6f);
        // The plate is not tagged GioHang, so the fruit dropped on it is expected back at its
        // start (4, -3) after 0.6 seconds.
        At(f, 4, -3);

        Fruit(-3, null);
        Fruit(-3, null);
        // With actionNext null, both fruits land in slot 1 and tick 0 and the counter stays at 0.
        Assert.Equal(0, HoaQuaTrongGio.dem);
        Assert.True(Slot(1) && ticks[0].activeSelf);
        Assert.False(Slot(2) || ticks[1].activeSelf || next.activeSelf);
    }

    [Fact]
    public void TheBagSlidesInShowsFruitThenLabelAndDropsIntoTheBasket()
    {
        var bag = Item<TuiHoaQua>(-6, -3);
        Animator machine = Play.Obj("May").AddComponent<Animator>();
        machine.enabled = false;
        bag.mayDanTem = machine.gameObject; bag.effect = fx; bag.actionNext = next;
        bag.quaHienThi = Play.Hidden("Qua"); bag.temHienThi = Play.Hidden("Tem"); bag.tuiTrongGio = Play.Hidden("Tui");
        EngineHost.Step();
        Assert.True(machine.enabled);
        EngineHost.Run(2.1f);
        At(bag, -2.96f, -0.47f);
        Assert.True(bag.quaHienThi.activeSelf && !machine.enabled && !bag.temHienThi.activeSelf);
        EngineHost.Run(0.5f);
        Assert.True(bag.temHienThi.activeSelf);

        // Once labelled, the bag is thrown into the basket. Its collider goes off at once, and its
        // copy in the basket appears only after the 1.1 second flight.
        Drop(bag, 0, 2);
        Assert.False(bag.GetComponent<CircleCollider2D>().enabled || bag.tuiTrongGio.activeSelf);
        EngineHost.Run(1.1f);
        At(bag, -1.16f, -0.43f);
        Assert.Equal(Vector3.zero, bag.transform.localScale);
        Assert.True(bag.tuiTrongGio.activeSelf && next.activeSelf && Effects() == 1);
    }

    [Fact]
    public void FoodOnTheMouthShrinksAwaySparklesAndOpensTheNextStep()
    {
        Play.Obj("Mom", 2, -2, null, 0.5f, "Mom");
        var food = Item<Banh_5>(-2, -2);
        food.effect = fx; food.actionNext = next; food.audioClip = Play.Clip("Am");
        Drop(food, 1.5f, -2);
        Assert.Same(food.audioClip, AudioManager.audioManager.effectSource.clip);
        EngineHost.Run(2.1f);
        At(food, 2, -2);
        Assert.Equal(Vector3.zero, food.transform.localScale);
        Assert.Equal(1, Effects());
        Assert.False(next.activeSelf);
        EngineHost.Run(0.5f);
        Assert.True(next.activeSelf);
    }

    KhayDungDo Tray()
    {
        // The tray's child 0 is Khay0 and child 1 is Do, the holder that accepted items are
        // parented to. Only the first of three customers starts active, and 4.1 seconds let it
        // reach x 2.
        GameObject t = Play.Obj("Khay", -0.58f, -4.3f, null, 2.5f);
        Play.Obj("Khay0", 0, 0, t);
        Play.Obj("Do", -0.58f, -4.3f, t);
        var tray = t.AddComponent<KhayDungDo>();
        tray.effect = fx; tray.boxFinish = next; tray.listNv = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            var nv = Play.Obj("Nv", 8, 0.77f).AddComponent<MoveNv_3>();
            Play.Hidden("Order", nv.gameObject);
            nv.posX = 2; nv.posY = 0.77f; nv.khayDungDo = t;
            nv.gameObject.SetActive(i == 0);
            tray.listNv[i] = nv.gameObject;
        }
        EngineHost.Run(4.1f);
        return tray;
    }

    static Transform Serve(string tag)
    {
        var item = Item<Dragable2>(4, -2, tag);
        Drop(item, -0.58f, 0.17f);
        // The item's parent tells the outcome: the tray's holder when the item is taken, null when
        // it is refused.
        return item.transform.parent;
    }

    [Fact]
    public void EachCustomerTakesThreeItemsOfItsTagAndTheNinthOpensBoxFinish()
    {
        KhayDungDo tray = Tray();
        Transform held = tray.transform.GetChild(1);
        for (int g = 0; g < 3; g++)
        {
            Transform nv = tray.listNv[g].transform;
            At(nv, 2, 0.77f);
            At(tray, -0.58f, 0.17f);
            Assert.True(nv.GetChild(0).gameObject.activeSelf);
            for (int k = 0; k < 3; k++) Assert.Same(held, Serve("G" + (g + 1)));
            // After 5.1 seconds the three items are gone, the order hint hides and the customer
            // stands at x 6. Only the third customer's turn opens boxFinish, and 4 more seconds
            // bring the next customer in.
            EngineHost.Run(5.1f);
            Assert.Equal(0, held.childCount);
            Assert.False(nv.GetChild(0).gameObject.activeSelf);
            At(nv, 6, 0.77f);
            Assert.Equal(g == 2, next.activeSelf);
            EngineHost.Run(4);
        }
    }

    [Fact]
    public void TheTrayTakesOnlyTheCurrentCustomersTag()
    {
        KhayDungDo tray = Tray();
        Assert.Null(Serve("G2"));
        EngineHost.Run(0.6f);
        Assert.Null(Serve("G3"));
        EngineHost.Run(0.6f);
        Assert.Same(tray.transform.GetChild(1), Serve("G1"));
    }
}
