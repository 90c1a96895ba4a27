/*
 * Tests that tapping the prize wheel spins it, that it slows to a stop, and that it then gives the
 * prize of the segment nearest the pointer. The constructor builds the scene, wires the segments,
 * hint and finish objects into both components, and steps once. The tests then drive frames and
 * count prizes by tag.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The prize wheel.</summary>
public class WheelTests
{
    readonly GameObject wheel, hint, finish, pointer;
    readonly GameObject[] segments = new GameObject[8];

    public WheelTests()
    {
        EngineHost.Reset();
        Play.MainCamera();
        Play.Audio();
        wheel = Play.Obj("Wheel", 0, 0, null, 0.5f);
        for (int i = 0; i < 8; i++)
        {
            // Segment i sits at 90 + 45·i degrees, on a circle of radius 2. Q1 starts at (0, 2),
            // which is where the pointer is placed.
            double a = (90 + 45 * i) * Math.PI / 180;
            segments[i] = Play.Obj("Q" + (i + 1), 2 * (float)Math.Cos(a), 2 * (float)Math.Sin(a), wheel, 0.7f);
            segments[i].GetComponent<CircleCollider2D>().enabled = false;
        }
        hint = Play.Obj("Hand");
        finish = Play.Hidden("FinishJob");
        StartVongQua start = wheel.AddComponent<StartVongQua>();
        (start.vongQuay, start.listCheckItem, start.banTayChiVongQuay) = (wheel, segments, hint);
        pointer = Play.Obj("Pointer", 0, 2, null, 0.1f);
        CheckVongQuay check = pointer.AddComponent<CheckVongQuay>();
        (check.listCheckItem, check.banTayChiVongQuay, check.finishJob) = (segments, hint, finish);
        check.anhSang = Play.Hidden("Light");
        // Each prize prefab gets its own tag P1..P8, so prizes can be counted for each segment.
        check.listDoPrefabs = Enumerable.Range(1, 8).Select(n => { GameObject p = EngineHost.Prefab("Prize"); p.tag = "P" + n; return p; }).ToArray();
        EngineHost.Step();
    }

    static GameObject[] Prizes(int n) => GameObject.FindGameObjectsWithTag("P" + n);
    static int AllPrizes() => Enumerable.Range(1, 8).Sum(n => Prizes(n).Length);

    float TurnPerFrame()
    {
        float z = wheel.transform.eulerAngles.z;
        EngineHost.Step();
        // This is the clockwise turn over one frame, wrapped into [0, 360). For example, going
        // from z 10 to z 350 gives (10 − 350 + 360) % 360 = 20.
        return (z - wheel.transform.eulerAngles.z + 360) % 360;
    }

    [Fact]
    public void ATapSpinsTheWheelUntilItStopsAndThePointersSegmentGivesItsPrize()
    {
        Play.Tap(0, 0);
        Assert.False(hint.activeSelf);
        EngineHost.Run(1);
        float early = TurnPerFrame();
        EngineHost.Run(5);
        float late = TurnPerFrame();
        Assert.True(early > late && late > 0);
        Assert.Equal(0, AllPrizes());
        EngineHost.Run(12);
        Assert.Equal(0, TurnPerFrame());

        GameObject at = segments.OrderBy(s => Vector3.Distance(s.transform.position, pointer.transform.position)).First();
        // A name such as "Q3" gives index 3, so the check looks for the single object tagged P3.
        Assert.Equal(-0.862f, Prizes(int.Parse(at.name.Substring(1))).Single().transform.position.y, 3);
        Assert.Equal(1, AllPrizes());
    }

    [Fact]
    public void TheHintComesBackAfterPrizesOneToFourAndTheFifthFinishesTheJob()
    {
        for (int spin = 1; spin <= 5; spin++)
        {
            Play.Tap(0, 0);
            EngineHost.Run(18);
            Assert.Equal(spin, AllPrizes());
            // The hint comes back after each of spins 1–4, and only the fifth spin shows the
            // finish object.
            Assert.Equal(spin < 5, hint.activeSelf);
            Assert.Equal(spin == 5, finish.activeSelf);
        }
    }
}
