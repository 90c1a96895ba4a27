/*
 * Drives motion and display components through simulated frames and checks where objects sit, how
 * they scale, which sorting layer or order they get and which parts switch on. The constructor
 * resets the engine host and adds a camera and an AudioManager. Each test then builds its own
 * scene with the Play helpers, advances time with Run or Step, and asserts at chosen moments, so
 * the timings in the asserts are the behaviour under test.
 */
using UnityEngine;
using Xunit;
using static UnityEngine.EngineHost;
using static Play;
using static Xunit.Assert;

/// <summary>Motion helpers.</summary>
public class MotionTests
{
    public MotionTests() { Reset(); MainCamera(); Audio(); }

    /// <summary>
    /// Builds a ManagerMoveItem over three items at y 1, 2 and 3 with the hand and canvas hidden; x
    /// becomes moveType, true for the X run checked below and false for the Y run.
    /// </summary>
    static ManagerMoveItem Mover(bool x)
    {
        var m = Obj("Mover").AddComponent<ManagerMoveItem>();
        m.listItemMoveLeft = new[] { Obj("A", 0, 1), Obj("B", 0, 2), Obj("C", 0, 3) };
        m.banTayNext = Hidden("Hand"); m.canvas = Hidden("Canvas");
        m.moveType = x; m.startX = -3; m.endX = 3; m.posY = 2;
        return m;
    }

    static Vector3 At(ManagerMoveItem m, int i) { return m.listItemMoveLeft[i].transform.position; }

    [Fact]
    public void ItemsSlideAlongXOrYInTurnThenTheHandShows()
    {
        // Both movers run in one scene on the same clock, so each Run advances both of them.
        ManagerMoveItem x = Mover(true), y = Mover(false);
        Run(1);
        // After one second the X mover has put item A at startX (-3) and kept its y, while the Y
        // mover has left A at x 0.
        Equal(new Vector3(-3, 1), At(x, 0));
        Equal(new Vector3(0, 1), At(y, 0));
        Run(0.48f);
        Equal(new Vector3(3, 2), At(x, 1));
        // At 1.48 s item B has reached endX 3 but C has not. By 1.78 s C has, and only then is the
        // hand shown, with the canvas still hidden.
        NotEqual(new Vector3(3, 3), At(x, 2));
        Run(0.3f);
        Equal(new Vector3(3, 3), At(x, 2));
        True(x.banTayNext.activeSelf);
        False(x.canvas.activeSelf);
        Equal(new Vector3(0, 3), At(y, 0));
        False(y.banTayNext.activeSelf || y.canvas.activeSelf);
        // The Y mover finishes later: its hand and canvas are still hidden at 1.78 s and are both
        // shown by 2.24 s.
        Run(0.46f);
        True(y.banTayNext.activeSelf && y.canvas.activeSelf);
    }

    [Fact]
    public void ItemsPulseForeverAndPopUpGrowsWhileTurning()
    {
        GameObject a = Obj("A"), b = Obj("B"), pop = Obj("Pop");
        // a and b start at scale 1 and take turns: a is at 0.8 after 0.52 s, b after another 2.5
        // s, and a again after another 2.5 s.
        Obj("Pulse").AddComponent<ItemScale>().listItemScale = new[] { a, b };
        pop.transform.localScale = Vector3.zero;
        pop.AddComponent<PopUpScale>();
        Run(0.3f);
        // The pop-up turns while it grows from zero, and by 0.52 s it is upright at scale 1.
        NotEqual(0, pop.transform.eulerAngles.z);
        Run(0.22f);
        Vector3 small = new Vector3(0.8f, 0.8f);
        Equal(small, a.transform.localScale);
        Equal(new Vector3(1, 1), pop.transform.localScale);
        Equal(0, pop.transform.eulerAngles.z, 3);
        Run(2.5f);
        Equal(small, b.transform.localScale);
        Run(2.5f);
        Equal(small, a.transform.localScale);
    }

    [Fact]
    public void AnEffectTakesItsOrderAndPlaysAnySound()
    {
        GameObject fx = Prefab("Effect");
        fx.AddComponent<SpriteRenderer>();
        EffectOrder order = fx.AddComponent<EffectOrder>();
        order.sortingOrder = 7;
        order.listHanhDong = new[] { Clip("a"), Clip("b") };
        string heard = "";
        // The test expects both clip names among the twenty copies. Each copy needs one Step
        // before its sorting order and the effect clip are read.
        for (int i = 0; i < 20; i++)
        {
            Renderer copy = ((GameObject)Object.Instantiate(fx, Vector3.zero, Quaternion.identity)).GetComponent<Renderer>();
            Step();
            Equal(7, copy.sortingOrder);
            heard += AudioManager.audioManager.effectSource.clip.name;
        }
        True(heard.Contains("a") && heard.Contains("b"));
    }

    [Fact]
    public void EyesFollowThePointerAndAHeldItemDrawsAbove()
    {
        GameObject eye = Obj("Eye", 3, 1, Obj("Face", 2, 0));
        eye.AddComponent<MoveMat>();
        // With the pointer straight above, the eye moves 0.02 up from (3, 1). With the pointer
        // back on its start point, it returns to (3, 1).
        Pointer(3, 4, false); Step();
        Equal(new Vector3(3, 1.02f), eye.transform.position);
        Pointer(3, 1, false); Step();
        Equal(new Vector3(3, 1), eye.transform.position);

        SpriteRenderer food = Obj("Food", 3, -3, null, 0.5f).AddComponent<SpriteRenderer>();
        food.gameObject.AddComponent<DoAn>();
        // The pressed food draws on "Item1" and keeps that layer for at least 0.46 s after
        // release, going back to "Item" by 0.5 s.
        Press(3, -3);
        Equal("Item1", food.sortingLayerName);
        Release();
        Run(0.46f);
        Equal("Item1", food.sortingLayerName);
        Run(0.04f);
        Equal("Item", food.sortingLayerName);
    }

    [Fact]
    public void TheFirstChildDrivesAnimatorAndCollider()
    {
        GameObject move = Obj("Move"), circle = Obj("Circle", 0, 0, null, 1);
        // Each First child starts hidden. The Animator and the collider stay off until that child
        // is shown, then turn on after one Step.
        GameObject[] first = { Hidden("First", move), Hidden("First", circle) };
        Animator anim = Obj("Second", 0, 0, move).AddComponent<Animator>();
        move.AddComponent<CheckItemMove>();
        circle.AddComponent<CheckCicle>();
        Step();
        False(anim.enabled || circle.GetComponent<Collider2D>().enabled);
        foreach (GameObject g in first) g.SetActive(true);
        Step();
        True(anim.enabled && circle.GetComponent<Collider2D>().enabled);
    }
}
