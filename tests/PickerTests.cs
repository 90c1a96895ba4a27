/*
 * Checks the click handlers that show one entry of a list and hide the rest, the effects they
 * spawn, and the timed panel and flying-copy animations. List makes rows with every even index
 * active, so a result such as "010" differs from the starting "101" and proves that the handler
 * ran. Shown turns activity into such a digit string, and Fx counts spawned effects by their "Fx"
 * tag.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static UnityEngine.EngineHost;
using static Play;
using static Xunit.Assert;

/// <summary>Pickers.</summary>
public class PickerTests
{
    public PickerTests() { Reset(); MainCamera(); Audio(); Step(); }

    static GameObject[] List(int n, float y = 0)
    {
        // Objects sit at (i, y) and alternate active, inactive, active; for n = 3 the start is
        // "101".
        return Enumerable.Range(0, n).Select(i => { GameObject g = Obj("E", i, y); g.SetActive(i % 2 == 0); return g; }).ToArray();
    }

    static string Shown(params GameObject[] list) { return string.Concat(list.Select(g => g.activeSelf ? 1 : 0)); }

    static GameObject Effect() { GameObject fx = Prefab("Effect"); fx.tag = "Fx"; return fx; }

    static int Fx() { return GameObject.FindGameObjectsWithTag("Fx").Length; }

    [Fact]
    public void PickersShowTheChoiceAndAnOutOfRangeIdHidesAll()
    {
        var item = Obj("Item").AddComponent<ManagerClickItem>();
        item.effect = Effect(); item.listNo = List(3, 1);
        // The three lists share one array, so each call overwrites the last: DayBuoc(1),
        // NapTren(0) and then NapDuoi(1) leave "01".
        item.listDayBuoc = item.listNapTren = item.listNapDuoi = List(2);
        item.OnClickNo(1);
        Equal("010", Shown(item.listNo));
        item.OnClickDayBuoc(1);
        item.OnClickNapTren(0);
        item.OnClickNapDuoi(1);
        Equal("01", Shown(item.listNapDuoi));
        // An index past the end hides every entry. The five clicks leave four effects, and all of
        // them are gone by 5.02 s.
        item.OnClickNo(3);
        Equal("000", Shown(item.listNo));
        Equal(4, Fx());
        Run(5.02f);
        Equal(0, Fx());

        var ui = Obj("UI").AddComponent<ManagerClickUI>();
        ui.bar = Hidden("Bar"); ui.barItem = Obj("BarItem");
        ui.listUI = List(3); ui.listIconNv = List(3); ui.listItemInBar = List(3);
        // Me, Bo and Con share one array. ChangeItemBo(0) therefore shows up as "10" in
        // listItemMe, and ChangeItemCon(5), which is out of range, clears it to "00".
        ui.listItemMe = ui.listItemBo = ui.listItemCon = List(2);
        ui.ChangItem(1);
        False(ui.barItem.activeSelf);
        Equal("010010010", Shown(ui.listUI) + Shown(ui.listIconNv) + Shown(ui.listItemInBar));
        ui.ChangeItemMe(1);
        True(ui.bar.activeSelf);
        ui.ChangeItemBo(0);
        Equal("10", Shown(ui.listItemMe));
        ui.ChangeItemCon(5);
        Equal("00", Shown(ui.listItemMe));
    }

    [Fact]
    public void LevelFourCloseBarSwapsThePanels()
    {
        var m = Obj("UI4").AddComponent<ManagerUIClick_4>();
        m.listUI = List(3);
        m.OnClickUI(1);
        Equal("010", Shown(m.listUI));
        m.bar = Obj("Bar"); m.bar1 = Obj("Bar1"); m.panel1 = Obj("P1"); m.panel2 = Hidden("P2");
        m.CloseBar();
        // The bar slides to (6, 0.17) by 0.5 s and has shrunk to zero by 1.4 s; the panels swap
        // only in the next 0.1 s.
        Run(0.5f);
        Equal(new Vector3(6, 0.17f), m.bar1.transform.position);
        Run(0.9f);
        Equal(Vector3.zero, m.bar.transform.localScale);
        Equal("10", Shown(m.panel1, m.panel2));
        Run(0.1f);
        Equal("01", Shown(m.panel1, m.panel2));
    }

    [Fact]
    public void DressUpCopyFliesOntoTheItemAndSwitchesTheOutfit()
    {
        var m = Obj("Dress").AddComponent<ManagerItemClick>();
        m.effect = Effect();
        m.barItem = Obj("BarItem"); m.aoQuan = Hidden("AoQuan"); m.vay = Obj("Vay");
        m.listAo = List(2, 1); m.listVay = List(2, 2);
        m.listAo_Prefab = m.listVay_Prefab = new[] { Prefab("Copy"), Prefab("Copy") };
        // Only the second prefab carries the "Copy" tag, so the copy made by OnClickAo(1) is the
        // one found by tag.
        m.listAo_Prefab[1].tag = "Copy";
        Pointer(-4, -2, false);
        m.OnClickAo(1);
        GameObject copy = GameObject.FindGameObjectsWithTag("Copy")[0];
        False(m.barItem.activeSelf);
        Run(0.5f);
        // The pointer was set to (-4, -2) before the click. Half a second in, the copy's x lies
        // between -2 and -1, between the pointer and the item at x 1, and by 1.02 s the copy is
        // destroyed.
        InRange(copy.transform.position.x, -2, -1);
        Run(0.52f);
        True(copy == null);
        Equal("01", Shown(m.listAo));
        Equal("10", Shown(m.aoQuan, m.vay));
        Equal(1, Fx());

        m.OnClickVay(0);
        Run(1.02f);
        Equal("01", Shown(m.aoQuan, m.vay));
        // With the component disabled, OnClickAo(0) changes nothing and listAo stays "01".
        m.enabled = false;
        m.OnClickAo(0);
        Run(1.02f);
        Equal("01", Shown(m.listAo));
    }
}
