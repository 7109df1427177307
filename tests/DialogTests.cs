/*
 * Exercises dialog and panel code in Module1 against windows made by CreateWindowForCaller, and
 * reads results back through window styles, window messages and the ints stored in raw native
 * blocks. Each block keeps its window handle at a fixed offset, 16 by default, which the helpers
 * write and read. Panel controls are stored at the offset equal to their control id. Enablement is
 * read from the WS_DISABLED bit of GWL_STYLE and written as one character per control. The statics
 * currentDocument and mainView are shared, so tests that set them reset them in finally blocks.
 */
using System.Linq;
using Xunit;

public unsafe class DialogTests {
    /// <summary>
    /// Makes a window with the given control id, top-level when parent is null; "#32770" serves
    /// below as the dialog class.
    /// </summary>
    static HWND__* Ctl(HWND__* parent, int id, string cls = "BUTTON", string text = "") => Module1.CreateWindowForCaller(parent, id, cls, text);

    /// <summary>
    /// Allocates a block of the given size and stores a new top-level dialog at offset 16, where H
    /// reads by default.
    /// </summary>
    static byte* Dialog(int size) {
        byte* d = Native.Alloc(size);
        Native.Put(d, 16, (int)Ctl(null, 0, "#32770"));
        return d;
    }

    /// <summary>
    /// Reads the int at offset and treats it as a window handle.
    /// </summary>
    static HWND__* H(byte* a, int offset = 16) => (HWND__*)Native.Int(a, offset);

    /// <summary>
    /// Gives one character per offset, in order: '1' when the stored window lacks WS_DISABLED
    /// (0x08000000) in GWL_STYLE (-16), else '0'; e.g. offsets 272, 276, 280 with only the first
    /// enabled give "100".
    /// </summary>
    static string States(byte* panel, params int[] offsets) =>
        string.Concat(offsets.Select(o => (Module1.GetWindowLongW(H(panel, o), -16) & 0x08000000) == 0 ? '1' : '0'));

    /// <summary>
    /// Builds a 320-byte dialog block and puts a BUTTON child at each offset, using the offset
    /// itself as the control id, so a control can be found either way.
    /// </summary>
    static byte* Panel(int[] offsets) {
        byte* p = Dialog(320);
        foreach (int o in offsets) {
            Native.Put(p, o, (int)Ctl(H(p), o));
        }
        return p;
    }

    [Fact]
    public void DialogsAreCreatedInTheirParentAndReleased() {
        HWND__* parent = Ctl(null, 0, "#32770");
        byte* settings = Native.Alloc(320), tool = Native.Alloc(320);
        // Both creators return 1 and store the new window at offset 16 of their block.
        Assert.Equal((1, 1), (Module1.CreateSettingsDialog((I1086*)settings, parent), Module1.CreateToolDialog((I1094*)tool, parent)));
        HWND__* h = H(settings), t = H(tool);
        Assert.True(Module1.GetParent(h) == parent && Module1.GetParent(t) == parent);
        // The settings dialog has style 0x50010000 (WS_CHILD, WS_VISIBLE, WS_TABSTOP), and its
        // window procedure (GWL_WNDPROC, -4) is Module1.ibt.
        Assert.Equal((0x50010000, Module1.ibt), (Module1.GetWindowLongW(h, -16), Module1.GetWindowLongW(h, -4)));
        // Each release destroys the window and zeroes offset 16; the tool block goes through
        // ReleaseColorDialog.
        Module1.ReleaseSettingsDialog((I1086*)settings);
        Module1.ReleaseColorDialog((I1087*)tool);
        Assert.Equal((0, 0, 0, 0), (Module1.IsWindow(h), Native.Int(settings, 16), Module1.IsWindow(t), Native.Int(tool, 16)));
        // An invalid parent handle makes both creators return 0.
        Assert.Equal((0, 0), (Module1.CreateChildDialog((I1093*)settings, (HWND__*)0x7FF0, 1, 0, 0), Module1.CreateToolDialog((I1094*)tool, (HWND__*)0x7FF0)));
        // The kind checks look only at the kind value: the first value is a colour kind, and the
        // second is a tool kind but not a colour kind.
        Assert.Equal((1, 0, 1), (Module1.IsColorDialogKind(null, (I3360)0x46726D5F, 0), Module1.IsColorDialogKind(null, (I3360)0x496D675F, 0), Module1.IsToolDialogKind(null, (I3360)0x496D675F, 0)));
    }

    [Fact]
    public void ImageSourcePanelsEnableControlsByFormat() {
        // Control offsets in panel order; index 9 is 296 and index 11 is 304, so the patterns
        // below read against this list.
        int[] all = { 248, 252, 256, 260, 264, 268, 272, 276, 280, 296, 300, 304, 308, 312, 316 };
        byte* page = Native.Alloc(100), doc = Native.Alloc(600), other = Native.Alloc(600), view = Native.Alloc(320);
        byte* p47 = Panel(all), p55 = Panel(all), p60 = Panel(all);
        // The page block is reached through currentDocument at offset 184; its ints at 8 and 12
        // decide which controls get enabled.
        Native.Put(page, 8, 0x3344496D);
        Native.Put(doc, 184, (int)page);
        Module1.currentDocument = (int)doc;
        try {
            Native.Put(page, 12, 0x43496D67);
            Module1.nxh((I1047*)p47);
            Assert.Equal("111111111111111", States(p47, all));
            // With this value at offset 12, nxh disables 248 through 300 and enables 304 through
            // 316.
            Native.Put(page, 12, 0x4343496D);
            Module1.nxh((I1047*)p47);
            Assert.Equal("000000000001111", States(p47, all));
            Native.Put(page, 12, 0x4342496D);
            Module1.nyv((I1055*)p55);
            Assert.Equal("000000000001111", States(p55, all));
            Native.Put(page, 12, 0x64666C74);
            Module1.nyv((I1055*)p55);
            Assert.Equal("111111111111111", States(p55, all));
            // A main view whose document (view offset 188) has a nonzero int at 184 and 2 at 292
            // changes the result: nyv now disables 300 and 304.
            Native.Put(other, 184, 1);
            Native.Put(other, 292, 2);
            Native.Put(view, 188, (int)other);
            Module1.mainView = (int)view;
            Module1.nyv((I1055*)p55);
            Assert.Equal("111111111100111", States(p55, all));
            // With that main view set, the value that enabled 304 through 316 now enables only 296
            // and 304.
            Native.Put(page, 12, 0x4343496D);
            Module1.nxh((I1047*)p47);
            Assert.Equal("000000000101000", States(p47, all));
            // Disabling every control first shows that obw leaves them all disabled for this
            // value.
            foreach (int o in all) {
                Module1.EnableWindow(H(p60, o), 0);
            }
            Module1.obw((I1060*)p60);
            Assert.Equal("000000000000000", States(p60, all));
            // This value makes obw enable 248 through 300 and disable 304 through 316.
            Native.Put(page, 12, 0x55496D67);
            Module1.obw((I1060*)p60);
            Assert.Equal("111111111110000", States(p60, all));
            // With no main view but a different int at page offset 8, the value that first enabled
            // everything now gives the same 296-and-304 pattern.
            Module1.mainView = 0;
            Native.Put(page, 8, 0x426C6E5F);
            Native.Put(page, 12, 0x43496D67);
            Module1.nxh((I1047*)p47);
            Assert.Equal("000000000101000", States(p47, all));
        } finally {
            // These globals are static, so they are reset even when an assertion fails.
            Module1.currentDocument = Module1.mainView = 0;
        }
    }

    [Fact]
    public void QueuePanelFollowsSelectionAndCheck() {
        // The three controls checked; 184 receives the list messages and 284 the check.
        int[] ctls = { 272, 276, 280 };
        byte* p = Panel(new[] { 184, 272, 276, 280, 284 });
        // With nothing selected, only 272 is enabled.
        Module1.nwj((I1046*)p);
        Assert.Equal("100", States(p, ctls));
        // LB_SETCURSEL (0x186) selects item 2, which alone does not enable 276.
        Module1.SendMessageW(H(p, 184), 0x186, 2, 0);
        Module1.nwj((I1046*)p);
        Assert.Equal("100", States(p, ctls));
        // LB_SETITEMDATA (0x19A) gives item 2 the data 77, after which 276 is enabled.
        Module1.SendMessageW(H(p, 184), 0x19A, 2, 77);
        Module1.nwj((I1046*)p);
        Assert.Equal("110", States(p, ctls));
        // BM_SETCHECK (0xF1) checks 284, which enables 280.
        Module1.SendMessageW(H(p, 284), 0xF1, 1, 0);
        Module1.nwj((I1046*)p);
        Assert.Equal("111", States(p, ctls));
    }

    [Fact]
    public void TextEntryDialogEnablesOkWhileTextIsPresent() {
        // Controls are the edit (5981), OK (1) and a static icon (5951); the block's wide string
        // at 232 starts empty.
        byte* d = Dialog(260);
        HWND__* edit = Ctl(H(d), 5981, "EDIT"), ok = Ctl(H(d), 1), icon = Ctl(H(d), 5951, "STATIC");
        Native.WString("", d + 232);
        // OnInitDialog returns 1 after setting up the icon and the edit.
        Assert.Equal(1, Module1.OnInitDialog((I4221*)d));
        // STM_SETICON (0x170) with a null icon returns the previous one, the system
        // IDI_INFORMATION icon (32516); EM_GETLIMITTEXT (0xD5) shows a limit of 259 characters.
        Assert.Equal(((int)Module1.LoadIconW(0, 32516), 259), (Module1.SendMessageW(icon, 0x170, 0, 0), Module1.SendMessageW(edit, 0xD5, 0, 0)));
        // EM_LIMITTEXT with 0 resets the limit, so rkk has to set it again.
        Module1.SendMessageW(edit, 0xC5, 0, 0);
        Module1.rkl((I4223*)d, Native.Wide("abc"));
        // The null call keeps the earlier "abc", as the length of 3 below shows.
        Module1.rkl((I4223*)d, null);
        Assert.Equal(1, Module1.rkk((I4223*)d));
        // STM_GETICON (0x171) reads the icon without replacing it.
        Assert.Equal(((int)Module1.LoadIconW(0, 32516), 259, 3), (Module1.SendMessageW(icon, 0x171, 0, 0), Module1.SendMessageW(edit, 0xD5, 0, 0), Module1.GetWindowTextLengthW(edit)));
        // EnableWindow returns nonzero only when the window was disabled before the call; the
        // following lines read OK's state that way.
        Module1.EnableWindow(ok, 0);
        // EN_CHANGE (768) from an edit that holds text enables OK, so enabling it again reports 0.
        Assert.Equal(1, Module1.rkn((I4223*)d, 5981, 768, 0));
        Assert.Equal(0, Module1.EnableWindow(ok, 1));
        // WM_SETTEXT (0x0C) clears the edit; the next EN_CHANGE through OnDialogCommand disables
        // OK, so disabling again reports 1.
        Module1.SendMessageW(edit, 0x0C, 0, (int)Native.Wide(""));
        Assert.Equal((1, 1), (Module1.OnDialogCommand((I4221*)d, 5981, 768, 0), Module1.EnableWindow(ok, 0)));
        // Another notification code (0x100) or another control id is not handled and returns 0.
        Assert.Equal((0, 0), (Module1.rkn((I4223*)d, 5981, 0x100, 0), Module1.OnDialogCommand((I4221*)d, 5982, 768, 0)));
        // Blocks without a window handle make both setup calls return 0.
        Assert.Equal((0, 0), (Module1.OnInitDialog((I4221*)Native.Alloc(260)), Module1.rkk((I4223*)Native.Alloc(260))));
    }

    [Fact]
    public void StatusBarShowsChangedTextProgressAndRepaints() {
        // The bar sits at 184, its progress control at 188, and an empty wide string at 200.
        byte* s = Native.Alloc(228), doc = Native.Alloc(600), state = Native.Alloc(200);
        HWND__* bar = Ctl(null, 0, "msctls_statusbar32"), progress = Ctl(bar, 0, "msctls_progress32");
        Native.Put(s, 184, (int)bar);
        Native.Put(s, 188, (int)progress);
        Native.WString("", s + 200);
        Module1.qnp((I1125*)s, Native.Wide("Saving"));
        Module1.qnp((I1125*)s, Native.Wide("Saving"));
        // The same text twice sends SB_SETTEXTW (0x40B) only once, and the bar then holds 6
        // characters.
        Assert.Equal((1, 6), (Module1.ReceivedMessages(bar).Count(m => m.Message == 0x40B), Module1.GetWindowTextLengthW(bar)));
        Module1.qnp((I1125*)s, null);
        Module1.qnp((I1125*)s, null);
        // A null text counts as one change and clears the bar; repeating it sends nothing.
        Assert.Equal((2, 0), (Module1.ReceivedMessages(bar).Count(m => m.Message == 0x40B), Module1.GetWindowTextLengthW(bar)));
        // qnq sets the progress position, read back with PBM_GETPOS (0x408).
        Module1.qnq((I1125*)s, 40);
        Module1.qno((I1125*)s, 0, 300, 20);
        Assert.Equal(40, Module1.SendMessageW(progress, 0x408, 0, 0));
        // qno forwards WM_SIZE (5) with type 0 and lParam 20 << 16 | 300, height in the high word
        // and width in the low.
        Assert.Contains((5u, 0u, 20 << 16 | 300), Module1.ReceivedMessages(bar));
        Native.Put(doc, 544, 1);
        (Module1.currentDocument, Module1.documentState) = ((int)doc, (int)state);
        try {
            Module1.qnr((I1125*)s, null, (I3358)3, null);
            Module1.qnr((I1125*)s, null, (I3358)6, null);
            Native.Put(doc, 480, 1);
            Module1.qnr((I1125*)s, null, 0, null);
            // Across the three qnr calls, the bar and the progress control each get exactly one
            // WM_PAINT (0x0F).
            Assert.Equal((1, 1), (Module1.ReceivedMessages(bar).Count(m => m.Message == 0x0F), Module1.ReceivedMessages(progress).Count(m => m.Message == 0x0F)));
        } finally {
            (Module1.currentDocument, Module1.documentState) = (0, 0);
        }
    }

    [Fact]
    public void SpinControlTakesItsEditAsBuddyAndValue() {
        HWND__* parent = Ctl(null, 0, "#32770");
        byte* spin = Native.Alloc(188), lost = Native.Alloc(188);
        int* range = (int*)Native.Alloc(8);
        // qna builds an up-down for the window at spin offset 16 and stores its own control block
        // at 184, whose handle sits at that block's offset 16.
        Assert.Equal(1, Module1.qna((I1124*)spin, parent, 7, 0, 0));
        byte* control = (byte*)Native.Int(spin, 184);
        HWND__* updown = H(control);
        // UDM_GETBUDDY (0x46A) returns the spin's edit, so the edit is the buddy.
        Assert.Equal(Native.Int(spin, 16), Module1.SendMessageW(updown, 0x46A, 0, 0));
        // qnb runs before the range is set, and the position read afterwards is the edit's 42.
        Module1.SendMessageW(H(spin), 0x0C, 0, (int)Native.Wide("42"));
        Module1.qnb((I1124*)spin);
        Assert.Equal(1, Module1.qmr((I1123*)control, 5, 50));
        // UDM_GETRANGE32 (0x470) writes the low and high limits through the two pointers.
        Module1.SendMessageW(updown, 0x470, (uint)range, (int)(range + 1));
        Assert.Equal((42, 5, 50), (Module1.SendMessageW(updown, 0x472, 0, 0), range[0], range[1]));
        // Every call on a zeroed block returns 0.
        Assert.Equal((0, 0, 0), (Module1.qmr((I1123*)lost, 0, 1), Module1.qms((I1123*)lost, 1), Module1.qmt((I1123*)lost, parent)));
        // Creation under an invalid parent fails and leaves offset 184 zero.
        Assert.Equal((0, 0), (Module1.qna((I1124*)lost, (HWND__*)0x7FF0, 7, 0, 0), Native.Int(lost, 184)));
    }

    [Fact]
    public void ImageButtonsClickStateAndPaths() {
        HWND__* parent = Ctl(null, 0, "#32770");
        byte* b = Native.Alloc(312), old = Native.Alloc(304);
        // The button's window is a child of parent; its int at 184 is 0x12345 and its flag at 192
        // starts at 1.
        Native.Put(b, 16, (int)Ctl(parent, 3));
        Native.Put(b, 184, 0x12345);
        Native.Put(b, 192, 1);
        Module1.qjh((I1118*)b, 1, 0, 0);
        Module1.qjh((I1118*)b, 2, 0, 0);
        Native.Put(b, 192, 0);
        Module1.qjh((I1118*)b, 1, 0, 0);
        // Over the three qjh calls, parent gets exactly one message: WM_COMMAND (273) with wParam
        // 0x2345, the low 16 bits of 0x12345 with zero above, and lParam 0.
        Assert.Equal(new[] { (273u, 0x2345u, 0) }, Module1.ReceivedMessages(parent));
        // old shares the same button window.
        Native.Put(old, 16, Native.Int(b, 16));
        Module1.SetButtonState((I1090*)old, 1);
        // BM_GETSTATE (0xF2) returns 4, the pushed bit, and GetButtonState reads 1 back.
        Assert.Equal((4, 1), (Module1.SendMessageW(H(old), 0xF2, 0, 0), Module1.GetButtonState((I1090*)old)));
        // There are four path slots 28 bytes apart, at 200 in b and at 192 in old; old's slot 1
        // starts empty.
        for (int i = 0; i < 4; i++) {
            Native.WString("a.png", b + 200 + 28 * i);
            Native.WString(i == 1 ? "" : "b.png", old + 192 + 28 * i);
        }
        Module1.qjo((I1118*)b);
        Module1.ReleaseImagePaths((I1090*)old);
        // Both releases empty every slot, including the one that was already empty.
        for (int i = 0; i < 4; i++) {
            Assert.Equal(("", ""), (Native.Text(b + 200 + 28 * i), Native.Text(old + 192 + 28 * i)));
        }
    }

    [Fact]
    public void TweetCounterTurnsRedPastTheLimit() {
        byte* d = Dialog(200);
        // The counter is id 6112, and the edit (id 6118) starts with 116 characters.
        HWND__* counter = Ctl(H(d), 6112, "STATIC"), edit = Ctl(H(d), 6118, "EDIT", new string('a', 116));
        HDC__* dc = Module1.CreateMemoryDCForCaller(new System.Drawing.Bitmap(1, 1));
        // WM_CTLCOLORSTATIC (0x138) for the counter returns 0 at 116 characters.
        Assert.Equal(0, Module1.qqu((I4280*)d, 0x138, (uint)dc, (int)counter));
        Module1.SendMessageW(edit, 0x0C, 0, (int)Native.Wide(new string('a', 117)));
        // At 117 characters the message for another control still returns 0; SetTextColor returns
        // the previous colour, 0, so that colour was not changed.
        Assert.Equal(0, Module1.qqu((I4280*)d, 0x138, (uint)dc, (int)edit));
        Assert.Equal(0u, Module1.SetTextColor(dc, 0));
        // For the counter the message now returns the COLOR_BTNFACE (15) system brush.
        Assert.Equal((int)Module1.GetSysColorBrush(15), Module1.qqu((I4280*)d, 0x138, (uint)dc, (int)counter));
        // The previous text colour was 255, red as a COLORREF, and the previous background mode
        // was 1, TRANSPARENT.
        Assert.Equal((255u, 1), (Module1.SetTextColor(dc, 0), Module1.SetBkMode(dc, 2)));
    }

    [Fact]
    public void ListBoxPanelsAreFoundByIdAndClosed() {
        // Size of one panel record; the records follow a 24-byte header.
        const int size = 303120;
        byte* p = Native.Alloc(24 + 3 * size);
        HWND__* dialog = Ctl(null, 0, "#32770"), list = Ctl(dialog, 20, "LISTBOX");
        // Header: dialog at 0, record count 3 at 4, and ids 10, 20 and 40 at 8, 12 and 16, one per
        // record.
        Native.Put(p, 0, (int)dialog);
        Native.Put(p, 4, 3);
        Native.Put(p, 8, 10);
        Native.Put(p, 12, 20);
        Native.Put(p, 16, 40);
        // The second record's int at its own offset 4 is set to 5; ClosePanel clears it.
        Native.Put(p, 28 + size, 5);
        // Selects item 3 in the dialog's list box with id 20.
        Module1.SendMessageW(list, 0x186, 3, 0);
        // Id 20 is header slot 1, so its record is at p + 24 + 1 * size; an unknown id gives null.
        Assert.True(Module1.FindPanel(p, 20) == p + 24 + size && Module1.FindPanel(p, 30) == null);
        // Id 40 has a record but still reports -1, as does the unknown id 30.
        Assert.Equal((3, -1, -1), (Module1.GetPanelSelection(p, 20), Module1.GetPanelSelection(p, 30), Module1.GetPanelSelection(p, 40)));
        Module1.ClosePanel(p, 20);
        Module1.ClosePanel(p, 30);
        // After closing, the record's int is 0 and its selection reads -1, although the list still
        // has item 3 selected.
        Assert.Equal((0, -1), (Native.Int(p, 28 + size), Module1.GetPanelSelection(p, 20)));
    }
}
