// The program's own user-interface code that the files call: the window and dialog base classes,
// the procedure SubclassWindow installs, the controls and panels, the busy cursor and the owned
// popup, and the trial message.
using System.Drawing;

internal unsafe partial class Module1
{
    /// <summary>The module instance handle; the program's start sets it.</summary>
    internal static HINSTANCE__* I1796;
    /// <summary>The edit control's original procedure id, saved when oop subclasses an edit.</summary>
    internal static int fdv;
    /// <summary>The id of the procedure SubclassWindow installs.</summary>
    internal static int ibt = RegisterWindowProc(&SubclassedWindowProc);
    static readonly int editSubclassProcId = RegisterWindowProc(&EditSubclassProc);
    /// <summary>The busy cursor is shown (bbi) and the cached main window (jgi).</summary>
    internal static bool bbi;
    internal static HWND__* jgi;
    /// <summary>The owned popup window and its two counters (see rnt, rnx).</summary>
    internal static HWND__* jgl;
    internal static int jgg, jgh;
    /// <summary>How deeply redrawing is suspended (see rle).</summary>
    internal static uint iyn;

    /// <summary>
    /// The procedure of a subclassed window: it finds the window's object through qxt, lets it
    /// release its font and child window on WM_DESTROY, and goes on to the saved procedure.
    /// </summary>
    static int SubclassedWindowProc(HWND__* hWnd, uint message, uint wParam, int lParam)
    {
        I1131* window = qxt(hWnd);
        if (window == null)
        {
            return DefWindowProcW(hWnd, message, wParam, lParam);
        }
        if (message == 2u)
        {
            OnDestroy(window);
        }
        return CallDefaultWindowProc(window, message, wParam, lParam);
    }

    /// <summary>
    /// The object of a window. An object attaches to its window where the window is made (pfv,
    /// omn, oop, qmq) or created (pfl): the handle goes to +16 and the object's address to the
    /// window's GWL_USERDATA (-21), which this reads back; 0 for a window without an object.
    /// </summary>
    internal static unsafe I1131* qxt(HWND__* hWnd)
    {
        return (I1131*)GetWindowLongW(hWnd, -21);
    }

    /// <summary>
    /// Window base teardown: destroys the child window and the window (which reaches OnDestroy
    /// while the window is subclassed), then frees the state stack at +68.
    /// </summary>
    internal static unsafe void qwt(I1131* a)
    {
        DestroyChildWindow(a);
        if (*(int*)((nint)a + 16) != 0)
        {
            DestroyWindow((HWND__*)*(int*)((nint)a + 16));
            *(int*)((nint)a + 16) = 0;
            *(int*)((nint)a + 20) = 0;
        }
        if (*(int*)((nint)a + 80) != 0)
        {
            delete((void*)*(int*)((nint)a + 80));
        }
        *(int*)((nint)a + 80) = 0;
        *(int*)((nint)a + 84) = 0;
        *(int*)((nint)a + 88) = 0;
    }

    /// <summary>Applies the scaled size stored at +40/+48 to the window and redraws it.</summary>
    internal static unsafe void qwd(I1131* a)
    {
        int hWnd = *(int*)((nint)a + 16);
        if (hWnd != 0)
        {
            SetWindowPos(hWnd, 0, 0, 0, RoundInt(*(double*)((nint)a + 40)), RoundInt(*(double*)((nint)a + 48)), 22u);
            Invalidate(a, 0);
        }
    }

    /// <summary>Measures text on the DC (DT_CALCRECT | DT_NOPREFIX): the size goes to the rectangle's width and height.</summary>
    internal static unsafe int qwk(char* text, HDC__* hDC, I1033* size)
    {
        tagRECT rect = default;
        int height = DrawTextW(hDC, text, -1, &rect, 0xC00u);
        *(double*)((nint)size + 16) = ((int*)&rect)[2];
        *(double*)((nint)size + 24) = ((int*)&rect)[3];
        return height;
    }

    /// <summary>The point form: x receives the width and y the height of the text.</summary>
    internal static unsafe int qwk(char* text, HDC__* hDC, I1031* size)
    {
        tagRECT rect = default;
        int height = DrawTextW(hDC, text, -1, &rect, 0xC00u);
        *(double*)size = ((int*)&rect)[2];
        *(double*)((nint)size + 8) = ((int*)&rect)[3];
        return height;
    }

    /// <summary>Base command handling: the command goes on to the default procedure as WM_COMMAND.</summary>
    internal static unsafe int qxc(I1131* a, int wmId, int notifyCode, int lParam)
    {
        return CallDefaultWindowProc(a, 273u, (uint)((ushort)notifyCode << 16) | (ushort)wmId, lParam);
    }

    /// <summary>Raises a window notification to the parent window's object, which forwards it on.</summary>
    internal static unsafe void qxl(I1131* a, I3375 code, void* pData)
    {
        I1131* parent = GetParentWindow(a);
        if (parent != null)
        {
            ForwardNotify(parent, code, pData);
        }
    }

    /// <summary>
    /// Raises an item notification: it climbs to the parent item (+60) through rvt, which holds it
    /// while that item's notifications are held; the root hands it to the main view's status bar.
    /// </summary>
    internal static unsafe void qxm(I1112* item, I3358 code, void* pData)
    {
        I1112* parent = (I1112*)*(int*)((nint)item + 60);
        if (parent != null)
        {
            rvt(parent, code, pData);
        }
        else if (I1892() != null && *(int*)((nint)I1892() + 204) != 0)
        {
            qnr((I1125*)*(int*)((nint)I1892() + 204), item, code, pData);
        }
    }

    /// <summary>Moves the window to (x, y) times scale, with the scaled size stored at +40/+48.</summary>
    internal static unsafe int qyg(I1131* a, double x, double y, double scale)
    {
        return SetWindowPos(*(int*)((nint)a + 16), 0, RoundInt(x * scale), RoundInt(y * scale), RoundInt(*(double*)((nint)a + 40)), RoundInt(*(double*)((nint)a + 48)), 20u);
    }

    internal static unsafe void qym(int hWnd, int enable)
    {
        EnableWindow((HWND__*)hWnd, enable);
    }

    /// <summary>Centres the window over its parent (or owner), or over the screen without one.</summary>
    internal static unsafe void I3947(HWND__* hWnd, HWND__* parent)
    {
        tagRECT own = default, outer = default;
        int* r = (int*)&own, p = (int*)&outer;
        GetWindowRect(hWnd, &own);
        if (parent == null || GetWindowRect(parent, &outer) == 0)
        {
            p[0] = p[1] = 0;
            p[2] = GetSystemMetrics(0);
            p[3] = GetSystemMetrics(1);
        }
        SetWindowPos(hWnd, null, (p[0] + p[2] - (r[2] - r[0])) / 2, (p[1] + p[3] - (r[3] - r[1])) / 2, 0, 0, 21u);
    }

    /// <summary>Release of the resource base: its holder and counts are reset.</summary>
    internal static unsafe void rmx(I1108* a)
    {
        rnd(a);
    }

    /// <summary>End of the busy cursor: the owning guard puts the saved cursor back and clears bbi.</summary>
    internal static unsafe void rno(I3496* a)
    {
        if (*(byte*)((nint)a + 4) != 0)
        {
            SetCursor(*(int*)a);
            bbi = false;
            *(byte*)((nint)a + 4) = 0;
        }
    }

    /// <summary>Undoes rnx: the owner is enabled again and the popup jgl has no owner any more.</summary>
    internal static unsafe void rnr(I3738* a)
    {
        if (*(byte*)((nint)a + 1) != 0)
        {
            EnableWindow((HWND__*)*(int*)((nint)a + 4), 1);
            SetWindowLongW(jgl, -8, 0);
            *(byte*)((nint)a + 1) = 0;
        }
    }

    internal static unsafe void omd(I1072* a)
    {
        qwt((I1131*)a);
    }

    /// <summary>Shows the dialog with the given show command (see psg).</summary>
    internal static unsafe int omf(I1072* a, int command)
    {
        return ShowWindowState((I1131*)a, command);
    }

    /// <summary>Base control update: the dialog is redrawn; derived dialogs then set their controls.</summary>
    internal static unsafe void omm(I1072* a)
    {
        Invalidate((I1131*)a, 0);
    }

    /// <summary>Creates the modeless dialog owned by parent and initialises it. Mode 0, the only one passed, is a plain modeless dialog.</summary>
    internal static unsafe int omn(I1072* a, HWND__* parent, I3387 mode)
    {
        HWND__* hWnd = CreateWindowForCaller(parent, 0, "#32770", "");
        if (hWnd == null)
        {
            return 0;
        }
        SetWindowLongW(hWnd, -16, unchecked((int)0x90C80000));
        *(int*)((nint)a + 16) = (int)hWnd;
        SetWindowLongW(hWnd, -21, (int)a);
        omy((I1073*)a);
        return 1;
    }

    /// <summary>Default dialog procedure: WM_COMMAND to omx, WM_INITDIALOG to omy, the rest to the default procedure.</summary>
    internal static unsafe int omw(I1073* a, uint message, uint wParam, int lParam)
    {
        if (message == 273u)
        {
            return omx(a, (ushort)wParam, (int)(wParam >> 16), lParam);
        }
        if (message == 272u)
        {
            return omy(a);
        }
        return CallDefaultWindowProc((I1131*)a, message, wParam, lParam);
    }

    /// <summary>Default command handling: a click on OK (1) or Cancel (2) ends the dialog; any other command goes on to qxc.</summary>
    internal static unsafe int omx(I1073* a, int wmId, int notifyCode, int lParam)
    {
        if ((wmId == 1 || wmId == 2) && notifyCode == 0)
        {
            oof(a);
            return 1;
        }
        return qxc((I1131*)a, wmId, notifyCode, lParam);
    }

    /// <summary>Base dialog initialisation: the dialog is centred over its owner; 0 when it has no window.</summary>
    internal static unsafe int omy(I1073* a)
    {
        HWND__* hWnd = (HWND__*)*(int*)((nint)a + 16);
        if (hWnd == null)
        {
            return 0;
        }
        I3947(hWnd, GetParent(hWnd));
        return 1;
    }

    /// <summary>Accept (OK, a double-click in a list): ends the dialog, destroying its window; Cancel ends it the same way.</summary>
    internal static unsafe void oof(I1073* a)
    {
        if (*(int*)((nint)a + 16) != 0)
        {
            DestroyWindow((HWND__*)*(int*)((nint)a + 16));
            *(int*)((nint)a + 16) = 0;
            *(int*)((nint)a + 20) = 0;
        }
    }

    /// <summary>
    /// Creates the edit control (the four options are ES_READONLY, WS_BORDER, ES_MULTILINE and
    /// ES_NUMBER) and subclasses it with EditSubclassProc, keeping its original procedure in fdv.
    /// </summary>
    internal static unsafe int oop(I1075* a, HWND__* parent, uint id, int readOnly, int border, int multiline, int number)
    {
        HWND__* hWnd = CreateWindowForCaller(parent, (int)id, "EDIT", "");
        if (hWnd == null)
        {
            return 0;
        }
        SetWindowLongW(hWnd, -16, 0x50010000 | (readOnly != 0 ? 0x800 : 0) | (border != 0 ? 0x800000 : 0) | (multiline != 0 ? 4 : 0) | (number != 0 ? 0x2000 : 0));
        *(int*)((nint)a + 16) = (int)hWnd;
        SetWindowLongW(hWnd, -21, (int)a);
        fdv = SetWindowLongW(hWnd, -4, editSubclassProcId);
        return 1;
    }

    /// <summary>The edit control's text read as a whole number (0 when it is not one).</summary>
    internal static unsafe int oot(I1075* a)
    {
        HWND__* hWnd = (HWND__*)*(int*)((nint)a + 16);
        int length = GetWindowTextLengthW(hWnd);
        char* buffer = (char*)@new((uint)(length + 1) * 2u);
        *buffer = '\0';
        SendMessageW(hWnd, 13u, (uint)(length + 1), (int)buffer);
        int value = _wtoi(buffer);
        delete(buffer);
        return value;
    }

    /// <summary>Base creation handling: attaches the object, subclasses the window once and loads the cursors.</summary>
    internal static unsafe void pfl(I1082* a)
    {
        int hWnd = *(int*)((nint)a + 16);
        if (hWnd != 0)
        {
            SetWindowLongW(hWnd, -21, (int)a);
            if (*(int*)((nint)a + 20) == 0)
            {
                SubclassWindow((I1131*)a);
            }
            LoadCursors((I1131*)a);
        }
    }

    /// <summary>
    /// Creates the dialog window in parent; the three options are WS_CHILD (else a popup),
    /// WS_VISIBLE and WS_TABSTOP. Runs the base creation handling (pfl); nonzero on success.
    /// </summary>
    internal static unsafe int pfv(I1082* a, HWND__* parent, int child, int visible, int tabStop)
    {
        HWND__* hWnd = CreateWindowForCaller(parent, 0, "#32770", "");
        if (hWnd == null)
        {
            return 0;
        }
        SetWindowLongW(hWnd, -16, (child != 0 ? 0x40000000 : unchecked((int)0x80000000)) | (visible != 0 ? 0x10000000 : 0) | (tabStop != 0 ? 0x10000 : 0));
        *(int*)((nint)a + 16) = (int)hWnd;
        pfl(a);
        return 1;
    }

    /// <summary>Before the panel is shown its controls are brought up to date.</summary>
    internal static unsafe void psa(I1100* a)
    {
        omm((I1072*)a);
    }

    /// <summary>Release of the item list: its lines stop reporting to it, its line vector is freed, then the window base.</summary>
    internal static unsafe void pss(I1102* a)
    {
        for (int p = *(int*)((nint)a + 196); p != 0 && p < *(int*)((nint)a + 200); p += 4)
        {
            if (*(int*)p != 0 && *(int*)(*(int*)p + 8) == (int)a)
            {
                *(int*)(*(int*)p + 8) = 0;
            }
        }
        if (*(int*)((nint)a + 196) != 0)
        {
            delete((void*)*(int*)((nint)a + 196));
        }
        *(int*)((nint)a + 196) = 0;
        *(int*)((nint)a + 200) = 0;
        *(int*)((nint)a + 204) = 0;
        qwt((I1131*)a);
    }

    /// <summary>
    /// Mouse press on the list: the lines stand in one column of rows +212 high; the row under
    /// the point becomes the current one (+232). 0 when the list is disabled or nothing is hit.
    /// </summary>
    internal static unsafe int psv(I1102* a, tagPOINT* point, uint keyState)
    {
        int rowHeight = *(int*)((nint)a + 212), y = *(int*)((nint)point + 4);
        if (*(int*)((nint)a + 228) == 0 || rowHeight <= 0 || y < 0 || (uint)(y / rowHeight) >= (uint)(*(int*)((nint)a + 200) - *(int*)((nint)a + 196) >> 2))
        {
            return 0;
        }
        *(int*)((nint)a + 232) = y / rowHeight;
        Invalidate((I1131*)a, 0);
        return 1;
    }

    /// <summary>The line of the list at address list whose data (+16) is data, or null.</summary>
    internal static unsafe I1103* ptx(int list, I1112* data)
    {
        for (int p = list == 0 ? 0 : *(int*)(list + 196); p != 0 && p < *(int*)(list + 200); p += 4)
        {
            if (*(int*)p != 0 && *(int*)(*(int*)p + 16) == (int)data)
            {
                return (I1103*)*(int*)p;
            }
        }
        return null;
    }

    /// <summary>The position in the list of the line whose stored index (+4) is index, or uint.MaxValue.</summary>
    internal static unsafe uint ptz(I1102* a, uint index)
    {
        int first = *(int*)((nint)a + 196);
        uint count = (uint)(*(int*)((nint)a + 200) - first >> 2);
        for (uint i = 0; i < count; i++)
        {
            int line = *(int*)(first + (int)i * 4);
            if (line != 0 && *(uint*)(line + 4) == index)
            {
                return i;
            }
        }
        return uint.MaxValue;
    }

    /// <summary>The position of line after position start (uint.MaxValue: from the first), or uint.MaxValue.</summary>
    internal static unsafe uint puc(I1102* a, I1103* line, uint start)
    {
        int first = *(int*)((nint)a + 196);
        uint count = (uint)(*(int*)((nint)a + 200) - first >> 2);
        for (uint i = start + 1u; i < count; i++)
        {
            if (*(int*)(first + (int)i * 4) == (int)line)
            {
                return i;
            }
        }
        return uint.MaxValue;
    }

    /// <summary>The line whose stored index is index, or null.</summary>
    internal static unsafe I1103* pue(I1102* a, uint index)
    {
        uint position = ptz(a, index);
        return position == uint.MaxValue ? null : (I1103*)*(int*)(*(int*)((nint)a + 196) + (int)position * 4);
    }

    /// <summary>A line of the list changed: the list is redrawn.</summary>
    internal static unsafe void puj(I1102* a, uint index)
    {
        if (ptz(a, index) != uint.MaxValue)
        {
            Invalidate((I1131*)a, 0);
        }
    }

    /// <summary>Sets the line's state; the line reports the change to its list (rjo).</summary>
    internal static unsafe void ptt(I1102* a, I1103* line, int value)
    {
        if (line != null)
        {
            rjo(line, (I1184)value);
        }
    }

    /// <summary>
    /// Main frame layout, from its client area: the status bar (controller at +204) keeps the
    /// bottom and is laid out on a size change (not while dragging); the side panel (+184) takes
    /// the width at +312 on the right and the editor window (+188) the rest.
    /// </summary>
    internal static unsafe void pwf(I1106* a, bool dragging)
    {
        HWND__* hWnd = (HWND__*)*(int*)((nint)a + 16);
        if (hWnd == null)
        {
            return;
        }
        tagRECT rect = default;
        int* r = (int*)&rect;
        GetClientRect(hWnd, &rect);
        int width = r[2], height = r[3], side = *(int*)((nint)a + 312);
        I1125* status = (I1125*)*(int*)((nint)a + 204);
        HWND__* bar = qne(status);
        if (bar != null)
        {
            if (!dragging)
            {
                qnm(status);
            }
            GetWindowRect(bar, &rect);
            height -= r[3] - r[1];
        }
        I1126* panel = (I1126*)*(int*)((nint)a + 184);
        if (panel != null)
        {
            SetWindowPos((HWND__*)*(int*)((nint)panel + 16), null, width - side, 0, side, height, 20u);
            qor(panel, side, height);
        }
        if (*(int*)((nint)a + 188) != 0)
        {
            SetWindowPos((HWND__*)*(int*)(*(int*)((nint)a + 188) + 16), null, 0, 0, width - side, height, 20u);
        }
    }

    /// <summary>Release of the image button: its images and path strings, then the window base.</summary>
    internal static unsafe void qje(I1118* a)
    {
        qjo(a);
        for (int offset = 200; offset <= 284; offset += 28)
        {
            txx((std.ef*)((nint)a + offset));
        }
        qwt((I1131*)a);
    }

    internal static unsafe void qkb(I3949* a)
    {
        qwt((I1131*)a);
    }

    /// <summary>Constructs the 184-byte up-down control: a zeroed window base with its cursors.</summary>
    internal static unsafe I1123* qmn(I1123* a)
    {
        for (int offset = 0; offset < 184; offset += 4)
        {
            *(int*)((nint)a + offset) = 0;
        }
        LoadCursors((I1131*)a);
        return a;
    }

    /// <summary>Creates the up-down control (id, extra style bits) in parent, with buddy as its buddy window.</summary>
    internal static unsafe int qmq(I1123* a, HWND__* parent, HWND__* buddy, uint id, int style)
    {
        HWND__* hWnd = CreateWindowForCaller(parent, (int)id, "msctls_updown32", "");
        if (hWnd == null)
        {
            return 0;
        }
        SetWindowLongW(hWnd, -16, 0x50000000 | style);
        *(int*)((nint)a + 16) = (int)hWnd;
        SetWindowLongW(hWnd, -21, (int)a);
        return qmt(a, buddy);
    }

    /// <summary>Refresh of the status and progress bars: both are repainted at once.</summary>
    internal static unsafe void qni(I1125* a)
    {
        for (int offset = 184; offset <= 188; offset += 4)
        {
            if (*(int*)((nint)a + offset) != 0)
            {
                InvalidateRect((uint)*(int*)((nint)a + offset), 0, 1);
                UpdateWindow((uint)*(int*)((nint)a + offset));
            }
        }
    }

    /// <summary>
    /// Status bar layout: the text part takes three quarters of the bar (SB_SETPARTS) and the
    /// progress bar, a child of the status bar, the last quarter.
    /// </summary>
    internal static unsafe void qnm(I1125* a)
    {
        HWND__* bar = (HWND__*)*(int*)((nint)a + 184);
        if (bar == null)
        {
            return;
        }
        tagRECT rect = default;
        int* r = (int*)&rect;
        GetClientRect(bar, &rect);
        int* parts = (int*)@new(8u);
        parts[0] = r[2] * 3 / 4;
        parts[1] = -1;
        SendMessageW(bar, 0x404u, 2u, (int)parts);
        if (*(int*)((nint)a + 188) != 0)
        {
            SetWindowPos((HWND__*)*(int*)((nint)a + 188), null, parts[0] + 2, 2, r[2] - parts[0] - 4, r[3] - 4, 20u);
        }
        delete(parts);
    }

    /// <summary>
    /// Side panel layout: the visible panels (qoq 0..12) are stacked from the top at the width
    /// cx, each keeping its height; cx or cy of -1 takes the panel's client size.
    /// </summary>
    internal static unsafe void qor(I1126* a, int cx, int cy)
    {
        HWND__* hWnd = (HWND__*)*(int*)((nint)a + 16);
        if (hWnd == null)
        {
            return;
        }
        tagRECT rect = default;
        int* r = (int*)&rect;
        if (cx < 0 || cy < 0)
        {
            GetClientRect(hWnd, &rect);
            cx = r[2];
        }
        int y = 0;
        for (int i = 0; i <= 12; i++)
        {
            I1104* panel = qoq(a, (I3377)i);
            HWND__* child = panel == null ? null : (HWND__*)*(int*)((nint)panel + 16);
            if (child != null && (GetWindowLongW(child, -16) & 0x10000000) != 0)
            {
                GetWindowRect(child, &rect);
                SetWindowPos(child, null, 0, y, cx, r[3] - r[1], 20u);
                y += r[3] - r[1];
            }
        }
    }

    /// <summary>Action i is allowed while side panel i exists as an enabled window.</summary>
    internal static unsafe int qos(I1126* a, I3377 i)
    {
        I1104* panel = qoq(a, i);
        HWND__* hWnd = panel == null ? null : (HWND__*)*(int*)((nint)panel + 16);
        return IsWindow(hWnd) != 0 && (GetWindowLongW(hWnd, -16) & 0x08000000) == 0 ? 1 : 0;
    }

    /// <summary>Refresh of the panel, unless it is being reset (+252 is 0); update repaints it at once.</summary>
    internal static unsafe void nyk(I1054* a, int update)
    {
        if (*(int*)((nint)a + 252) != 0)
        {
            omm((I1072*)a);
            if (update != 0)
            {
                Update((I1131*)a);
            }
        }
    }

    /// <summary>Command 1220 (reset): the edits 1200 and 1202 are emptied (the text goes in a 4-byte lParam, so it lies in the low heap).</summary>
    internal static unsafe void nyj(I1054* a)
    {
        char* empty = (char*)@new(2u);
        SetDlgItemTextW((HWND__*)*(int*)((nint)a + 16), 1200, empty);
        SetDlgItemTextW((HWND__*)*(int*)((nint)a + 16), 1202, empty);
        delete(empty);
    }

    /// <summary>Command 1220 (reset): the lists 1058 and 1060 lose their selection, and the panel follows.</summary>
    internal static unsafe void oea(I1065* a)
    {
        SendDlgItemMessageW((HWND__*)*(int*)((nint)a + 16), 1058, 0x186u, uint.MaxValue, 0);
        SendDlgItemMessageW((HWND__*)*(int*)((nint)a + 16), 1060, 0x186u, uint.MaxValue, 0);
        oeb(a);
    }

    /// <summary>The selection of list 1058 or 1060 changed: the panel's controls are brought up to date.</summary>
    internal static unsafe void oeb(I1065* a)
    {
        omm((I1072*)a);
    }

    /// <summary>The check state of a button given as an int handle (BM_GETCHECK).</summary>
    internal static unsafe uint okr(int hWnd)
    {
        return (uint)SendMessageW((HWND__*)hWnd, 0xF0u, 0u, 0);
    }

    /// <summary>The current selection of a list box given as an int handle (LB_GETCURSEL), uint.MaxValue for none.</summary>
    internal static unsafe uint ptp(int hWnd)
    {
        return hWnd == 0 ? uint.MaxValue : (uint)SendMessageW((HWND__*)hWnd, 0x188u, 0u, 0);
    }

    internal static unsafe uint ptp(uint hWnd)
    {
        return ptp((int)hWnd);
    }

    /// <summary>The data of the selected entry of a list box (LB_GETITEMDATA), null when none is selected.</summary>
    internal static unsafe void* ptq(int hWnd)
    {
        uint selection = ptp(hWnd);
        return selection == uint.MaxValue ? null : (void*)SendMessageW((HWND__*)hWnd, 0x199u, selection, 0);
    }

    /// <summary>Selection in the panel needs a document.</summary>
    internal static unsafe int rgr()
    {
        return I1852() != null ? 1 : 0;
    }

    internal static unsafe void rho(I1095* entry, int state)
    {
        rjo((I1103*)entry, (I1184)state);
    }

    /// <summary>The panel's entry for item, from the panel's list (an I1102 whose address is at +184).</summary>
    internal static unsafe I1095* pln(I1096* panel, I1112* item)
    {
        return (I1095*)ptx(*(int*)((nint)panel + 184), item);
    }

    /// <summary>The panel's list makes item's line its current one (+232, -1 for none); the buttons follow.</summary>
    internal static unsafe void pmf(I1096* panel, I1112* item)
    {
        I1102* list = (I1102*)*(int*)((nint)panel + 184);
        if (list != null)
        {
            I1103* line = ptx((int)list, item);
            *(int*)((nint)list + 232) = line == null ? -1 : (int)pua(list, line);
            Invalidate((I1131*)list, 0);
        }
        UpdatePanelButtons(panel);
    }

    /// <summary>The item changed: it reports to its list (+8), which redraws.</summary>
    internal static unsafe void rjv(I1103* a, bool changed)
    {
        if (changed && *(int*)((nint)a + 8) != 0)
        {
            pui((I1102*)*(int*)((nint)a + 8), a);
        }
    }

    /// <summary>Base item drawing: the item's text (+28) in the rectangle, on the highlight when selected.</summary>
    internal static unsafe int rjw(I1103* a, Graphics graphics, I1033 rect, bool selected)
    {
        double* r = (double*)&rect;
        var box = new RectangleF((float)r[0], (float)r[1], (float)r[2], (float)r[3]);
        if (selected)
        {
            graphics.FillRectangle(SystemBrushes.Highlight, box);
        }
        using (var brush = new SolidBrush(selected ? SystemColors.HighlightText : GetTextColor(a)))
        {
            graphics.DrawString(new string(txt(nvx(a))), SystemFonts.DefaultFont, brush, box);
        }
        return 1;
    }

    /// <summary>The panel's source: the document's current page (+184), when the panel takes its kind (nww).</summary>
    internal static unsafe I1051* nwx(I1047* panel)
    {
        I1112* page = (I1112*)GetCurrentSelection(null);
        return page != null && nww(panel, (I3360)(*(int*)((nint)page + 8)), (I3359)(*(int*)((nint)page + 12))) != 0 ? (I1051*)page : null;
    }

    internal static unsafe I1051* nyn(I1055* panel)
    {
        I1112* page = (I1112*)GetCurrentSelection(null);
        return page != null && nym(panel, (I3360)(*(int*)((nint)page + 8)), (I3359)(*(int*)((nint)page + 12))) != 0 ? (I1051*)page : null;
    }

    internal static unsafe I1051* obo(I1060* panel)
    {
        I1112* page = (I1112*)GetCurrentSelection(null);
        return page != null && obn(panel, (I3360)(*(int*)((nint)page + 8)), (I3359)(*(int*)((nint)page + 12))) != 0 ? (I1051*)page : null;
    }

    internal static unsafe I1061* ocr(I1064* dialog)
    {
        I1112* page = (I1112*)GetCurrentSelection(null);
        return page != null && ocq(dialog, (I3360)(*(int*)((nint)page + 8)), (I3359)(*(int*)((nint)page + 12))) != 0 ? (I1061*)page : null;
    }

    /// <summary>The view's editor: its first child item (children deque at +64, count at +92) of kind 'Text'.</summary>
    internal static unsafe I1127* sjt(I1061* view)
    {
        uint count = (uint)*(int*)((nint)view + 92);
        for (uint i = 0; i < count; i++)
        {
            int child = *(int*)olm((std.em*)((nint)view + 64), i);
            if (child != 0 && *(int*)(child + 8) == 0x54657874)
            {
                return (I1127*)child;
            }
        }
        return null;
    }

    /// <summary>The chosen key becomes the panel's window text (WM_SETTEXT); its result is returned.</summary>
    internal static unsafe int oav(I1057* a, std.ef* key)
    {
        return SendMessageW((HWND__*)*(int*)((nint)a + 16), 12u, 0u, (int)txt(key));
    }

    /// <summary>Sets the selection of list box id in the panels' dialog (+0); -1 clears it.</summary>
    internal static unsafe void sxy(byte* panels, int id, int selection)
    {
        SendMessageW(GetDlgItem(*(int*)panels, id), 0x186u, (uint)selection, 0);
    }

    /// <summary>Tells the user, owned by hWnd, that the feature is not available in the trial version.</summary>
    internal static unsafe void ShowTrialDisableMessageBox(HWND__* hWnd)
    {
        fixed (char* text = "This feature is not available in the trial version.", caption = "Trial version")
        {
            MessageBoxW(hWnd, text, caption, 0x40u);
        }
    }

    internal static unsafe void ShowTrialDisableMessageBox(int hWnd)
    {
        ShowTrialDisableMessageBox((HWND__*)hWnd);
    }
}
