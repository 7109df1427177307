// Stand-in for user32: a plain desktop. Windows, menus, system cursors/icons/brushes are small
// handles (stubs/Handles.cs); window procedures are small ids; posted messages wait in one queue.
// The code never creates a window: callers (tests, the example) do it with CreateWindowForCaller.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.InteropServices;

internal struct HWND__ { }
internal struct HMENU__ { }
internal struct HICON__ { }
internal struct HINSTANCE__ { }
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct tagRECT { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct tagPOINT { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct tagSIZE { }
[StructLayout(LayoutKind.Sequential, Size = 28)]
internal struct tagMSG { }
[StructLayout(LayoutKind.Sequential, Size = 40)]
internal struct tagMINMAXINFO { }
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct _PSHNOTIFY { }

internal unsafe partial class Module1 {
    internal const int GWLP_WNDPROC = -4;
    internal const uint PBM_SETPOS = 0x402;
    internal const uint WM_CTLCOLORSTATIC = 0x138;
    /// <summary>The procedure id every window starts with: DefWindowProcW itself.</summary>
    internal const int DefWindowProcId = 1;

    /// <summary>
    /// A window. Style (-16), exstyle (-20), procedure id (-4), parent or owner (-8), control id
    /// (-12), user data (-21) and, for dialogs, the DWL slots 0/4/8 are its GWL longs; visible and
    /// enabled are the WS_VISIBLE and WS_DISABLED bits of the style. Kept holds the last wParam and
    /// lParam of each setting message (WM_SETFONT, LB_SETCURSEL, PBM_SETPOS...), keyed by that message;
    /// ItemData the data of each list-box entry (LB_SETITEMDATA), keyed by its index.
    /// </summary>
    internal sealed class DesktopWindow {
        internal string ClassName, Text;
        internal int Parent, X, Y, Width, Height;
        internal bool Invalid, Destroying;
        internal readonly Dictionary<int, int> Longs = new Dictionary<int, int>();
        internal readonly Dictionary<uint, (uint WParam, int LParam)> Kept = new Dictionary<uint, (uint WParam, int LParam)>();
        internal readonly Dictionary<uint, int> ItemData = new Dictionary<uint, int>();
        internal readonly List<int> Children = new List<int>();
        internal readonly List<(uint Message, uint WParam, int LParam)> Messages = new List<(uint Message, uint WParam, int LParam)>();
    }

    static List<IntPtr> windowProcs;
    static readonly List<(int Hwnd, uint Message, uint WParam, int LParam, int Time)> postedMessages = new List<(int Hwnd, uint Message, uint WParam, int LParam, int Time)>();
    static readonly Dictionary<string, int> systemHandles = new Dictionary<string, int>();
    static bool quitPosted;
    static int quitCode, captureWindow, currentCursor;
    /// <summary>Text and caption of every MessageBoxW, for the caller to read back.</summary>
    internal static readonly List<(string Text, string Caption)> MessageBoxes = new List<(string Text, string Caption)>();
    static readonly int[] systemMetrics = { 1920, 1080, 17, 17, 23, 1, 1, 3, 3, 17, 17, 32, 32, 32, 32, 20, 1920, 1017, 0, 1, 17, 17 };

    /// <summary>Created on first use: other files register their procedures from field initializers.</summary>
    static List<IntPtr> WindowProcs => windowProcs ??= new List<IntPtr> { IntPtr.Zero, (IntPtr)(delegate*<HWND__*, uint, uint, int, int>)&DefWindowProcW };

    internal static int RegisterWindowProc(delegate*<HWND__*, uint, uint, int, int> proc) {
        WindowProcs.Add((IntPtr)proc);
        return windowProcs.Count - 1;
    }

    /// <summary>
    /// Creates a window or dialog item (className "EDIT", "LISTBOX", "BUTTON", "STATIC",
    /// "msctls_progress32", "#32770"...), visible and enabled, at 0,0 with no size, with the
    /// procedure DefWindowProcId. A child of parent when parent is given; null if parent is no window.
    /// </summary>
    internal static HWND__* CreateWindowForCaller(HWND__* parent, int controlId, string className, string text) {
        DesktopWindow owner = HandleTarget<DesktopWindow>((int)parent);
        if (parent != null && owner == null) {
            return null;
        }
        var w = new DesktopWindow {
            ClassName = className.ToLowerInvariant(), Text = text ?? "", Parent = (int)parent,
            Longs = { [-4] = DefWindowProcId, [-8] = (int)parent, [-12] = controlId, [-16] = parent != null ? 0x50000000 : 0x10CF0000, [-20] = 0, [-21] = 0 },
        };
        if (w.ClassName == "#32770") {
            w.Longs[0] = w.Longs[4] = w.Longs[8] = 0;
        }
        int handle = NewHandle(w);
        owner?.Children.Add(handle);
        return (HWND__*)handle;
    }

    /// <summary>Every message sent or posted to the window, in order; null for no window.</summary>
    internal static List<(uint Message, uint WParam, int LParam)> ReceivedMessages(HWND__* hWnd) {
        return HandleTarget<DesktopWindow>((int)hWnd)?.Messages;
    }

    /// <summary>Position and size as SetWindowPos set them; the stand-in has no screen offsets.</summary>
    internal static int GetWindowRect(HWND__* hWnd, tagRECT* lpRect) {
        DesktopWindow w = HandleTarget<DesktopWindow>((int)hWnd);
        if (w == null) {
            return 0;
        }
        int* r = (int*)lpRect;
        r[0] = w.X; r[1] = w.Y; r[2] = w.X + w.Width; r[3] = w.Y + w.Height;
        return 1;
    }

    internal static int GetClientRect(HWND__* hWnd, tagRECT* lpRect) {
        DesktopWindow w = HandleTarget<DesktopWindow>((int)hWnd);
        if (w == null) {
            return 0;
        }
        int* r = (int*)lpRect;
        r[0] = 0; r[1] = 0; r[2] = w.Width; r[3] = w.Height;
        return 1;
    }

    /// <summary>A menu of (command id, submenu handle or 0) items, for GetParentPopupMenuItemPos.</summary>
    internal static HMENU__* CreateMenuForCaller(params (int Id, int SubMenu)[] items) {
        return (HMENU__*)NewHandle(items);
    }

    static int SystemHandle(string key) {
        if (!systemHandles.TryGetValue(key, out int handle)) {
            systemHandles[key] = handle = NewHandle(key);
        }
        return handle;
    }

    internal static int SendMessageW(HWND__* hWnd, uint Msg, uint wParam, int lParam) {
        DesktopWindow w = HandleTarget<DesktopWindow>((int)hWnd);
        if (w == null) {
            return 0;
        }
        w.Messages.Add((Msg, wParam, lParam));
        return CallWindowProcW(w.Longs[-4], hWnd, Msg, wParam, lParam);
    }

    internal static int SendMessageW(int hWnd, uint Msg, uint wParam, int lParam) {
        return SendMessageW((HWND__*)hWnd, Msg, wParam, lParam);
    }

    internal static int SendDlgItemMessageW(HWND__* hDlg, int nIDDlgItem, uint Msg, uint wParam, int lParam) {
        return SendMessageW(GetDlgItem(hDlg, nIDDlgItem), Msg, wParam, lParam);
    }

    internal static int SendDlgItemMessageW(int hDlg, int nIDDlgItem, uint Msg, uint wParam, int lParam) {
        return SendMessageW(GetDlgItem(hDlg, nIDDlgItem), Msg, wParam, lParam);
    }

    /// <summary>Records the message on its window (hWnd 0: a thread message) and queues it for GetMessageW.</summary>
    internal static int PostMessageW(HWND__* hWnd, uint Msg, uint wParam, int lParam) {
        DesktopWindow w = HandleTarget<DesktopWindow>((int)hWnd);
        if (hWnd != null && w == null) {
            return 0;
        }
        w?.Messages.Add((Msg, wParam, lParam));
        postedMessages.Add(((int)hWnd, Msg, wParam, lParam, Environment.TickCount));
        return 1;
    }

    internal static void PostQuitMessage(int nExitCode) {
        quitPosted = true;
        quitCode = nExitCode;
    }

    /// <summary>
    /// Takes the first queued message for hWnd (any window when null) within the filter range.
    /// With none left, WM_QUIT after PostQuitMessage (returns 0); otherwise -1, as this desktop
    /// never waits.
    /// </summary>
    internal static int GetMessageW(tagMSG* lpMsg, HWND__* hWnd, uint wMsgFilterMin, uint wMsgFilterMax) {
        int filter = (int)hWnd;
        if (filter != 0 && IsWindow(hWnd) == 0) {
            return -1;
        }
        int i = postedMessages.FindIndex(m => (filter == 0 || m.Hwnd == filter) && (wMsgFilterMin == 0 && wMsgFilterMax == 0 || m.Message >= wMsgFilterMin && m.Message <= wMsgFilterMax));
        var msg = (Hwnd: 0, Message: 0x12u, WParam: (uint)quitCode, LParam: 0, Time: Environment.TickCount);
        if (i >= 0) {
            msg = postedMessages[i];
            postedMessages.RemoveAt(i);
        } else if (quitPosted) {
            quitPosted = false;
        } else {
            return -1;
        }
        *(int*)lpMsg = msg.Hwnd;
        *(uint*)((nint)lpMsg + 4) = msg.Message;
        *(uint*)((nint)lpMsg + 8) = msg.WParam;
        *(int*)((nint)lpMsg + 12) = msg.LParam;
        *(int*)((nint)lpMsg + 16) = msg.Time;
        *(long*)((nint)lpMsg + 20) = 0;
        return msg.Message == 0x12u ? 0 : 1;
    }

    /// <summary>Delivers a message taken by GetMessageW to its window's procedure (it was recorded when posted).</summary>
    internal static int DispatchMessageW(tagMSG* lpMsg) {
        DesktopWindow w = HandleTarget<DesktopWindow>(*(int*)lpMsg);
        return w == null ? 0 : CallWindowProcW(w.Longs[-4], (HWND__*)*(int*)lpMsg, *(uint*)((nint)lpMsg + 4), *(uint*)((nint)lpMsg + 8), *(int*)((nint)lpMsg + 12));
    }

    internal static int CallWindowProcW(int lpPrevWndFunc, HWND__* hWnd, uint Msg, uint wParam, int lParam) {
        List<IntPtr> procs = WindowProcs;
        if (lpPrevWndFunc <= 0 || lpPrevWndFunc >= procs.Count) {
            return 0;
        }
        return ((delegate*<HWND__*, uint, uint, int, int>)procs[lpPrevWndFunc])(hWnd, Msg, wParam, lParam);
    }

    internal static int CallWindowProcW(uint lpPrevWndFunc, int hWnd, uint Msg, uint wParam, int lParam) {
        return CallWindowProcW((int)lpPrevWndFunc, (HWND__*)hWnd, Msg, wParam, lParam);
    }

    /// <summary>
    /// Text (WM_SETTEXT/GETTEXT/GETTEXTLENGTH; a status bar's part 0 is its text), font, list-box
    /// selection and entry data, button check and pushed state, static icon, edit limit, progress
    /// position and range, up-down position, range and buddy: each setting message is kept and its
    /// reading message answers from it. Every other message returns 0.
    /// </summary>
    internal static int DefWindowProcW(HWND__* hWnd, uint Msg, uint wParam, int lParam) {
        DesktopWindow w = HandleTarget<DesktopWindow>((int)hWnd);
        if (w == null) {
            return 0;
        }
        (uint WParam, int LParam) Read(uint setter, uint wDefault = 0, int lDefault = 0) {
            return w.Kept.TryGetValue(setter, out var v) ? v : (wDefault, lDefault);
        }
        int Keep(uint setter, uint wKept, int lKept) {
            int previous = (int)Read(setter).WParam;
            w.Kept[setter] = (wKept, lKept);
            return previous;
        }
        bool progress = w.ClassName == "msctls_progress32", upDown = w.ClassName == "msctls_updown32";
        switch (Msg) {
            case 0x0C:
                w.Text = lParam == 0 ? "" : new string((char*)lParam);
                return 1;
            case 0x0D: {
                int n = Math.Min(w.Text.Length, (int)wParam - 1);
                if (n < 0) {
                    return 0;
                }
                for (int i = 0; i < n; i++) {
                    ((char*)lParam)[i] = w.Text[i];
                }
                ((char*)lParam)[n] = '\0';
                return n;
            }
            case 0x0E: return w.Text.Length;
            case 0x30: Keep(Msg, wParam, 0); return 0; // WM_SETFONT
            case 0x31: return (int)Read(0x30).WParam;
            case 0xF1: Keep(Msg, wParam, 0); return 0; // BM_SETCHECK
            case 0xF0: return (int)Read(0xF1).WParam;
            case 0xF3: Keep(Msg, wParam, 0); return 0; // BM_SETSTATE: highlighted is BST_PUSHED (4)
            case 0xF2: return (int)Read(0xF1).WParam | (Read(0xF3).WParam != 0 ? 4 : 0);
            case 0x170: return Keep(Msg, wParam, 0); // STM_SETICON
            case 0x171: return (int)Read(0x170).WParam;
            case 0xC5: Keep(Msg, wParam, 0); return 0; // EM_LIMITTEXT
            case 0xD5: return (int)Read(0xC5, 30000).WParam;
            case 0x186: Keep(Msg, wParam, 0); return (int)wParam; // LB_SETCURSEL
            case 0x188: return (int)Read(0x186, uint.MaxValue).WParam;
            case 0x19A: w.ItemData[wParam] = lParam; return 0; // LB_SETITEMDATA
            case 0x199: return w.ItemData.TryGetValue(wParam, out int data) ? data : 0;
            case 0x40B when w.ClassName == "msctls_statusbar32": // SB_SETTEXTW
                if ((wParam & 0xFF) == 0) {
                    w.Text = lParam == 0 ? "" : new string((char*)lParam);
                }
                return 1;
            case 0x401 when progress: { // PBM_SETRANGE: lParam holds min (low word) and max
                int previous = Read(0x401, 0, 100 << 16).LParam;
                w.Kept[Msg] = (0, lParam);
                return previous;
            }
            case 0x407 when progress: // PBM_GETRANGE
                return wParam != 0 ? (short)Read(0x401, 0, 100 << 16).LParam : Read(0x401, 0, 100 << 16).LParam >> 16;
            case 0x402 when progress: return Keep(Msg, wParam, 0);
            case 0x403 when progress: // PBM_DELTAPOS
                return Keep(0x402, Read(0x402).WParam + wParam, 0);
            case 0x408 when progress: return (int)Read(0x402).WParam;
            case 0x469 when upDown: return Keep(Msg, wParam, 0); // UDM_SETBUDDY
            case 0x46A when upDown: return (int)Read(0x469).WParam;
            case 0x46F when upDown: w.Kept[Msg] = (wParam, lParam); return 0; // UDM_SETRANGE32
            case 0x470 when upDown: // UDM_GETRANGE32
                if (wParam != 0) {
                    *(int*)wParam = (int)Read(0x46F, 0, 100).WParam;
                }
                if (lParam != 0) {
                    *(int*)lParam = Read(0x46F, 0, 100).LParam;
                }
                return 0;
            case 0x471 when upDown: { // UDM_SETPOS32
                int previous = Read(Msg).LParam;
                w.Kept[Msg] = (0, lParam);
                return previous;
            }
            case 0x472 when upDown: return Read(0x471).LParam;
        }
        return 0;
    }

    internal static int DefWindowProcW(int hWnd, uint Msg, uint wParam, int lParam) {
        return DefWindowProcW((HWND__*)hWnd, Msg, wParam, lParam);
    }

    internal static HWND__* GetDlgItem(HWND__* hDlg, int nIDDlgItem) {
        DesktopWindow w = HandleTarget<DesktopWindow>((int)hDlg);
        if (w != null) {
            foreach (int child in w.Children) {
                if (HandleTarget<DesktopWindow>(child).Longs[-12] == nIDDlgItem) {
                    return (HWND__*)child;
                }
            }
        }
        return null;
    }

    internal static HWND__* GetDlgItem(int hDlg, int nIDDlgItem) {
        return GetDlgItem((HWND__*)hDlg, nIDDlgItem);
    }

    internal static int GetDlgCtrlID(HWND__* hWnd) {
        return GetWindowLongW(hWnd, -12);
    }

    /// <summary>The parent of a child window, the owner of a top-level one (GWL_HWNDPARENT).</summary>
    internal static HWND__* GetParent(HWND__* hWnd) {
        return (HWND__*)GetWindowLongW(hWnd, -8);
    }

    internal static HWND__* GetParent(int hWnd) {
        return GetParent((HWND__*)hWnd);
    }

    internal static int IsWindow(HWND__* hWnd) {
        return HandleTarget<DesktopWindow>((int)hWnd) != null ? 1 : 0;
    }

    internal static int GetWindowLongW(HWND__* hWnd, int nIndex) {
        DesktopWindow w = HandleTarget<DesktopWindow>((int)hWnd);
        return w != null && w.Longs.TryGetValue(nIndex, out int value) ? value : 0;
    }

    internal static int GetWindowLongW(int hWnd, int nIndex) {
        return GetWindowLongW((HWND__*)hWnd, nIndex);
    }

    /// <summary>Returns the previous value; 0 for no window or an index the window lacks.</summary>
    internal static int SetWindowLongW(HWND__* hWnd, int nIndex, int dwNewLong) {
        DesktopWindow w = HandleTarget<DesktopWindow>((int)hWnd);
        if (w == null || !w.Longs.TryGetValue(nIndex, out int previous)) {
            return 0;
        }
        w.Longs[nIndex] = dwNewLong;
        return previous;
    }

    internal static int SetWindowLongW(int hWnd, int nIndex, int dwNewLong) {
        return SetWindowLongW((HWND__*)hWnd, nIndex, dwNewLong);
    }

    internal static int SetWindowLongW(HWND__* hWnd, int nIndex, HWND__* dwNewLong) {
        return SetWindowLongW(hWnd, nIndex, (int)dwNewLong);
    }

    /// <summary>Clears or sets WS_DISABLED, sending WM_ENABLE on a change; nonzero if it was disabled.</summary>
    internal static int EnableWindow(HWND__* hWnd, int bEnable) {
        int style = GetWindowLongW(hWnd, -16), disabled = style & 0x08000000;
        if (IsWindow(hWnd) != 0 && (disabled != 0) == (bEnable != 0)) {
            SetWindowLongW(hWnd, -16, style ^ 0x08000000);
            SendMessageW(hWnd, 0x0A, bEnable != 0 ? 1u : 0u, 0);
        }
        return disabled != 0 ? 1 : 0;
    }

    /// <summary>SW_HIDE (0) clears WS_VISIBLE, any other command sets it; nonzero if it was visible.</summary>
    internal static int ShowWindow(HWND__* hWnd, int nCmdShow) {
        int style = GetWindowLongW(hWnd, -16);
        SetWindowLongW(hWnd, -16, nCmdShow == 0 ? style & ~0x10000000 : style | 0x10000000);
        return (style & 0x10000000) != 0 ? 1 : 0;
    }

    internal static int InvalidateRect(HWND__* hWnd, RECT* lpRect, int bErase) {
        DesktopWindow w = HandleTarget<DesktopWindow>((int)hWnd);
        if (w == null) {
            return 0;
        }
        w.Invalid = true;
        return 1;
    }

    internal static int InvalidateRect(uint hWnd, int lpRect, int bErase) {
        return InvalidateRect((HWND__*)hWnd, (RECT*)lpRect, bErase);
    }

    /// <summary>Sends WM_PAINT when the window was invalidated since the last paint.</summary>
    internal static int UpdateWindow(HWND__* hWnd) {
        DesktopWindow w = HandleTarget<DesktopWindow>((int)hWnd);
        if (w == null) {
            return 0;
        }
        if (w.Invalid) {
            w.Invalid = false;
            SendMessageW(hWnd, 0x0F, 0, 0);
        }
        return 1;
    }

    internal static int UpdateWindow(int hWnd) {
        return UpdateWindow((HWND__*)hWnd);
    }

    internal static int UpdateWindow(uint hWnd) {
        return UpdateWindow((HWND__*)hWnd);
    }

    /// <summary>
    /// Moves unless SWP_NOMOVE (2), sizes unless SWP_NOSIZE (1), sending WM_MOVE / WM_SIZE when
    /// the position / size changes. Z order and the frame (SWP_NOZORDER, SWP_FRAMECHANGED) are no
    /// state here: the frame is the style already set.
    /// </summary>
    internal static int SetWindowPos(HWND__* hWnd, HWND__* hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags) {
        DesktopWindow w = HandleTarget<DesktopWindow>((int)hWnd);
        if (w == null) {
            return 0;
        }
        if ((uFlags & 2) == 0 && (w.X != X || w.Y != Y)) {
            (w.X, w.Y) = (X, Y);
            SendMessageW(hWnd, 3, 0, Y << 16 | (ushort)X);
        }
        if ((uFlags & 1) == 0 && (w.Width != cx || w.Height != cy)) {
            (w.Width, w.Height) = (cx, cy);
            SendMessageW(hWnd, 5, 0, cy << 16 | (ushort)cx);
        }
        return 1;
    }

    internal static int SetWindowPos(int hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags) {
        return SetWindowPos((HWND__*)hWnd, (HWND__*)hWndInsertAfter, X, Y, cx, cy, uFlags);
    }

    /// <summary>
    /// Sends WM_DESTROY, destroys the children, sends WM_NCDESTROY, then frees the handle and drops
    /// the window's queued messages and capture. A call during its own destruction returns 0.
    /// </summary>
    internal static int DestroyWindow(HWND__* hWnd) {
        DesktopWindow w = HandleTarget<DesktopWindow>((int)hWnd);
        if (w == null || w.Destroying) {
            return 0;
        }
        w.Destroying = true;
        SendMessageW(hWnd, 2, 0, 0);
        foreach (int child in w.Children.ToArray()) {
            DestroyWindow((HWND__*)child);
        }
        SendMessageW(hWnd, 0x82, 0, 0);
        int handle = (int)hWnd;
        HandleTarget<DesktopWindow>(w.Parent)?.Children.Remove(handle);
        postedMessages.RemoveAll(m => m.Hwnd == handle);
        if (captureWindow == handle) {
            captureWindow = 0;
        }
        ReleaseHandle(handle);
        return 1;
    }

    internal static int DestroyWindow(uint hWnd) {
        return DestroyWindow((HWND__*)hWnd);
    }

    internal static HWND__* SetCapture(HWND__* hWnd) {
        int previous = captureWindow;
        captureWindow = (int)hWnd;
        return (HWND__*)previous;
    }

    /// <summary>The files never call SetTimer, so no timer exists to kill: 0, as for an unknown timer.</summary>
    internal static int KillTimer(int hWnd, uint uIDEvent) {
        return 0;
    }

    internal static int SetDlgItemTextW(HWND__* hDlg, int nIDDlgItem, char* lpString) {
        return SendDlgItemMessageW(hDlg, nIDDlgItem, 0x0C, 0, (int)lpString);
    }

    internal static int GetWindowTextLengthW(HWND__* hWnd) {
        return SendMessageW(hWnd, 0x0E, 0, 0);
    }

    /// <summary>Records text and caption in MessageBoxes and answers IDOK.</summary>
    internal static int MessageBoxW(HWND__* hWnd, char* lpText, char* lpCaption, uint uType) {
        MessageBoxes.Add((lpText == null ? "" : new string(lpText), lpCaption == null ? "Error" : new string(lpCaption)));
        return 1;
    }

    /// <summary>System cursors only (hInstance 0): the same handle for the same id.</summary>
    internal static int LoadCursorW(int hInstance, int lpCursorName) {
        return hInstance != 0 ? 0 : SystemHandle("cursor " + lpCursorName);
    }

    internal static int LoadCursorW(HINSTANCE__* hInstance, char* lpCursorName) {
        return LoadCursorW((int)hInstance, (int)lpCursorName);
    }

    internal static uint LoadIconW(int hInstance, int lpIconName) {
        return hInstance != 0 ? 0 : (uint)SystemHandle("icon " + lpIconName);
    }

    internal static uint LoadIconW(HINSTANCE__* hInstance, char* lpIconName) {
        return LoadIconW((int)hInstance, (int)lpIconName);
    }

    internal static int SetCursor(int hCursor) {
        int previous = currentCursor;
        currentCursor = hCursor;
        return previous;
    }

    /// <summary>A fixed 1920×1080 desktop: SM_CXVSCROLL (2) and SM_CYHSCROLL (3) are 17.</summary>
    internal static int GetSystemMetrics(int nIndex) {
        return nIndex >= 0 && nIndex < systemMetrics.Length ? systemMetrics[nIndex] : 0;
    }

    internal static HBRUSH__* GetSysColorBrush(int nIndex) {
        return (HBRUSH__*)SystemHandle("brush " + nIndex);
    }

    internal static int GetMenuItemCount(HMENU__* hMenu) {
        return HandleTarget<(int Id, int SubMenu)[]>((int)hMenu)?.Length ?? -1;
    }

    internal static HMENU__* GetSubMenu(HMENU__* hMenu, int nPos) {
        (int Id, int SubMenu)[] items = HandleTarget<(int Id, int SubMenu)[]>((int)hMenu);
        return items != null && nPos >= 0 && nPos < items.Length ? (HMENU__*)items[nPos].SubMenu : null;
    }

    /// <summary>uint.MaxValue for an item that opens a submenu, or for no such item.</summary>
    internal static uint GetMenuItemID(HMENU__* hMenu, int nPos) {
        (int Id, int SubMenu)[] items = HandleTarget<(int Id, int SubMenu)[]>((int)hMenu);
        return items != null && nPos >= 0 && nPos < items.Length && items[nPos].SubMenu == 0 ? (uint)items[nPos].Id : uint.MaxValue;
    }

    /// <summary>
    /// Measures or draws the text (cchText -1: up to its terminator) in the default GUI font and the
    /// DC's text colour, on a memory DC's bitmap or, for an HDC from Graphics.GetHdc, through
    /// Graphics.FromHdc. DT_CALCRECT (0x400) only sets the rect's right and bottom. Honours
    /// DT_CENTER 1, DT_RIGHT 2, DT_VCENTER 4 / DT_BOTTOM 8 (with DT_SINGLELINE 0x20), DT_WORDBREAK 0x10,
    /// DT_NOPREFIX 0x800, and the OPAQUE background mode (white). Returns the text height, counted
    /// from the rect's top.
    /// </summary>
    internal static int DrawTextW(HDC__* hdc, char* lpchText, int cchText, tagRECT* lprc, uint format) {
        string text = cchText < 0 ? new string(lpchText) : new string(lpchText, 0, cchText);
        DeviceContext dc = TableDC(hdc);
        Image image = dc == null ? null : (Image)HandleTarget<Bitmap>(dc.Bitmap) ?? new Bitmap(1, 1);
        using (Graphics g = image != null ? Graphics.FromImage(image) : Graphics.FromHdc((IntPtr)hdc))
        using (var layout = new StringFormat(StringFormat.GenericTypographic)) {
            int* r = (int*)lprc;
            bool wrap = (format & 0x30) == 0x10;
            layout.FormatFlags |= wrap ? 0 : StringFormatFlags.NoWrap;
            layout.Alignment = (format & 1) != 0 ? StringAlignment.Center : (format & 2) != 0 ? StringAlignment.Far : StringAlignment.Near;
            layout.HotkeyPrefix = (format & 0x800) != 0 ? HotkeyPrefix.None : HotkeyPrefix.Show;
            Font font = SystemFonts.DefaultFont;
            SizeF size = wrap ? g.MeasureString(text, font, r[2] - r[0], layout) : g.MeasureString(text, font, PointF.Empty, layout);
            int width = (int)Math.Ceiling(size.Width), height = (int)Math.Ceiling(size.Height);
            if ((format & 0x400) != 0) {
                r[2] = r[0] + width;
                r[3] = r[1] + height;
                return height;
            }
            int top = (format & 0x24) == 0x24 ? (r[1] + r[3] - height) / 2 : (format & 0x28) == 0x28 ? r[3] - height : r[1];
            DeviceContext state = DcOf(hdc);
            if (state.BkMode == 2) {
                int left = (format & 1) != 0 ? (r[0] + r[2] - width) / 2 : (format & 2) != 0 ? r[2] - width : r[0];
                g.FillRectangle(Brushes.White, left, top, width, height);
            }
            uint c = state.TextColor;
            using (var brush = new SolidBrush(Color.FromArgb((int)(c & 0xFF), (int)(c >> 8 & 0xFF), (int)(c >> 16 & 0xFF)))) {
                g.DrawString(text, font, brush, new RectangleF(r[0], top, r[2] - r[0], r[3] - top), layout);
            }
            return top - r[1] + height;
        }
    }

    /// <summary>Nothing here opens the clipboard (OpenClipboard is never called), so closing it fails: 0.</summary>
    internal static int CloseClipboard() {
        return 0;
    }
}
