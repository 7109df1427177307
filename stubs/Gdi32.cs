// Stand-in for gdi32: GDI objects (fonts, bitmaps, brushes) are System.Drawing objects behind small
// handles (stubs/Handles.cs). A DC is either a memory DC of the handle table (CreateMemoryDCForCaller)
// or an HDC the code got elsewhere (Graphics.GetHdc, a WM_CTLCOLOR* wParam); each keeps its state
// (background mode, text colour, selected bitmap, SaveDC stack) in dcStates, keyed by the handle value.
using System;
using System.Collections.Generic;
using System.Drawing;

internal struct HDC__ { }
internal struct HBRUSH__ { }
internal struct HBITMAP__ { }
internal struct HFONT__ { }

internal unsafe partial class Module1 {
    internal const int TRANSPARENT = 1;

    internal sealed class DeviceContext {
        internal int BkMode = 2, Bitmap;
        internal uint TextColor;
        internal readonly Stack<(int BkMode, uint TextColor, int Bitmap)> Saved = new Stack<(int BkMode, uint TextColor, int Bitmap)>();
    }

    static readonly Dictionary<long, DeviceContext> dcStates = new Dictionary<long, DeviceContext>();

    /// <summary>
    /// A memory DC as the program leaves it before I3812: SaveDC, then the bitmap (now a table
    /// handle, which GetCurrentObject(hdc, OBJ_BITMAP) returns) selected into it.
    /// </summary>
    internal static HDC__* CreateMemoryDCForCaller(Bitmap bitmap) {
        var dc = new DeviceContext();
        dc.Saved.Push((dc.BkMode, dc.TextColor, 0));
        dc.Bitmap = NewHandle(bitmap);
        int handle = NewHandle(dc);
        dcStates[handle] = dc;
        return (HDC__*)handle;
    }

    /// <summary>The memory DC of the handle table that hdc names, or null.</summary>
    static DeviceContext TableDC(HDC__* hdc) {
        return (ulong)hdc <= int.MaxValue ? HandleTarget<DeviceContext>((int)hdc) : null;
    }

    static DeviceContext DcOf(HDC__* hdc) {
        if (!dcStates.TryGetValue((long)hdc, out DeviceContext dc)) {
            dcStates[(long)hdc] = dc = new DeviceContext();
        }
        return dc;
    }

    internal static int SetBkMode(HDC__* hdc, int mode) {
        DeviceContext dc = DcOf(hdc);
        int previous = dc.BkMode;
        dc.BkMode = mode;
        return previous;
    }

    internal static uint SetTextColor(HDC__* hdc, uint color) {
        DeviceContext dc = DcOf(hdc);
        uint previous = dc.TextColor;
        dc.TextColor = color;
        return previous;
    }

    /// <summary>OBJ_BITMAP (7) gives the selected bitmap; no other kind is kept.</summary>
    internal static void* GetCurrentObject(HDC__* hdc, uint type) {
        return type == 7 ? (void*)DcOf(hdc).Bitmap : null;
    }

    /// <summary>Goes back to the state saved at level nSavedDC (negative: relative to the last SaveDC).</summary>
    internal static int RestoreDC(HDC__* hdc, int nSavedDC) {
        DeviceContext dc = DcOf(hdc);
        int keep = nSavedDC < 0 ? dc.Saved.Count + nSavedDC : nSavedDC - 1;
        if (keep < 0 || keep >= dc.Saved.Count) {
            return 0;
        }
        while (dc.Saved.Count > keep) {
            (dc.BkMode, dc.TextColor, dc.Bitmap) = dc.Saved.Pop();
        }
        return 1;
    }

    internal static int DeleteDC(HDC__* hdc) {
        DeviceContext dc = TableDC(hdc);
        if (dc == null) {
            return 0;
        }
        dcStates.Remove((long)hdc);
        ReleaseHandle((int)hdc);
        return 1;
    }

    /// <summary>Disposes and frees a font, bitmap or brush handle: 1; 0 for any other handle.</summary>
    internal static int DeleteObject(void* ho) {
        IDisposable target = (ulong)ho <= int.MaxValue ? HandleTarget<IDisposable>((int)ho) : null;
        if (target == null) {
            return 0;
        }
        target.Dispose();
        ReleaseHandle((int)ho);
        return 1;
    }

    internal static int DeleteObject(uint ho) {
        return DeleteObject((void*)ho);
    }

    internal static int DeleteObject(HFONT__* ho) {
        return DeleteObject((void*)ho);
    }
}
