/*
 * Small static helpers that read and write fields of native structures at fixed byte offsets, and
 * mostly hand back the pointer they were given so calls can be chained. They cover flag and count
 * queries on an I1077 record, and position tests that find the record's item (offset 184) inside
 * the I1069 returned by I1834 through rwl. They also cover point, size and rectangle arithmetic on
 * double-based structures, with rounding half away from zero into integers, and
 * millimetre-to-pixel scaling. The rest are start/count ring-buffer bookkeeping, two-word iterator
 * comparisons used by foreach-style loops, GCHandle slots holding Pen and Brush objects, and
 * cleanup-then-delete routines. Apart from the static jgn read by orh and the object returned by
 * I1834, they keep no state of their own and work only on memory the caller passes in.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Returns true when the byte at offset 592 is zero and false for any other value; the int
    /// result is narrowed to a one-byte bool for callers that marshal it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool orb(I1077* a)
    {
        int ReturnValue;

        if (*(byte*)((nint)a + 592) == 0)
        {
            ReturnValue = 1;
        }
        else
        {
            ReturnValue = 0;
        }

        bool ReturnValue1 = ReturnValue != 0;
        return ReturnValue1;
    }

    internal static unsafe int orc(I1077* a)
    {
        return *(int*)((nint)a + 536);
    }

    /// <summary>
    /// The int at offset 92 of an I1069 is reinterpreted as unsigned; oup and our use this same
    /// field as an item count whose last index is the value minus 1.
    /// </summary>
    internal static unsafe uint ore(I1069* a)
    {
        return (uint)(*(int*)((nint)a + 92));
    }

    /// <summary>
    /// Both pointers are reinterpreted as I1112 and passed to rwl; in ouo, oup, ouq and our a
    /// uint.MaxValue result from rwl makes them return 0.
    /// </summary>
    internal static unsafe uint org(I1069* a, I1115* frame)
    {
        return rwl((I1112*)a, (I1112*)frame);
    }

    /// <summary>
    /// tagRECT holds four ints: left, top, right, bottom. Width is right (offset 8) minus left
    /// (offset 0), e.g. left 10 and right 30 give 20. Nothing orders the edges, so right below left
    /// yields a negative width.
    /// </summary>
    internal static unsafe int RectWidth(tagRECT* rc)
    {
        return *(int*)((nint)rc + 8) - *(int*)rc;
    }

    /// <summary>
    /// Height is bottom (offset 12) minus top (offset 4), e.g. top 5 and bottom 45 give 40.
    /// </summary>
    internal static unsafe int RectHeight(tagRECT* rc)
    {
        return *(int*)((nint)rc + 12) - *(int*)((nint)rc + 4);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool orh()
    {
        return jgn;
    }

    /// <summary>
    /// Offset 188 starts a table of 32-bit pointers indexed by id, so id 2 reads the word at offset
    /// 196. The id is not checked against any table length.
    /// </summary>
    internal static unsafe I1113* ori(I1120* a, I3368 id)
    {
        return (I1113*)(*(int*)((int)id * 4 + (nint)a + 188));
    }

    /// <summary>
    /// Gives the direction of vector (x, y) in degrees from 0 up to 360. Acos of x over the vector
    /// length only covers the upper half-plane (0 to 180), so a negative y mirrors the angle to 360
    /// minus itself. Example: x 0, y -1 gives acos(0), 90 degrees, then 270. With x and y both zero
    /// the ratio is 0/0, so the result is NaN.
    /// </summary>
    internal static unsafe double orw(I1077* a, double x, double y)
    {
        double num = Math.Acos(x / Math.Sqrt(x * x + y * y));
        double PIO180 = RadianToDegree(num);
        if (y < 0.0)
        {
            PIO180 = 360.0 - PIO180;
        }

        return PIO180;
    }

    /// <summary>
    /// Builds a 12 by 12 box around pt in an I1033 laid out as x, y, width, height (the layout nwr
    /// fills from a RECT). breakHalf selects which corner of the box pt lands on.
    /// </summary>
    internal static unsafe I1033* osc(I1077* a, I1033* rc, I1031* pt, I1192 breakHalf)
    {
        I1033* result;

        *(double*)((nint)rc + 16) = 0.0;
        *(double*)rc = 0.0;
        *(double*)((nint)rc + 24) = 0.0;
        *(double*)((nint)rc + 8) = 0.0;
        *(double*)rc = 0.0;
        *(double*)((nint)rc + 8) = 0.0;
        *(double*)rc = *(double*)pt;
        *(double*)((nint)rc + 8) = *(double*)((nint)pt + 8);
        *(double*)((nint)rc + 24) = 12.0;
        *(double*)((nint)rc + 16) = 12.0;
        // Relative to 6: value 6 moves the box up and left so pt is its bottom-right corner. Value
        // 7 moves it up only, 8 moves it left only, and 9 leaves pt as its top-left corner. Any
        // other value centres the box on pt. Example: pt (100, 50) with breakHalf 6 gives (88, 38,
        // 12, 12), and with breakHalf 0 gives (94, 44, 12, 12).
        switch ((int)breakHalf - 6)
        {
            case 0:
                      *(double*)rc = *(double*)rc - 12.0;
                      *(double*)((nint)rc + 8) = *(double*)((nint)rc + 8) - 12.0;
                      break;
            case 1:
                      *(double*)((nint)rc + 8) = *(double*)((nint)rc + 8) - 12.0;
                      break;
            case 2:
                      *(double*)rc = *(double*)rc - 12.0;
                      break;
            case 3:
                      break;
            default:
                      *(double*)rc = *(double*)rc - 6.0;
                      *(double*)((nint)rc + 8) = *(double*)((nint)rc + 8) - 6.0;
                      break;
        }

        result = rc;
        return result;
    }

    /// <summary>
    /// Produces a 74 by 74 box centred on pt by moving the origin back half the side (37) on each
    /// axis. Example: pt (100, 50) gives (63, 13, 74, 74).
    /// </summary>
    internal static unsafe I1033* osd(I1077* a, I1033* rc, I1031* pt)
    {
        I1033* result;

        *(double*)((nint)rc + 16) = 0.0;
        *(double*)rc = 0.0;
        *(double*)((nint)rc + 24) = 0.0;
        *(double*)((nint)rc + 8) = 0.0;
        *(double*)rc = 0.0;
        *(double*)((nint)rc + 8) = 0.0;
        *(double*)rc = *(double*)pt;
        *(double*)((nint)rc + 8) = *(double*)((nint)pt + 8);
        *(double*)rc = *(double*)rc - 37.0;
        *(double*)((nint)rc + 8) = *(double*)((nint)rc + 8) - 37.0;
        *(double*)((nint)rc + 24) = 74.0;
        *(double*)((nint)rc + 16) = 74.0;
        result = rc;
        return result;
    }

    /// <summary>
    /// Produces a 12 by 12 box offset from pt: x moves right by 37 + 4 and y moves up by 49 + 4.
    /// Example: pt (100, 50) gives (141, -3, 12, 12).
    /// </summary>
    internal static unsafe I1033* ose(I1077* a, I1033* rc, I1031* pt)
    {
        double number;
        I1033* result;

        *(double*)((nint)rc + 16) = 0.0;
        *(double*)rc = 0.0;
        *(double*)((nint)rc + 24) = 0.0;
        *(double*)((nint)rc + 8) = 0.0;
        *(double*)rc = 0.0;
        *(double*)((nint)rc + 8) = 0.0;
        *(double*)rc = *(double*)pt;
        number = *(double*)((nint)pt + 8);
        *(double*)((nint)rc + 8) = number;
        *(double*)rc = *(double*)rc + 37.0 + 4.0;
        *(double*)((nint)rc + 8) = number - 49.0 - 4.0;
        *(double*)((nint)rc + 24) = 12.0;
        *(double*)((nint)rc + 16) = 12.0;
        result = rc;
        return result;
    }

    /// <summary>
    /// Copies the 32-bit word that story_p points at into the first word of a. Addresses are stored
    /// as int here, so this layout expects 32-bit pointers.
    /// </summary>
    internal static unsafe ao.__l2.boost_se_params_t_40* otm(ao.__l2.boost_se_params_t_40* a, I1077** story_p)
    {
        *(int*)a = 
        *(int*)story_p;
        return a;
    }

    /// <summary>
    /// Stores the params pointer itself, not what it points at, as the guard's first word.
    /// </summary>
    internal static unsafe ao.__l3.boost_se_guard_t_40* otn(ao.__l3.boost_se_guard_t_40* a, void* boost_se_params)
    {
        *(int*)a = 
        (int)boost_se_params;
        return a;
    }

    /// <summary>
    /// Zeroes the six doubles at offsets 8 through 48 and leaves the first 8 bytes as they were.
    /// </summary>
    internal static unsafe I1034* ott(I1034* a)
    {
        *(double*)((nint)a + 8) = 0.0;
        *(double*)((nint)a + 16) = 0.0;
        *(double*)((nint)a + 24) = 0.0;
        *(double*)((nint)a + 32) = 0.0;
        *(double*)((nint)a + 40 + 8) = 0.0;
        *(double*)((nint)a + 40) = 0.0;
        return a;
    }

    /// <summary>
    /// When vkey is 1, runs ouf on the record and returns 1 to report the key as handled. Every
    /// other key returns 0 with no action.
    /// </summary>
    internal static unsafe int oug(I1077* a, uint vkey, uint message)
    {
        if (vkey == 1)
        {
            ouf(a);
            return 1;
        }

        return 0;
    }

    /// <summary>
    /// Clears the two leading doubles, then initialises the std.ef member at offset 16 with txs.
    /// oul releases that same member with txx, so the two are meant to be paired.
    /// </summary>
    internal static unsafe I1018* ouk(I1018* a)
    {
        *(double*)((nint)a + 8) = 0.0;
        *(double*)a = 0.0;

        txs((std.ef*)((nint)a + 16));
        return a;
    }

    internal static unsafe void oul(I1018* a)
    {
        txx((std.ef*)((nint)a + 16));
    }

    /// <summary>
    /// Returns 1 only when the record has an item pointer at offset 184 and rwl finds it at
    /// position 0 of the I1834 collection. A null item or a uint.MaxValue lookup gives 0.
    /// </summary>
    internal static unsafe int ouo(I1077* a)
    {
        if (*(int*)((nint)a + 184) == 0)
        {
            return 0;
        }

        I1069* __1069 = I1834();
        uint position;
        I1115* pos = (I1115*)(*(int*)((nint)a + 184));
        position = rwl((I1112*)__1069, (I1112*)pos);
        if (position == uint.MaxValue)
        {
            return 0;
        }

        return position == 0 ? 1 : 0;
    }

    /// <summary>
    /// Returns 1 when the record's item sits at the last position of the I1834 collection, whose
    /// count is the int at offset 92.
    /// </summary>
    internal static unsafe int oup(I1077* a)
    {
        if (*(int*)((nint)a + 184) == 0)
        {
            return 0;
        }

        uint position;
        I1069* __1069_0 = I1834();
        I1115* pos = (I1115*)(*(int*)((nint)a + 184));
        position = rwl((I1112*)__1069_0, (I1112*)pos);
        if (position == uint.MaxValue)
        {
            return 0;
        }

        // The uint.MaxValue test above must come first: cast to int it is -1, which would equal
        // count minus 1 when the count is 0. Example: count 5 and position 4 gives 1, position 3
        // gives 0.
        return (int)position == *(int*)((nint)__1069_0 + 92) - 1 ? 1 : 0;
    }

    /// <summary>
    /// Returns 1 when the item is found at any position after the first, and 0 when there is no
    /// item, it is not found, or it is first.
    /// </summary>
    internal static unsafe int ouq(I1077* a)
    {
        if (*(int*)((nint)a + 184) == 0)
        {
            return 0;
        }

        I1069* __1069 = I1834();
        uint position;
        I1115* pos = (I1115*)(*(int*)((nint)a + 184));
        position = rwl((I1112*)__1069, (I1112*)pos);
        if (position == uint.MaxValue)
        {
            return 0;
        }

        return position != 0 ? 1 : 0;
    }

    /// <summary>
    /// Returns 1 when the item is found and some position follows it in the I1834 collection.
    /// </summary>
    internal static unsafe int our(I1077* a)
    {
        if (*(int*)((nint)a + 184) == 0)
        {
            return 0;
        }

        uint __92;
        I1069* ptr = I1834();
        I1115* pos = (I1115*)(*(int*)((nint)a + 184));
        uint position;
        position = rwl((I1112*)ptr, (I1112*)pos);
        __92 = (uint)(*(int*)((nint)ptr + 92));
        if (position == uint.MaxValue)
        {
            return 0;
        }

        // The count is unsigned, so for a count of 0, count minus 1 would wrap to uint.MaxValue.
        // Rejecting counts of 0 or 1 avoids that and also covers a single item, which has no
        // successor.
        if (__92 <= 1)
        {
            return 0;
        }

        // Example: count 3 gives 1 for positions 0 and 1, and 0 for position 2.
        return position < __92 - 1 ? 1 : 0;
    }

    /// <summary>
    /// Scales the double at offset 192 by 100 and tests it against 200, i.e. it returns 1 while the
    /// stored value is below 2.0. Example: 1.5 becomes 150, giving 1.
    /// </summary>
    internal static unsafe int ouy(I1077* a)
    {
        int number;
        if (*(double*)((nint)a + 192) * 100.0 < 200.0)
        {
            number = 1;
        }
        else
        {
            number = 0;
        }

        return number;
    }

    /// <summary>
    /// Same scale as ouy with a lower bound: it returns 1 while the stored value is above 0.25.
    /// Example: 0.25 becomes 25, which is not above 25, so it gives 0.
    /// </summary>
    internal static unsafe int ouz(I1077* a)
    {
        int number;
        if (*(double*)((nint)a + 192) * 100.0 > 25.0)
        {
            number = 1;
        }
        else
        {
            number = 0;
        }

        return number;
    }

    /// <summary>
    /// Returns 1 if any of the ints at offsets 460, 464, 468 or 480 is nonzero, and 0 only when all
    /// four are zero.
    /// </summary>
    internal static unsafe int oxd(I1077* a)
    {
        if (*(int*)((nint)a + 460) == 0 && *(int*)((nint)a + 464) == 0
          && *(int*)((nint)a + 468) == 0)
        {
            int expr_2F;
            if (*(int*)((nint)a + 480) == 0)
            {
                expr_2F = 0;
            }
            else
            {
                expr_2F = 1;
            }

            return expr_2F;
        }

        return 1;
    }

    /// <summary>
    /// Turns the int at offset 484 into 0 or 1.
    /// </summary>
    internal static unsafe int oxe(I1077* a)
    {
        int number;
        if (*(int*)((nint)a + 484) == 0)
        {
            number = 0;
        }
        else
        {
            number = 1;
        }

        return number;
    }

    /// <summary>
    /// Turns the int at offset 524 into 0 or 1.
    /// </summary>
    internal static unsafe int oxf(I1077* a)
    {
        int number;
        if (*(int*)((nint)a + 524) == 0)
        {
            number = 0;
        }
        else
        {
            number = 1;
        }

        return number;
    }

    /// <summary>
    /// Copies the HWND value that h points at into the first word of the params block.
    /// </summary>
    internal static unsafe u.__l61.boost_se_params_t_52* oxi(u.__l61.boost_se_params_t_52* a, HWND__** h)
    {
        *(int*)a = 
        *(int*)h;
        return a;
    }

    internal static unsafe u.__l62.boost_se_guard_t_52* oxj(u.__l62.boost_se_guard_t_52* a, void* boost_se_params)
    {
        *(int*)a = 
        (int)boost_se_params;
        return a;
    }

    /// <summary>
    /// Calls the Win32 CloseClipboard, which gives up clipboard access opened by OpenClipboard on
    /// this thread.
    /// </summary>
    internal static unsafe void oxk(u.__l62.boost_se_guard_t_52* a)
    {
        CloseClipboard();
    }

    /// <summary>
    /// Calls CloseClipboard in the same way for a different guard type.
    /// </summary>
    internal static unsafe void oxm(ah.__l18.boost_se_guard_t_54* a)
    {
        CloseClipboard();
    }

    /// <summary>
    /// Only event id 301 is handled. It stops timer 301 on the window whose handle is the int at
    /// offset 16 of the record; other ids do nothing.
    /// </summary>
    internal static unsafe void oyj(I1077* a, int nIDEvent)
    {
        if (nIDEvent == 301)
        {
            KillTimer(*(int*)((nint)a + 16), 301u);
        }
    }

    internal static unsafe void oyk(I1077* a)
    {
    }

    internal static unsafe void oyt(I1077* a)
    {
        oyu(a);
    }

    /// <summary>
    /// Returns a two-word result: the container address and its starting logical position (offset
    /// 24, with the element count at offset 28). _invalid_parameter_noinfo runs when start plus
    /// count wraps past 32 bits, which makes the sum smaller than start.
    /// </summary>
    internal static unsafe std.qq* oyy(std.iv* a, std.qq* _Result)
    {
        uint v3;
        uint _ThisSize = (uint)(*(int*)((nint)a + 24));
        v3 = _ThisSize;
        *(int*)_Result = 0;
        if (v3 > (uint)(*(int*)((nint)a + 28) + (int)_ThisSize))
        {
            _invalid_parameter_noinfo();
        }

        *(int*)_Result = *(int*)a;
        *(int*)((nint)_Result + 4) = (int)v3;
        return _Result;
    }

    /// <summary>
    /// Returns the container address paired with start plus count. Example: start 3 and count 4
    /// give position 7. The sum is not wrapped to capacity here, and _invalid_parameter_noinfo runs
    /// if it overflows 32 bits.
    /// </summary>
    internal static unsafe std.qq* oyz(std.iv* a, std.qq* _Result)
    {
        uint v4;
        uint _ThisSize = (uint)(*(int*)((nint)a + 24));
        v4 = (uint)(*(int*)((nint)a + 28)) + _ThisSize;
        *(int*)_Result = 0;
        if (_ThisSize > v4)
        {
            _invalid_parameter_noinfo();
        }

        *(int*)_Result = *(int*)a;
        *(int*)((nint)_Result + 4) = (int)v4;
        return _Result;
    }

    /// <summary>
    /// Same as oyy for the std.jh layout: the container address paired with its starting position.
    /// </summary>
    internal static unsafe std.qr* ozc(std.jh* a, std.qr* _Result)
    {
        uint v3;
        uint _ThisSize = (uint)(*(int*)((nint)a + 24));
        v3 = _ThisSize;
        *(int*)_Result = 0;
        if (v3 > (uint)(*(int*)((nint)a + 28) + (int)_ThisSize))
        {
            _invalid_parameter_noinfo();
        }

        *(int*)_Result = *(int*)a;
        *(int*)((nint)_Result + 4) = (int)v3;
        return _Result;
    }

    /// <summary>
    /// Removes one element from the front: it advances start, wraps it, and decrements count. With
    /// a count of 0 nothing changes.
    /// </summary>
    internal static unsafe void oze(std.jh* a)
    {
        uint v3;
        uint v1 = (uint)(*(int*)((nint)a + 28));
        if ((byte)(v1 == 0 ? 1 : 0) == 0)
        {
            *(int*)((nint)a + 24) = *(int*)((nint)a + 24) + 1;
            uint v2 = (uint)(*(int*)((nint)a + 24));
            // The wrap limit is the word at offset 20 multiplied by 4, via the shift. Example:
            // word 2 gives limit 8, so start 7 advances to 8 and wraps to 0.
            if ((uint)(*(int*)((nint)a + 20) << 2) <= v2)
            {
                *(int*)((nint)a + 24) = 0;
            }

            v3 = v1 - 1;
            *(int*)((nint)a + 28) = (int)v3;
            // Once the buffer empties, start returns to 0, so the next fill begins at the front.
            if (v3 == 0)
            {
                *(int*)((nint)a + 24) = 0;
            }
        }
    }

    /// <summary>
    /// The first word of the slot holds a GCHandle value. Freeing it and then zeroing the word
    /// keeps the slot from pointing at a released handle. Calling Free on a zero handle throws
    /// InvalidOperationException, so a second call fails instead of freeing twice.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void ozg(qs* a)
    {
        GCHandle handle = (GCHandle)(nint)(*(int*)a);

        handle.Free();
        *(int*)a = 0;
    }

    /// <summary>
    /// Replaces the object held by an already allocated handle; it does not allocate a new one.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe qs* ozh(qs* a, Pen t)
    {
        GCHandle handle = (GCHandle)(nint)(*(int*)a);

        handle.Target = t;
        return a;
    }

    /// <summary>
    /// Returns the handle's target cast to Pen. A null target gives null, and a target of another
    /// type throws InvalidCastException.
    /// </summary>
    internal static unsafe Pen ozi(qs* a)
    {
        GCHandle handle = (GCHandle)(nint)(*(int*)a);

        return (Pen)handle.Target;
    }

    /// <summary>
    /// Brush counterpart of ozg: frees the handle, then clears the slot.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void ozj(qt* a)
    {
        GCHandle handle = (GCHandle)(nint)(*(int*)a);

        handle.Free();
        *(int*)a = 0;
    }

    /// <summary>
    /// Returns the handle's target cast to Brush, under the same null and cast rules as ozi.
    /// </summary>
    internal static unsafe Brush ozk(qt* a)
    {
        GCHandle handle = (GCHandle)(nint)(*(int*)a);

        return (Brush)handle.Target;
    }

    internal static unsafe boost.qw* ozm(boost.qw* a, I3496* p)
    {
        *(int*)a = 
        (int)p;
        return a;
    }

    /// <summary>
    /// For a non-null pointer, runs rno and then delete, so cleanup happens before the memory is
    /// released. The stored word is left unchanged afterwards.
    /// </summary>
    internal static unsafe void ozn(boost.qw* a)
    {
        I3496* __3487 = (I3496*)(*(int*)a);
        if (__3487 != null)
        {
            rno(__3487);
            delete((void*)__3487);
        }
    }

    /// <summary>
    /// Zeroes both words, leaving a result with no container and position 0.
    /// </summary>
    internal static unsafe std.qq* ozo(std.qq* a)
    {
        *(int*)((nint)a + 4) = 0;
        *(int*)a = 0;
        return a;
    }

    /// <summary>
    /// Inequality test for two iterators. Both must refer to the same non-null container, otherwise
    /// _invalid_parameter_noinfo runs first. The result is true when their positions (second word)
    /// differ. Example: the same container at positions 2 and 5 gives true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ozp(std.qh* a, std.qh* _Right)
    {
        uint v3 = (uint)(*(int*)a);

        int ReturnValue;
        if (v3 == 0)
        {
            ReturnValue = 0;
        }
        else
        {
            ReturnValue = 1;
        }

        if ((byte)ReturnValue == 0 || (byte)((int)v3 == *(int*)_Right ? 1 : 0) == 0)
        {
            _invalid_parameter_noinfo();
        }

        int ReturnValue1;

        if ((byte)(*(int*)((nint)a + 4) == *(int*)((nint)_Right + 4) ? 1 : 0) == 0) {
            ReturnValue1 = 1;
        }
        else
        {
            ReturnValue1 = 0;
        }

        return (byte)ReturnValue1 != 0;
    }

    /// <summary>
    /// For a non-null pointer, runs rnr before delete; a null pointer does nothing.
    /// </summary>
    internal static unsafe void ozq(std.qx* a)
    {
        I3738* __3738 = (I3738*)(*(int*)a);
        if (__3738 != null)
        {
            rnr(__3738);
            delete((void*)__3738);
        }
    }

    /// <summary>
    /// Same cleanup as ozq, reached through a boost.qy wrapper.
    /// </summary>
    internal static unsafe void ozr(boost.qy* a)
    {
        I3738* __3738 = (I3738*)(*(int*)a);
        if (__3738 != null)
        {
            rnr(__3738);
            delete((void*)__3738);
        }
    }

    /// <summary>
    /// Uses txx, the same release oul applies to an embedded std.ef, before deleting a
    /// heap-allocated one.
    /// </summary>
    internal static unsafe void ozt(boost.qz* a)
    {
        std.ef* __ef = (std.ef*)(*(int*)a);
        if (__ef != null)
        {
            txx(__ef);
            delete((void*)__ef);
        }
    }

    internal static unsafe void ozu(boost.ra* a)
    {
        delete((void*)(*(int*)a));
    }

    internal static unsafe void ozv(std.rb* a)
    {
        delete((void*)(*(int*)a));
    }

    internal static unsafe void ozw(std.rd* a)
    {
        delete((void*)(*(int*)a));
    }

    [SpecialName]
    internal static unsafe boost.lambda.kj* ozx(boost.lambda.kj* a, boost.lambda.kj* l)
    {
        return a;
    }

    /// <summary>
    /// Overload of oyy that writes its two-word result into a std.qh.
    /// </summary>
    internal static unsafe std.qh* oyy(std.iv* a, std.qh* _Result)
    {
        uint v3;
        uint _ThisSize = (uint)(*(int*)((nint)a + 24));
        v3 = _ThisSize;
        *(int*)_Result = 0;
        if (v3 > (uint)(*(int*)((nint)a + 28) + (int)_ThisSize))
        {
            _invalid_parameter_noinfo();
        }

        *(int*)_Result = *(int*)a;
        *(int*)((nint)_Result + 4) = (int)v3;
        return _Result;
    }

    /// <summary>
    /// Overload of oyz for std.qh results. Example: start 0 and count 5 give position 5.
    /// </summary>
    internal static unsafe std.qh* oyz(std.iv* a, std.qh* _Result)
    {
        uint v4;
        uint _ThisSize = (uint)(*(int*)((nint)a + 24));
        v4 = (uint)(*(int*)((nint)a + 28)) + _ThisSize;
        *(int*)_Result = 0;
        if (_ThisSize > v4)
        {
            _invalid_parameter_noinfo();
        }

        *(int*)_Result = *(int*)a;
        *(int*)((nint)_Result + 4) = (int)v4;
        return _Result;
    }

    /// <summary>
    /// Removes one element from the back: only the count drops, and start moves only when the
    /// buffer empties and returns to 0. A count of 0 does nothing.
    /// </summary>
    internal static unsafe void pae(std.iv* a)
    {
        uint v3;
        uint v1 = (uint)(*(int*)((nint)a + 28));
        if ((byte)(v1 == 0 ? 1 : 0) == 0)
        {
            v3 = v1 - 1;
            *(int*)((nint)a + 28) = (int)v3;
            if (v3 == 0)
            {
                *(int*)((nint)a + 24) = 0;
            }
        }
    }

    internal static unsafe boost.foreach_detail_.fl* paj(boost.foreach_detail_.fl* a, std.em* t, boost.mpl.fj* __namedArg0)
    {
        *(int*)a = (int)t;
        return a;
    }

    /// <summary>
    /// Loop-end test for foreach-style iteration. It returns true once the current position equals
    /// the end position, after the same same-container check ozp makes.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool pam(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.fm* __namedArg0)
    {
        uint v3 = (uint)(*(int*)cur);

        int ReturnValue;
        if (v3 == 0)
        {
            ReturnValue = 0;
        }
        else
        {
            ReturnValue = 1;
        }

        if ((byte)ReturnValue == 0 || (byte)((int)v3 == *(int*)end ? 1 : 0) == 0)
        {
            _invalid_parameter_noinfo();
        }

        return (byte)(*(int*)((nint)cur + 4) == *(int*)((nint)end + 4) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Advances the current iterator through odn.
    /// </summary>
    internal static unsafe void pan(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.fm* __namedArg0)
    {
        odn((std.cg*)cur);
    }

    /// <summary>
    /// Gets the current element through nxm.
    /// </summary>
    internal static unsafe I1112** pao(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.fm* __namedArg0)
    {
        return nxm((std.cg*)cur);
    }

    internal static unsafe boost.foreach_detail_.jq* pap(boost.foreach_detail_.jq* a, std.ji* t, boost.mpl.fj* __namedArg0)
    {
        *(int*)a = (int)t;
        return a;
    }

    /// <summary>
    /// Same end test as pam for another loop type.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool pas(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.jr* __namedArg0)
    {
        uint v3 = (uint)(*(int*)cur);

        int ReturnValue;
        if (v3 == 0)
        {
            ReturnValue = 0;
        }
        else
        {
            ReturnValue = 1;
        }

        if ((byte)ReturnValue == 0 || (byte)((int)v3 == *(int*)end ? 1 : 0) == 0)
        {
            _invalid_parameter_noinfo();
        }

        return (byte)(*(int*)((nint)cur + 4) == *(int*)((nint)end + 4) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Advances through nut.
    /// </summary>
    internal static unsafe void pat(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.jr* __namedArg0)
    {
        nut((std.iy*)cur);
    }

    /// <summary>
    /// Gets the current element through nuo.
    /// </summary>
    internal static unsafe I1034* pau(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.jr* __namedArg0)
    {
        return nuo((std.iy*)cur);
    }

    internal static unsafe boost.foreach_detail_.ri* pav(boost.foreach_detail_.ri* a, std.ji* t, boost.mpl.fj* __namedArg0)
    {
        *(int*)a = (int)t;
        return a;
    }

    /// <summary>
    /// Same end test as pam.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool pay(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.rj* __namedArg0)
    {
        uint v3 = (uint)(*(int*)cur);

        int ReturnValue;
        if (v3 == 0)
        {
            ReturnValue = 0;
        }
        else
        {
            ReturnValue = 1;
        }

        if ((byte)ReturnValue == 0 || (byte)((int)v3 == *(int*)end ? 1 : 0) == 0)
        {
            _invalid_parameter_noinfo();
        }

        return (byte)(*(int*)((nint)cur + 4) == *(int*)((nint)end + 4) ? 1 : 0) != 0;
    }

    internal static unsafe void paz(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.rj* __namedArg0)
    {
        nut((std.iy*)cur);
    }

    internal static unsafe I1034* pba(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.rj* __namedArg0)
    {
        return nuo((std.iy*)cur);
    }

    /// <summary>
    /// Same end test as pam for std.qh iterators, whose begin and end positions come from the
    /// std.qh overloads of oyy and oyz.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool pbj(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.rm* __namedArg0)
    {
        uint v3 = (uint)(*(int*)cur);

        int ReturnValue;
        if (v3 == 0)
        {
            ReturnValue = 0;
        }
        else
        {
            ReturnValue = 1;
        }

        if ((byte)ReturnValue == 0 || (byte)((int)v3 == *(int*)end ? 1 : 0) == 0)
        {
            _invalid_parameter_noinfo();
        }

        return (byte)(*(int*)((nint)cur + 4) == *(int*)((nint)end + 4) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Advances through pah; pbl gets the element through pac.
    /// </summary>
    internal static unsafe void pbk(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.rm* __namedArg0)
    {
        pah((std.qh*)cur);
    }

    internal static unsafe I1011* pbl(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.rm* __namedArg0)
    {
        return pac((std.qh*)cur);
    }

    /// <summary>
    /// Same end test as pam for a loop that reads elements through pci.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool pbp(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.fm* __namedarg0)
    {
        uint v3 = (uint)(*(int*)cur);

        int ReturnValue;
        if (v3 == 0)
        {
            ReturnValue = 0;
        }
        else
        {
            ReturnValue = 1;
        }

        if ((byte)ReturnValue == 0 || (byte)((int)v3 == *(int*)end ? 1 : 0) == 0)
        {
            _invalid_parameter_noinfo();
        }

        return (byte)(*(int*)((nint)cur + 4) == *(int*)((nint)end + 4) ? 1 : 0) != 0;
    }

    internal static unsafe I1112** pbr(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.fm* __namedarg0)
    {
        return pci((boost.rp*)cur);
    }

    /// <summary>
    /// Passes a default input_iterator_tag so that pcb runs the variant chosen for input iterators.
    /// </summary>
    internal static unsafe void pbs(std.iv* a, std.qh _Where, std.qh _First, std.qh _Last)
    {
        std.input_iterator_tag iterator = default(std.input_iterator_tag);

        pcb(a, _Where, _First, _Last, iterator);
    }

    /// <summary>
    /// Copies a range of 4-byte pointers to _Dest and returns the address just past the last copied
    /// element.
    /// </summary>
    internal static unsafe I1070*** pbt(I1070*** _First, I1070*** _Last, I1070*** _Dest, std.rh* _Al)
    {
        int number;
        // The byte distance shifted right by 2 gives the element count. Example: 12 bytes give 3
        // elements.
        uint v5 = (uint)(int)((nint)_Last - (nint)_First >> 2);
        number = (int)v5 * 4;

        nint _Ptr = number + (nint)_Dest;

        // An empty range skips memmove_s but still returns _Dest. Because memmove_s is used,
        // source and destination may overlap.
        if (v5 > 0)
        {
            memmove_s((void*)_Dest, (uint)number, (void*)_First, (uint)number);
        }

        return (I1070***)_Ptr;
    }

    /// <summary>
    /// Front removal like oze, except the wrap limit is the word at offset 20 itself rather than 4
    /// times it.
    /// </summary>
    internal static unsafe void pcf(std.iv* a)
    {
        uint v3;
        uint v1 = (uint)(*(int*)((nint)a + 28));
        if ((byte)(v1 == 0 ? 1 : 0) == 0)
        {
            *(int*)((nint)a + 24) = *(int*)((nint)a + 24) + 1;
            uint v2 = (uint)(*(int*)((nint)a + 24));
            if ((uint)(*(int*)((nint)a + 20)) <= v2)
            {
                *(int*)((nint)a + 24) = 0;
            }

            v3 = v1 - 1;
            *(int*)((nint)a + 28) = (int)v3;
            if (v3 == 0)
            {
                *(int*)((nint)a + 24) = 0;
            }
        }
    }

    /// <summary>
    /// Same copy as pbt for I1011 pointers; it returns _Dest plus 4 bytes per element.
    /// </summary>
    internal static unsafe I1011** pcu(I1011** _First, I1011** _Last, I1011** _Dest, std.rg* _Al)
    {
        int number;
        uint v5 = (uint)(int)((nint)_Last - (nint)_First >> 2);
        number = (int)v5 * 4;

        nint _Ptr = number + (nint)_Dest;

        if (v5 > 0)
        {
            memmove_s((void*)_Dest, (uint)number, (void*)_First, (uint)number);
        }

        return (I1011**)_Ptr;
    }

    /// <summary>
    /// Moves the point back by a size, in place.
    /// </summary>
    internal static unsafe I1031* pdl(I1031* a, I1035* size)
    {
        *(double*)a = *(double*)a - *(double*)size;
        *(double*)((nint)a + 8) = *(double*)((nint)a + 8) - *(double*)((nint)size + 8);
        return a;
    }

    /// <summary>
    /// Rounds each component half away from zero by adding or subtracting 0.5 before the int cast
    /// truncates. Example: 2.5 becomes 3, -2.5 becomes -3, -2.4 becomes -2.
    /// </summary>
    internal static unsafe I1035* pdm(I1035* a, I1035* b)
    {
        double number;

        if (*(double*)((nint)a + 8) >= 0.0)
        {
            number = *(double*)((nint)a + 8) + 0.5;
        }
        else
        {
            number = *(double*)((nint)a + 8) - 0.5;
        }

        double number2;

        if (*(double*)a >= 0.0)
        {
            number2 = *(double*)a + 0.5;
        }
        else
        {
            number2 = *(double*)a - 0.5;
        }

        *(double*)b = (int)number2;
        *(double*)((nint)b + 8) = (int)number;
        return b;
    }

    /// <summary>
    /// Applies the same half-away-from-zero rounding to all four fields of a rectangle and writes
    /// them into b.
    /// </summary>
    internal static unsafe I1033* pdn(I1033* a, I1033* b)
    {
        I1033* result;

        double number;

        if (*(double*)((nint)a + 24) >= 0.0)
        {
            number = *(double*)((nint)a + 24) + 0.5;
        }
        else
        {
            number = *(double*)((nint)a + 24) - 0.5;
        }

        double number2;

        if (*(double*)((nint)a + 16) >= 0.0)
        {
            number2 = *(double*)((nint)a + 16) + 0.5;
        }
        else
        {
            number2 = *(double*)((nint)a + 16) - 0.5;
        }

        double number3;

        if (*(double*)((nint)a + 8) >= 0.0)
        {
            number3 = *(double*)((nint)a + 8) + 0.5;
        }
        else
        {
            number3 = *(double*)((nint)a + 8) - 0.5;
        }

        double number4;

        if (*(double*)a >= 0.0)
        {
            number4 = *(double*)a + 0.5;
        }
        else
        {
            number4 = *(double*)a - 0.5;
        }

        *(double*)((nint)b + 24) = 0.0;
        *(double*)((nint)b + 16) = 0.0;
        *(double*)b = (int)number4;
        *(double*)((nint)b + 8) = (int)number3;
        *(double*)((nint)b + 16) = (int)number2;
        *(double*)((nint)b + 24) = (int)number;
        result = b;
        return result;
    }

    internal static unsafe I1035* pdo(I1035* a, I1035* sz)
    {
        *(double*)a = *(double*)sz + *(double*)a;
        *(double*)((nint)a + 8) = *(double*)((nint)sz + 8) + *(double*)((nint)a + 8);
        return a;
    }

    internal static unsafe I1031* pdp(I1031* a, I1035* size)
    {
        *(double*)a = *(double*)size + *(double*)a;
        *(double*)((nint)a + 8) = *(double*)((nint)size + 8) + *(double*)((nint)a + 8);
        return a;
    }

    /// <summary>
    /// Widens an integer tagPOINT into the double-based point.
    /// </summary>
    internal static unsafe I1031* nvs(I1031* a, tagPOINT* pt)
    {
        *(double*)a = *(int*)pt;
        *(double*)((nint)a + 8) = *(int*)((nint)pt + 4);
        return a;
    }

    /// <summary>
    /// Narrows a double point to tagPOINT, rounding each axis half away from zero. Example: (1.5,
    /// -0.5) becomes (2, -1).
    /// </summary>
    internal static unsafe tagPOINT* pdq(I1031* a, tagPOINT* b)
    {
        double number;

        if (*(double*)a >= 0.0)
        {
            number = *(double*)a + 0.5;
        }
        else
        {
            number = *(double*)a - 0.5;
        }

        *(int*)b = (int)number;

        double number2;

        if (*(double*)((nint)a + 8) >= 0.0)
        {
            number2 = *(double*)((nint)a + 8) + 0.5;
        }
        else
        {
            number2 = *(double*)((nint)a + 8) - 0.5;
        }

        *(int*)((nint)b + 4) = (int)number2;
        return b;
    }

    internal static unsafe I1031* nws(I1031* a, tagPOINT* pt)
    {
        *(double*)a = *(int*)pt;
        *(double*)((nint)a + 8) = *(int*)((nint)pt + 4);
        return a;
    }

    internal static unsafe I1031* pdl(I1031* a, I1031* pt)
    {
        *(double*)a = *(double*)a - *(double*)pt;
        *(double*)((nint)a + 8) = *(double*)((nint)a + 8) - *(double*)((nint)pt + 8);
        return a;
    }

    /// <summary>
    /// Turns a RECT given as left, top, right, bottom into x, y, width, height. Example: (10, 20,
    /// 110, 70) gives (10, 20, 100, 50).
    /// </summary>
    internal static unsafe I1033* nwr(I1033* a, tagRECT* rc)
    {
        *(double*)((nint)a + 8) = 0.0;
        *(double*)a = 0.0;
        *(double*)((nint)a + 16) = 0.0;
        *(double*)((nint)a + 24) = 0.0;
        *(double*)a = *(int*)rc;
        *(double*)((nint)a + 8) = *(int*)((nint)rc + 4);
        *(double*)((nint)a + 16) = *(int*)((nint)rc + 8) - *(int*)rc;
        *(double*)((nint)a + 24) = *(int*)((nint)rc + 12) - *(int*)((nint)rc + 4);
        return a;
    }

    /// <summary>
    /// Runs the one-argument pdu first and writes points afterwards, so whatever that call stores
    /// at offset 32, the given value is what remains.
    /// </summary>
    internal static unsafe void pdu(I1017* a, double points)
    {
        pdu(a);
        *(double*)((nint)a + 32) = points;
    }

    /// <summary>
    /// Hit test on a half-open rectangle: left and top edges count, right and bottom edges do not.
    /// Example: rect (0, 0, 10, 10) contains x 9.9 but not x 10. A zero width or height contains no
    /// point.
    /// </summary>
    internal static unsafe int pdv(I1033* rc, I1031* pt)
    {
        int number;

        double number2 = *(double*)pt;
        double number3 = *(double*)((nint)pt + 8);

        if (number2 >= *(double*)rc && number2 < *(double*)((nint)rc + 16) + *(double*)rc
          && number3 >= *(double*)((nint)rc + 8) && number3 < *(double*)((nint)rc + 24) + *(double*)((nint)rc + 8))
        {
            number = 1;
        }
        else
        {
            number = 0;
        }

        return number;
    }

    /// <summary>
    /// Shrinks the rectangle by dx on each side and dy on top and bottom; negative values grow it.
    /// Example: (0, 0, 100, 50) with dx 5 and dy 10 gives (5, 10, 90, 30). Width and height are not
    /// clamped, so a large inset makes them negative.
    /// </summary>
    internal static unsafe I1033* pdw(I1033* rc, I1033* a1, double dx, double dy)
    {
        I1033* result;

        double left = *(double*)rc + dx;
        double top = *(double*)((nint)rc + 8) + dy;

        double number = *(double*)((nint)rc + 16) - dx * 2.0;
        double number2 = *(double*)((nint)rc + 24) - dy * 2.0;

        *(double*)((nint)a1 + 24) = 0.0;
        *(double*)((nint)a1 + 16) = 0.0;
        *(double*)a1 = left;
        *(double*)((nint)a1 + 8) = top;
        *(double*)((nint)a1 + 16) = number;
        *(double*)((nint)a1 + 24) = number2;
        result = a1;
        return result;
    }

    /// <summary>
    /// Returns 1 only when all four fields are exactly 0.0.
    /// </summary>
    internal static unsafe int pdx(I1033* pInl7)
    {
        int number;

        if (*(double*)pInl7 == 0.0 && *(double*)((nint)pInl7 + 8) == 0.0
          && *(double*)((nint)pInl7 + 16) == 0.0 && *(double*)((nint)pInl7 + 24) == 0.0)
        {
            number = 1;
        }
        else
        {
            number = 0;
        }

        return number;
    }

    internal static unsafe I1031* pdp(I1031* a, I1031* pt)
    {
        *(double*)a = *(double*)pt + *(double*)a;
        *(double*)((nint)a + 8) = *(double*)((nint)pt + 8) + *(double*)((nint)a + 8);
        return a;
    }

    /// <summary>
    /// Converts millimetres to device pixels as value times dpi over 25.4 (millimetres per inch,
    /// written as a single-precision literal), then rounds half away from zero. Example: 10 mm at
    /// 96 dpi is 37.795, which becomes 38.
    /// </summary>
    internal static unsafe I1035* pdy(I1035* szmm, I1035* a1, double dpi)
    {
        double resultCy = *(double*)((nint)szmm + 8) * dpi / 25.399999618530273;
        double number;

        if (resultCy >= 0.0)
        {
            number = resultCy + 0.5;
        }
        else
        {
            number = resultCy - 0.5;
        }

        double resultCx = *(double*)szmm * dpi / 25.399999618530273;

        double number2;

        if (resultCx >= 0.0)
        {
            number2 = resultCx + 0.5;
        }
        else
        {
            number2 = resultCx - 0.5;
        }

        *(double*)a1 = (int)number2;
        *(double*)((nint)a1 + 8) = (int)number;
        return a1;
    }

    /// <summary>
    /// The same millimetre-to-pixel conversion and rounding for a point. Example: (25.4, 0) at 96
    /// dpi gives (96, 0).
    /// </summary>
    internal static unsafe I1031* pdz(I1031* ptmm, I1031* a1, double dpi)
    {
        double resultCy = *(double*)((nint)ptmm + 8) * dpi / 25.399999618530273;
        double number;

        if (resultCy >= 0.0)
        {
            number = resultCy + 0.5;
        }
        else
        {
            number = resultCy - 0.5;
        }

        double resultCx = *(double*)ptmm * dpi / 25.399999618530273;

        double number2;

        if (resultCx >= 0.0)
        {
            number2 = resultCx + 0.5;
        }
        else
        {
            number2 = resultCx - 0.5;
        }

        *(double*)a1 = (int)number2;
        *(double*)((nint)a1 + 8) = (int)number;
        return a1;
    }

    /// <summary>
    /// Scales both coordinates in place by mag, e.g. (10, -4) with mag 1.5 becomes (15, -6).
    /// </summary>
    internal static unsafe I1031* peb(I1031* pt, double mag)
    {
        *(double*)pt = *(double*)pt * mag;
        *(double*)((nint)pt + 8) = *(double*)((nint)pt + 8) * mag;
        return pt;
    }
}
