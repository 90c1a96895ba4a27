/*
 * Tests the four drag scripts on a small item at Home (-2, 0) that has a Hand child, calling the
 * Play and EngineHost helpers statically. Each test presses on the item, drags it and releases,
 * then steps time to check the return flight and the hints, animators and colliders that switch
 * along the way. Clearing check2 during a drag locks a script. After that the item either stays at
 * Home or stays where it was dropped.
 */
using UnityEngine;
using Xunit;
using static Play;
using static UnityEngine.EngineHost;
using static Xunit.Assert;

/// <summary>Drag and return (Dragable, Dragable1, Dragable2, Dragable3).</summary>
public class DragTests
{
    static readonly Vector3 Home = new Vector3(-2, 0);
    readonly GameObject hint;

    public DragTests()
    {
        Reset();
        MainCamera();
        Audio();
        hint = Hidden("Hint");
    }

    static GameObject Item(float x)
    {
        GameObject g = Obj("Item", x, 0, null, 0.5f);
        Obj("Hand", x, 0, g);
        return g;
    }

    static bool Hand(GameObject g) { return g.transform.GetChild(0).gameObject.activeSelf; }

    [Fact]
    public void ItemFollowsThePointerFliesBackAndOnceLockedStaysHome()
    {
        GameObject g = Item(-2);
        Animator pulse = g.AddComponent<Animator>();
        Dragable d = g.AddComponent<Dragable>();
        d.banTayNext = hint;
        Step();
        Press(-2, 0); DragTo(2, 1);
        Equal(new Vector3(2, 1), g.transform.position);
        True(hint.activeSelf && !Hand(g) && !pulse.enabled);
        Release();
        // 24 frames are not yet enough to bring the item home, but two more frames are.
        Run(0.48f);
        False(hint.activeSelf || Hand(g) || g.transform.position == Home);
        Step(2);
        Equal(Home, g.transform.position);
        True(Hand(g) && pulse.enabled && g.GetComponent<CircleCollider2D>().enabled);

        Press(-2, 0); DragTo(0, 2);
        // Clearing check2 mid-drag locks the item: on release the hint stays hidden and the script
        // disables itself, so a later drag leaves the item at Home.
        d.check2 = false;
        DragTo(1, 3); Release();
        False(hint.activeSelf || d.enabled);
        Run(0.5f);
        Drag(-2, 0, 3, 3);
        Equal(Home, g.transform.position);
    }

    [Fact]
    public void Dragable1DragsItsProxyAndOnceLockedHidesIt()
    {
        GameObject g = Item(-2), shadow = Obj("Shadow"), proxy = Obj("Proxy", 5, 5, null, 0.5f);
        proxy.SetActive(false);
        // The proxy's collider is expected to switch on during the drag and off again on release,
        // before the proxy flies home.
        CircleCollider2D proxyCollider = proxy.GetComponent<CircleCollider2D>();
        SpriteRenderer sprite = g.AddComponent<SpriteRenderer>();
        Dragable1 d = g.AddComponent<Dragable1>();
        d.banTayNext = hint; d.gameObjectMove = proxy; d.bongItem = shadow;
        Step();
        Press(-2, 0); DragTo(2, 1);
        True(proxy.activeSelf && proxyCollider.enabled && hint.activeSelf);
        Equal(new Vector3(2, 1), proxy.transform.position);
        Equal(Home, g.transform.position);
        False(sprite.enabled || shadow.activeSelf || Hand(g));
        Release();
        False(proxyCollider.enabled || hint.activeSelf);
        // The proxy is still in flight after 0.48 seconds. One frame later it is at Home and
        // hidden, and the item's sprite, shadow and hand show again.
        Run(0.48f);
        True(proxy.activeSelf);
        Step();
        Equal(Home, proxy.transform.position);
        True(!proxy.activeSelf && sprite.enabled && shadow.activeSelf && Hand(g));

        d.check2 = false;
        Run(1.1f);
        False(d.enabled || Hand(g));
        Drag(-2, 0, 2, 1);
        False(proxy.activeSelf || hint.activeSelf);
        True(sprite.enabled);
    }

    [Fact]
    public void Dragable2TypesReturnAndOnceLockedStayWhereDropped()
    {
        GameObject a = Item(-2), b = Item(2);
        Animator pulse = a.AddComponent<Animator>();
        // a starts at scale 1.2 and is expected back at scale (1, 1) after its return. Its pulse
        // Animator is off while a itself is dragged and on while b is dragged.
        a.transform.localScale = new Vector3(1.2f, 1.2f, 1);
        a.AddComponent<Dragable2>();
        Dragable2 scale = b.AddComponent<Dragable2>();
        scale.type = Dragable2.Type.Scale;
        scale.banTayNext = hint;
        Step();
        foreach (GameObject g in new[] { a, b })
        {
            Vector3 home = g.transform.position;
            Press(home.x, home.y); DragTo(0, 3);
            Equal(new Vector3(0, 3), g.transform.position);
            Equal(g == b, Hand(g));
            Equal(g == b, pulse.enabled);
            Release();
            Run(0.48f);
            False(g.GetComponent<CircleCollider2D>().enabled);
            Step(2);
            Equal(home, g.transform.position);
            True(Hand(g) && g.GetComponent<CircleCollider2D>().enabled);
        }
        Equal(new Vector3(1, 1), a.transform.localScale);

        Press(2, 0); DragTo(0, -2);
        scale.check2 = false;
        DragTo(-1, -3); Release();
        False(hint.activeSelf);
        // Once locked, b ignores a new press and stays at (0, -2), where it was dropped.
        Press(0, -2); DragTo(3, 3);
        False(hint.activeSelf);
        Equal(new Vector3(0, -2), b.transform.position);
    }

    [Fact]
    public void Dragable3SwapsHandsWhileHeldAndMoveStartSnapsHome()
    {
        GameObject g = Item(-2), current = Obj("Current");
        Dragable3 d = g.AddComponent<Dragable3>();
        d.banTayNext = hint; d.currentBanTay = current;
        Step();
        Press(-2, 0); DragTo(2, 1);
        Equal(new Vector3(2, 1), g.transform.position);
        True(hint.activeSelf && Hand(g) && !current.activeSelf);
        Release();
        Run(0.48f);
        False(hint.activeSelf || current.activeSelf);
        Step();
        True(current.activeSelf);
        Equal(Home, g.transform.position);
        Drag(-2, 0, 2, 1); Run(0.2f);
        // The tap lands on the item mid-flight, 0.2 seconds after the release, and the item must
        // still end at Home.
        Tap(g.transform.position.x, g.transform.position.y);
        Run(1);
        Equal(Home, g.transform.position);

        Press(-2, 0); DragTo(3, -1);
        d.check2 = false;
        DragTo(0, -3); Release();
        Run(1);
        Equal(new Vector3(3, -1), g.transform.position);
        // Once locked, the item stays at (3, -1), yet calling MoveStart directly still puts it at
        // Home within that call.
        d.MoveStart();
        Equal(Home, g.transform.position);
    }
}
