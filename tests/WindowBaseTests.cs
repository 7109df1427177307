/*
 * Tests a 184-byte window object, with its HWND at +16, against Module1's Win32-style calls, which
 * record each window's messages. The tests cover subclassing and cleanup on destroy, geometry
 * setters, invalidation and WM_COMMAND notifications to the parent. They also cover a state stack,
 * style edits, submenu lookup, and three global guards: an owned popup, a nested busy cursor and a
 * nested redraw counter. Tests that set Module1 globals put them back in finally, so later tests
 * start from zero.
 */
using System.Drawing;
using Xunit;

public unsafe class WindowBaseTests {
    static I1131* Window(HWND__* parent, string text = "") {
        byte* a = Native.Alloc(184);
        // Control id 7 lets I4355 find this window as a child of its dialog.
        Native.Put(a, 16, (int)Module1.CreateWindowForCaller(parent, 7, "#32770", text));
        return (I1131*)a;
    }

    static HWND__* H(I1131* a) => (HWND__*)Native.Int(a, 16);

    [Fact]
    public void SubclassedWindowReleasesFontAndChildOnDestroy() {
        I1131* a = Window(null, "abc");
        HWND__* child = Module1.CreateWindowForCaller(null, 0, "STATIC", "");
        int font = Module1.NewHandle(new Font(FontFamily.GenericSansSerif, 9));
        // WM_SETFONT gives the window a font handle that destroy must release.
        Module1.SendMessageW(H(a), 0x30, (uint)font, 0);
        Native.Put(a, 104, (int)child);
        // GWL_USERDATA (-21) points the window back at its object.
        Module1.SetWindowLongW(H(a), -21, (int)a);
        Module1.SubclassWindow(a);
        Module1.LoadCursors(a);
        // Subclassing saves the old procedure id at +20 and installs ibt as the window procedure
        // (-4).
        Assert.Equal((Module1.DefWindowProcId, Module1.ibt), (Native.Int(a, 20), Module1.GetWindowLongW(H(a), -4)));
        // LoadCursors stores IDC_ARROW at +168 and the 32648 cursor at +172.
        Assert.Equal((Module1.LoadCursorW(0, 32512), Module1.LoadCursorW(0, 32648)), (Native.Int(a, 168), Native.Int(a, 172)));
        // WM_GETTEXTLENGTH passed to the saved procedure returns 3 for "abc".
        Assert.Equal(3, Module1.CallDefaultWindowProc(a, 0x0E, 0, 0));
        Module1.DestroyWindow(H(a));
        // Destroy also destroys the child held at +104, zeroes that field and frees the font.
        Assert.Equal((0, 0), (Module1.IsWindow(child), Native.Int(a, 104)));
        Assert.Null(Module1.HandleTarget<Font>(font));
    }

    [Fact]
    public void WithoutWindowNothingIsSubclassed() {
        I1131* a = (I1131*)Native.Alloc(184);
        Module1.SubclassWindow(a);
        // With no HWND at +16, the old-procedure field stays 0, and Invalidate and Update return
        // 0.
        Assert.Equal(0, Native.Int(a, 20));
        Assert.Equal((0, 0), (Module1.Invalidate(a, 1), Module1.Update(a)));
    }

    [Fact]
    public void SizingMovesAndResizesTheWindow() {
        int[] Rect(I1131* a) {
            int* r = (int*)Native.Alloc(16);
            Module1.GetWindowRect(H(a), (tagRECT*)r);
            return new[] { r[0], r[1], r[2], r[3] };
        }
        I1131* a = Window(null);
        int* r = (int*)Native.Alloc(16);
        (r[0], r[1], r[2], r[3]) = (10, 20, 110, 70);
        Module1.SetRect(a, (tagRECT*)r);
        Assert.Equal(new[] { 10, 20, 110, 70 }, Rect(a));
        Module1.MoveTo(a, 5, 6);
        // MoveTo keeps the 100×50 size.
        Assert.Equal(new[] { 5, 6, 105, 56 }, Rect(a));
        (r[0], r[1]) = (30, 40);
        Module1.Resize(a, (tagSIZE*)r);
        // Resize reads width and height from the first two ints.
        Assert.Equal(new[] { 5, 6, 35, 46 }, Rect(a));
        Module1.SetSize(a, 100, 50, 1.5);
        // SetSize scales by 1.5, so 100×50 becomes 150×75, and the width 150 is kept as a double
        // at +40.
        Assert.Equal(150.0, *(double*)((byte*)a + 40));
        Assert.Equal(new[] { 5, 6, 155, 81 }, Rect(a));
        Module1.SetBounds(a, 10, 10, 20, 20, 2);
        // SetBounds scales position and size by 2, so (10, 10, 20, 20) gives left 20, top 20,
        // right 60 and bottom 60.
        Assert.Equal(new[] { 20, 20, 60, 60 }, Rect(a));
    }

    [Fact]
    public void InvalidateRepaintsOnceOnRequest() {
        I1131* a = Window(null);
        Assert.Equal(1, Module1.Invalidate(a, 1));
        Module1.Update(a);
        Assert.Single(Module1.ReceivedMessages(H(a)), m => m.Message == 0x0F);
        Module1.Invalidate(a, 0);
        // Invalidating with 0 queues no second WM_PAINT.
        Assert.Single(Module1.ReceivedMessages(H(a)), m => m.Message == 0x0F);
    }

    [Fact]
    public void CommandsReachTheParentWithIdCodeAndControl() {
        I1131* dialog = Window(null), a = Window(H(dialog)), top = Window(null);
        Module1.NotifyParentCommand(a, 1001, 0x300, 9);
        Module1.NotifyParentCommand(top, 1001, 0x300, 9);
        Module1.I4355(H(dialog), 7, 1);
        // WM_COMMAND (273) packs the code above the id: 0x300 << 16 | 1001 = 0x030003E9, with
        // control 9. I4355 sends id 7, code 1 and the child's HWND.
        Assert.Equal(new[] { (273u, 0x030003E9u, 9), (273u, 0x10007u, (int)H(a)) }, Module1.ReceivedMessages(H(dialog)));
        // A window without a parent sends nothing.
        Assert.Empty(Module1.ReceivedMessages(H(top)));
    }

    [Fact]
    public void PopStateDropsOneEntryUntilEmpty() {
        byte* a = Native.Alloc(184), stack = Native.Alloc(8);
        Native.Put(a, 80, (int)stack);
        Native.Put(a, 84, (int)stack + 8);
        Module1.PopState((I1131*)a);
        // Each pop moves the end word at +84 back by 4.
        Assert.Equal((int)stack + 4, Native.Int(a, 84));
        Module1.PopState((I1131*)a);
        Module1.PopState((I1131*)a);
        // The third pop finds the stack empty and leaves the end at begin.
        Assert.Equal((int)stack, Native.Int(a, 84));
    }

    [Fact]
    public void StyleChangesReportWhetherAnythingChanged() {
        HWND__* h = H(Window(null));
        // Removing 0x00C00000 from GWL_STYLE returns 1, and repeating it changes nothing and
        // returns 0.
        Assert.Equal(1, Module1.I4354(h, 0x00C00000, 0, 0));
        Assert.Equal(0x100F0000, Module1.GetWindowLongW(h, -16));
        Assert.Equal(0, Module1.I4354(h, 0x00C00000, 0, 0));
        Assert.Equal(1, Module1.I4116(h, 0, 0x10, 0x20));
        Assert.Equal(0x10, Module1.GetWindowLongW(h, -20));
        // Neither style change sends the window a message.
        Assert.Empty(Module1.ReceivedMessages(h));
        Assert.Equal((0, 0), (Module1.I4354(null, 0, 1, 0), Module1.I4116(null, 0, 1, 0)));
    }

    [Fact]
    public void MenuPositionIsTheSubmenuHoldingTheCommand() {
        HMENU__* first = Module1.CreateMenuForCaller((200, 0)), second = Module1.CreateMenuForCaller((300, 0), (301, 0));
        HMENU__* menu = Module1.CreateMenuForCaller((100, 0), (0, (int)first), (0, (int)second));
        // 301 is in the submenu at position 2 and 200 in the one at position 1, while 100 is a
        // top-level command, so it gives -1.
        Assert.Equal((2, 1, -1), (Module1.GetParentPopupMenuItemPos(menu, 301), Module1.GetParentPopupMenuItemPos(menu, 200), Module1.GetParentPopupMenuItemPos(menu, 100)));
    }

    [Fact]
    public void OwnedPopupDisablesItsOwnerUntilDestroyed() {
        HWND__* owner = H(Window(null)), popup = H(Window(null));
        byte* guard = Native.Alloc(8);
        Module1.jgl = popup;
        Module1.jgg = Module1.jgh = 3;
        try {
            Module1.rnx((I3738*)guard, owner);
            // rnx makes owner the popup's parent and disables it, and EnableWindow returning 1
            // confirms it was disabled.
            Assert.True(Module1.GetParent(popup) == owner && Module1.EnableWindow(owner, 1) == 1);
            // The guard keeps 1 in byte +1 and the owner at +4.
            Assert.Equal((1, (int)owner), (guard[1], Native.Int(guard, 4)));
            Module1.rnt();
            // rnt destroys the popup, clears jgl and zeroes both counters.
            Assert.True(Module1.jgl == null && Module1.IsWindow(popup) == 0);
            Assert.Equal((0, 0), (Module1.jgg, Module1.jgh));
        } finally {
            Module1.jgl = null;
        }
    }

    [Fact]
    public void OnlyTheOutermostBusyCursorSetsAndRestores() {
        byte* outer = Native.Alloc(8), inner = Native.Alloc(8), view = Native.Alloc(320);
        int wait = Module1.LoadCursorW(0, 32514), arrow = Module1.LoadCursorW(0, 32512);
        Native.Put(view, 204, 0x1234);
        Module1.SetCursor(arrow);
        Module1.mainView = (int)view;
        try {
            Module1.rnn((I3496*)outer);
            Module1.rnn((I3496*)inner);
            // The outer guard saves the arrow cursor and sets byte +4 to 1, while the inner guard
            // leaves it 0.
            Assert.Equal((arrow, 1, 0), (Native.Int(outer, 0), (int)outer[4], (int)inner[4]));
            // bbi is set, and jgi takes the handle stored at +204 of the main view.
            Assert.True(Module1.bbi && Module1.jgi == (HWND__*)0x1234);
            // SetCursor returning wait shows that the wait cursor was current.
            Assert.Equal(wait, Module1.SetCursor(wait));
            Module1.rno((I3496*)inner);
            // Releasing the inner guard changes nothing.
            Assert.True(Module1.bbi);
            Module1.rno((I3496*)outer);
            Assert.False(Module1.bbi);
            // Only the outer release restores the arrow.
            Assert.Equal(arrow, Module1.SetCursor(wait));
        } finally {
            Module1.mainView = 0;
            Module1.bbi = false;
            Module1.jgi = null;
        }
    }

    [Fact]
    public void RedrawResumesAtTheOutermostLevel() {
        HWND__* first = H(Window(null)), second = H(Window(null));
        byte* targets = Native.Alloc(8), self = Native.Alloc(4);
        Native.Put(targets, 0, (int)first);
        Native.Put(targets, 4, (int)second);
        Native.Put(self, 0, (int)targets);
        Module1.iyn = 2;
        try {
            // The counter drops from 2 to 1 and nothing is sent.
            Module1.rle((I3993*)self);
            Assert.Empty(Module1.ReceivedMessages(first));
            Module1.rle((I3993*)self);
            // At 0, each target gets WM_SETREDRAW (11) with wParam 1.
            Assert.Equal((0u, (11u, 1u, 0), (11u, 1u, 0)), (Module1.iyn, Module1.ReceivedMessages(first)[0], Module1.ReceivedMessages(second)[0]));
            Module1.rle((I3993*)Native.Alloc(4));
            // A counter already at 0 stays at 0.
            Assert.Equal(0u, Module1.iyn);
        } finally {
            Module1.iyn = 0;
        }
    }
}
