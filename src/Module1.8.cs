/*
 * Collects small helpers that work on native objects through raw pointers, storing every pointer
 * and handle as a 32-bit int at fixed byte offsets. The groups are checked iterator comparisons,
 * dialog and window-style helpers built on Win32 calls, DIB allocation, and per-pixel
 * accumulate-then-blend routines for 4-byte and 3-byte images. It also holds parent/child list
 * operations that locate an item by pointer and then call an index-based overload of the same
 * name. Some routines share static state: a redraw counter (iyn), a wait-cursor flag and window
 * (bbi, jgi), a popup window (jgl) and a tick stamp (kid).
 */
using System;
using System.Runtime.InteropServices;

unsafe partial class Module1
{
    /// <summary>
    /// Returns a fixed I3352 value for any property index; the instance is not read.
    /// </summary>
    internal static unsafe I3352 rhv(I1095* self, uint propertyIndex)
    {
        return (I3352)(1331849572);
    }
    internal static unsafe I3360 rhw(I1095* self, uint propertyIndex)
    {
        return (I3360)(0);
    }
    /// <summary>
    /// Acts as a constructor: stores the value pointer in the first 4 bytes of the object and
    /// returns the object so calls can be chained.
    /// </summary>
    internal static unsafe ak.__l99.boost_se_params_t_40* rib(ak.__l99.boost_se_params_t_40* self, uint* value)
    {
        *((int*)(self)) = (int)(value);
        return (ak.__l99.boost_se_params_t_40*)(self);
    }
    internal static unsafe ak.__l100.boost_se_guard_t_40* ric(ak.__l100.boost_se_guard_t_40* self, void* boost_se_params)
    {
        *((int*)(self)) = (int)(boost_se_params);
        return (ak.__l100.boost_se_guard_t_40*)(self);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool rif(std.cg* self, std.cg* _Right)
    {
        // Checked iterator comparison. Offset 0 of each operand holds its owning container and
        // offset 4 its position. Both must name the same non-null container before the positions
        // are compared.
        uint container = (uint)(*((int*)(_Right)));
        int hasContainer;
        if (container == 0u)
        {
            hasContainer = 0;
        }
        else
        {
            hasContainer = 1;
        }
        if (((byte)(hasContainer)) == 0 || (byte)((((int)container) == *((int*)(self))) ? 1 : 0) == 0)
        {
            // Reports misuse through the runtime's invalid-parameter handler. Execution reaches
            // the comparison below only if that handler returns.
            _invalid_parameter_noinfo();
        }
        // True when the right operand's position is lower than this one's, as unsigned values:
        // positions 3 and 5 with self at 5 give true.
        return (byte)((*((uint*)(((nint)_Right + 4)))) < (*((uint*)(((nint)self + 4))))? 1 : 0) != 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool rih(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.aab* tag)
    {
        // Same container check as the comparison above, applied to the current and end iterators
        // before the loop test.
        uint container = (uint)(*((int*)(cur)));
        int hasContainer;
        if (container == 0u)
        {
            hasContainer = 0;
        }
        else
        {
            hasContainer = 1;
        }
        if (((byte)(hasContainer)) == 0 || (byte)((((int)container) == *((int*)(end))) ? 1 : 0) == 0)
        {
            _invalid_parameter_noinfo();
        }
        // The loop is finished when both iterators hold the same position value at offset 4.
        return (byte)((*((int*)(((nint)cur + 4)))) == (*((int*)(((nint)end + 4))))? 1 : 0) != 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool rik(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.oh* tag)
    {
        // Identical to the check above; only the type of the unused tag parameter differs, which
        // lets the caller pick the overload.
        uint container = (uint)(*((int*)(cur)));
        int hasContainer;
        if (container == 0u)
        {
            hasContainer = 0;
        }
        else
        {
            hasContainer = 1;
        }
        if (((byte)(hasContainer)) == 0 || (byte)((((int)container) == *((int*)(end))) ? 1 : 0) == 0)
        {
            _invalid_parameter_noinfo();
        }
        return (byte)((*((int*)(((nint)cur + 4)))) == (*((int*)(((nint)end + 4))))? 1 : 0) != 0;
    }
    internal static unsafe I1112** rim(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.oh* tag)
    {
        // Reads the current element by treating the iterator base as the type rio expects.
        return rio((boost.aad*)(cur));
    }
    internal static unsafe uint ris(I1098* self)
    {
        return 1u;
    }
    internal static unsafe I3352 rit(I1098* self, uint propertyIndex)
    {
        return (I3352)(1598834006);
    }
    internal static unsafe I3360 riu(I1098* self, uint propertyIndex)
    {
        return (I3360)(0);
    }
    internal static unsafe int rjc(I1103* self)
    {
        return 0;
    }
    internal static unsafe uint rjd(I1103* self)
    {
        return 0u;
    }
    internal static unsafe I3352 rje(I1103* self, uint propertyIndex)
    {
        return (I3352)(0);
    }
    internal static unsafe I3360 rjf(I1103* self, uint propertyIndex)
    {
        return (I3360)(0);
    }
    internal static unsafe I1122* rjg(I1103* self, uint propertyIndex)
    {
        return (I1122*)(0);
    }
    /// <summary>
    /// Registers rji with _atexit_m so it runs at shutdown.
    /// </summary>
    internal static unsafe void rjh()
    {
        _atexit_m((&rji));
    }
    internal static unsafe void rjo(I1103* self, I1184 state)
    {
        // Acts only on a real change, so setting the state it already holds writes nothing and
        // sends no notification.
        if ((*((int*)(((nint)self + 12))) - (int)(state)) != 0)
        {
            *((int*)(((nint)self + 12))) = (int)(state);
            // The listener at offset 8 is optional; when it is zero the new state is stored but no
            // one is told.
            uint listener = ((uint)(*((int*)(((nint)self + 8)))));
            if (listener != 0u)
            {
                pui((I1102*)(listener), self);
            }
        }
    }
    internal static unsafe void rki(I4223* self)
    {
    }
    internal static unsafe int rkk(I4223* self)
    {
        // The base initialisation (omy) must succeed first. If it returns 0 the control setup is
        // skipped and 0 is passed on.
        if (omy((I1073*)(self)) == 0)
        {
            return 0;
        }
        // Offset 16 holds the dialog window. Message 368 (STM_SETICON) puts the system information
        // icon on control 5951.
        SendDlgItemMessageW(((HWND__*)(*((int*)(((nint)self + 16))))), 5951, 368u, LoadIconW((HINSTANCE__*)(0), (char*)(32516)), 0);
        // Message 197 (EM_LIMITTEXT) caps control 5981 at 259 characters before its text is
        // filled.
        SendDlgItemMessageW(((HWND__*)(*((int*)(((nint)self + 16))))), 5981, 197u, 259u, (int)(0));
        // Fills the edit control from the string stored at offset 232, which rkl sets before the
        // dialog opens.
        SetDlgItemTextW(((HWND__*)(*((int*)(((nint)self + 16))))), 5981, (char*)(txt((std.ef*)(((nint)self + 232)))));
        return 1;
    }
    internal static unsafe void rkl(I4223* self, char* text)
    {
        // A null pointer leaves the stored text unchanged instead of clearing it.
        if (text != (char*)(0))
        {
            txr((std.ef*)(((nint)self + 232)), text);
        }
    }
    internal static unsafe int rkn(I4223* self, int wmId, int notifyCode, int lParam)
    {
        // Handles EN_CHANGE (768) from edit control 5981. Any other command goes on to the base
        // handler omx.
        if (wmId == 5981 && notifyCode == 768)
        {
            int enable = 0;
            // The OK button (control id 1) is enabled only while the edit box holds at least one
            // character, so an empty entry cannot be confirmed.
            if (GetWindowTextLengthW((HWND__*)(GetDlgItem(((HWND__*)(*((int*)(((nint)self + 16))))), 5981))) != 0)
            {
                enable = 1;
            }
            EnableWindow((HWND__*)(GetDlgItem(((HWND__*)(*((int*)(((nint)self + 16))))), 1)), (int)(enable));
            return 1;
        }
        return (int)(omx((I1073*)(self), (int)(wmId), (int)(notifyCode), (int)(lParam)));
    }
    internal static unsafe int rkp(I1132* self)
    {
        return 0;
    }
    internal static unsafe int rkv(I1132* self, char* text)
    {
        // Stores the text in the string member at offset 100, then calls rjv with true; the result
        // is always 1.
        txr((std.ef*)(((nint)self + 100)), (char*)(text));
        rjv((I1103*)(self), true);
        return 1;
    }
    internal static unsafe void rky(I1121* self)
    {
        // Runs txx on the string member at offset 4.
        txx((std.ef*)(((nint)self + 4)));
    }
    internal static unsafe boost.aag* rkz(boost.aag* self, byte* p)
    {
        *((int*)(self)) = (int)(p);
        return (boost.aag*)(self);
    }
    internal static unsafe void rla(boost.aag* self)
    {
        txv((byte*)(*((int*)(self))));
    }
    internal static unsafe byte* rlb(boost.aag* self)
    {
        return (byte*)(*((int*)(self)));
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool rlc(boost.aag* self)
    {
        return (byte)((*((int*)(self)) == 0)? 1 : 0) != 0;
    }
    internal static unsafe void rle(I3993* self)
    {
        I3955* targets;
        uint secondWindow, firstWindow;
        // Offset 0 points to a pair of window handles. A null pair skips everything, including the
        // counter update.
        uint pointer = (uint)(*((int*)(self)));
        if (pointer != 0u)
        {
            targets = (I3955*)(pointer);
            // iyn counts nested redraw suspensions. Only the release that brings it to zero turns
            // drawing back on.
            iyn = iyn - 1u;
            if (iyn == 0u)
            {
                if ((firstWindow = (uint)(*((int*)(targets)))) != 0u)
                {
                    // Message 11 (WM_SETREDRAW) with wParam 1 re-enables drawing. InvalidateRect
                    // with erase set then forces a full repaint, since changes made while drawing
                    // was off are not on screen yet.
                    SendMessageW((HWND__*)(firstWindow), 11u, 1u, (int)(0));
                    InvalidateRect((HWND__*)(*((int*)(targets))), (RECT*)(0), 1);
                }
                if ((secondWindow = (uint)(*((int*)(((nint)targets + 4))))) != 0u)
                {
                    SendMessageW((HWND__*)(secondWindow), 11u, 1u, (int)(0));
                    InvalidateRect((HWND__*)(*((int*)(((nint)targets + 4)))), (RECT*)(0), 1);
                }
            }
        }
    }
    internal static unsafe int rlm(I1079* self)
    {
        uint fileHandle;
        // With no open file, offset 40 is zero and the reader counts as at end, so it returns 1.
        if ((fileHandle = (uint)(*((int*)(((nint)self + 40))))) == 0u)
        {
            return 1;
        }
        int atEnd;
        // SetFilePointer with distance 0 and method 1 (FILE_CURRENT) returns the current position
        // without moving it. The reader is at end once that position reaches the low 32 bits of
        // the file size.
        if (SetFilePointer(fileHandle, (int)(0), (int)(0), 1u) < GetFileSize((uint)(*((int*)(((nint)self + 40)))), (uint*)(0)))
        {
            atEnd = 0;
        }
        else
        {
            atEnd = 1;
        }
        return atEnd;
    }
    internal static unsafe void rln(I1079* self)
    {
        uint fileHandle = ((uint)(*((int*)(((nint)self + 40)))));
        if (fileHandle != 0u)
        {
            // The handle field is zeroed after closing so that a second call, or rlm, sees no
            // file.
            CloseHandle(fileHandle);
            *((int*)(((nint)self + 40))) = 0;
        }
    }
    internal static unsafe int rmj(std.ef* path)
    {
        int exists;
        // The path counts as present when either check, rmh or rmi, reports it.
        if (rmh(path) == 0 && rmi(path) == 0)
        {
            exists = 0;
        }
        else
        {
            exists = 1;
        }
        return exists;
    }
    internal static unsafe int I4105(char* path, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool retry)
    {
        // A full garbage collection runs first, which lets finalizers of collected managed objects
        // run before the removal is tried.
        System.GC.Collect();
        // A path that is not a directory returns 0 without any removal attempt.
        if (PathIsDirectoryW((char*)(path)) == 0)
        {
            return 0;
        }
        if (RemoveDirectoryW((char*)(path)) != 0)
        {
            return 1;
        }
        // With retry set there are up to 10 more attempts, 100 ms apart, so a directory still in
        // use gets about one extra second. Without retry a single failure returns 0.
        if (retry)
        {
            int attempt = 0;
            do
            {
                if (RemoveDirectoryW((char*)(path)) != 0)
                {
                    return 1;
                }
                Sleep(100u);
                attempt = attempt + 1;
            } while (attempt < 10);
        }
        return 0;
    }
    /// <summary>
    /// Reads the position at offset 28; rmz reads the count at offset 24, and rnc compares the two.
    /// </summary>
    internal static unsafe uint rmy(I1108* self)
    {
        return (uint)(*((int*)(((nint)self + 28))));
    }
    internal static unsafe uint rmz(I1108* self)
    {
        return (uint)(*((int*)(((nint)self + 24))));
    }
    internal static unsafe void rna(I1108* self)
    {
        *((int*)(((nint)self + 28))) = 0;
    }
    internal static unsafe int rnc(I1108* self)
    {
        int finished;
        // Unsigned comparison: position 4 with count 4 is finished, and so is any position beyond
        // the count.
        if ((uint)(*((int*)(((nint)self + 28)))) < (uint)(*((int*)(((nint)self + 24)))))
        {
            finished = 0;
        }
        else
        {
            finished = 1;
        }
        return finished;
    }
    internal static unsafe void rnd(I1108* self)
    {
        // Clears the buffer member at offset 12 through piv, then zeroes the fields at 20, 24 and
        // 28, so the object reads as empty and finished.
        piv((boost.ee*)(((nint)self + 12)), 0);
        *((int*)(((nint)self + 20))) = 0;
        *((int*)(((nint)self + 24))) = 0;
        *((int*)(((nint)self + 28))) = 0;
    }
    internal static unsafe void rnj(boost.ee*** self)
    {
    }
    internal static unsafe void rnl()
    {
        _atexit_m((&rnm));
    }
    /// <summary>
    /// Wait-cursor guard. Offset 0 keeps the cursor it replaced and the byte at offset 4 records
    /// whether this instance did the replacing. The static flag bbi ensures only the outermost
    /// guard changes the cursor.
    /// </summary>
    internal static unsafe I3496* rnn(I3496* self)
    {
        *((int*)(self)) = 0;
        *((sbyte*)(((nint)self + 4))) = (sbyte)(0);
        if (!bbi)
        {
            *((int*)(self)) = (int)(SetCursor((int)(LoadCursorW((HINSTANCE__*)(0), (char*)(32514)))));
            bbi = true;
            *((sbyte*)(((nint)self + 4))) = (sbyte)(1);
            // The main window handle is cached in jgi once, taken from offset 204 of the object
            // I1892 returns, and only if that object exists.
            if (jgi == (HWND__*)(0))
            {
                I1106* mainWindow;
                if ((mainWindow = I1892()) != (I1106*)(0))
                {
                    jgi = (HWND__*)(*((int*)(((nint)mainWindow + 204))));
                }
            }
        }
        return (I3496*)(self);
    }
    internal static unsafe void rnt()
    {
        // Clears the two counters, destroys the popup window in jgl and nulls the handle so later
        // code sees no window.
        jgh = 0;
        jgg = 0;
        DestroyWindow((HWND__*)(jgl));
        jgl = (HWND__*)(0);
    }
    internal static unsafe void rnx(I3738* self, HWND__* hWnd)
    {
        *((int*)(((nint)self + 4))) = (int)(hWnd);
        // Index -8 (GWLP_HWNDPARENT) makes hWnd the owner of the popup in jgl, which keeps the
        // popup above it.
        SetWindowLongW((HWND__*)(jgl), (int)(-8), (HWND__*)(hWnd));
        *((sbyte*)(((nint)self + 1))) = (sbyte)(1);
        // The owner is disabled and the byte at offset 1 is set, so the popup behaves modally
        // while it is shown.
        EnableWindow((HWND__*)(*((int*)(((nint)self + 4)))), (int)(0));
    }
    internal static unsafe boost.scope_exit.aux.aai* rpw(boost.scope_exit.aux.aai* self, void** @ref)
    {
        *((int*)(self)) = (int)(@ref);
        return (boost.scope_exit.aux.aai*)(self);
    }
    internal static unsafe int rpy(j.vf* _Dest, char* _Source)
    {
        // The destination is treated as a buffer of 200 wide characters; wcscat_s returns a
        // nonzero error code instead of writing past that.
        return (int)(wcscat_s((char*)(_Dest), (uint)(200u), (char*)(_Source)));
    }
    internal static unsafe int I4355(HWND__* hWnd, int controlId, int nCmd)
    {
        // Posts message 273 (WM_COMMAND) as if the control sent it. wParam packs the notification
        // code in the high word and the control id in the low word, so id 1 with code 0 gives 1,
        // and lParam carries the control's window. Posting queues the message rather than handling
        // it now.
        return PostMessageW((HWND__*)(hWnd), 273u, (uint)(ushort)(nCmd) << 16 | (uint)(ushort)(controlId), (int)(GetDlgItem((HWND__*)(hWnd), (int)(controlId))));
    }
    /// <summary>
    /// Style edit through index -16 (GWL_STYLE). It returns 0 for an invalid window or when nothing
    /// would change, else 1.
    /// </summary>
    internal static unsafe int I4354(HWND__* hWnd, uint dwRemove, uint dwAdd, uint uFlags)
    {
        uint oldStyle, newStyle;
        if (IsWindow((HWND__*)(hWnd)) == 0)
        {
            return 0;
        }
        oldStyle = (uint)(GetWindowLongW((HWND__*)(hWnd), (int)(-16)));
        // Removes first, then adds: old 0b1010, remove 0b0010, add 0b0100 gives 0b1000 | 0b0100 =
        // 0b1100. A bit in both masks ends up set.
        if ((newStyle = (uint)((~dwRemove & oldStyle | dwAdd))) == oldStyle)
        {
            return 0;
        }
        SetWindowLongW((HWND__*)(hWnd), (int)(-16), (int)(newStyle));
        if (uFlags != 0u)
        {
            // Adding 23 (no size, no move, no z-order, no activate) means SetWindowPos only
            // applies the caller's flags, such as a frame refresh, so the new style takes effect.
            SetWindowPos((HWND__*)(hWnd), (HWND__*)(0), (int)(0), (int)(0), (int)(0), (int)(0), (uint)(uFlags | 23u));
        }
        return 1;
    }
    internal static unsafe int I4116(HWND__* hWnd, uint dwRemove, uint dwAdd, uint uFlags)
    {
        uint oldStyle, newStyle;
        if (IsWindow((HWND__*)(hWnd)) == 0)
        {
            return 0;
        }
        // Same as I4354 but on the extended style, index -20 (GWL_EXSTYLE).
        oldStyle = (uint)(GetWindowLongW((HWND__*)(hWnd), (int)(-20)));
        if ((newStyle = (uint)((~dwRemove & oldStyle | dwAdd))) == oldStyle)
        {
            return 0;
        }
        SetWindowLongW((HWND__*)(hWnd), (int)(-20), (int)(newStyle));
        if (uFlags != 0u)
        {
            SetWindowPos((HWND__*)(hWnd), (HWND__*)(0), (int)(0), (int)(0), (int)(0), (int)(0), (uint)(uFlags | 23u));
        }
        return 1;
    }
    internal static unsafe void I3812(HDC__* hdc)
    {
        if (hdc != (HDC__*)(0))
        {
            void* bitmap;
            // The bitmap selected into the DC (7 is OBJ_BITMAP) is read before the DC is restored
            // and deleted. Restoring selects the earlier objects back, so the bitmap is no longer
            // in use when DeleteObject runs.
            bitmap = GetCurrentObject((HDC__*)(hdc), (uint)(7u));
            RestoreDC((HDC__*)(hdc), (int)(-1));
            DeleteDC((HDC__*)(hdc));
            DeleteObject((void*)(bitmap));
        }
    }
    /// <summary>
    /// Frees a global memory block through a pointer to its handle and zeroes the handle. Null
    /// pointers and zero handles are skipped, so repeated calls do no harm.
    /// </summary>
    internal static unsafe void rqd(void** handle)
    {
        uint memory;
        if (handle != (void**)(0) && (memory = (uint)(*((int*)(handle)))) != 0u)
        {
            GlobalFree((uint)(memory));
            *((int*)(handle)) = 0;
        }
    }
    internal static int rqe(int size)
    {
        // Rounds a byte count up to a multiple of 4, the DIB row alignment: 5 gives 8, 8 stays 8.
        return size + 3 & -4;
    }
    /// <summary>
    /// Allocates a packed DIB: a 40-byte BITMAPINFOHEADER followed directly by the pixel rows, with
    /// no color table. Any csize other than 32 is sized at 3 bytes per pixel.
    /// </summary>
    internal static unsafe void* rqf(int width, int height, int csize)
    {
        int rowBytes;
        if (csize == 32)
        {
            rowBytes = width << 2;
        }
        else
        {
            rowBytes = width * 3;
        }
        void* bitmapInfo;
        uint imageSize;
        // Rows are padded to 4 bytes. Width 10 at 24 bits gives 30 bytes padded to 32; with height
        // 5 the image is 160 bytes and the allocation 200. Flag 64 (GMEM_ZEROINIT) zeroes the
        // pixels.
        bitmapInfo = (void*)(GlobalAlloc((uint)(64u), (uint)((imageSize = (uint)((rowBytes + 3 & -4) * height)) + 40u)));
        if (bitmapInfo == (void*)(0))
        {
            return null;
        }
        *((int*)(bitmapInfo)) = 40;
        *((int*)(((nint)bitmapInfo + 4))) = (int)(width);
        *((int*)(((nint)bitmapInfo + 8))) = (int)(height);
        *((short*)(((nint)bitmapInfo + 12))) = (short)(1);
        *((short*)(((nint)bitmapInfo + 14))) = (short)(csize);
        *((int*)(((nint)bitmapInfo + 16))) = 0;
        *((int*)(((nint)bitmapInfo + 20))) = (int)(imageSize);
        *((int*)(((nint)bitmapInfo + 24))) = 0;
        *((int*)(((nint)bitmapInfo + 28))) = 0;
        *((int*)(((nint)bitmapInfo + 32))) = 0;
        *((int*)(((nint)bitmapInfo + 36))) = 0;
        // Header fields in order: size 40, width, height (positive, so rows are bottom-up), 1
        // plane, bit count, compression 0 (BI_RGB), image size, then zero resolution and color
        // counts. The caller frees the block, for example with rqd.
        return bitmapInfo;
    }
    internal static unsafe byte* rqg(void* lpb)
    {
        if (lpb == (void*)(0))
        {
            return null;
        }
        // The pixel bits start right after the 40-byte header, which matches the layout rqf
        // builds.
        return (byte*)(((nint)lpb + 40));
    }
    /// <summary>
    /// Searches one level deep: for each top-level item that opens a submenu, it checks that
    /// submenu's item ids. It returns the top-level position of the first match, or -1, so ids in
    /// deeper submenus are not found.
    /// </summary>
    internal static unsafe int GetParentPopupMenuItemPos(HMENU__* hMenu, int nSubID)
    {
        int position, subPosition, subCount, itemCount;
        HMENU__* subMenu;
        itemCount = GetMenuItemCount((HMENU__*)(hMenu));
        position = 0;
        while (position < itemCount)
        {
            if ((subMenu = GetSubMenu((HMENU__*)(hMenu), (int)(position))) != (HMENU__*)(0))
            {
                subCount = GetMenuItemCount(subMenu);
                subPosition = 0;
                while (subPosition < subCount)
                {
                    if ((int)(GetMenuItemID((HMENU__*)(subMenu), (int)(subPosition))) == nSubID)
                    {
                        return position;
                    }
                    subPosition = subPosition + 1;
                }
            }
            position = position + 1;
        }
        return -1;
    }
    /// <summary>
    /// Adds one sample to a horizontal weighted sum. The column is clamped to 0..w-1, so samples
    /// beyond either edge repeat the edge pixel. Pixels are 4 bytes, the fourth being alpha.
    /// </summary>
    internal static unsafe void rqj(I4135.ay.__l48.aam* context, byte* p, int stride, int w, int x, int y, int* r, int* g, int* b, int* a, int* f, int* colorWeight, int* totalWeight)
    {
        byte* pixel;
        int column = x, alpha;
        if (x < 0)
        {
            column = 0;
        }
        if (column > w - 1)
        {
            column = w - 1;
        }
        pixel = (byte*)(column * 4 + ((nint)p + stride * y));
        int first = *pixel;
        pixel = (byte*)((nint)pixel + 1);
        int second = *pixel;
        pixel = (byte*)((nint)pixel + 1);
        int third = *pixel;
        // A transparent pixel (alpha 0) adds only to the total weight. The color sums and
        // colorWeight stay unchanged, so invisible pixels do not tint the result; later, r /
        // colorWeight averages only visible pixels.
        if ((alpha = *((byte*)(((nint)pixel + 1)))) == 0)
        {
            *totalWeight = *totalWeight + *f;
        }
        else
        {
            *r = *r + *f * first;
            *g = *g + *f * second;
            *b = *b + *f * third;
            *a = *a + *f * alpha;
            *colorWeight = *colorWeight + *f;
            *totalWeight = *totalWeight + *f;
        }
    }
    /// <summary>
    /// Vertical counterpart of rqj: the row is clamped to 0..h-1 and the same alpha rule applies.
    /// </summary>
    internal static unsafe void rqk(I4135.ay.__l60.aao* context, byte* p, int stride, int h, int x, int y, int* r, int* g, int* b, int* a, int* f, int* colorWeight, int* totalWeight)
    {
        byte* pixel;
        int row = y, alpha;
        if (y < 0)
        {
            row = 0;
        }
        if (row > h - 1)
        {
            row = h - 1;
        }
        pixel = (byte*)(x * 4 + ((nint)p + row * stride));
        int first = *pixel;
        pixel = (byte*)((nint)pixel + 1);
        int second = *pixel;
        pixel = (byte*)((nint)pixel + 1);
        int third = *pixel;
        if ((alpha = *((byte*)(((nint)pixel + 1)))) == 0)
        {
            *totalWeight = *totalWeight + *f;
        }
        else
        {
            *r = *r + *f * first;
            *g = *g + *f * second;
            *b = *b + *f * third;
            *a = *a + *f * alpha;
            *colorWeight = *colorWeight + *f;
            *totalWeight = *totalWeight + *f;
        }
    }
    /// <summary>
    /// Writes a blended pixel into p. The average color (sum divided by weight t) is mixed with the
    /// matching pixel of q in the ratio str/256.
    /// </summary>
    internal static unsafe void rql(I4135.ay.__l61.aap* context, byte* p, byte* q, int stride, int x, int y, int r, int g, int b, int a, int t, int ta, int str)
    {
        byte* source, target;
        int inverse;
        int offset = x * 4 + stride * y;
        target = (byte*)((nint)p + offset);
        source = (byte*)((nint)q + offset);
        if (t != 0)
        {
            inverse = 256 - str;
            *((sbyte*)(target)) = (sbyte)((r / t * str + *source * inverse) / 256);
            target = (byte*)((nint)target + 1);
            source = (byte*)((nint)source + 1);
            *((sbyte*)(target)) = (sbyte)((g / t * str + *source * inverse) / 256);
            target = (byte*)((nint)target + 1);
            source = (byte*)((nint)source + 1);
            *((sbyte*)(target)) = (sbyte)((b / t * str + *source * inverse) / 256);
            target = (byte*)((nint)target + 1);
            source = (byte*)((nint)source + 1);
        }
        // Alpha uses its own weight ta, so a pixel can get new alpha while its colors stay
        // untouched when t is 0.
        if (ta != 0)
        {
            *((sbyte*)(((nint)p + offset + 3))) = (sbyte)(((256 - str) * *((byte*)(((nint)q + offset + 3))) + a / ta * str) / 256);
        }
    }
    /// <summary>
    /// 3-byte-per-pixel vertical sampler. With no alpha channel every sample counts; only
    /// colorWeight grows, and totalWeight and a are left alone.
    /// </summary>
    internal static unsafe void rqm(I4135.az.__l60.aas* context, byte* p, int stride, int h, int x, int y, int* r, int* g, int* b, int* a, int* f, int* colorWeight, int* totalWeight)
    {
        byte* pixel;
        int row = y;
        if (y < 0)
        {
            row = 0;
        }
        if (row > h - 1)
        {
            row = h - 1;
        }
        pixel = (byte*)(x * 3 + ((nint)p + row * stride));
        *r = *r + *pixel * *f;
        pixel = (byte*)((nint)pixel + 1);
        *g = *g + *pixel * *f;
        *b = *b + *((byte*)(((nint)pixel + 1))) * *f;
        *colorWeight = *colorWeight + *f;
    }
    /// <summary>
    /// 3-byte version of rql: the same str/256 mix of the average with q, written only when t is
    /// nonzero. a and ta are not used.
    /// </summary>
    internal static unsafe void rqn(I4135.az.__l61.aat* context, byte* p, byte* q, int stride, int x, int y, int r, int g, int b, int a, int t, int ta, int str)
    {
        byte* source, target;
        int inverse;
        int offset = x * 3 + stride * y;
        target = (byte*)((nint)p + offset);
        source = (byte*)((nint)q + offset);
        if (t != 0)
        {
            inverse = 256 - str;
            *((sbyte*)(target)) = (sbyte)((r / t * str + *source * inverse) / 256);
            target = (byte*)((nint)target + 1);
            source = (byte*)((nint)source + 1);
            *((sbyte*)(target)) = (sbyte)((g / t * str + *source * inverse) / 256);
            *((sbyte*)(((nint)target + 1))) = (sbyte)((*((byte*)(((nint)source + 1))) * inverse + b / t * str) / 256);
        }
    }
    internal static unsafe int I4357(HWND__* hWnd)
    {
        // Sends message 1027 with zero parameters and returns the control's reply.
        return SendMessageW((HWND__*)(hWnd), 1027u, (uint)(0u), (int)(0));
    }
    internal static unsafe int I4361(HWND__* hWnd, int nMin, int nMax)
    {
        // Sends message 1025 with nMin as wParam and nMax as lParam.
        return SendMessageW((HWND__*)(hWnd), 1025u, (uint)(nMin), (int)(nMax));
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool rra(I3840* self)
    {
        int hasValue;
        // True when any of the seven 32-bit fields is nonzero; an all-zero record counts as empty.
        if (*((int*)(self)) == 0 && *((int*)(((nint)self + 4))) == 0 && *((int*)(((nint)self + 8))) == 0 && *((int*)(((nint)self + 12))) == 0 && *((int*)(((nint)self + 16))) == 0 && *((int*)(((nint)self + 20))) == 0 && *((int*)(((nint)self + 24))) == 0)
        {
            hasValue = 0;
        }
        else
        {
            hasValue = 1;
        }
        return (byte)(hasValue) != 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool rrd(I3840* self, I3840* src)
    {
        int differs;
        // True as soon as any of the seven 32-bit fields differs between the two records.
        if (*((int*)(self)) == *((int*)(src)) && *((int*)(((nint)self + 4))) == *((int*)(((nint)src + 4))) && *((int*)(((nint)self + 8))) == *((int*)(((nint)src + 8))) && *((int*)(((nint)self + 12))) == *((int*)(((nint)src + 12))) && *((int*)(((nint)self + 16))) == *((int*)(((nint)src + 16))) && *((int*)(((nint)self + 20))) == *((int*)(((nint)src + 20))) && *((int*)(((nint)self + 24))) == *((int*)(((nint)src + 24))))
        {
            differs = 0;
        }
        else
        {
            differs = 1;
        }
        return (byte)(differs) != 0;
    }
    internal static unsafe uint rre(I1112* self)
    {
        return 0u;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool rrf(I1112* self, I1112* other)
    {
        return false;
    }
    internal static unsafe I1035* rrg(I1074* self, I1035* result)
    {
        *((double*)(result)) = (double)(1.0);
        *((double*)(((nint)result + 8))) = (double)(1.0);
        return (I1035*)(result);
    }
    internal static unsafe I1035* rrh(I1074* self, I1035* result)
    {
        *((double*)(result)) = (double)(400.0);
        *((double*)(((nint)result + 8))) = (double)(400.0);
        return (I1035*)(result);
    }
    internal static unsafe I1035* rri(I1074* self, I1035* result)
    {
        *((double*)(result)) = (double)(0.0);
        *((double*)(((nint)result + 8))) = (double)(0.0);
        return (I1035*)(result);
    }
    internal static unsafe void rrj(I1074* self, double x, double y)
    {
    }
    internal static unsafe void rrk(I1074* self, int value)
    {
    }
    internal static unsafe System.Drawing.Image rrl(I1074* self)
    {
        return (System.Drawing.Image)(null);
    }
    internal static unsafe int rrm(I1074* self)
    {
        return 0;
    }
    internal static unsafe void rrn(I1115* self, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool flag)
    {
        *((bool*)(((nint)self + 336))) = (bool)(flag);
    }
    internal static unsafe int rro(I1069* self)
    {
        return *((int*)(((nint)self + 152)));
    }
    internal static unsafe void rrt(I1074* self, I1035* start, I1035* end)
    {
        // Centers on the span: half of each extent plus the stored offsets at 104 and 112. Start
        // (0,0), end (100,50) and offsets (10,20) give 60 and 45. The first argument to oqf is 0.
        oqf((I1074*)(self), (double)(0.0), (double)((*((double*)(end)) - *((double*)(start))) * 0.5 + *((double*)(((nint)self + 104)))), (double)((*((double*)(((nint)end + 8))) - *((double*)(((nint)start + 8)))) * 0.5 + *((double*)(((nint)self + 112)))));
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool rsa(nint state)
    {
        // True once more than 7000 ms have passed since kid. Unsigned subtraction keeps this
        // correct across GetTickCount wrapping.
        return GetTickCount() - kid > 7000u;
    }
    internal static unsafe int rsc(I1074* self, I3361 ctrl)
    {
        int value = 0;
        // Control values 0, 1, 2 and 5 read the ints at offsets 184, 188, 192 and 196. Values 3, 4
        // and any other value return 0.
        switch ((int)ctrl)
        {
            case 0:
                value = *((int*)(((nint)self + 184)));
                break;
            case 1:
                value = *((int*)(((nint)self + 188)));
                break;
            case 2:
                value = *((int*)(((nint)self + 192)));
                break;
            case 3:
                break;
            case 4:
                break;
            case 5:
                value = *((int*)(((nint)self + 196)));
                break;
        }
        return value;
    }
    internal static unsafe void rsg(I1074* self, double width, double height)
    {
        I1077* editor;
        // Width and height are not used. The flag at 280 is set only when an editor exists and oxe
        // reports nonzero; it is never cleared here.
        if ((editor = I1852()) != (I1077*)(0) && oxe((I1077*)(editor)) != 0)
        {
            *((int*)(((nint)self + 280))) = 1;
        }
    }
    internal static unsafe void rsl(I1074* self, int enabled)
    {
        int current;
        // Counts as enabled only when both doubles at 152 and 160 are nonzero.
        if (*((double*)(((nint)self + 152))) != 0.0 && *((double*)(((nint)self + 160))) != 0.0)
        {
            current = 1;
        }
        else
        {
            current = 0;
        }
        // rsm runs only on a real change. Enabling copies the stored values at 120 and 128;
        // disabling passes zeros, which makes the state read as disabled afterwards.
        if (current != enabled)
        {
            if (enabled != 0)
            {
                rsm((I1074*)(self), (double)(0.0), (double)(*((double*)(((nint)self + 120)))), (double)(*((double*)(((nint)self + 128)))));
            }
            else
            {
                rsm((I1074*)(self), (double)(0.0), (double)(0.0), (double)(0.0));
            }
        }
    }
    internal static unsafe int rsq(I1074* self)
    {
        int kind = *((int*)(((nint)self + 8)));
        // Returns 1 only for the two kind codes listed, read from offset 8.
        switch ((int)kind)
        {
            case 1231906655:
            case 860113261:
                return 1;
        }
        return 0;
    }
    /// <summary>
    /// Owning holder for a wait-cursor object (see rnn). ruc destroys it through rno and frees it,
    /// and rud replaces it.
    /// </summary>
    internal static unsafe std.abg* rub(std.abg* self, I3496* _Ptr)
    {
        *((int*)(self)) = (int)(_Ptr);
        return (std.abg*)(self);
    }
    internal static unsafe void ruc(std.abg* self)
    {
        I3496* cursor;
        if ((cursor = (I3496*)(*((int*)(self)))) != (I3496*)(0))
        {
            rno((I3496*)(cursor));
            delete((void*)(cursor));
        }
    }
    internal static unsafe void rud(std.abg* self, I3496* _Ptr)
    {
        uint current;
        I3496* previous;
        // Resetting to the pointer already held skips destruction, so the object is not freed
        // while still stored.
        if ((current = (uint)(*((int*)(self)))) != (uint)(nuint)_Ptr)
        {
            if ((previous = (I3496*)(current)) != (I3496*)(0))
            {
                rno((I3496*)(previous));
                delete((void*)(previous));
            }
        }
        *((int*)(self)) = (int)(_Ptr);
    }
    internal static unsafe std.abe* rue(std.abe* self)
    {
        *((int*)(self)) = 0;
        *((int*)(((nint)self + 4))) = 0;
        return (std.abe*)(self);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ruh(eo* handle)
    {
        // The int at offset 0 is a GCHandle stored as an integer. True when its target is null,
        // meaning the handle no longer refers to an object.
        nint pointer = new System.IntPtr(*((int*)(handle)));
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)(pointer);
        return (byte)((gcHandle.Target == null)? 1 : 0) != 0;
    }
    /// <summary>
    /// Multiplies 3x2 affine matrices, c = a * b, with fields at 0..20 laid out as m11, m12, m21,
    /// m22, dx, dy. Products are done in double and rounded to float. c is written while a and b
    /// are still being read, so c must not be the same memory as either input.
    /// </summary>
    internal static unsafe void run(D2D1.Matrix3x2F* c, D2D1.Matrix3x2F* a, D2D1.Matrix3x2F* b)
    {
        *((float*)(c)) = (float)((double)(*((float*)(a))) * (double)(*((float*)(b))) + (double)(*((float*)(((nint)a + 4)))) * (double)(*((float*)(((nint)b + 8)))));
        *((float*)(((nint)c + 4))) = (float)((double)(*((float*)(((nint)b + 12)))) * (double)(*((float*)(((nint)a + 4)))) + (double)(*((float*)(a))) * (double)(*((float*)(((nint)b + 4)))));
        *((float*)(((nint)c + 8))) = (float)((double)(*((float*)(((nint)a + 12)))) * (double)(*((float*)(((nint)b + 8)))) + (double)(*((float*)(((nint)a + 8)))) * (double)(*((float*)(b))));
        *((float*)(((nint)c + 12))) = (float)((double)(*((float*)(((nint)a + 8)))) * (double)(*((float*)(((nint)b + 4)))) + (double)(*((float*)(((nint)b + 12)))) * (double)(*((float*)(((nint)a + 12)))));
        *((float*)(((nint)c + 16))) = (float)((double)(*((float*)(((nint)a + 20)))) * (double)(*((float*)(((nint)b + 8)))) + (double)(*((float*)(((nint)a + 16)))) * (double)(*((float*)(b))) + *((float*)(((nint)b + 16))));
        *((float*)(((nint)c + 20))) = (float)((double)(*((float*)(((nint)a + 16)))) * (double)(*((float*)(((nint)b + 4)))) + (double)(*((float*)(((nint)b + 12)))) * (double)(*((float*)(((nint)a + 20)))) + *((float*)(((nint)b + 20))));
    }
    internal static unsafe void rup(I4240* self)
    {
        // Offset 0 holds a pointer to the critical section; this releases one entry the caller
        // made.
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)(*((int*)(self))));
    }
    internal static unsafe int ruq(I1105* self)
    {
        return 1;
    }
    internal static unsafe uint rvb(I4482* self)
    {
        return (uint)(*((int*)(((nint)self + 32))));
    }
    internal static unsafe void rvf(I1112* self, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool flag)
    {
    }
    internal static unsafe void rvg()
    {
        // Registers rvh with _atexit_m for shutdown.
        _atexit_m((&rvh));
    }
    internal static unsafe void rvs(I1112* self, int value)
    {
        *((int*)(((nint)self + 56))) = (int)(value);
    }
    internal static unsafe void rvt(I1112* self, I3358 kind, void* pData)
    {
        if (*((int*)(((nint)self + 56))) == 0)
        {
            qxm((I1112*)(self), (I3358)(kind), (void*)(pData));
        }
    }
    internal static unsafe int rvw(I1112* self, double value, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool flag)
    {
        return 1;
    }
    internal static unsafe int rwh(I1112* self, I1112* item)
    {
        // Reports whether self is an ancestor of item. A null item or one without a parent (offset
        // 60) gives 0. A direct child gives 1 at once; otherwise the parent chain is walked
        // through rwi.
        if (item == (I1112*)(0))
        {
            return 0;
        }
        int result;
        uint parent;
        if ((parent = (uint)(*((int*)(((nint)item + 60))))) == 0u)
        {
            result = 0;
        }
        else
        {
            result = (parent != (uint)(nuint)self ? rwi((I1112*)(parent), (I1112*)(self)) : 1);
        }
        return result;
    }
    internal static unsafe int rwi(I1112* self, I1112* ancestor)
    {
        uint parent;
        parent = (uint)(*((int*)(((nint)self + 60))));
        // Follows parent links at offset 60 until a zero parent, returning 1 on reaching ancestor.
        // Self is not counted as its own ancestor.
        while (parent != 0u)
        {
            if ((int)(parent) == (nint)ancestor)
            {
                return 1;
            }
            parent = (uint)(*((int*)(((nint)parent + 60))));
        }
        return 0;
    }
    internal static unsafe uint rwn(I1112* self, I1112* item, I1112* reference, int after)
    {
        uint index = 0u;
        // Children are kept in the list at offset 64 with their count at offset 92. The loop finds
        // the reference child's index; if absent, it stops at the count.
        if (0u < (uint)(*((int*)(((nint)self + 92))))) {
            I1112* children = (I1112*)((nint)self + 64);
            while (!(*((int*)(olm((std.em*)(children), (uint)(index)))) == (nint)reference)) {
                index = index + 1;
                if (index >= (uint)(*((int*)(((nint)self + 92))))) {
                    break;
                }
            }
        }
        // Insertion index: children [A, B, C] with reference B give 1 before it or 2 after it. The
        // index overload does the insert.
        if (after != 0)
        {
            index = index + 1;
        }
        return rwn((I1112*)(self), (I1112*)(item), (uint)(index));
    }
    internal static unsafe I1112* rwo(I1112* self, I1112* item)
    {
        uint index, count;
        I1112* removed;
        removed = null;
        count = (uint)(*((int*)(((nint)self + 92))));
        index = 0u;
        if (0u < count) {
            I1112* children = (I1112*)((nint)self + 64);
            // Linear search by pointer identity. Only a found item is removed, through the index
            // overload, and rny runs only after a removal. Otherwise null is returned.
            while (index < count && *((int*)(olm((std.em*)(children), (uint)(index)))) != (nint)item) {
                index = index + 1;
            }
            if (index < count)
            {
                removed = rwo((I1112*)(self), (uint)(index));
                rny();
            }
        }
        return removed;
    }
    internal static unsafe int rwr(I1112* self, I1112* item, uint newIndex)
    {
        uint index = 0u;
        int result = 0;
        if (0u < (uint)(*((int*)(((nint)self + 92))))) {
            I1112* children = (I1112*)((nint)self + 64);
            while (index < (uint)(*((int*)(((nint)self + 92)))) && *((int*)(olm((std.em*)(children), (uint)(index)))) != (nint)item) {
                index = index + 1;
            }
        }
        // An item that is not a child returns 0; otherwise the index overload moves it to newIndex
        // and its result is returned.
        if (index < (uint)(*((int*)(((nint)self + 92)))))
        {
            result = rwr((I1112*)(self), (uint)(index), (uint)(newIndex));
        }
        return result;
    }
    internal static unsafe int rws(I1112* self, I1112* item)
    {
        uint index, count;
        int result = 0;
        count = (uint)(*((int*)(((nint)self + 92))));
        index = 0u;
        if (0u < count) {
            I1112* children = (I1112*)((nint)self + 64);
            while (index < count && *((int*)(olm((std.em*)(children), (uint)(index)))) != (nint)item) {
                index = index + 1;
            }
            // Moves the item one place later; 0 if it is already last or not found, since then
            // count - 1 is not above the index.
            if (count - 1u > index)
            {
                result = rwr((I1112*)(self), (uint)(index), (uint)(index + 1));
            }
        }
        return result;
    }
    internal static unsafe int rwt(I1112* self, I1112* item)
    {
        uint index, count;
        int result = 0;
        count = (uint)(*((int*)(((nint)self + 92))));
        index = 0u;
        if (0u < count) {
            I1112* children = (I1112*)((nint)self + 64);
            while (index < count && *((int*)(olm((std.em*)(children), (uint)(index)))) != (nint)item) {
                index = index + 1;
            }
            // Moves the item one place earlier; 0 if it is first or not found.
            if (index < count && 0u < index)
            {
                result = rwr((I1112*)(self), (uint)(index), (uint)(index - 1u));
            }
        }
        return result;
    }
    internal static unsafe System.Drawing.Brush rww(I1010* color)
    {
        // The color struct is stored red, green, blue, alpha in bytes 0 to 3, while FromArgb takes
        // alpha first. The new brush belongs to the caller, who should dispose it.
        return (System.Drawing.Brush)(new System.Drawing.SolidBrush((System.Drawing.Color)(System.Drawing.Color.FromArgb((int)(*((byte*)(((nint)color + 3)))), (int)(*((byte*)(color))), (int)(*((byte*)(((nint)color + 1)))), (int)(*((byte*)(((nint)color + 2))))))));
    }
}
