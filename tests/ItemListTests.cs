/*
 * Tests list and tree items built as raw records. The tests cover line state changes and the
 * repaints they cause, finding lines by position, the content check, tree insert, move and remove,
 * and notifications passed up to a status bar. List attaches a real window created for the test so
 * repaint messages can be counted. Several tests point mainView, currentDocument and documentState
 * at records built by hand and clear them in finally.
 */
using Xunit;

public unsafe class ItemListTests {
    static byte* Item() {
        // Each item's link at +64 starts pointing back at itself.
        byte* p = Native.Alloc(100);
        Native.Put(p, 64, (int)(p + 64));
        return p;
    }

    /// <summary>
    /// Each line gets the stored value 10+i at +4 and the list at +8. The list keeps a listbox
    /// window at +16 and the line vector's begin, end and capacity at +196, +200 and +204, with the
    /// capacity equal to the end.
    /// </summary>
    static byte*[] List(byte* list, int count) {
        byte* lines = Native.Alloc(4 * count);
        var made = new byte*[count];
        for (int i = 0; i < count; i++) {
            made[i] = Native.Alloc(64);
            Native.Put(made[i], 4, 10 + i);
            Native.Put(made[i], 8, (int)list);
            Native.Put(lines, 4 * i, (int)made[i]);
        }
        Native.Put(list, 16, (int)Module1.CreateWindowForCaller(null, 0, "LISTBOX", ""));
        Native.Put(list, 196, (int)lines);
        Native.Put(list, 200, (int)(lines + 4 * count));
        Native.Put(list, 204, (int)(lines + 4 * count));
        return made;
    }

    [Fact]
    public void LineStateChangesRedrawTheList() {
        byte* list = Native.Alloc(240);
        byte*[] lines = List(list, 3);
        HWND__* h = (HWND__*)Native.Int(list, 16);
        Module1.ptt((I1102*)list, 1u, 2);
        Module1.UpdateWindow(h);
        Assert.Equal(2, Native.Int(lines[1], 12));
        Assert.Single(Module1.ReceivedMessages(h), m => m.Message == 0x0F);
        // Repeating the same state, and naming index 3 past the three lines, adds no further 0x0F
        // message.
        Module1.ptt((I1102*)list, 1u, 2);
        Module1.ptt((I1102*)list, 3u, 4);
        Module1.UpdateWindow(h);
        Assert.Single(Module1.ReceivedMessages(h), m => m.Message == 0x0F);
        // With its list pointer cleared, a line still takes the new state.
        Native.Put(lines[2], 8, 0);
        Module1.rjo((I1103*)lines[2], (I1184)4);
        Assert.Equal(4, Native.Int(lines[2], 12));
    }

    [Fact]
    public void LinesAreFoundByPositionAndStoredIndex() {
        byte* list = Native.Alloc(240), stranger = Native.Alloc(64);
        byte*[] lines = List(list, 3);
        Native.Put(stranger, 4, 99);
        // Position 2 is the last line, and position 3 is past the end.
        Assert.True(Module1.ptv((I1102*)list, 2u) == lines[2] && Module1.ptv((I1102*)list, 3u) == null);
        // Both lookups return position 2 for the third line, not its stored value 12. A null or
        // stranger line gives uint.MaxValue.
        Assert.Equal((2u, 2u), (Module1.pty((I1102*)list, (I1103*)lines[2]), Module1.pua((I1102*)list, (I1103*)lines[2])));
        Assert.Equal((uint.MaxValue, uint.MaxValue), (Module1.pty((I1102*)list, null), Module1.pua((I1102*)list, (I1103*)stranger)));
        Assert.True(Module1.pud((I1102*)list, (I1103*)lines[1]) == lines[1] && Module1.pud((I1102*)list, (I1103*)stranger) == null);
        // ptk with 0 is expected to set the word at +232 to -1.
        Native.Put(list, 232, 1);
        Module1.ptk((I1102*)list, 0);
        Assert.Equal(-1, Native.Int(list, 232));
    }

    [Fact]
    public void HasContentNeedsTextAndValue() {
        byte* item = Native.Alloc(64);
        // Content needs both non-empty text at +28 and a non-zero value at +60.
        Native.WString("", item + 28);
        Native.Put(item, 60, 1);
        Assert.Equal(0, Module1.HasContent((I1103*)item));
        Native.WString("x", item + 28);
        Assert.Equal(1, Module1.HasContent((I1103*)item));
        Native.Put(item, 60, 0);
        Assert.Equal(0, Module1.HasContent((I1103*)item));
        Assert.Equal((System.Drawing.Color.Black, System.Drawing.Color.Gray), (Module1.GetTextColor((I1103*)item), Module1.GetDisabledTextColor((I1103*)item)));
    }

    [Fact]
    public void TreeInsertsMovesAndRemovesChildren() {
        uint[] Order(byte* parent, params byte*[] items) {
            var order = new uint[items.Length];
            for (int i = 0; i < items.Length; i++) {
                order[i] = Module1.rwl((I1112*)parent, (I1112*)items[i]);
            }
            return order;
        }
        byte* p = Item(), a = Item(), b = Item(), c = Item(), g = Item();
        // c is inserted with a as the reference and flag 1, and b with c and flag 0. The resulting
        // order is a, b, c.
        Module1.rwn((I1112*)p, (I1112*)a, null, 0);
        Module1.rwn((I1112*)p, (I1112*)c, (I1112*)a, 1);
        Module1.rwn((I1112*)p, (I1112*)b, (I1112*)c, 0);
        Module1.rwn((I1112*)c, (I1112*)g, null, 0);
        Assert.Equal(new uint[] { 0, 1, 2 }, Order(p, a, b, c));
        // g is a child of c, so p counts as g's ancestor whichever way round the check is asked. a
        // does not, and null gives 0.
        Assert.Equal((1, 1, 0, 0), (Module1.rwh((I1112*)p, (I1112*)g), Module1.rwi((I1112*)g, (I1112*)p), Module1.rwh((I1112*)a, (I1112*)g), Module1.rwh((I1112*)p, null)));
        // The two moves turn a, b, c into b, c, a.
        Assert.Equal((1, 1), (Module1.rws((I1112*)p, (I1112*)a), Module1.rwt((I1112*)p, (I1112*)c)));
        Assert.Equal(new uint[] { 2, 0, 1 }, Order(p, a, b, c));
        // Moves that cannot happen return 0: a is already last, b is already first, and g is not
        // p's child.
        Assert.Equal((0, 0, 0), (Module1.rws((I1112*)p, (I1112*)a), Module1.rwt((I1112*)p, (I1112*)b), Module1.rws((I1112*)p, (I1112*)g)));
        // Moving a to position 0 restores a, b, c, and g, which has another parent, is refused.
        Assert.Equal((1, 0), (Module1.rwr((I1112*)p, (I1112*)a, 0u), Module1.rwr((I1112*)p, (I1112*)g, 0u)));
        Assert.Equal(new uint[] { 0, 1, 2 }, Order(p, a, b, c));
        // Removing b returns it once and then null; afterwards b has no position and its word at
        // +60 is zero.
        Assert.True(Module1.rwo((I1112*)p, (I1112*)b) == b && Module1.rwo((I1112*)p, (I1112*)b) == null);
        Assert.Equal(new uint[] { 0, uint.MaxValue, 1 }, Order(p, a, b, c));
        Assert.Equal(0, Native.Int(b, 60));
    }

    [Fact]
    public void NotificationsClimbToTheStatusBarUnlessHeld() {
        byte* p = Item(), a = Item(), view = Native.Alloc(320), status = Native.Alloc(228), doc = Native.Alloc(600), state = Native.Alloc(200);
        Module1.rwn((I1112*)p, (I1112*)a, 0u);
        HWND__* bar = Module1.CreateWindowForCaller(null, 0, "msctls_statusbar32", "");
        Native.Put(status, 184, (int)bar);
        Native.Put(view, 204, (int)status);
        // The bar is reached through the status record the view holds at +204 and its window word
        // at +184; the document carries 1 at +544.
        Native.Put(doc, 544, 1);
        (Module1.mainView, Module1.currentDocument, Module1.documentState) = ((int)view, (int)doc, (int)state);
        try {
            // One notification from a reaches the bar as one 0x0F message.
            Module1.rvt((I1112*)a, 0, null);
            Assert.Single(Module1.ReceivedMessages(bar), m => m.Message == 0x0F);
            // After p holds notifications, a further one from its child adds no message.
            Module1.rvs((I1112*)p, 1);
            Module1.rvt((I1112*)a, 0, null);
            Assert.Single(Module1.ReceivedMessages(bar), m => m.Message == 0x0F);
        } finally {
            (Module1.mainView, Module1.currentDocument, Module1.documentState) = (0, 0, 0);
        }
    }
}
