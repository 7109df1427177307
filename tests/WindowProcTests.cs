/*
 * Tests window procedures and command handlers by building fake objects whose first bytes hold a
 * real window handle, then checking return values, forwarded calls and the messages each window
 * received. Window allocates the object and stores the handle at offset 16, where H reads it back.
 * Recorder is registered once as a window procedure, and answer and calls let a test choose its
 * result and count its calls. Paints runs UpdateWindow and then counts every paint message in the
 * window's history, so its count adds up across a test.
 */
using System.Linq;
using Xunit;

public unsafe class WindowProcTests {
    static int answer, calls;
    /// <summary>
    /// Recorder is registered once for the whole class; tests plug this id in wherever a handler
    /// forwards to a previous procedure.
    /// </summary>
    static readonly int recorder = Module1.RegisterWindowProc(&Recorder);

    static int Recorder(HWND__* h, uint message, uint wParam, int lParam) {
        calls++;
        return answer;
    }

    /// <summary>
    /// size must cover every offset a handler reads. The splitter test passes 320 because it writes
    /// fields up to offset 316.
    /// </summary>
    static byte* Window(HWND__* parent, int size = 360, int id = 0) {
        byte* a = Native.Alloc(size);
        Native.Put(a, 16, (int)Module1.CreateWindowForCaller(parent, id, "#32770", "abc"));
        return a;
    }

    static HWND__* H(byte* a) => (HWND__*)Native.Int(a, 16);

    static int Paints(byte* a) {
        Module1.UpdateWindow(H(a));
        // The count covers the whole history, not just this update, so expected values only ever
        // grow within a test.
        return Module1.ReceivedMessages(H(a)).Count(m => m.Message == 0x0F);
    }

    [Fact]
    public void KeysGoToTheParentAndKillFocusIsSwallowed() {
        byte* parent = Window(null), panel = Window(H(parent)), button = Window(H(parent));
        Assert.Equal((1, 3), (Module1.PanelWindowProc((I1096*)panel, 256, 65, 0), Module1.PanelWindowProc((I1096*)panel, 0x0E, 0, 0)));
        // Offset 20 holds the procedure that ButtonWindowProc forwards to.
        Native.Put(button, 20, recorder);
        (answer, calls) = (7, 0);
        // Kill focus returns 0 without reaching the forwarded procedure, so calls stays 0.
        Assert.Equal((0, 0), (Module1.ButtonWindowProc((I1090*)button, 8, 0, 0), calls));
        Assert.Equal((7, 1), (Module1.ButtonWindowProc((I1090*)button, 7, 0, 0), calls));
        Module1.fdv = recorder;
        // fdv is the previous procedure; a nonzero answer (7) is returned as is, and key 66 is not
        // passed to the parent.
        Assert.Equal(7, Module1.EditSubclassProc(H(button), 257, 66, 0));
        answer = 0;
        // With answer 0 the key is sent to the parent and 1 is returned. 0x0E now reaches Recorder
        // and returns its 0.
        Assert.Equal((1, 0), (Module1.EditSubclassProc(H(button), 257, 67, 0), Module1.EditSubclassProc(H(button), 0x0E, 0, 0)));
        Assert.Equal(new[] { (256u, 65u, 0), (257u, 67u, 0) }, Module1.ReceivedMessages(H(parent)));
        // fdv is static, so it is cleared to keep the other tests from forwarding to Recorder.
        Module1.fdv = 0;
    }

    [Fact]
    public void CenterDialogProcCentresOnInitDialogOnly() {
        HWND__* parent = H(Window(null)), dialog = H(Window(parent));
        Module1.SetWindowPos(parent, null, 0, 0, 400, 300, 0);
        Module1.SetWindowPos(dialog, null, 0, 0, 100, 100, 0);
        int* r = (int*)Native.Alloc(16);
        // A message other than init dialog (273) must leave the dialog at its position.
        Module1.CenterDialogProc(dialog, 273, 0, 0);
        Module1.GetWindowRect(dialog, (tagRECT*)r);
        Assert.Equal(0, r[0]);
        Assert.Equal(0u, Module1.CenterDialogProc(dialog, 272, 0, 0));
        Module1.GetWindowRect(dialog, (tagRECT*)r);
        // (400 - 100) / 2 = 150 across and (300 - 100) / 2 = 100 down.
        Assert.Equal(new[] { 150, 100 }, new[] { r[0], r[1] });
    }

    [Fact]
    public void ViewCommandsRefreshTheView() {
        byte* view = Window(null);
        // 7000 is ignored. 5992 returns 0 but still repaints, raising the total to 1.
        Assert.Equal((0, 0), (Module1.OnViewCommand((I1081*)view, 7000, 0, 0), Paints(view)));
        Assert.Equal((0, 1), (Module1.OnViewCommand((I1081*)view, 5992, 0, 0), Paints(view)));
        Assert.Equal((1, 2), (Module1.HandleViewCommand((I1081*)view, 1063), Paints(view)));
        Assert.Equal(1, Module1.HandleViewCommand((I1081*)view, 1220));
        // Counted without UpdateWindow, so command 1220 paints at once instead of only
        // invalidating.
        Assert.Equal(3, Module1.ReceivedMessages(H(view)).Count(m => m.Message == 0x0F));
        Assert.Equal((0, 3), (Module1.HandleViewCommand((I1081*)view, 1065), Paints(view)));
    }

    [Fact]
    public void SourcePanelCommandsRefreshAndReset() {
        byte* list = Window(null);
        HWND__* first = Module1.CreateWindowForCaller(H(list), 1200, "EDIT", "x"), second = Module1.CreateWindowForCaller(H(list), 1202, "EDIT", "y");
        Native.Put(list, 252, 1);
        Assert.Equal((0, 1), (Module1.nyd((I1054*)list, 0x80CD, 1204, 0), Paints(list)));
        Assert.Equal((0, 1, 3), (Module1.nyd((I1054*)list, 0x80CD, 1205, 0), Paints(list), Module1.nyd((I1054*)list, 0x0E, 0, 0)));
        Assert.Equal((1, 1, 2), (Module1.nye((I1054*)list, 1200, 768, 0), Module1.nye((I1054*)list, 1202, 768, 0), Paints(list)));
        Assert.Equal((0, 2), (Module1.nye((I1054*)list, 1200, 0x400, 0), Paints(list)));
        Assert.Equal((1, 1, 3), (Module1.nyi((I1054*)list, 1220), Native.Int(list, 252), Paints(list)));
        Assert.Equal((0, 0), (Module1.GetWindowTextLengthW(first), Module1.GetWindowTextLengthW(second)));
        Native.Put(list, 252, 0);
        Assert.Equal((1, 0, 3), (Module1.nye((I1054*)list, 1200, 768, 0), Module1.nyi((I1054*)list, 1221), Paints(list)));
        // nzp needs no object: it returns 1 for 1036 and 0 for 1037.
        Assert.Equal((1, 0), (Module1.nzp(null, 1036), Module1.nzp(null, 1037)));
    }

    [Fact]
    public void ListDialogCommandsFollowSelectionAndReset() {
        byte* dialog = Window(null);
        HWND__* a = Module1.CreateWindowForCaller(H(dialog), 1058, "LISTBOX", ""), b = Module1.CreateWindowForCaller(H(dialog), 1060, "LISTBOX", "");
        Module1.SendMessageW(a, 0x186, 2, 0);
        Module1.SendMessageW(b, 0x186, 1, 0);
        // Selection 1 in list 1060 repaints. Changing it to 2 returns 0 without a new paint.
        Assert.Equal((0, 1), (Module1.odw((I1065*)dialog, 1060, 1, 0), Paints(dialog)));
        Assert.Equal((0, 1), (Module1.odw((I1065*)dialog, 1060, 2, 0), Paints(dialog)));
        Assert.Equal((0, 2), (Module1.odx((I1065*)dialog, 1221), Module1.SendMessageW(a, 0x188, 0, 0)));
        // 1220 returns 1 and clears both selections to -1, while 1221 left them alone.
        Assert.Equal((1, -1, -1), (Module1.odx((I1065*)dialog, 1220), Module1.SendMessageW(a, 0x188, 0, 0), Module1.SendMessageW(b, 0x188, 0, 0)));
    }

    [Fact]
    public void ControlColourOnlyForControl301() {
        byte* dialog = Window(null);
        HWND__* c301 = Module1.CreateWindowForCaller(H(dialog), 301, "STATIC", ""), c302 = Module1.CreateWindowForCaller(H(dialog), 302, "STATIC", "");
        HDC__* dc = Module1.CreateMemoryDCForCaller(new System.Drawing.Bitmap(1, 1));
        HBRUSH__** brush = (HBRUSH__**)Native.Alloc(4);
        // Offsets 316 and 348 hold the brushes the two handlers return.
        Native.Put(dialog, 316, 0x5000);
        Native.Put(dialog, 348, 0x6000);
        Assert.False(Module1.OnCtlColor((I1087*)dialog, dc, c302, brush) || Module1.odg((I1064*)dialog, dc, c302, brush));
        // SetBkMode returns the previous mode, so 2 means nothing changed. Setting it back to 2
        // also resets the DC for the next check.
        Assert.Equal((0, 2), (Native.Int(brush, 0), Module1.SetBkMode(dc, 2)));
        Assert.True(Module1.OnCtlColor((I1087*)dialog, dc, c301, brush));
        // Previous mode 1 shows the handler switched to transparent for control 301.
        Assert.Equal((0x5000, 1), (Native.Int(brush, 0), Module1.SetBkMode(dc, 2)));
        Assert.True(Module1.odg((I1064*)dialog, dc, c301, brush));
        Assert.Equal((0x6000, 1), (Native.Int(brush, 0), Module1.SetBkMode(dc, 2)));
    }

    [Fact]
    public void CreatedWindowsAcceptDroppedFiles() {
        byte* frame = Window(null), panel = Window(null);
        Module1.OnCreateAcceptFiles((I1129*)frame);
        Module1.OnCreateAcceptFilesPanel((I1130*)panel);
        Assert.Equal((0x10, 0x10), (Module1.GetWindowLongW(H(frame), -20), Module1.GetWindowLongW(H(panel), -20)));
        // Creation also swaps in the procedure ibt and stores the frame object's address as user
        // data.
        Assert.Equal((Module1.ibt, (int)frame), (Module1.GetWindowLongW(H(frame), -4), Module1.GetWindowLongW(H(frame), -21)));
    }

    [Fact]
    public void SplitterDragKeepsTheSidePanelWithinLimits() {
        byte* view = Window(null, 320), side = Window(H(view)), editor = Window(H(view));
        Module1.SetWindowPos(H(view), null, 0, 0, 1000, 700, 0);
        Native.Put(view, 184, (int)side);
        Native.Put(view, 188, (int)editor);
        Native.Put(view, 312, 200);
        Native.Put(view, 316, 200);
        // Before a button-down starts a drag, moving the mouse leaves the width at 200.
        Module1.pvx((I1106*)view, 0, 450, 0);
        Assert.Equal(200, Native.Int(view, 312));
        Module1.pvv((I1106*)view, 0x201, 0, 500, 0);
        Module1.pvx((I1106*)view, 0, 450, 0);
        int* r = (int*)Native.Alloc(16);
        Module1.GetWindowRect(H(side), (tagRECT*)r);
        // Pressing at 500 and moving to 450 widens the right-side panel by 50 to 250, so it spans
        // 750 to 1000 and the editor ends at 750.
        Assert.Equal(new[] { 250, 750, 1000, 700 }, new[] { Native.Int(view, 312), r[0], r[2], r[3] });
        Module1.GetWindowRect(H(editor), (tagRECT*)r);
        Assert.Equal(750, r[2]);
        Module1.pvx((I1106*)view, 0, 0, 0);
        Assert.Equal(368, Native.Int(view, 312));
        Module1.pvx((I1106*)view, 0, 1000, 0);
        Assert.Equal(168, Native.Int(view, 312));
        Module1.SetWindowPos(H(view), null, 0, 0, 900, 600, 0);
        Module1.pwb((I1106*)view, 0, 900, 600);
        Module1.GetWindowRect(H(editor), (tagRECT*)r);
        // After the resize to 900 x 600 the side keeps 168, so the editor ends at 900 - 168 = 732.
        Assert.Equal(new[] { 732, 600 }, new[] { r[2], r[3] });
    }

    [Fact]
    public void FrameSizingKeepsTheMinimumFromTheFixedEdges() {
        int* r = (int*)Native.Alloc(16);
        (r[0], r[1], r[2], r[3]) = (100, 100, 1000, 700);
        Module1.pwc(null, 4, (tagRECT*)r);
        // With 4 the left and top edges move so the size reaches 1024 x 680: 1000 - 1024 = -24 and
        // 700 - 680 = 20.
        Assert.Equal(new[] { -24, 20, 1000, 700 }, new[] { r[0], r[1], r[2], r[3] });
        (r[0], r[1], r[2], r[3]) = (100, 100, 1000, 700);
        Module1.pwc(null, 8, (tagRECT*)r);
        // With 8 the left and top edges stay fixed while the right and bottom edges grow: 100 +
        // 1024 and 100 + 680.
        Assert.Equal(new[] { 100, 100, 1124, 780 }, new[] { r[0], r[1], r[2], r[3] });
        Module1.pva(null);
        // GetMessageW returns 0 for a quit message, so pva must have posted one.
        Assert.Equal(0, Module1.GetMessageW((tagMSG*)Native.Alloc(28), null, 0x12, 0x12));
    }
}
