/*
 * Exercises the drawing component on a 40 by 40 texture through simulated presses, drags and
 * releases, then reads single pixels back. Each test gets a fresh host and camera from the
 * constructor. Board must run before any stroke: it adds the renderer, sets the stroke fields and
 * steps one frame before returning. Tex builds the textures that get painted over, and Px reads
 * whatever texture the renderer's sprite holds at that moment.
 */
using UnityEngine;
using Xunit;
using static UnityEngine.EngineHost;
using static Play;
using static Xunit.Assert;
using M = DrawnFinal.MODE;

/// <summary>Drawing (R 4: the pointer at 0,0 paints pixel 18,18).</summary>
public class DrawingTests
{
    /// <summary>
    /// Blank is what the tests expect where nothing is drawn after Reset or clearEraseTex. Its
    /// alpha is 0.002, so it is not equal to Color.clear.
    /// </summary>
    static readonly Color Red = new Color(1, 0, 0), Blue = new Color(0, 0, 1), Blank = new Color(1, 1, 1, 0.002f);

    public DrawingTests() { Reset(); MainCamera(); }

    /// <summary>
    /// Rows below from and rows at or above to get low, and the rows between get high. With the
    /// defaults 20 and 40, the lower half is low and the upper half is high. Index i maps to x = i
    /// % 40 and y = i / 40, so i = 845 is pixel 5,21, which is in a high row.
    /// </summary>
    static Texture2D Tex(Color low, Color high, int from = 20, int to = 40)
    {
        var t = new Texture2D(40, 40);
        for (int i = 0; i < 1600; i++) t.SetPixel(i % 40, i / 40, i / 40 < from || i / 40 >= to ? low : high);
        return t;
    }

    /// <summary>
    /// Without a cover, changeAllText gets an all-red texture and coverTex stays null. With a
    /// cover, changeAllText is skipped.
    /// </summary>
    static DrawnFinal Board(Texture2D cover = null)
    {
        DrawnFinal d = Obj("Board").AddComponent<DrawnFinal>();
        d.gameObject.AddComponent<SpriteRenderer>();
        if (cover == null) d.changeAllText(Tex(Red, Red));
        d.coverTex = cover; d.R = 4; d.myColor = Blue;
        Step();
        return d;
    }

    static Color Px(DrawnFinal d, int x, int y) { return d.GetComponent<SpriteRenderer>().sprite.texture.GetPixel(x, y); }

    /// <summary>
    /// The stroke runs along y 0: press at from, drag to to in one step, then release. The mode is
    /// set before the press, so the whole stroke uses it.
    /// </summary>
    static void Stroke(DrawnFinal d, M mode, float from = -0.1f, float to = 0.1f)
    {
        d.mode = mode; Press(from, 0); DragTo(to, 0, 1); Release();
    }

    static int Fx() { return GameObject.FindGameObjectsWithTag("Fx").Length; }

    [Fact]
    public void TextRevealsTheCoverTillCompleteAndCloseBarShowsIt()
    {
        // The cover is clear everywhere except rows 16 to 21, which are red.
        Texture2D cover = Tex(Color.clear, Red, 16, 22);
        DrawnFinal d = Board(cover);
        d.winEffect = Prefab("Win"); d.winEffect.tag = "Fx";
        d.myPen = Obj("Pen", 3, 3);
        // A stroke left of centre reveals the red cover at pixel 4,18 but spawns no effect, so a
        // partial reveal is not yet complete.
        Stroke(d, M.TEXT, -0.2f, -0.1f);
        Equal(Red, Px(d, 4, 18));
        Equal(0, Fx());
        // The centred stroke finishes the reveal: exactly one effect appears and the pen object is
        // hidden.
        Stroke(d, M.TEXT);
        Equal(Red, Px(d, 36, 18));
        Equal(1, Fx());
        False(d.myPen.activeSelf);
        // After setCoverText, a tap is expected to spawn a second effect.
        d.setCoverText(cover); Tap(0, 0);
        Equal(2, Fx());

        GameObject display = Obj("Display", 2, 2), bar = Obj("Bar");
        CloseBar close = Obj("Close", 3, 3, bar, 0.5f).AddComponent<CloseBar>();
        close.bangVe = d.gameObject; close.barHienThi = display; close.bar = bar; close.actionNext = Hidden("Next");
        // Tapping the close button at 3,3 moves the board to 2,1, doubles its x scale, hides the
        // bar and shows actionNext.
        Tap(3, 3);
        Equal(new Vector3(2, 1), d.transform.position);
        Equal(2, d.transform.localScale.x);
        False(bar.activeSelf);
        True(close.actionNext.activeSelf);
    }

    [Fact]
    public void EachModePaintsAsWritten()
    {
        DrawnFinal d = Board();
        Stroke(d, M.CO);
        Equal(Blue, Px(d, 18, 18));
        // DEL leaves black with alpha 0.02 at the pixel CO had just painted blue.
        Stroke(d, M.DEL);
        Equal(new Color(0, 0, 0, 0.02f), Px(d, 18, 18));

        // With red below row 20 and clear above, the stroke paints blue at row 15 and yellow at
        // row 14, and leaves row 21 clear.
        d.changeAllText(Tex(Red, Color.clear));
        Stroke(d, M.YELLOWBOUND);
        Equal(Blue, Px(d, 18, 15));
        Equal(Color.yellow, Px(d, 18, 14));
        Equal(Color.clear, Px(d, 18, 21));

        d.changeAllText(Tex(Red, new Color(0, 0, 1, 0.5f)));
        Stroke(d, M.INVISIONBOUND);
        // The expected colours have channels above 1, and alpha differs between rows 16 and 15.
        Equal(new Color(0.1f, 0.1f, 1.1f, 0.8f), Px(d, 18, 16));
        Equal(new Color(0.2f, 0.2f, 1.2f, 0.5f), Px(d, 18, 15));
        Equal(Blue, Px(d, 18, 21));

        // The muc texture is black from row 1 up, yet only the pixel under the pointer turns
        // black; 18,10 stays red.
        d.muc = Tex(Color.clear, Color.black, 1);
        d.mode = M.ADDTEXT;
        Press(0, 0);
        Equal(Color.black, Px(d, 18, 18));
        Equal(Red, Px(d, 18, 10));
        DragTo(0.3f, 0, 1);
        d.mode = M.SEVEL;
        // One 0.06 s frame in SEVEL mode is expected to change myColor away from blue while
        // keeping alpha 1.
        Run(0.06f);
        NotEqual(Blue, d.myColor);
        Equal(1, d.myColor.a);
    }

    [Fact]
    public void APenDrawsAndThePublicCallsSetTheStroke()
    {
        DrawnFinal d = Board();
        d.mode = M.CO;
        // Once pen is set, the pen transform drives the drawing. Moving it 0.1 to the right paints
        // 23,18, five pixels from the 18,18 painted at the origin.
        d.pen = Obj("Pen").transform; Step();
        d.pen.position = new Vector3(0.1f, 0); Step();
        Equal(Blue, Px(d, 23, 18));
        // After Reset, the next pen position leaves 28,23 blank.
        d.Reset();
        d.pen.position = new Vector3(0.1f, 0.1f); Step();
        Equal(Blank, Px(d, 28, 23));
        d.setFrom(new Vector3(8, 28)); Step();
        Equal(Blue, Px(d, 18, 28));
        // Each call is followed by a frame step, so the pixel checks see the stroke that call set
        // up.
        Pointer(-0.1f, -0.1f, false); d.setCanClear(true); Step();
        Equal(Blue, Px(d, 13, 13));
        Pointer(0.1f, -0.1f, false); d.setCanFill(true); d.setAdjust(new Vector3(0, 0.1f)); Step();
        Equal(Blue, Px(d, 28, 11));
        Equal(Blue, Px(d, 28, 36));
        // clearEraseTex returns 28,36 to Blank, undoing the fill checked just before.
        d.clearEraseTex();
        Equal(Blank, Px(d, 28, 36));
    }
}
