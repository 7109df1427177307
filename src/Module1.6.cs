/*
 * Helpers that work on raw object memory through fixed byte offsets, with pointers stored as
 * 32-bit ints. They pad a string into a field width, order three strings, answer window and dialog
 * messages using the window handle kept at offset 16, and build and compare iterators that must
 * share a container. They also copy pointer ranges, construct, copy and assign tagged JSON values
 * and their vectors, and keep a managed object or string reachable from native memory through a
 * GCHandle slot. Two converter types turn narrow text into wide text and back using code pages;
 * each starts in a 128-element inline buffer and moves to the heap only when that is too small.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

using std;
using ComiPoTwitterLib;

internal unsafe partial class Module1
{
    internal static void qci(ef* res, char* beg, uint size, int w, char fill_char, int f, char prefix_space, bool center)
    {
        uav(res, 0u);
        // Padding happens only when w is positive and larger than size; checking w > 0 first makes
        // the (uint) cast exact. Otherwise the text is written as is, with no truncation.
        if (w > 0 && (uint)w > size)
        {    // W enough
            int prefixLength = prefix_space != 0 ? 1 : 0;
            // Because w is at least size + 1 here, padding can't go negative even with a prefix.
            // Example: w = 10, size = 4 and a prefix give padding 5; w = 5, size = 4 and a prefix
            // give padding 0.
            int padding = w - prefixLength - (int)size;
            int before = 0;
            int after = 0;
            tys(res, (uint)w);	// reallocate
            // Centering splits the padding and gives any odd unit to the left side: padding 5
            // gives after = 2, before = 3. Flag bit 64 puts all fill on the right; without it the
            // text is right-aligned.
            if (center) // centering
            {
                after = padding / 2;
                before = padding - after;
            }
            else if ((f & 64) != 0) // left aligned
                after = padding;
            else
                before = padding;
            // The prefix is written after the leading fill and just before the text, so it stays
            // next to the text rather than at the field edge.
            if (before != 0)
                tyj(res, (uint)before, fill_char);
            if (prefix_space != 0)
                tyj(res, 1u, prefix_space);
            if (size != 0u)
                tyj(res, beg, size);
            if (after != 0)
                tyj(res, (uint)after, fill_char);
        }
        else
        {
            // With no room to pad, only the optional prefix and the text are written, and capacity
            // is reserved for exactly that many characters.
            int prefixLength = prefix_space != 0 ? 1 : 0;
            tys(res, (uint)prefixLength + size);
            if (prefix_space != 0)
                tyj(res, 1u, prefix_space);
            if (size != 0u)
                tyj(res, beg, size);
        }
    }

    /// <summary>
    /// Sorts three strings in place by the order uau tests, using tyh to swap. The last step
    /// repeats the first comparison because swapping _Last into _Mid can bring a value that also
    /// belongs before _First.
    /// </summary>
    internal static void qck(ef* _First, ef* _Mid, ef* _Last)
    {
        if (uau(_Mid, _First))
            tyh(_Mid, _First);
        if (uau(_Last, _Mid))
        {
            tyh(_Last, _Mid);
            if (uau(_Mid, _First))
                tyh(_Mid, _First);
        }
    }

    /// <summary>
    /// Both argument-count exception types are handed to txw through their exception base.
    /// </summary>
    internal static void qdh(boost.io.too_many_args* __this)
    {
        txw((exception*)__this);
    }

    internal static void qdo(boost.io.too_few_args* __this)
    {
        txw((exception*)__this);
    }

    internal static int CreateDirectory(char* lpPathName, _SECURITY_ATTRIBUTES* lpSecurityAttributes)
    {
        return CreateDirectoryW(lpPathName, lpSecurityAttributes);
    }

    internal static HINSTANCE__* qdt()
    {
        return I1796;
    }

    /// <summary>
    /// The int at offset 260 acts as a switch: while it is zero the call returns 0 and psv is never
    /// reached.
    /// </summary>
    internal static int qdx(I1107* __this, tagPOINT* point, uint state)
    {
        if (*(int*)((byte*)__this + 260) == 0)
            return 0;
        return psv((I1102*)__this, point, state);
    }

    internal static int qei(I3948* __this, I3360 param0, I3359 param1)
    {
        return 0;
    }

    /// <summary>
    /// The byte at 288 is 1 only for the span of the two qym calls, so other code can tell that
    /// those calls come from here. It is reset to 0 right after them.
    /// </summary>
    internal static void qem(I3948* __this)
    {
        omm((I1072*)__this);
        *((sbyte*)__this + 288) = 1;
        qym(*(int*)((byte*)__this + 248), 1);
        qym(*(int*)((byte*)__this + 256), 1);
        *((sbyte*)__this + 288) = 0;
    }

    internal static int qen(I3948* __this, HWND__* param0)
    {
        // Any nonzero result from omn becomes exactly 1.
        return omn((I1072*)__this, param0, default(I3387)) != 0 ? 1 : 0;
    }

    internal static int qes(I1109* __this, int wmId, int param1, int lParam)
    {
        return omx((I1073*)__this, wmId, param1, lParam);
    }

    internal static int qez(I1110* __this, int wmId, int param1, int lParam)
    {
        return omx((I1073*)__this, wmId, param1, lParam);
    }

    /// <summary>
    /// When param1 is 2, oof runs before the message goes on to omx.
    /// </summary>
    internal static int qfh(I1111* __this, int wmId, int param1, int lParam)
    {
        if (param1 == 2)
            oof((I1073*)__this);
        return omx((I1073*)__this, wmId, param1, lParam);
    }

    /// <summary>
    /// Returns 1 only when the value at 232 is set and control 1 exists in the window at 16. That
    /// control is enabled unless ptp maps the value to uint.MaxValue.
    /// </summary>
    internal static int qfk(I1111* __this, int param0, HWND__* param1)
    {
        if (*(int*)((byte*)__this + 232) != 0)
        {
            HWND__* okButton = GetDlgItem((HWND__*)*(int*)((byte*)__this + 16), 1);
            if (okButton != null)
            {
                EnableWindow(okButton, ptp(*(int*)((byte*)__this + 232)) != uint.MaxValue ? 1 : 0);
                return 1;
            }
        }
        return 0;
    }

    internal static void qfq(I1113* __this)
    {
        oei((em*)((byte*)__this + 212));
    }

    internal static void qfv(I1113* __this, int param0)
    {
        // nms gets the old value at 208 before param0 replaces it, so the order of these two steps
        // matters.
        int* current = (int*)((byte*)__this + 208);
        nms((ls*)((byte*)__this + 184), current);
        *current = param0;
    }

    /// <summary>
    /// Builds an iterator from the container at offset 0 and the start index at 24. The check
    /// catches a start plus count (at 28) that wraps past 32 bits: start 0xFFFFFFF0 and count 0x20
    /// sum to 0x10, which is less than the start.
    /// </summary>
    internal static wh* qgu(wk* __this, wh* param0)
    {
        uint offset = (uint)*(int*)((byte*)__this + 24);
        *(int*)param0 = 0;
        if (offset > (uint)(*(int*)((byte*)__this + 28) + (int)offset))
            _invalid_parameter_noinfo();
        *(int*)param0 = *(int*)__this;
        *(int*)((byte*)param0 + 4) = (int)offset;
        return param0;
    }

    /// <summary>
    /// Same as qgu, but the iterator points one past the last element, at start + count.
    /// </summary>
    internal static wh* qgv(wk* __this, wh* param0)
    {
        uint offset = (uint)*(int*)((byte*)__this + 24);
        uint end = (uint)*(int*)((byte*)__this + 28) + offset;
        *(int*)param0 = 0;
        if (offset > end)
            _invalid_parameter_noinfo();
        *(int*)param0 = *(int*)__this;
        *(int*)((byte*)param0 + 4) = (int)end;
        return param0;
    }

    internal static uint qgw(wk* __this)
    {
        return (uint)*(int*)((byte*)__this + 28);
    }

    /// <summary>
    /// Empty exactly when the count at offset 28 is zero.
    /// </summary>
    internal static bool qgx(wk* __this)
    {
        return *(int*)((byte*)__this + 28) == 0;
    }

    /// <summary>
    /// Both iterators must belong to the same non-null container, or _invalid_parameter_noinfo
    /// runs. The result compares only their positions at offset 4.
    /// </summary>
    internal static bool qhc(wi* __this, wi* _Right)
    {
        uint container = (uint)*(int*)__this;
        if (container == 0u || (int)container != *(int*)_Right)
            _invalid_parameter_noinfo();
        return *(int*)((byte*)__this + 4) != *(int*)((byte*)_Right + 4);
    }

    /// <summary>
    /// Frees the pointer held in the first slot of the allocator object; qkt, qku and qrq do the
    /// same for their own types.
    /// </summary>
    internal static void qhd(wl* _Al)
    {
        delete((void*)*(int*)(_Al));
    }

    /// <summary>
    /// Stores only the address of t; the third argument is a tag and is not read.
    /// </summary>
    internal static boost.foreach_detail_.wn* qhm(boost.foreach_detail_.wn* __this, wk* t, boost.mpl.fj* unused)
    {
        *(int*)__this = (int)t;
        return __this;
    }

    /// <summary>
    /// Same container check as qhc, but reports equal positions; qli and qsa below follow the same
    /// rule.
    /// </summary>
    internal static bool qhp(boost.foreach_detail_.auto_any_base* _Left, boost.foreach_detail_.auto_any_base* _Right, boost.foreach_detail_.wo* _Tag)
    {
        uint container = (uint)*(int*)_Left;
        if (container == 0u || (int)container != *(int*)_Right)
            _invalid_parameter_noinfo();
        return *(int*)((byte*)_Left + 4) == *(int*)((byte*)_Right + 4);
    }

    internal static void qhq(boost.foreach_detail_.auto_any_base* i, boost.foreach_detail_.wo* _Tag)
    {
        qhv((wi*)i);
    }

    internal static ef* qhr(boost.foreach_detail_.auto_any_base* i, boost.foreach_detail_.wo* _Tag)
    {
        return qhj((wi*)i);
    }

    /// <summary>
    /// The count comes from the byte distance shifted right by 2, since each pointer takes 4 bytes.
    /// Three pointers give 12 bytes. memmove_s allows the ranges to overlap. An empty range skips
    /// the copy and returns _Dest.
    /// </summary>
    internal static ef** qhu(ef** _First, ef** _Last, ef** _Dest, wm* _Al)
    {
        uint count = (uint)(((nint)_Last - (nint)_First) >> 2);
        int byteCount = (int)count * 4;
        ef** end = (ef**)((nint)_Dest + byteCount);
        if (count > 0u)
            memmove_s((void*)_Dest, (uint)byteCount, (void*)_First, (uint)byteCount);
        return end;
    }

    internal static void qij(I1117* __this)
    {
        qwt((I1131*)__this);
    }

    /// <summary>
    /// Shows the message box on the window at offset 16 and returns 0 whatever param0 is.
    /// </summary>
    internal static int qiu(I1117* __this, bool param0)
    {
        ShowTrialDisableMessageBox((HWND__*)*(int*)((byte*)__this + 16));
        return 0;
    }

    internal static void qiz(I1117* __this, I1115* param0)
    {
        // rjv runs only when ptx finds an item for param0 in the value at 184.
        I1103* item = ptx(*(int*)((byte*)__this + 184), (I1112*)param0);
        if (item != null)
            rjv(item, true);
    }

    internal static void qjb(I1118* __this, int x, int y)
    {
    }

    /// <summary>
    /// Acts only when the value at 192 is set and bit 0 of idx is 1. It sends message 273 to the
    /// parent window with the low 16 bits of the value at 184 as wParam: 0x00010064 is sent as
    /// 0x0064.
    /// </summary>
    internal static void qjh(I1118* __this, uint idx, int x, int y)
    {
        if (*(int*)((byte*)__this + 192) != 0 && (idx & 1u) != 0u)
        {
            uint commandId = (ushort)*(int*)((byte*)__this + 184);
            HWND__* parent = GetParent((HWND__*)*(int*)((byte*)__this + 16));
            SendMessageW(parent, 273u, commandId, 0);
        }
    }

    internal static void qjo(I1118* __this)
    {
        // The four ef strings sit 28 bytes apart inside the object.
        ef* text1 = (ef*)((byte*)__this + 200);
        ef* text2 = (ef*)((byte*)__this + 228);
        ef* text3 = (ef*)((byte*)__this + 256);
        ef* text4 = (ef*)((byte*)__this + 284);
        // Each of the four strings is passed to IgnoreText and then cleared. Empty strings are skipped,
        // so calling this again does no repeated work.
        if (!tyb(text1))
        {
            IgnoreText(txt(text1));
            tzh(text1);
        }
        if (!tyb(text2))
        {
            IgnoreText(txt(text2));
            tzh(text2);
        }
        if (!tyb(text3))
        {
            IgnoreText(txt(text3));
            tzh(text3);
        }
        if (!tyb(text4))
        {
            IgnoreText(txt(text4));
            tzh(text4);
        }
    }

    internal static void qjq(I3949* __this, _PSHNOTIFY* lpNotify)
    {
    }

    internal static void qjr(I3949* __this, _PSHNOTIFY* lpNotify)
    {
    }

    internal static void qjs(I3949* __this, _PSHNOTIFY* lpNotify)
    {
    }

    internal static void qjt(I3949* __this, _PSHNOTIFY* lpNotify)
    {
    }

    internal static int qju(I3950* __this, int wmId, int param1, int lParam)
    {
        return qxc((I1131*)(__this), wmId, param1, lParam);
    }

    internal static void qjv(I3950* __this)
    {
    }

    internal static void qjw(I3950* __this)
    {
    }

    internal static void qki(I3950* __this)
    {
        // Puts back the window procedure that was saved earlier and zeroes the slot, so a second
        // call cannot restore it twice. This happens before OnDestroy tears down the rest.
        uint oldProc = (uint)*(int*)((byte*)__this + 192);
        if (oldProc != 0u)
        {
            SetWindowLongW((HWND__*)*(int*)((byte*)__this + 16), GWLP_WNDPROC, (int)oldProc);
            *(int*)((byte*)__this + 192) = 0;
        }
        OnDestroy((I1131*)__this);
    }

    internal static int qkl(I3950* __this)
    {
        return 0;
    }

    internal static void qks(boost.ww* __this)
    {
        txv(*(int*)__this);
    }

    internal static void qkt(wx* _Al)
    {
        delete((void*)*(int*)(_Al));
    }

    internal static void qku(wy* _Al)
    {
        delete((void*)*(int*)(_Al));
    }

    /// <summary>
    /// Moves a start index at offset 24 forward by one and lowers the count at 28. The index wraps
    /// to 0 when it reaches four times the value at 20: with 2 there the limit is 8, so index 7
    /// becomes 0. When the count reaches zero the index is reset as well. A zero count changes
    /// nothing.
    /// </summary>
    internal static void qla(wu* __this)
    {
        int* offset = (int*)((byte*)__this + 24);
        int* size = (int*)((byte*)__this + 28);
        if ((uint)*size != 0u)
        {
            *offset = *offset + 1;
            if ((uint)(*(int*)((byte*)__this + 20) << 2) <= (uint)*offset)
                *offset = 0;
            --*size;
            if (*size == 0)
                *offset = 0;
        }
    }

    internal static bool qli(boost.foreach_detail_.auto_any_base* _Left, boost.foreach_detail_.auto_any_base* _Right, boost.foreach_detail_.xc* _Tag)
    {
        uint container = (uint)*(int*)_Left;
        if (container == 0u || (int)container != *(int*)_Right)
            _invalid_parameter_noinfo();
        return *(int*)((byte*)_Left + 4) == *(int*)((byte*)_Right + 4);
    }

    /// <summary>
    /// Same pointer-range copy as qhu, for another element type; qln below repeats it.
    /// </summary>
    internal static I3950*** qlm(I3950*** _First, I3950*** _Last, I3950*** _Dest, wz* _Al)
    {
        uint count = (uint)(((nint)_Last - (nint)_First) >> 2);
        int byteCount = (int)count * 4;
        I3950*** end = (I3950***)((nint)_Dest + byteCount);
        if (count > 0u)
            memmove_s((void*)_Dest, (uint)byteCount, (void*)_First, (uint)byteCount);
        return end;
    }

    internal static I3949*** qln(I3949*** _First, I3949*** _Last, I3949*** _Dest, xa* _Al)
    {
        uint count = (uint)(((nint)_Last - (nint)_First) >> 2);
        int byteCount = (int)count * 4;
        I3949*** end = (I3949***)((nint)_Dest + byteCount);
        if (count > 0u)
            memmove_s((void*)_Dest, (uint)byteCount, (void*)_First, (uint)byteCount);
        return end;
    }

    /// <summary>
    /// Returns the address of the ef embedded at offset 16, not a copy.
    /// </summary>
    internal static ef* qlv(I1112* __this)
    {
        return (ef*)((byte*)__this + 16);
    }

    internal static void qmd(I1120* __this)
    {
        qwt((I1131*)__this);
    }

    /// <summary>
    /// These three senders return 0 without sending when the window handle at 16 is null, and 1
    /// once the message has been sent.
    /// </summary>
    internal static int qmr(I1123* __this, int iMin, int iMax)
    {
        HWND__* window = (HWND__*)*(int*)((byte*)__this + 16);
        if (window == null)
            return 0;
        SendMessageW(window, 1135u, (uint)iMin, iMax);
        return 1;
    }

    internal static int qms(I1123* __this, int param0)
    {
        HWND__* window = (HWND__*)*(int*)((byte*)__this + 16);
        if (window == null)
            return 0;
        SendMessageW(window, 1137u, 0u, param0);
        return 1;
    }

    internal static int qmt(I1123* __this, HWND__* hWnd)
    {
        HWND__* window = (HWND__*)*(int*)((byte*)__this + 16);
        if (window == null)
            return 0;
        SendMessageW(window, 1129u, (uint)hWnd, 0);
        return 1;
    }

    /// <summary>
    /// oop must succeed before the 184-byte object is made. If qmn throws, the finally block frees
    /// the raw memory. The pointer is stored at 184 even when it is null, and then 0 is returned.
    /// </summary>
    internal static int qna(I1124* __this, HWND__* param0, uint idCtrl, uint param2, int param3)
    {
        if (oop((I1075*)__this, param0, idCtrl, 0, 1, 0, 0) == 0)
            return 0;
        I1123* memory = (I1123*)@new(184u);
        I1123* control;
        bool constructed = false;
        try
        {
            control = memory != null ? qmn(memory) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                delete((void*)memory);
        }
        *(int*)((byte*)__this + 184) = (int)control;
        if (control == null)
            return 0;
        return qmq(control, param0, (HWND__*)*(int*)((byte*)__this + 16), param2, param3) != 0 ? 1 : 0;
    }

    /// <summary>
    /// qms reads the pointer at 184 again; it is the same one just checked.
    /// </summary>
    internal static void qnb(I1124* __this)
    {
        I1123* control = (I1123*)*(int*)((byte*)__this + 184);
        if (control != null)
        {
            qmt(control, (HWND__*)*(int*)((byte*)__this + 16));
            qms((I1123*)*(int*)((byte*)__this + 184), oot((I1075*)__this));
        }
    }

    internal static HWND__* qne(I1125* __this)
    {
        // A null object gives a null handle instead of a read through null.
        if (__this == null)
            return null;
        return (HWND__*)*(int*)((byte*)__this + 184);
    }

    internal static void qno(I1125* __this, uint uType, int cx, int cy)
    {
        HWND__* statusBar = (HWND__*)*(int*)((byte*)__this + 184);
        if (statusBar != null)
        {
            // Packs cx into the low 16 bits and cy into the high 16 bits: cx = 800 and cy = 600
            // give (600 << 16) | 800 = 39322400. qnm runs only after that message was sent.
            SendMessageW(statusBar, 5u, uType, (ushort)cy << 16 | (ushort)cx);
            qnm(__this);
        }
    }

    /// <summary>
    /// Does nothing without the handle at 184. With text, nothing is sent when tye returns 0;
    /// otherwise txr stores param0. With null, nothing is sent if the stored text is already empty;
    /// otherwise it is cleared.
    /// </summary>
    internal static void qnp(I1125* __this, char* param0)
    {
        if (*(int*)((byte*)__this + 184) != 0)
        {
            ef* text = (ef*)((byte*)__this + 200);
            if (param0 != null)
            {
                if (tye(text, param0) == 0)
                    return;
                txr(text, param0);
            }
            else
            {
                if (tyb(text))
                    return;
                tzh(text);
            }
            // The stored text's pointer is passed as a 32-bit int lParam with message 1035, so the
            // sent text is the stored copy rather than param0.
            int buffer = (int)txt(text);
            SendMessageW((HWND__*)*(int*)((byte*)__this + 184), 1035u, 0u, buffer);
        }
    }

    internal static void qnq(I1125* __this, int n)
    {
        HWND__* progressBar = (HWND__*)*(int*)((byte*)__this + 188);
        if (progressBar != null)
        {
            // UpdateWindow makes the progress bar repaint at once instead of waiting for the next
            // paint message.
            SendMessageW(progressBar, PBM_SETPOS, (uint)n, 0);
            UpdateWindow((HWND__*)*(int*)((byte*)__this + 188));
        }
    }

    internal static void qnr(I1125* __this, I1112* param0, I3358 param1, void* pData)
    {
        const I3358 updateMessage = default(I3358);
        const I3358 updateProgressMessage = (I3358)6;
        // Only message kinds 0 and 6 are handled. qni runs only when every one of the chained
        // conditions on the two global objects holds.
        if (param1 == updateMessage || param1 == updateProgressMessage)
        {
            if (I1852() != null && I1851() != null && oxd(I1852()) == 0 && *(int*)((byte*)I1852() + 544) != 0 && *(int*)((byte*)I1851() + 184) == 0)
                qni(__this);
        }
    }

    /// <summary>
    /// The wrapper holds just the char pointer: qns stores it, qnt passes it to txv, and qnu
    /// returns it.
    /// </summary>
    internal static boost.xl* qns(boost.xl* __this, char* p)
    {
        *(int*)__this = (int)p;
        return __this;
    }

    internal static void qnt(boost.xl* __this)
    {
        txv(*(int*)__this);
    }

    internal static char* qnu(boost.xl* __this)
    {
        return (char*)*(int*)__this;
    }

    internal static void qny(I4573* __this)
    {
        qje((I1118*)__this);
    }

    internal static void qoh(I1126* __this)
    {
        qwt((I1131*)__this);
    }

    internal static void qom(I1126* __this, uint nType, int cx, int cy)
    {
        // The size arguments are ignored; qor always gets -1, -1.
        qor(__this, -1, -1);
    }

    internal static I1104* qoq(I1126* __this, I3377 i)
    {
        // Thirteen pointers start at offset 236, 4 bytes apart: index 3 reads offset 248. The uint
        // cast turns a negative index into a huge value, so it also gives null.
        if ((uint)i <= 12u)
            return (I1104*)*(int*)((byte*)__this + 236 + 4 * (int)i);
        return null;
    }

    /// <summary>
    /// Returns 1 only for that one param0 value; param1 is not read.
    /// </summary>
    internal static int qpk(I1128* __this, I3360 param0, I3359 param1)
    {
        const I3360 textId = (I3360)0x54657874;
        return param0 == textId ? 1 : 0;
    }

    internal static void qpq(I1128* __this)
    {
        omd((I1072*)__this);
    }

    internal static HWND__* qqc()
    {
        return jgl;
    }

    /// <summary>
    /// Sets only the type to 0, leaving the payload at offset 8 unset.
    /// </summary>
    internal static picojson.value* qqd(picojson.value* __this)
    {
        *(int*)__this = 0;
        return __this;
    }

    /// <summary>
    /// Types 1 and 2 zero their inline byte or double. Types 3 to 5 each allocate and construct a
    /// heap object and store its pointer at offset 8. Any other type sets only the tag. If a
    /// constructor throws, the finally block frees the raw memory.
    /// </summary>
    internal static picojson.value* qqd(picojson.value* __this, int type, bool unused)
    {
        *(int*)__this = type;
        switch (type)
        {
        case 1:
        {
            *((sbyte*)__this + 8) = 0;
            break;
        }
        case 2:
        {
            *(double*)((byte*)__this + 8) = 0d;
            break;
        }
        case 3:
        {
            ho* memory = (ho*)@new(28u);
            ho* text;
            bool constructed = false;
            try
            {
                text = memory != null ? txn(memory) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    delete((void*)memory);
            }
            *(int*)((byte*)__this + 8) = (int)text;
            break;
        }
        case 4:
        {
            ye* memory = (ye*)@new(24u);
            ye* array;
            bool constructed = false;
            try
            {
                array = memory != null ? qrh(memory) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    delete((void*)memory);
            }
            *(int*)((byte*)__this + 8) = (int)array;
            break;
        }
        case 5:
        {
            yd* memory = (yd*)@new(32u);
            yd* obj;
            bool constructed = false;
            try
            {
                obj = memory != null ? qri(memory) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    delete((void*)memory);
            }
            *(int*)((byte*)__this + 8) = (int)obj;
            break;
        }
        }
        return __this;
    }

    /// <summary>
    /// Scalars are copied by value. Types 3 to 5 get a new heap object built from the source's
    /// pointer, so the two values never share a payload.
    /// </summary>
    internal static picojson.value* qqd(picojson.value* __this, picojson.value* x)
    {
        int type = *(int*)x;
        *(int*)__this = type;
        switch (type)
        {
        case 1:
        {
            *((byte*)__this + 8) = *((byte*)x + 8);
            break;
        }
        case 2:
        {
            *(double*)((byte*)__this + 8) = *(double*)((byte*)x + 8);
            break;
        }
        case 3:
        {
            ho* memory = (ho*)@new(28u);
            ho* text;
            bool constructed = false;
            try
            {
                text = memory != null ? txn(memory, (ho*)*(int*)((byte*)x + 8)) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    delete((void*)memory);
            }
            *(int*)((byte*)__this + 8) = (int)text;
            break;
        }
        case 4:
        {
            ye* memory = (ye*)@new(24u);
            ye* array;
            bool constructed = false;
            try
            {
                array = memory != null ? qrh(memory, (ye*)*(int*)((byte*)x + 8)) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    delete((void*)memory);
            }
            *(int*)((byte*)__this + 8) = (int)array;
            break;
        }
        case 5:
        {
            yd* memory = (yd*)@new(32u);
            yd* obj;
            bool constructed = false;
            try
            {
                if (memory != null)
                {
                    yd* source = (yd*)*(int*)((byte*)x + 8);
                    qrj((xz*)memory, (xz*)source);
                    obj = memory;
                }
                else
                    obj = null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    delete((void*)memory);
            }
            *(int*)((byte*)__this + 8) = (int)obj;
            break;
        }
        }
        return __this;
    }

    /// <summary>
    /// The self-assignment check matters: qqe destroys the current contents, which would wipe x
    /// before it could be copied. The copy is then built in place in the same memory.
    /// </summary>
    internal static picojson.value* qqg(picojson.value* __this, picojson.value* x)
    {
        if (__this != x)
        {
            qqe(__this);
            picojson.value* target = __this;
            bool constructed = false;
            try
            {
                if (__this != null)
                    qqd(__this, x);
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    delete((void*)target, (void*)__this);
            }
        }
        return __this;
    }

    internal static int qqu(I4280* __this, uint uMsg, uint wParam, int lParam)
    {
        // Acts only for the static control with ID 6112, and only while control 6118 holds more
        // than 116 characters: 117 triggers it, 116 does not. The color is set on the DC passed in
        // wParam.
        if (uMsg == WM_CTLCOLORSTATIC && 6112 == GetDlgCtrlID((HWND__*)lParam) && GetWindowTextLengthW(GetDlgItem((HWND__*)*(int*)((byte*)__this + 16), 6118)) > 116)
        {
            SetTextColor((HDC__*)wParam, 255u);
            SetBkMode((HDC__*)wParam, TRANSPARENT);
            // The brush handle goes back as the message result; all other messages go to omw.
            return (int)GetSysColorBrush(15);
        }
        return omw((I1073*)__this, uMsg, wParam, lParam);
    }

    /// <summary>
    /// Frees the GCHandle kept as an int and zeroes the slot, so a stale handle value is not kept.
    /// </summary>
    [DebuggerStepThrough]
    internal static void qqz(yf* __this)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)__this));
        handle.Free();
        *(int*)__this = 0;
    }

    /// <summary>
    /// The cast throws InvalidCastException if the handle's target is not a Twitter object.
    /// </summary>
    internal static ComiPoTwitterLib.Twitter qra(yf* __this)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)__this));
        return (ComiPoTwitterLib.Twitter)handle.Target;
    }

    /// <summary>
    /// Allocates a handle with no target; qrd must run before it refers to anything, and qrc frees
    /// it.
    /// </summary>
    [DebuggerStepThrough]
    internal static yg* qrb(yg* __this)
    {
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(int*)__this = (int)handle.ToPointer();
        return __this;
    }

    [DebuggerStepThrough]
    internal static void qrc(yg* __this)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)__this));
        handle.Free();
        *(int*)__this = 0;
    }

    [DebuggerStepThrough]
    internal static yg* qrd(yg* __this, string t)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)__this));
        handle.Target = t;
        return __this;
    }

    /// <summary>
    /// The buffer pointer at 0 starts by pointing at the inline storage at offset 4, which qrr
    /// passes to ConvAllocMemoryW as 128 elements.
    /// </summary>
    internal static ATL.et* qre(ATL.et* __this, sbyte* psz, uint nCodePage)
    {
        *(int*)__this = (int)((byte*)__this + 4);
        qrr(__this, psz, nCodePage);
        return __this;
    }

    /// <summary>
    /// Only a buffer that moved off the inline storage is freed; the inline one belongs to the
    /// object itself.
    /// </summary>
    internal static void qrf(ATL.et* __this)
    {
        char* buffer = (char*)*(int*)__this;
        if (buffer != (char*)((byte*)__this + 4))
            free((void*)buffer);
    }

    internal static char* qrg(ATL.et* __this)
    {
        return (char*)*(int*)__this;
    }

    /// <summary>
    /// The iterator gets the container at offset 0 and the pointer at offset 24.
    /// </summary>
    internal static xz.iterator* qrk(xz* __this, xz.iterator* _Right)
    {
        *(int*)_Right = *(int*)__this;
        *(int*)((byte*)_Right + 4) = *(int*)((byte*)__this + 24);
        return _Right;
    }

    internal static ATL.yi* qrm(ATL.yi* __this, char* psz, uint nCodePage)
    {
        *(int*)__this = (int)((byte*)__this + 4);
        qsc(__this, psz, nCodePage);
        return __this;
    }

    internal static void qrn(ATL.yi* __this)
    {
        sbyte* buffer = (sbyte*)*(int*)__this;
        if (buffer != (sbyte*)((byte*)__this + 4))
            free((void*)buffer);
    }

    internal static sbyte* qro(ATL.yi* __this)
    {
        return (sbyte*)*(int*)__this;
    }

    internal static void qrp(yk* __this)
    {
        delete((void*)*(int*)__this);
    }

    internal static void qrq(yl* _Al)
    {
        delete((void*)*(int*)(_Al));
    }

    /// <summary>
    /// A null source leaves a null buffer pointer rather than the inline buffer. The length
    /// includes the terminator: "abc" gives 4.
    /// </summary>
    internal static void qrr(ATL.et* __this, sbyte* psz, uint nCodePage)
    {
        if (psz == null)
            *(int*)__this = 0;
        else
        {
            int length = lstrlenA(psz) + 1;
            ConvAllocMemoryW((char**)__this, length, (char*)((byte*)__this + 4), 128);
            if (0 == MultiByteToWideChar(nCodePage, 0u, psz, length, (char*)*(int*)__this, length))
            {
                // Error 122 (insufficient buffer) is the only failure that gets a retry. The retry
                // asks for the exact size, grows the buffer, and converts again; any other failure
                // goes to ThrowLastWin32.
                if (122u == GetLastError())
                {
                    int cch = MultiByteToWideChar(nCodePage, 0u, psz, length, null, 0);
                    ConvAllocMemoryW((char**)__this, cch, (char*)((byte*)__this + 4), 128);
                    if (0 != MultiByteToWideChar(nCodePage, 0u, psz, length, (char*)*(int*)__this, cch))
                        return;
                }
                ThrowLastWin32();
            }
        }
    }

    /// <summary>
    /// Begin and end iterators for the JSON array: the first element pointer is at 12 and the end
    /// pointer at 16. Both check that first does not lie past end.
    /// </summary>
    internal static xy* qrs(ye* __this, xy* _Right)
    {
        picojson.value* first = (picojson.value*)*(int*)((byte*)__this + 12);
        *(int*)_Right = 0;
        if (first > (picojson.value*)*(int*)((byte*)__this + 16))
            _invalid_parameter_noinfo();
        *(int*)_Right = *(int*)__this;
        *(int*)((byte*)_Right + 4) = (int)first;
        return _Right;
    }

    internal static xy* qrt(ye* __this, xy* _Right)
    {
        picojson.value* last = (picojson.value*)*(int*)((byte*)__this + 16);
        *(int*)_Right = 0;
        if ((picojson.value*)*(int*)((byte*)__this + 12) > last)
            _invalid_parameter_noinfo();
        *(int*)_Right = *(int*)__this;
        *(int*)((byte*)_Right + 4) = (int)last;
        return _Right;
    }

    /// <summary>
    /// All three pointers are cleared first, so a zero capacity returns false with nothing
    /// allocated. Each element takes 16 bytes: 268435455 × 16 = 4294967280 still fits in 32 bits,
    /// and larger capacities go to qse. Capacity 4 puts the end at buffer + 64.
    /// </summary>
    internal static bool qru(ye* __this, uint _Capacity)
    {
        *(int*)((byte*)__this + 12) = 0;
        *(int*)((byte*)__this + 16) = 0;
        *(int*)((byte*)__this + 20) = 0;
        if (_Capacity == 0u)
            return false;
        if (268435455u < _Capacity)
            qse();
        picojson.value* buffer = qsg((yj*)((byte*)__this + 8), _Capacity);
        *(int*)((byte*)__this + 12) = (int)buffer;
        *(int*)((byte*)__this + 16) = (int)buffer;
        *(int*)((byte*)__this + 20) = (int)((byte*)buffer + (int)_Capacity * 16);
        return true;
    }

    /// <summary>
    /// Each element from first up to last is destroyed with qqe before the block is freed. The
    /// pointers are cleared even when there was no block.
    /// </summary>
    internal static void qrv(ye* __this)
    {
        picojson.value* first = (picojson.value*)*(int*)((byte*)__this + 12);
        if (first != null)
        {
            picojson.value* last = (picojson.value*)*(int*)((byte*)__this + 16);
            for (picojson.value* item = first; item != last; item = (picojson.value*)((byte*)item + 16))
                qqe(item);
            delete((void*)*(int*)((byte*)__this + 12));
        }
        *(int*)((byte*)__this + 12) = 0;
        *(int*)((byte*)__this + 16) = 0;
        *(int*)((byte*)__this + 20) = 0;
    }

    internal static ho* qrw(ym._Node* _Pnode)
    {
        return (ho*)((byte*)_Pnode + 16);
    }

    internal static bool qrz(ya* comp, ho* _Left, ho* _Right)
    {
        return ubx(_Left, _Right);
    }

    internal static bool qsa(xz.const_iterator* _Left, xz.const_iterator* _Right)
    {
        uint container = (uint)*(int*)_Left;
        if (container == 0u || (int)container != *(int*)_Right)
            _invalid_parameter_noinfo();
        return *(int*)((byte*)_Left + 4) == *(int*)((byte*)_Right + 4);
    }

    internal static ym._Node* qsb(xz.const_iterator* __this)
    {
        return (ym._Node*)*(int*)((byte*)__this + 4);
    }

    /// <summary>
    /// Reserves four bytes per wide character: "abc" with its terminator is 4 characters, which
    /// gives 16 bytes. Only error 122 gets the exact-size retry, as in qrr.
    /// </summary>
    internal static void qsc(ATL.yi* __this, char* psz, uint nConvertCodePage)
    {
        if (psz == null)
            *(int*)__this = 0;
        else
        {
            int length = lstrlenW(psz) + 1;
            int nLength = length << 2;
            ConvAllocMemoryA((sbyte**)__this, nLength, (sbyte*)((byte*)__this + 4), 128);
            if (0 == WideCharToMultiByte(nConvertCodePage, 0u, psz, length, (sbyte*)*(int*)__this, nLength, null, null))
            {
                if (122u == GetLastError())
                {
                    nLength = WideCharToMultiByte(nConvertCodePage, 0u, psz, length, null, 0, null, null);
                    ConvAllocMemoryA((sbyte**)__this, nLength, (sbyte*)((byte*)__this + 4), 128);
                    if (0 != WideCharToMultiByte(nConvertCodePage, 0u, psz, length, (sbyte*)*(int*)__this, nLength, null, null))
                        return;
                }
                ThrowLastWin32();
            }
        }
    }

    /// <summary>
    /// Destroys the elements in the range but frees no memory.
    /// </summary>
    internal static void qsd(ye* __this, picojson.value* _First, picojson.value* _Last)
    {
        for (picojson.value* item = _First; item != _Last; item = (picojson.value*)((byte*)item + 16))
            qqe(item);
    }

    /// <summary>
    /// The count is not used; the whole block is freed from _Ptr.
    /// </summary>
    internal static void qsf(yj* __this, picojson.value* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Node accessors: the value at offset 16, a byte at 65, and pointer slots at offsets 0 and 4.
    /// </summary>
    internal static sbyte* qsh(ym._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 65);
    }

    internal static ym._Node** qsi(ym._Node* _Pnode)
    {
        return (ym._Node**)_Pnode;
    }

    internal static ym._Node** qsj(ym._Node* _Pnode)
    {
        return (ym._Node**)((byte*)_Pnode + 4);
    }
}
