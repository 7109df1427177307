/*
 * Tests page order, caret, zoom, flag and named-item queries in Module1 on raw blocks laid out by
 * offset. Pages are 100-byte items whose int at 64 points back at that same offset. rwn links each
 * page into a story head at the given index, and the head becomes the static storyList. Most
 * queries reach the document through the statics currentDocument or mainView, so tests reset them
 * in finally.
 */
using Xunit;

public unsafe class DocumentStateTests {
    static byte* Item() {
        byte* p = Native.Alloc(100);
        Native.Put(p, 64, (int)(p + 64));
        return p;
    }

    /// <summary>
    /// Inserts pages in argument order, page i at index i, and publishes the head as storyList;
    /// calling again replaces the story.
    /// </summary>
    static byte* Story(params byte*[] pages) {
        byte* story = Item();
        for (int i = 0; i < pages.Length; i++) {
            Module1.rwn((I1112*)story, (I1112*)pages[i], (uint)i);
        }
        Module1.storyList = (int)story;
        return story;
    }

    [Fact]
    public void PanelCommandsMoveTheCaretPageAndSetTheButtons() {
        bool Enabled(HWND__* h) => (Module1.GetWindowLongW(h, -16) & 0x08000000) == 0;
        byte* a = Item(), b = Item(), c = Item();
        byte* story = Story(a, b, c), doc = Native.Alloc(600), panel = Native.Alloc(212);
        HWND__* parent = Module1.CreateWindowForCaller(null, 0, "#32770", "");
        // Five buttons with ids 100 to 104, stored at panel offsets 192 to 208.
        var buttons = new HWND__*[5];
        for (int i = 0; i < 5; i++) {
            buttons[i] = Module1.CreateWindowForCaller(parent, 100 + i, "BUTTON", "");
            Native.Put(panel, 192 + 4 * i, (int)buttons[i]);
        }
        // The document's int at 184 is the caret page: c, the last of three.
        Native.Put(doc, 184, (int)c);
        Module1.currentDocument = (int)doc;
        try {
            // Command 100 moves the caret page to index 0, and the first two buttons become
            // disabled while the rest stay enabled.
            Assert.Equal(1, Module1.OnPanelCommand((I1096*)panel, 100));
            Assert.Equal(0u, Module1.org((I1069*)story, (I1115*)c));
            Assert.Equal(new[] { false, false, true, true, true }, new[] { Enabled(buttons[0]), Enabled(buttons[1]), Enabled(buttons[2]), Enabled(buttons[3]), Enabled(buttons[4]) });
            // Command 103 moves it to the last index, 2.
            Assert.Equal(1, Module1.OnPanelCommand((I1096*)panel, 103));
            Assert.Equal(2u, Module1.org((I1069*)story, (I1115*)c));
            // After command 104, ore reports 2 and the panel's current selection is b.
            Assert.Equal(1, Module1.OnPanelCommand((I1096*)panel, 104));
            Assert.Equal(2u, Module1.ore((I1069*)story));
            Assert.True((I1115*)b == Module1.GetCurrentSelection((I1096*)panel));
            // An id outside 100 to 104 is not handled.
            Assert.Equal(0, Module1.OnPanelCommand((I1096*)panel, 105));
            // Without a current document, commands return 0 and there is no selection.
            Module1.currentDocument = 0;
            Assert.Equal(0, Module1.OnPanelCommand((I1096*)panel, 100));
            Assert.True(Module1.GetCurrentSelection((I1096*)panel) == null);
        } finally {
            Module1.currentDocument = 0;
            Module1.storyList = 0;
        }
    }

    [Fact]
    public void CaretQueriesNeedTheCaretInTheStory() {
        byte* a = Item(), b = Item(), c = Item(), doc = Native.Alloc(600);
        I1077* d = (I1077*)doc;
        try {
            Story(a, b, c);
            Native.Put(doc, 184, (int)b);
            // For the middle page of three, ouo and oup give 0 and ouq and our give 1.
            Assert.Equal((0, 0, 1, 1), (Module1.ouo(d), Module1.oup(d), Module1.ouq(d), Module1.our(d)));
            // A new story whose only page is a replaces the earlier one in storyList.
            Story(a);
            Native.Put(doc, 184, (int)a);
            // For the only page the pairs swap: 1, 1, 0, 0.
            Assert.Equal((1, 1, 0, 0), (Module1.ouo(d), Module1.oup(d), Module1.ouq(d), Module1.our(d)));
            // c is not in the current story, so all four give 0, the same as with no caret page.
            Native.Put(doc, 184, (int)c);
            Assert.Equal((0, 0, 0, 0), (Module1.ouo(d), Module1.oup(d), Module1.ouq(d), Module1.our(d)));
            Native.Put(doc, 184, 0);
            Assert.Equal((0, 0, 0, 0), (Module1.ouo(d), Module1.oup(d), Module1.ouq(d), Module1.our(d)));
        } finally {
            Module1.storyList = 0;
        }
    }

    [Fact]
    public void ZoomStaysWithinQuarterAndDouble() {
        byte* doc = Native.Alloc(600);
        *(double*)(doc + 192) = 2.0;
        Assert.Equal((0, 1), (Module1.ouy((I1077*)doc), Module1.ouz((I1077*)doc)));
        *(double*)(doc + 192) = 0.25;
        Assert.Equal((1, 0), (Module1.ouy((I1077*)doc), Module1.ouz((I1077*)doc)));
    }

    [Fact]
    public void MouseFlagsAndPageCount() {
        byte* doc = Native.Alloc(600);
        Assert.Equal(0, Module1.oxd((I1077*)doc));
        // Any one of these four ints on its own makes oxd return 1.
        foreach (int offset in new[] { 460, 464, 468, 480 }) {
            Native.Put(doc, offset, 1);
            Assert.Equal(1, Module1.oxd((I1077*)doc));
            Native.Put(doc, offset, 0);
        }
        // nwz reports the count at 292 only while the int at 184 is nonzero.
        Native.Put(doc, 292, 5);
        Assert.Equal(0u, Module1.nwz((I1077*)doc));
        Native.Put(doc, 184, 1);
        Assert.Equal(5u, Module1.nwz((I1077*)doc));
    }

    [Fact]
    public void GuardedPropertiesRefuseWhileUnavailable() {
        I1041* p = (I1041*)Native.Alloc(1712);
        // While the ints at 1384 and 1480 are -1, the setters refuse: sda returns 0 and leaves
        // 1644 at 0, sdc returns 0 and sdb reads -1.
        Native.Put(p, 1384, -1);
        Native.Put(p, 1480, -1);
        Assert.Equal((0, 0), (Module1.sda(p, 7), Native.Int(p, 1644)));
        Assert.Equal((0, -1), (Module1.sdc(p, 7), Module1.sdb(p)));
        Native.Put(p, 1384, 0);
        Native.Put(p, 1480, 0);
        // With both zero, sda stores 7 at 1644, and sdc's value reads back through sdb.
        Assert.Equal((1, 7), (Module1.sda(p, 7), Native.Int(p, 1644)));
        Assert.Equal((1, 7), (Module1.sdc(p, 7), Module1.sdb(p)));
        // After sde(1, 5) and sde(0, 0), the int at 1704 is 1, and sdd reports 1 for 1 and 0 for
        // 0.
        Module1.sde(p, 1, 5);
        Module1.sde(p, 0, 0);
        Assert.Equal((1, 1, 0), (Native.Int(p, 1704), Module1.sdd(p, 1), Module1.sdd(p, 0)));
    }

    [Fact]
    public void NamedItemsAreFoundByName() {
        // Items are 148-byte records with a wide name at their start; self holds the array at 740
        // and the count at 744.
        byte* self = Native.Alloc(760), items = Native.Alloc(3 * 148);
        string[] names = { "a", "b", "c" };
        for (int i = 0; i < 3; i++) {
            Native.WString(names[i], items + i * 148);
        }
        Native.Put(self, 740, (int)items);
        Native.Put(self, 744, 3);
        // sgj returns the record with the matching name (b is record 1, at items + 148), or null.
        Assert.True(Module1.sgj((I1051*)self, Native.WString("b")) == items + 148);
        Assert.True(Module1.sgj((I1051*)self, Native.WString("x")) == null);
        // sgk checks the index against the count: 2 gives items + 296, while 3 and -1 give null.
        Assert.True(Module1.sgk((I1051*)self, 2) == items + 296);
        Assert.True(Module1.sgk((I1051*)self, 3) == null && Module1.sgk((I1051*)self, -1) == null);
        // scp returns 1 when a record named c exists and 0 otherwise.
        Assert.Equal((1, 0), (Module1.scp((I1041*)self, Native.Wide("c"), null, null), Module1.scp((I1041*)self, Native.Wide("x"), null, null)));
    }

    [Fact]
    public void RequestCommandNeedsAnEnabledSidePanel() {
        // Chain from mainView: the view's window at 16 and side block at 184, the side's panel at
        // 244, and the panel's window h at 16, a child of main.
        byte* view = Native.Alloc(320), side = Native.Alloc(300), panel = Native.Alloc(20);
        HWND__* main = Module1.CreateWindowForCaller(null, 0, "#32770", "");
        HWND__* h = Module1.CreateWindowForCaller(main, 0, "#32770", "");
        Native.Put(view, 16, (int)main);
        Native.Put(view, 184, (int)side);
        Native.Put(side, 244, (int)panel);
        Native.Put(panel, 16, (int)h);
        Module1.mainView = (int)view;
        try {
            Module1.RequestCommand(null, default);
            // While h is enabled, RequestCommand sends WM_COMMAND (273) with id 33006 and lParam 0
            // to main.
            Assert.Contains((273u, 33006u, 0), Module1.ReceivedMessages(main));
            Module1.EnableWindow(h, 0);
            // The log is cleared so the empty check sees only the second call.
            Module1.ReceivedMessages(main).Clear();
            Module1.RequestCommand(null, default);
            Assert.Empty(Module1.ReceivedMessages(main));
        } finally {
            Module1.mainView = 0;
        }
    }
}
