/*
 * Works on native objects through raw pointer offsets. Ring-buffer containers keep capacity at
 * +20, start offset at +24 and element count at +28; iterators are pairs of (container pointer,
 * unwrapped position). Range helpers copy 28-byte elements and 4-byte pointers. Small records of
 * doubles are copied, zeroed or rounded into integer rectangles. Window and command handlers pass
 * 0/1 state flags to qym for handle arrays, based on a source format value and on whether another
 * view reports more than one page. GCHandle holders give native structs access to managed float
 * and double arrays.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Reads the count word at +28; true means the container holds no elements.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool nur(std.ji* container)
    {
        return *(int*)((byte*)container + 28) == 0;
    }

    /// <summary>
    /// Drops the last element by lowering the count at +28 while leaving the start offset at +24
    /// alone; an empty container is left unchanged.
    /// </summary>
    internal static unsafe void nus(std.ji* container)
    {
        uint count = (uint)*(int*)((byte*)container + 28);
        if (count != 0u)
        {
            uint remaining = count - 1u;
            *(int*)((byte*)container + 28) = (int)remaining;
            // Once the container becomes empty, the start offset is reset to 0 so the next element
            // is placed at slot 0.
            if (remaining == 0u)
            {
                *(int*)((byte*)container + 24) = 0;
            }
        }
    }

    /// <summary>
    /// Forwards the range [_First, _Last) and the insert position _Where to nuy, passing a default
    /// input_iterator_tag to pick that overload.
    /// </summary>
    internal static unsafe void nuv(std.ji* list, std.iy _Where, std.iy _First, std.iy _Last)
    {
        nuy(list, _Where, _First, _Last, default(std.input_iterator_tag));
    }

    /// <summary>
    /// Copies 28-byte elements from back to front so the block ends at _Dest, and returns the new
    /// start; the order keeps overlapping moves correct when the destination lies after the source.
    /// An empty range returns _Dest.
    /// </summary>
    internal static unsafe std.ef* nux(std.ef* _First, std.ef* _Last, std.ef* _Dest)
    {
        // Start of the destination block, found by subtracting the whole-element byte span. Three
        // elements span 84 bytes, so _Dest at 1000 gives 916.
        std.ef* result = (std.ef*)((byte*)_Dest - ((byte*)_Last - (byte*)_First) / 28 * 28);
        std.ef* source = _Last;
        if (_First != _Last)
        {
            // The gap between matching source and destination elements is the same for every
            // element, so each source address plus this gap gives its target.
            long offset = (byte*)_Dest - (byte*)_Last;
            do
            {
                source = (std.ef*)((byte*)source - 28);
                // Each destination/source pair goes to tyh, last element first.
                tyh((std.ef*)((byte*)source + offset), source);
            } while (source != _First);
        }
        return result;
    }

    /// <summary>
    /// Removes the front element of the ring. The start offset moves forward one slot and wraps to
    /// 0 at the capacity stored at +20, and the count drops by one; an empty container is not
    /// touched.
    /// </summary>
    internal static unsafe void nvb(std.ji* container)
    {
        uint count = (uint)*(int*)((byte*)container + 28);
        if (count != 0u)
        {
            *(int*)((byte*)container + 24) = *(int*)((byte*)container + 24) + 1;
            uint offset = (uint)*(int*)((byte*)container + 24);
            // Wrap check: with capacity 8, start 7 becomes 8, and since 8 <= 8 it is set back to
            // 0.
            if ((uint)*(int*)((byte*)container + 20) <= offset)
            {
                *(int*)((byte*)container + 24) = 0;
            }
            // After the count is lowered, an emptied container gets start offset 0, the same as in
            // nus.
            uint remaining = count - 1u;
            *(int*)((byte*)container + 28) = (int)remaining;
            if (remaining == 0u)
            {
                *(int*)((byte*)container + 24) = 0;
            }
        }
    }

    /// <summary>
    /// Moves a block of 4-byte pointers to _Dest with memmove_s, which allows overlapping ranges,
    /// and returns the address just past the copied block.
    /// </summary>
    internal static unsafe I1034** nvj(I1034** _First, I1034** _Last, I1034** _Dest, std.ni* _Al)
    {
        // The byte distance shifted right by 2 gives the element count; a 12-byte span gives 3
        // pointers and 12 bytes copied.
        uint count = (uint)(int)(((byte*)_Last - (byte*)_First) >> 2);
        int bytes = (int)count * 4;
        byte* end = (byte*)_Dest + bytes;
        // An empty range skips the memmove_s call and returns _Dest.
        if (count > 0u)
        {
            memmove_s(_Dest, (uint)bytes, _First, (uint)bytes);
        }
        return (I1034**)end;
    }

    /// <summary>
    /// Copies 28-byte elements front to back through txr and returns the end of the destination.
    /// This order suits moves where the destination lies before the source.
    /// </summary>
    internal static unsafe std.ef* nvm(std.ef* _First, std.ef* _Last, std.ef* _Dest)
    {
        // End of the destination: two elements (56 bytes) copied to 2000 return 2056.
        std.ef* result = (std.ef*)(((byte*)_Last - (byte*)_First) / 28 * 28 + (byte*)_Dest);
        std.ef* source = _First;
        if (_First != _Last)
        {
            long offset = (byte*)_Dest - (byte*)_First;
            do
            {
                txr((std.ef*)((byte*)source + offset), source);
                source = (std.ef*)((byte*)source + 28);
            } while (source != _Last);
        }
        return result;
    }

    /// <summary>
    /// Builds an iterator from the position word at +16, after checking that it is not below the
    /// word at +12. The result is zeroed first, so it holds no owner if _invalid_parameter_noinfo
    /// returns.
    /// </summary>
    internal static unsafe std.ld* njt(std.kf* range, std.ld* result)
    {
        std.ef* position = (std.ef*)(*(int*)((byte*)range + 16));
        *(int*)result = 0;
        if (!((uint)*(int*)((byte*)range + 12) <= (uint)position))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)result = *(int*)range;
        *(int*)((byte*)result + 4) = (int)position;
        return result;
    }

    /// <summary>
    /// Same as njt but uses the position word at +12, checked to be no greater than the word at
    /// +16.
    /// </summary>
    internal static unsafe std.ld* njs(std.kf* range, std.ld* result)
    {
        std.ef* position = (std.ef*)(*(int*)((byte*)range + 12));
        *(int*)result = 0;
        if (!((uint)position <= (uint)*(int*)((byte*)range + 16)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)result = *(int*)range;
        *(int*)((byte*)result + 4) = (int)position;
        return result;
    }

    /// <summary>
    /// Copies four doubles, laid out as x, y, width, height as nwp reads them, and returns target
    /// so calls can be chained.
    /// </summary>
    internal static unsafe I1033* nvq(I1033* target, I1033* rc)
    {
        double* destination = (double*)target;
        double* source = (double*)rc;
        destination[0] = source[0];
        destination[1] = source[1];
        destination[2] = source[2];
        destination[3] = source[3];
        return target;
    }

    /// <summary>
    /// Copies a two-double record and returns target.
    /// </summary>
    internal static unsafe I1035* nvr(I1035* target, I1035* sz)
    {
        double* destination = (double*)target;
        double* source = (double*)sz;
        destination[0] = source[0];
        destination[1] = source[1];
        return target;
    }

    /// <summary>
    /// Copies a two-double point and returns target.
    /// </summary>
    internal static unsafe I1031* nvs(I1031* target, I1031* pt)
    {
        double* destination = (double*)target;
        double* source = (double*)pt;
        destination[0] = source[0];
        destination[1] = source[1];
        return target;
    }

    /// <summary>
    /// Returns 1 for every input.
    /// </summary>
    internal static unsafe int nvt(I1131* list, uint width, uint height, uint flags)
    {
        return 1;
    }

    internal static unsafe void nvu(I1131* list, tagMINMAXINFO* lpMMI)
    {
    }

    /// <summary>
    /// Reads the int at +12 as an I3374 value.
    /// </summary>
    internal static unsafe I3374 nvv(I1131* list)
    {
        return (I3374)(*(int*)((byte*)list + 12));
    }

    /// <summary>
    /// Returns the address of the embedded member at +28 instead of a copy, so writes through it
    /// change the item.
    /// </summary>
    internal static unsafe std.ef* nvx(I1103* item)
    {
        return (std.ef*)((byte*)item + 28);
    }

    /// <summary>
    /// Counts 4-byte entries in the embedded vector at +184 from its begin (+12) and end (+16)
    /// words; a 16-byte gap gives 4.
    /// </summary>
    internal static unsafe uint nvy(I1102* key)
    {
        return (uint)(*(int*)((byte*)key + 184 + 16) - *(int*)((byte*)key + 184 + 12) >> 2);
    }

    internal static unsafe void nwd(I1046* list)
    {
        pfl((I1082*)list);
    }

    /// <summary>
    /// Sets three state flags. The one at +272 always gets 1. The one at +276 gets 1 only when ptq
    /// on the handle at +184 returns non-null. The one at +280 also follows that result when okr on
    /// +284 returns 1, and gets 0 otherwise.
    /// </summary>
    internal static unsafe void nwj(I1046* list)
    {
        int queued;
        if ((IntPtr)ptq(*(int*)((byte*)list + 184)) == IntPtr.Zero)
        {
            queued = 0;
        }
        else
        {
            queued = 1;
        }
        if (okr(*(int*)((byte*)list + 284)) == 1u)
        {
            qym(*(int*)((byte*)list + 272), 1);
            qym(*(int*)((byte*)list + 276), queued);
            qym(*(int*)((byte*)list + 280), queued);
        }
        else
        {
            qym(*(int*)((byte*)list + 272), 1);
            qym(*(int*)((byte*)list + 276), queued);
            qym(*(int*)((byte*)list + 280), 0);
        }
    }

    /// <summary>
    /// Converts a double rectangle (x, y, width, height) into an integer tagRECT (left, top, right,
    /// bottom), rounding each value to the nearest whole number.
    /// </summary>
    internal static unsafe tagRECT* nwp(I1033* source, tagRECT* result)
    {
        double* rect = (double*)source;
        int* target = (int*)result;
        double x;
        // The int cast truncates toward zero, so adding or subtracting 0.5 by sign rounds halves
        // away from zero: -2.5 becomes -3.0 and then -3.
        if (rect[0] >= 0d)
        {
            x = rect[0] + 0.5;
        }
        else
        {
            x = rect[0] - 0.5;
        }
        int left = (int)x;
        target[0] = left;
        double y;
        if (rect[1] >= 0d)
        {
            y = rect[1] + 0.5;
        }
        else
        {
            y = rect[1] - 0.5;
        }
        int top = (int)y;
        target[1] = top;
        // Width and height always get +0.5 before truncation, with no sign check. With x=-2.5,
        // y=1.4, width=10.5, height=3.2 the result is left -3, top 1, right 8, bottom 4.
        target[2] = (int)(rect[2] + 0.5) + left;
        target[3] = (int)(rect[3] + 0.5) + top;
        return result;
    }

    /// <summary>
    /// Sets both doubles of the size to 0.
    /// </summary>
    internal static unsafe I1035* nwq(I1035* size)
    {
        ((double*)size)[1] = 0d;
        ((double*)size)[0] = 0d;
        return size;
    }

    /// <summary>
    /// The stored values are dx, dy, dw and dh in that order; the earlier zero writes are
    /// overwritten.
    /// </summary>
    internal static unsafe I1033* nwr(I1033* target, double dx, double dy, double dw, double dh)
    {
        double* rect = (double*)target;
        rect[3] = 0d;
        rect[2] = 0d;
        rect[0] = dx;
        rect[1] = dy;
        rect[2] = dw;
        rect[3] = dh;
        return target;
    }

    /// <summary>
    /// Sets both coordinates of the point to 0.
    /// </summary>
    internal static unsafe I1031* nws(I1031* point)
    {
        ((double*)point)[1] = 0d;
        ((double*)point)[0] = 0d;
        return point;
    }

    /// <summary>
    /// Reads the int at +208.
    /// </summary>
    internal static unsafe int nwt(I1113* canvas)
    {
        return *(int*)((byte*)canvas + 208);
    }

    /// <summary>
    /// Returns the address of the embedded ring container at +212, which the iterator helpers nxl
    /// and odp work on.
    /// </summary>
    internal static unsafe std.em* nwu(I1113* canvas)
    {
        return (std.em*)((byte*)canvas + 212);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool nwv(I1072* manager)
    {
        return true;
    }

    /// <summary>
    /// Returns 1 only for one category value combined with either of two format values, and 0 for
    /// everything else.
    /// </summary>
    internal static unsafe int nww(I1047* list, I3360 category, I3359 format)
    {
        if (category == (I3360)860113261)
        {
            if (format == (I3359)1128885607 || format == (I3359)1128483181)
            {
                return 1;
            }
        }
        return 0;
    }

    /// <summary>
    /// Returns the count at +292 only when the word at +184 is non-zero; otherwise 0. nxh and nyv
    /// read the same two fields of another view.
    /// </summary>
    internal static unsafe uint nwz(I1077* list)
    {
        int count;
        if (*(int*)((byte*)list + 184) != 0)
        {
            count = *(int*)((byte*)list + 292);
        }
        else
        {
            count = 0;
        }
        return (uint)count;
    }

    internal static unsafe void nxd(I1047* list)
    {
        omd((I1072*)list);
    }

    /// <summary>
    /// Refreshes state flags after omm. The source's format at +12 decides a common flag, which is
    /// 1 only for one format value. That flag goes to the handles at +248, +256, +252 and the six
    /// handles from +260.
    /// </summary>
    internal static unsafe void nxh(I1047* list)
    {
        omm((I1072*)list);
        I1051* source = nwx(list);
        // Without a source from nwx, only omm runs and no flags change.
        if (source != null)
        {
            I3359 format = (I3359)(*(int*)((byte*)source + 12));
            int enable = 1;
            if (format != (I3359)1128885607)
            {
                enable = 0;
            }
            qym(*(int*)((byte*)list + 248), enable);
            qym(*(int*)((byte*)list + 256), enable);
            qym(*(int*)((byte*)list + 252), enable);
            int* control = (int*)((byte*)list + 260);
            uint remaining = 6u;
            do
            {
                qym(*control, enable);
                control++;
                remaining--;
            } while (remaining > 0u);
            // Multi-page mode applies when the view from I1892 has a list at +188 whose +184 word
            // is non-zero and whose +292 count is above 1, the same test nwz makes.
            int multiPage = 0;
            I1106* view = I1892();
            if (view != null)
            {
                I1077* viewList = (I1077*)(*(int*)((byte*)view + 188));
                if (viewList != null && *(int*)((byte*)viewList + 184) != 0 && (uint)*(int*)((byte*)viewList + 292) > 1u)
                {
                    multiPage = 1;
                }
            }
            int index = 0;
            int* button = (int*)((byte*)list + 296);
            // Six handles from +296. In multi-page mode the pattern is 1,0,1,0,0,0. Otherwise the
            // matching format gives all 1, and any other format gives 0,0,1,1,1,1.
            do
            {
                int state;
                if (multiPage != 0)
                {
                    state = (index == 0 || index == 2) ? 1 : 0;
                }
                else if (format == (I3359)1128885607)
                {
                    state = 1;
                }
                else
                {
                    state = index >= 2 ? 1 : 0;
                }
                qym(*button, state);
                index++;
                button++;
            } while (index < 6);
        }
    }

    /// <summary>
    /// Returns the element count stored at +28.
    /// </summary>
    internal static unsafe uint nxk(std.ji* container)
    {
        return (uint)*(int*)((byte*)container + 28);
    }

    /// <summary>
    /// Begin iterator: the owner word plus the start offset. Positions are logical and not wrapped,
    /// so with start 5 and count 3 begin is 5 and end is 8.
    /// </summary>
    internal static unsafe std.np* nxl(std.em* container, std.np* result)
    {
        uint offset = (uint)*(int*)((byte*)container + 24);
        uint position = offset;
        *(int*)result = 0;
        if (position > (uint)(*(int*)((byte*)container + 28) + (int)offset))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)result = *(int*)container;
        *(int*)((byte*)result + 4) = (int)position;
        return result;
    }

    /// <summary>
    /// np and cg iterators share the same two-word layout, so the pointer is handed to nxm
    /// unchanged.
    /// </summary>
    internal static unsafe I1112** nxn(std.np* iterator)
    {
        return nxm((std.cg*)iterator);
    }

    /// <summary>
    /// Overload that stores dx and dy as the point's two coordinates.
    /// </summary>
    internal static unsafe I1031* nws(I1031* point, double dx, double dy)
    {
        ((double*)point)[0] = dx;
        ((double*)point)[1] = dy;
        return point;
    }

    /// <summary>
    /// Hands the window to pfv with all three flags set to 1.
    /// </summary>
    internal static unsafe int nxv(I1053* list, HWND__* window)
    {
        return pfv((I1082*)list, window, 1, 1, 1);
    }

    internal static unsafe int nxx(I1131* list, int index, HWND__* window)
    {
        return 0;
    }

    internal static unsafe void nxy(I1131* list, System.Drawing.Graphics g)
    {
    }

    internal static unsafe void nxz(I1073* manager)
    {
    }

    /// <summary>
    /// Only message 32973 is handled here; every other message goes to CallDefaultWindowProc. For
    /// 32973, wParam 1204 runs nyk, and the return is 0 for any wParam.
    /// </summary>
    internal static unsafe int nyd(I1054* list, uint message, uint wParam, int lParam)
    {
        if (message != 32973u)
        {
            return CallDefaultWindowProc((I1131*)list, message, wParam, lParam);
        }
        if (wParam == 1204u)
        {
            nyk(list, 0);
        }
        return 0;
    }

    /// <summary>
    /// Control IDs 1200 and 1202 with notify code 768 run nyk and report handled with 1. Any other
    /// combination, including those IDs with other codes, goes to omx.
    /// </summary>
    internal static unsafe int nye(I1054* list, int wmId, int notifyCode, int lParam)
    {
        if (wmId == 1200)
        {
            if (notifyCode == 768)
            {
                nyk(list, 0);
                return 1;
            }
        }
        else if (wmId == 1202 && notifyCode == 768)
        {
            nyk(list, 0);
            return 1;
        }
        return omx((I1073*)list, wmId, notifyCode, lParam);
    }

    /// <summary>
    /// For command 1220 the word at +252 is 0 while nyj runs and 1 before nyk runs; other commands
    /// return 0 without side effects.
    /// </summary>
    internal static unsafe int nyi(I1054* list, int commandId)
    {
        if (commandId == 1220)
        {
            *(int*)((byte*)list + 252) = 0;
            nyj(list);
            *(int*)((byte*)list + 252) = 1;
            nyk(list, 0);
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Returns 1 for the same category as nww with any of seven format values.
    /// </summary>
    internal static unsafe int nym(I1055* manager, I3360 category, I3359 format)
    {
        if (category == (I3360)860113261)
        {
            switch (format)
            {
                case (I3359)1684434036:
                case (I3359)1229548903:
                case (I3359)1112108391:
                case (I3359)1433629257:
                case (I3359)1128876397:
                case (I3359)1128417645:
                case (I3359)1129673545:
                    return 1;
            }
        }
        return 0;
    }

    internal static unsafe void nyr(I1055* manager)
    {
        omd((I1072*)manager);
    }

    /// <summary>
    /// Like nxh, except that three format values set the common flag to 0 and only three flags from
    /// +296 are set.
    /// </summary>
    internal static unsafe void nyv(I1055* manager)
    {
        omm((I1072*)manager);
        I1051* source = nyn(manager);
        if (source != null)
        {
            I3359 format = (I3359)(*(int*)((byte*)source + 12));
            int enable = 1;
            switch (format)
            {
                case (I3359)1128417645:
                case (I3359)1128876397:
                case (I3359)1129673545:
                    enable = 0;
                    break;
            }
            qym(*(int*)((byte*)manager + 248), enable);
            qym(*(int*)((byte*)manager + 256), enable);
            qym(*(int*)((byte*)manager + 252), enable);
            int* control = (int*)((byte*)manager + 260);
            uint remaining = 6u;
            do
            {
                qym(*control, enable);
                control++;
                remaining--;
            } while (remaining > 0u);
            int multiPage = 0;
            I1106* view = I1892();
            if (view != null)
            {
                I1077* viewList = (I1077*)(*(int*)((byte*)view + 188));
                if (viewList != null && *(int*)((byte*)viewList + 184) != 0 && (uint)*(int*)((byte*)viewList + 292) > 1u)
                {
                    multiPage = 1;
                }
            }
            // Multi-page gives 1,0,0. Without it, the three listed formats give 0,0,1 and all
            // other formats give 1,1,1.
            int index = 0;
            do
            {
                if (multiPage != 0)
                {
                    int state = index == 0 ? 1 : 0;
                    qym(*(int*)((byte*)manager + 296 + index * 4), state);
                }
                else
                {
                    int state;
                    switch (format)
                    {
                        case (I3359)1128417645:
                        case (I3359)1128876397:
                        case (I3359)1129673545:
                            state = index >= 2 ? 1 : 0;
                            break;
                        default:
                            state = 1;
                            break;
                    }
                    qym(*(int*)((byte*)manager + 296 + index * 4), state);
                }
                index++;
            } while (index < 3);
        }
    }

    /// <summary>
    /// Each record holds two GCHandle words, one for a float[,] and one for a float[]. Array Equals
    /// compares references, so the result is false only when both handles of both records point to
    /// the same two arrays.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool nza(I1056.I1264* left, I1056.I1264* value)
    {
        GCHandle leftFirst = (GCHandle)new IntPtr(*(int*)left);
        float[,] first = (float[,])leftFirst.Target;
        GCHandle rightFirst = (GCHandle)new IntPtr(*(int*)value);
        if (rightFirst.Target.Equals((object)first))
        {
            GCHandle leftSecond = (GCHandle)new IntPtr(*(int*)((byte*)left + 4));
            float[] second = (float[])leftSecond.Target;
            GCHandle rightSecond = (GCHandle)new IntPtr(*(int*)((byte*)value + 4));
            if (rightSecond.Target.Equals((object)second))
            {
                return false;
            }
        }
        return true;
    }

    internal static unsafe void nzg(I1056* manager)
    {
        qwt((I1131*)manager);
    }

    internal static unsafe void nzh(I1056* manager)
    {
        OnDestroy((I1131*)manager);
    }

    internal static unsafe int nzp(I1056* manager, int commandId)
    {
        return commandId == 1036 ? 1 : 0;
    }

    /// <summary>
    /// Assigns by retargeting target's existing handles to source's arrays, so both records then
    /// share the same two arrays while keeping their own handles.
    /// </summary>
    internal static unsafe I1056.I1264* nzs(I1056.I1264* target, I1056.I1264* source)
    {
        GCHandle sourceFirst = (GCHandle)new IntPtr(*(int*)source);
        float[,] first = (float[,])sourceFirst.Target;
        GCHandle targetFirst = (GCHandle)new IntPtr(*(int*)target);
        targetFirst.Target = (object)first;
        GCHandle sourceSecond = (GCHandle)new IntPtr(*(int*)((byte*)source + 4));
        float[] second = (float[])sourceSecond.Target;
        GCHandle targetSecond = (GCHandle)new IntPtr(*(int*)((byte*)target + 4));
        targetSecond.Target = (object)second;
        return target;
    }

    /// <summary>
    /// Frees the handle and zeroes the word, so the holder no longer records a handle.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void nzx(nn* holder)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)holder);
        handle.Free();
        *(int*)holder = 0;
    }

    /// <summary>
    /// Points the holder's existing handle at t and returns the holder.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe nn* nzy(nn* holder, float[,] t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)holder);
        handle.Target = (object)t;
        return holder;
    }

    /// <summary>
    /// Reads the float[,] that the holder's handle currently targets.
    /// </summary>
    internal static unsafe float[,] nzz(nn* holder)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)holder);
        return (float[,])handle.Target;
    }

    /// <summary>
    /// Frees the float[] handle and clears the holder word.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void oaa(no* holder)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)holder);
        handle.Free();
        *(int*)holder = 0;
    }

    /// <summary>
    /// Retargets the holder's handle to t.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe no* oab(no* holder, float[] t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)holder);
        handle.Target = (object)t;
        return holder;
    }

    /// <summary>
    /// Frees the double[,] handle and clears the holder word.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void oac(oa* holder)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)holder);
        handle.Free();
        *(int*)holder = 0;
    }

    /// <summary>
    /// Retargets the holder's handle to t.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe oa* oad(oa* holder, double[,] t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)holder);
        handle.Target = (object)t;
        return holder;
    }

    /// <summary>
    /// Reads the double[,] that the holder's handle currently targets.
    /// </summary>
    internal static unsafe double[,] oae(oa* holder)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)holder);
        return (double[,])handle.Target;
    }

    internal static unsafe void oaj(I1057* manager)
    {
        qwt((I1131*)manager);
    }

    internal static unsafe void oak(I1057* manager)
    {
        OnDestroy((I1131*)manager);
    }

    /// <summary>
    /// Acts only when the flag at +260 and the mask at +264 are both non-zero. ptp turns the mask
    /// into an index, and uint.MaxValue means none, which returns 0. The index then selects a
    /// 28-byte element in the vector at +320, which goes to oav.
    /// </summary>
    internal static unsafe int oaw(I1057* list)
    {
        if (*(int*)((byte*)list + 260) != 0)
        {
            uint mask = (uint)*(int*)((byte*)list + 264);
            if (mask != 0u)
            {
                uint index = ptp(mask);
                if (index == uint.MaxValue)
                {
                    return 0;
                }
                // Element count is (end - begin) / 28 from the words at +336 and +332. An 84-byte
                // span holds 3 elements, so index 3 or above reaches _invalid_parameter_noinfo.
                if (index >= (uint)((*(int*)((byte*)list + 320 + 16) - *(int*)((byte*)list + 320 + 12)) / 28))
                {
                    _invalid_parameter_noinfo();
                }
                // Index 2 with begin 0x1000 gives 0x1000 + 56 = 0x1038.
                std.ef* key = (std.ef*)((int)(index * 28u) + *(int*)((byte*)list + 320 + 12));
                return oav(list, key);
            }
        }
        return 0;
    }

    internal static unsafe void obh(I1058* manager)
    {
        qwt((I1131*)manager);
    }

    /// <summary>
    /// Returns 1 only for one category and format pair.
    /// </summary>
    internal static unsafe int obn(I1060* manager, I3360 category, I3359 format)
    {
        if (category == (I3360)860113261 && format == (I3359)1430875495)
        {
            return 1;
        }
        return 0;
    }

    internal static unsafe void obs(I1060* manager)
    {
        omd((I1072*)manager);
    }

    /// <summary>
    /// With a source from obo, every managed handle gets 1 regardless of format: +248, +256, +252,
    /// six from +260, and two from +296.
    /// </summary>
    internal static unsafe void obw(I1060* manager)
    {
        omm((I1072*)manager);
        if (obo(manager) != null)
        {
            qym(*(int*)((byte*)manager + 248), 1);
            qym(*(int*)((byte*)manager + 256), 1);
            qym(*(int*)((byte*)manager + 252), 1);
            int* control = (int*)((byte*)manager + 260);
            uint remaining = 6u;
            do
            {
                qym(*control, 1);
                control++;
                remaining--;
            } while (remaining > 0u);
            int* button = (int*)((byte*)manager + 296);
            uint buttonsLeft = 2u;
            do
            {
                qym(*button, 1);
                button++;
                buttonsLeft--;
            } while (buttonsLeft > 0u);
        }
    }

    internal static unsafe int ocf(I4368* manager, int wmId, int notifyCode, int lParam)
    {
        return omx((I1073*)manager, wmId, notifyCode, lParam);
    }

    internal static unsafe int ocg(I4368* manager, int commandId)
    {
        return 1;
    }

    /// <summary>
    /// Calls pfv with flags 1, 0, 0 and reduces any non-zero result to 1.
    /// </summary>
    internal static unsafe int ocm(I1063* view, HWND__* window)
    {
        int result;
        if (pfv((I1082*)view, window, 1, 0, 0) != 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// Reduces the static ibc to 0 or 1.
    /// </summary>
    internal static int oco()
    {
        int result;
        if (ibc == 0)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ocp(I1064* dialog)
    {
        return false;
    }

    /// <summary>
    /// The result depends only on the category; format is ignored.
    /// </summary>
    internal static unsafe int ocq(I1064* dialog, I3360 category, I3359 format)
    {
        return category == (I3360)1114402399 ? 1 : 0;
    }

    internal static unsafe void ocw(I1064* dialog)
    {
        qpq((I1128*)dialog);
    }

    /// <summary>
    /// Returns null when ocr yields no parameter; otherwise returns what sjt gives for it.
    /// </summary>
    internal static unsafe I1127* odf(I1064* dialog)
    {
        I1061* param = ocr(dialog);
        if (param == null)
        {
            return null;
        }
        return sjt(param);
    }

    /// <summary>
    /// Handles only the control with ID 301. It sets the DC background mode to 1 (TRANSPARENT in
    /// Win32) and returns the brush handle stored at +348. Other controls return false and leave
    /// hBrush untouched.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool odg(I1064* dialog, HDC__* hDC, HWND__* hCtrl, HBRUSH__** hBrush)
    {
        if (301 != GetDlgCtrlID(hCtrl))
        {
            return false;
        }
        SetBkMode(hDC, 1);
        *(int*)hBrush = *(int*)((byte*)dialog + 348);
        return true;
    }

    /// <summary>
    /// Stores the container pointer itself as the foreach range holder.
    /// </summary>
    internal static unsafe boost.foreach_detail_.og* odh(boost.foreach_detail_.og* result, std.em* t, boost.mpl.fj* tag)
    {
        *(int*)result = (int)t;
        return result;
    }

    /// <summary>
    /// Loop-end test: both iterators must share a non-null owner, otherwise
    /// _invalid_parameter_noinfo is called. They are then equal when their positions match.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool odk(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.oh* tag)
    {
        uint container = (uint)*(int*)cur;
        if (container == 0u || (int)container != *(int*)end)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((byte*)cur + 4) == *(int*)((byte*)end + 4);
    }

    /// <summary>
    /// Advances the loop iterator through odn.
    /// </summary>
    internal static unsafe void odl(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.oh* tag)
    {
        odn((std.cg*)cur);
    }

    /// <summary>
    /// Gets the current element through nxm.
    /// </summary>
    internal static unsafe I1112** odm(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.oh* tag)
    {
        return nxm((std.cg*)cur);
    }

    /// <summary>
    /// Iterator equality with the same owner check as odk.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool odo(std.cg* left, std.cg* _Right)
    {
        uint container = (uint)*(int*)left;
        if (container == 0u || (int)container != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((byte*)left + 4) == *(int*)((byte*)_Right + 4);
    }

    /// <summary>
    /// End iterator: position is the start offset plus the count, unwrapped. The check fails only
    /// if that sum overflows past the start offset.
    /// </summary>
    internal static unsafe std.np* odp(std.em* container, std.np* result)
    {
        uint offset = (uint)*(int*)((byte*)container + 24);
        uint position = (uint)*(int*)((byte*)container + 28) + offset;
        *(int*)result = 0;
        if (offset > position)
        {
            _invalid_parameter_noinfo();
        }
        *(int*)result = *(int*)container;
        *(int*)((byte*)result + 4) = (int)position;
        return result;
    }

    /// <summary>
    /// Control IDs 1058 and 1060 with notify code 1 first run oeb. The notification still goes to
    /// omx afterwards.
    /// </summary>
    internal static unsafe int odw(I1065* dialog, int wmId, int notifyCode, int lParam)
    {
        if (wmId == 1058 || wmId == 1060)
        {
            if (notifyCode == 1)
            {
                oeb(dialog);
            }
        }
        return omx((I1073*)dialog, wmId, notifyCode, lParam);
    }

    /// <summary>
    /// Handles only command 1220, by running oea.
    /// </summary>
    internal static unsafe int odx(I1065* dialog, int commandId)
    {
        if (commandId != 1220)
        {
            return 0;
        }
        oea(dialog);
        return 1;
    }

    /// <summary>
    /// Overload of the begin iterator that writes a cg iterator.
    /// </summary>
    internal static unsafe std.cg* nxl(std.em* container, std.cg* result)
    {
        uint offset = (uint)*(int*)((byte*)container + 24);
        uint position = offset;
        *(int*)result = 0;
        if (position > (uint)(*(int*)((byte*)container + 28) + (int)offset))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)result = *(int*)container;
        *(int*)((byte*)result + 4) = (int)position;
        return result;
    }

    /// <summary>
    /// Overload of the end iterator that writes a cg iterator.
    /// </summary>
    internal static unsafe std.cg* odp(std.em* container, std.cg* result)
    {
        uint offset = (uint)*(int*)((byte*)container + 24);
        uint position = (uint)*(int*)((byte*)container + 28) + offset;
        *(int*)result = 0;
        if (offset > position)
        {
            _invalid_parameter_noinfo();
        }
        *(int*)result = *(int*)container;
        *(int*)((byte*)result + 4) = (int)position;
        return result;
    }

    internal static unsafe void oeh(std.em* container)
    {
        oei(container);
    }

    /// <summary>
    /// Pops the front like nvb, but the wrap limit is the word at +20 shifted left by 2. A value of
    /// 2 there makes offset 8 wrap to 0.
    /// </summary>
    internal static unsafe void oek(std.em* container)
    {
        uint count = (uint)*(int*)((byte*)container + 28);
        if (count != 0u)
        {
            *(int*)((byte*)container + 24) = *(int*)((byte*)container + 24) + 1;
            uint offset = (uint)*(int*)((byte*)container + 24);
            if ((uint)(*(int*)((byte*)container + 20) << 2) <= offset)
            {
                *(int*)((byte*)container + 24) = 0;
            }
            uint remaining = count - 1u;
            *(int*)((byte*)container + 28) = (int)remaining;
            if (remaining == 0u)
            {
                *(int*)((byte*)container + 24) = 0;
            }
        }
    }

    /// <summary>
    /// Drops the last element; an emptied container gets start offset 0.
    /// </summary>
    internal static unsafe void oel(std.em* container)
    {
        uint count = (uint)*(int*)((byte*)container + 28);
        if (count != 0u)
        {
            uint remaining = count - 1u;
            *(int*)((byte*)container + 28) = (int)remaining;
            if (remaining == 0u)
            {
                *(int*)((byte*)container + 24) = 0;
            }
        }
    }

    /// <summary>
    /// Distance left minus right, in elements. The subtraction is unsigned and then cast back, so
    /// left 3 and right 5 return -2.
    /// </summary>
    internal static unsafe int oeq(std.cg* left, std.cg* _Right)
    {
        uint container = (uint)*(int*)left;
        if (container == 0u || (int)container != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        uint rightOffset = (uint)*(int*)((byte*)_Right + 4);
        uint leftOffset = (uint)*(int*)((byte*)left + 4);
        uint distance = leftOffset - rightOffset;
        return (int)distance;
    }

    /// <summary>
    /// Forwards to oew with a default input_iterator_tag for range insertion at _Where.
    /// </summary>
    internal static unsafe void oes(std.em* container, std.cg _Where, std.cg _First, std.cg _Last)
    {
        oew(container, _Where, _First, _Last, default(std.input_iterator_tag));
    }

    /// <summary>
    /// Inequality of two iterators with the same owner check as odo.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ofc(std.cg* left, std.cg* _Right)
    {
        uint container = (uint)*(int*)left;
        if (container == 0u || (int)container != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((byte*)left + 4) != *(int*)((byte*)_Right + 4);
    }

    /// <summary>
    /// Same block move as nvj, applied to an array of I1112** entries.
    /// </summary>
    internal static unsafe I1112*** ofk(I1112*** _First, I1112*** _Last, I1112*** _Dest, boost.nr* _Al)
    {
        uint count = (uint)(int)(((byte*)_Last - (byte*)_First) >> 2);
        int bytes = (int)count * 4;
        byte* end = (byte*)_Dest + bytes;
        if (count > 0u)
        {
            memmove_s(_Dest, (uint)bytes, _First, (uint)bytes);
        }
        return (I1112***)end;
    }

    internal static unsafe void ofn(I1066* dialog)
    {
    }

    /// <summary>
    /// Zeroes all seven int fields (28 bytes) and returns the record.
    /// </summary>
    internal static unsafe I3840* ofs(I3840* param)
    {
        int* fields = (int*)param;
        fields[0] = 0;
        fields[1] = 0;
        fields[2] = 0;
        fields[3] = 0;
        fields[4] = 0;
        fields[5] = 0;
        fields[6] = 0;
        return param;
    }

    /// <summary>
    /// Reads the first int of the record.
    /// </summary>
    internal static unsafe int oft(I3840* param)
    {
        return *(int*)param;
    }

    internal static unsafe int ofu(I3840* param)
    {
        return *(int*)((byte*)param + 4);
    }

    internal static unsafe int ofv(I3840* param)
    {
        return *(int*)((byte*)param + 8);
    }

    internal static unsafe int ofw(I3840* param)
    {
        return *(int*)((byte*)param + 12);
    }

    /// <summary>
    /// Limits nOffset to the range -255 to 255 before storing it at +20: 300 becomes 255, -1000
    /// becomes -255, and 17 stays 17.
    /// </summary>
    internal static unsafe void ofx(I3840* param, int nOffset)
    {
        int value;
        if (nOffset <= -255)
        {
            value = -255;
        }
        else if (nOffset >= 255)
        {
            value = 255;
        }
        else
        {
            value = nOffset;
        }
        *(int*)((byte*)param + 20) = value;
    }

    /// <summary>
    /// Applies the same -255 to 255 limit as ofx but stores the value at +24.
    /// </summary>
    internal static unsafe void ofy(I3840* param, int nOffset)
    {
        int value;
        if (nOffset <= -255)
        {
            value = -255;
        }
        else if (nOffset >= 255)
        {
            value = 255;
        }
        else
        {
            value = nOffset;
        }
        *(int*)((byte*)param + 24) = value;
    }
}
