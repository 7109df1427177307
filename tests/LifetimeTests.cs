/*
 * Tests drive the program's startup and shutdown, its message queue, window visibility and error
 * text through Module1's globals and functions. A static procedure is registered once with Module1
 * and records each message it receives in a shared list, so the message-loop test can check
 * delivery order. The lifetime test fills the globals with heap blocks, runs initialization and
 * then termination, and checks that the exit routines zeroed them and destroyed the window. Its
 * finally block resets the globals so later tests start from zero.
 */
using System.Collections.Generic;
using Xunit;

public unsafe class LifetimeTests {
    /// <summary>
    /// Shared by every call of Procedure, so the message-loop test clears it before posting to
    /// compare only its own two messages.
    /// </summary>
    static readonly List<(uint Message, uint WParam)> delivered = new List<(uint Message, uint WParam)>();

    /// <summary>
    /// Returns message plus lParam, so a SendMessage result can be traced to this procedure: 0x402
    /// + 5.
    /// </summary>
    static int Procedure(HWND__* hWnd, uint message, uint wParam, int lParam) {
        delivered.Add((message, wParam));
        return (int)message + lParam;
    }

    /// <summary>
    /// Registered once when the class is initialized. SetWindowLongW stores this id at index -4,
    /// which routes dispatch for that window to Procedure.
    /// </summary>
    static readonly int procedureId = Module1.RegisterWindowProc(&Procedure);

    [Fact]
    public void StartRegistersExitRoutinesThatReleaseTheGlobals() {
        HWND__* popup = Module1.CreateWindowForCaller(null, 0, "#32770", "Popup");
        try {
            // Each global gets its own heap block, so the reset to zero after termination is
            // visible.
            Module1.mainView = (int)Native.Alloc(320);
            Module1.storyList = (int)Native.Alloc(160);
            Module1.currentDocument = (int)Native.Alloc(600);
            Module1.documentState = (int)Native.Alloc(200);
            Module1.jgl = popup;
            Module1.RunInitialization();
            // Initialization registers four exit routines, and RunTermination must run and remove
            // all of them.
            Assert.Equal(4, Module1.exitRoutines.Count);
            // The result of rsa(0) turns on kid: it is false as initialization leaves kid, and
            // true after 7001 is subtracted.
            Assert.False(Module1.rsa(0));
            Module1.kid -= 7001;
            Assert.True(Module1.rsa(0));

            Module1.RunTermination();
            Assert.Empty(Module1.exitRoutines);
            Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { Module1.mainView, Module1.storyList, Module1.currentDocument, Module1.documentState });
            Assert.True(Module1.jgl == null);
            // The exit routines also destroyed the popup held in jgl, so IsWindow reports 0.
            Assert.Equal(0, Module1.IsWindow(popup));
        } finally {
            // The globals are shared across tests, which run one at a time, so a failed assertion
            // must not leave them set.
            Module1.exitRoutines.Clear();
            Module1.mainView = Module1.storyList = Module1.currentDocument = Module1.documentState = 0;
            Module1.jgl = null;
            Module1.kid = 0;
        }
    }

    [Fact]
    public void MessageLoopDeliversPostedMessagesUntilQuit() {
        HWND__* hwnd = Module1.CreateWindowForCaller(null, 0, "#32770", "Main");
        Module1.SetWindowLongW(hwnd, -4, procedureId);
        // The 28-byte message record has the message at offset 4 and wParam at offset 8, as read
        // after the loop.
        tagMSG* msg = (tagMSG*)Native.Alloc(28);
        // Discards whatever is already queued until GetMessage returns -1, so only this test's
        // posts are seen.
        while (Module1.GetMessage(msg, null, 0, 0) != -1) {
        }
        delivered.Clear();
        Module1.PostMessageW(hwnd, 0x400, 7, 0);
        Module1.PostMessageW(hwnd, 0x401, 8, 0);
        // Exit code 3 ends the loop below: GetMessage then returns 0 and leaves message 0x12 with
        // wParam 3 in msg.
        Module1.PostQuitMessage(3);

        while (Module1.GetMessage(msg, hwnd, 0, 0) > 0) {
            Module1.DispatchMessage(msg);
        }
        Assert.Equal(new[] { (0x400u, 7u), (0x401u, 8u) }, delivered);
        Assert.Equal(0x12, Native.Int(msg, 4));
        Assert.Equal(3, Native.Int(msg, 8));

        // SendMessage returns Procedure's result directly, and the message lands third in the
        // window's received list, after the two posts.
        Assert.Equal(0x402 + 5, Module1.SendMessage(hwnd, 0x402, 1, 5));
        Assert.Equal((0x402u, 1u, 5), Module1.ReceivedMessages(hwnd)[2]);
        // MessageBox returns 1 and appends the text and caption pair, so the newest pair is the
        // last one.
        Assert.Equal(1, Module1.MessageBox(hwnd, Native.Wide("Saved"), Native.Wide("Program"), 0));
        Assert.Equal(("Saved", "Program"), Module1.MessageBoxes[Module1.MessageBoxes.Count - 1]);
    }

    [Fact]
    public void WindowIsShownAndHiddenThroughItsHandle() {
        HWND__* hwnd = Module1.CreateWindowForCaller(null, 0, "#32770", "Main");
        // A 20-byte object that holds its window handle at offset 16, which is where
        // GetWindowHandle reads it.
        byte* window = Native.Alloc(20);
        Native.Put(window, 16, (int)hwnd);

        Assert.True(Module1.GetWindowHandle((I1131*)window) == hwnd);
        Assert.True(Module1.GetWindowHandle(null) == null);
        // ShowWindowState returns the previous visibility: 1 when hiding a visible window and 0
        // when showing a hidden one. 0x10000000 is the visible style bit at index -16.
        Assert.Equal(1, Module1.ShowWindowState((I1131*)window, 0));
        Assert.Equal(0, Module1.GetWindowLongW(hwnd, -16) & 0x10000000);
        Assert.Equal(0, Module1.ShowWindowState((I1131*)window, 5));
        Assert.NotEqual(0, Module1.GetWindowLongW(hwnd, -16) & 0x10000000);
        // With the handle word cleared, ShowWindowState has no window to act on and returns 0.
        Native.Put(window, 16, 0);
        Assert.Equal(0, Module1.ShowWindowState((I1131*)window, 0));
    }

    [Fact]
    public void ErrorMessageIsTheStoredText() {
        byte* error = Native.Alloc(40);
        // The message text lives at offset 12 of the 40-byte error and is built there char by char
        // before GetMessageText reads it.
        std.ho* what = (std.ho*)(error + 12);
        Module1.txn(what);
        foreach (char c in "bad format string") {
            Module1.ubs(what, (sbyte)c);
        }
        Assert.Equal("bad format string", new string(Module1.GetMessageText((std.runtime_error*)error)));
    }
}
