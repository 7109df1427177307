/*
 * Reads and writes fixed-offset fields in raw memory blocks. These blocks are a 256-slot binding
 * table, a panel list keyed by control id, a state block with a path buffer, an owner pointer,
 * live and saved double fields and a GDI bitmap handle, and the nodes of three linked trees.
 * BindItem finds or claims a slot for a source/target pair. ClampBindingValue then snaps that
 * slot's adjustable floats to their limits and default and reports which moves remain, while
 * AddBindingValue and SetBindingValue change values unchecked. BuildFilePath runs both name
 * validators before composing a path into the state's buffer. Pointers are stored and read back as
 * 4-byte integer fields.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;

internal partial class Module1
{
    /// <summary>
    /// Each binding slot spans 136 bytes from table+8492: active flag (4), source key of three ints
    /// (12), target pair (8), color (4), nine floats (36), then nine low/high float pairs (72);
    /// 4+12+8+4+36+72 = 136.
    /// </summary>
    private const int BindingSize = 136;
    private const int BindingCount = 256;
    /// <summary>
    /// Stride between panel records; FindPanel places record 0 at panels+24.
    /// </summary>
    private const int PanelSize = 303120;
    /// <summary>
    /// Values within this distance of a limit or of the default are snapped onto it by
    /// ClampBindingValue.
    /// </summary>
    private const float Tolerance = 1e-05f;
    /// <summary>
    /// LB_GETCURSEL, sent to a list box to read its selected index.
    /// </summary>
    private const uint ListBoxGetCurSel = 0x0188;

    /// <summary>
    /// Binds the source's current element to the target element at targetIndex, reusing the slot
    /// already keyed to that source element or else the first inactive one. Returns 0 only for null
    /// arguments or a full table, otherwise 1, even when an out-of-range targetIndex just
    /// deactivates the slot. slotOut receives the slot only on a successful bind, else -1.
    /// </summary>
    internal static unsafe int BindItem(byte* table, byte* source, byte* target, int targetIndex, int* slotOut)
    {
        if (source == null || target == null || slotOut == null)
        {
            return 0;
        }

        // The int at target+40968 picks the source element; it indexes both the 8-byte pair array
        // at source+16392 and the 4-byte array at source+32776.
        int current = *(int*)(target + 40968);
        *slotOut = -1;
        int isNew = 0;

        int slot = 0;
        // First pass looks for an active slot whose three key ints match the source element; e.g.
        // current 3 compares against source+16416, +16420 and +32788.
        for (; slot < BindingCount; slot++)
        {
            byte* entry = table + slot * BindingSize;
            if (*(int*)(entry + 8492) != 0
                && *(int*)(entry + 8496) == *(int*)(source + current * 8 + 16392)
                && *(int*)(entry + 8500) == *(int*)(source + current * 8 + 16396)
                && *(int*)(entry + 8504) == *(int*)(source + current * 4 + 32776))
            {
                break;
            }
        }

        // No match: the second pass takes the first slot whose active flag is 0, and isNew records
        // that its values still need initializing.
        if (slot >= BindingCount)
        {
            for (slot = 0; slot < BindingCount; slot++)
            {
                if (*(int*)(table + slot * BindingSize + 8492) == 0)
                {
                    break;
                }
            }
            if (slot >= BindingCount)
            {
                return 0;
            }
            isNew = 1;
        }

        byte* binding = table + slot * BindingSize;
        // targetIndex must be at least 1 and below the count at target+4, so index 0 never binds.
        if (targetIndex > 0 && targetIndex < *(int*)(target + 4))
        {
            *slotOut = slot;
            *(int*)(binding + 8496) = *(int*)(source + current * 8 + 16392);
            *(int*)(binding + 8500) = *(int*)(source + current * 8 + 16396);
            *(int*)(binding + 8504) = *(int*)(source + current * 4 + 32776);
            *(int*)(binding + 8508) = *(int*)(target + targetIndex * 8 + 16392);
            *(int*)(binding + 8512) = *(int*)(target + targetIndex * 8 + 16396);
            // Only a freshly claimed slot gets color -1 and starting values: the first two groups
            // of three floats 0, the last group 1. A reused slot keeps its edited values.
            if (1 == isNew)
            {
                *(int*)(binding + 8516) = -1;
                *(float*)(binding + 8528) = 0f;
                *(float*)(binding + 8524) = 0f;
                *(float*)(binding + 8520) = 0f;
                *(float*)(binding + 8540) = 0f;
                *(float*)(binding + 8536) = 0f;
                *(float*)(binding + 8532) = 0f;
                *(float*)(binding + 8552) = 1f;
                *(float*)(binding + 8548) = 1f;
                *(float*)(binding + 8544) = 1f;
            }
            swa(table, slot);
            *(int*)(binding + 8492) = 1;
            return 1;
        }

        *(int*)(binding + 8492) = 0;
        return 1;
    }

    /// <summary>
    /// The unsigned compare rejects negative slots as well as slots above 255; the active flag is
    /// not checked.
    /// </summary>
    internal static unsafe void SetBindingColor(byte* table, int slot, int color)
    {
        if ((uint)slot <= 255u)
        {
            *(int*)(table + slot * BindingSize + 8516) = color;
        }
    }

    /// <summary>
    /// Normalizes one of a slot's nine values (trs and xyz each 0..2) against its limits and the
    /// default, writes the result back, and reports through the three flags which moves remain
    /// possible. value, min and max optionally receive the value and its limits as whole step
    /// counts.
    /// </summary>
    internal static unsafe void ClampBindingValue(byte* table, int slot, int trs, int xyz, float defaultValue, int* canDecrease, int* canIncrease, int* canReset, int* value, int* min, int* max)
    {
        // Counts are preset to 0, -1 and 1, so they keep these values whenever the call returns
        // early.
        if (value != null)
        {
            *value = 0;
        }
        if (min != null)
        {
            *min = -1;
        }
        if (max != null)
        {
            *max = 1;
        }
        // Without all three flag outputs nothing is computed or written back.
        if (canDecrease == null || canIncrease == null || canReset == null)
        {
            return;
        }

        // An out-of-range index or an inactive slot disables all three moves and leaves the stored
        // value untouched.
        if ((uint)slot > 255u || (uint)trs > 2u || (uint)xyz > 2u || *(int*)(table + slot * BindingSize + 8492) == 0)
        {
            *canReset = 0;
            *canIncrease = 0;
            *canDecrease = 0;
            return;
        }

        *canReset = 1;
        *canIncrease = 1;
        *canDecrease = 1;

        // The value sits at 8520 + trs*12 + xyz*4; e.g. trs 1, xyz 2 gives 8540.
        float* current = (float*)(table + slot * BindingSize + 8520 + trs * 12 + xyz * 4);
        float result = *current;
        // Limit pairs count 17 per slot, and slot*17*8 = slot*136, so a slot's pairs start at its
        // entry+64 and are ordered by trs*3+xyz.
        int limitIndex = xyz + slot * 17 + trs * 3;
        float low = *(float*)(table + limitIndex * 8 + 8556);
        float high = *(float*)(table + limitIndex * 8 + 8560);

        float range = (float)((double)high - (double)low);
        if (range < 0f)
        {
            range = -range;
        }
        // A zero-width range pins the value to low and allows neither increase nor decrease.
        if (range < Tolerance)
        {
            result = low;
            *canIncrease = 0;
            *canDecrease = 0;
        }
        else
        {
            // A value near or past a limit is pulled onto it and the move toward it is disabled;
            // e.g. low 0 and value 0.000004 give 0 with canDecrease 0.
            if (result < low + (double)Tolerance)
            {
                result = low;
                *canDecrease = 0;
            }
            if (result > high - (double)Tolerance)
            {
                result = high;
                *canIncrease = 0;
            }
        }

        float distance = (float)((double)result - (double)defaultValue);
        if (distance < 0f)
        {
            distance = -distance;
        }
        // This runs after clamping, so a value clamped onto a limit lying within 1e-5 of the
        // default ends exactly at the default, with reset reported unavailable.
        if (distance < Tolerance)
        {
            result = defaultValue;
            *canReset = 0;
        }

        if (value != null || min != null || max != null)
        {
            float step, offset;
            // Step size and origin per group: 0.2 for group 0, 0.017453292 (π/180) for group 1,
            // and 0.05 counted from 1 for group 2.
            if (trs == 0)
            {
                step = 0.2f;
                offset = 0f;
            }
            else if (trs == 1)
            {
                step = 0.017453292f;
                offset = 0f;
            }
            else
            {
                step = 0.05f;
                offset = 1f;
            }

            if (value != null)
            {
                *value = ToStepCount(result, offset, step);
            }
            if (min != null)
            {
                *min = ToStepCount(low, offset, step);
            }
            if (max != null)
            {
                *max = ToStepCount(high, offset, step);
            }
        }

        *current = result;
    }

    /// <summary>
    /// Rounds half away from zero by adding or subtracting 0.5 before truncating. For example,
    /// amount 1.25, offset 1 and step 0.05 give 5.0, then 5.5, then 5; amount -1 with step 0.2
    /// gives -5.5, then -5.
    /// </summary>
    private static int ToStepCount(float amount, float offset, float step)
    {
        float scaled = (float)(((double)amount - (double)offset) / step);
        float rounded;
        if (scaled >= 0f)
        {
            rounded = (float)(scaled + 0.5);
        }
        else
        {
            rounded = (float)(scaled - 0.5);
        }
        return (int)rounded;
    }

    /// <summary>
    /// Neither the active flag nor the limits are checked; a later ClampBindingValue call can pull
    /// the sum back into range.
    /// </summary>
    internal static unsafe void AddBindingValue(byte* table, int slot, int trs, int xyz, float delta)
    {
        if ((uint)slot <= 255u && (uint)trs <= 2u && (uint)xyz <= 2u)
        {
            float* current = (float*)(table + slot * BindingSize + 8520 + trs * 12 + xyz * 4);
            *current = (float)((double)delta + (double)(*current));
        }
    }

    /// <summary>
    /// Same bounds checks as AddBindingValue; the value is stored unclamped.
    /// </summary>
    internal static unsafe void SetBindingValue(byte* table, int slot, int trs, int xyz, float value)
    {
        if ((uint)slot <= 255u && (uint)trs <= 2u && (uint)xyz <= 2u)
        {
            *(float*)(table + slot * BindingSize + 8520 + trs * 12 + xyz * 4) = value;
        }
    }

    /// <summary>
    /// items is an array of count 4-byte pointer values; each is passed to ReleaseItem and then
    /// zeroed. A null array does nothing.
    /// </summary>
    internal static unsafe void ReleaseItems(byte* owner, int count, byte** items)
    {
        if (items != null)
        {
            for (int i = 0; i < count; i++)
            {
                ReleaseItem(owner, (byte*)*(int*)((byte*)items + 4 * i));
                *(int*)((byte*)items + 4 * i) = 0;
            }
        }
    }

    /// <summary>
    /// vector+12 holds the begin address and vector+16 the end, with 8-byte elements. For example,
    /// begin 1000 and end 1040 give 5 elements, so position 5 triggers _invalid_parameter_noinfo.
    /// The address is still computed and returned after that call.
    /// </summary>
    internal static unsafe byte* GetVectorElement(byte* vector, uint position)
    {
        if (position >= (uint)((*(int*)(vector + 16) - *(int*)(vector + 12)) >> 3))
        {
            _invalid_parameter_noinfo();
        }
        return (byte*)((int)(position * 8u) + *(int*)(vector + 12));
    }

    internal static unsafe void DeleteOwnedPointer(byte* holder)
    {
        delete((void*)*(int*)holder);
    }

    /// <summary>
    /// allocator and count are ignored; only the element block is deleted.
    /// </summary>
    internal static unsafe void DeallocateElement(byte* allocator, byte* element, uint count)
    {
        delete((void*)element);
    }

    internal static unsafe int GetFirstValue(byte* owner)
    {
        return *(int*)owner;
    }

    /// <summary>
    /// Has no body; ReleaseItems still zeroes each slot after calling it.
    /// </summary>
    internal static unsafe void ReleaseItem(byte* owner, byte* item)
    {
    }

    /// <summary>
    /// owner is unused; the call forwards to tyf unchanged.
    /// </summary>
    internal static unsafe int InvokeItemOperation(byte* owner, byte* item, int index, byte* other)
    {
        return tyf(item, index, other);
    }

    /// <summary>
    /// sxk's result for (x, y) becomes sxm's middle argument, with owner and name passed through.
    /// </summary>
    internal static unsafe byte* GetItemAt(byte* owner, int x, int y, char* name)
    {
        return sxm(owner, sxk(owner, x, y), name);
    }

    internal static int GetConstantValue()
    {
        return 84;
    }

    /// <summary>
    /// Ids are ints at panels+8, with the count at panels+4; when no id matches, the returned index
    /// equals the count, which callers treat as not found.
    /// </summary>
    private static unsafe int FindPanelIndex(byte* panels, int id)
    {
        int count = *(int*)(panels + 4);
        int index = 0;
        for (; index < count; index++)
        {
            if (*(int*)(panels + 8 + index * 4) == id)
            {
                break;
            }
        }
        return index;
    }

    internal static unsafe byte* FindPanel(byte* panels, int id)
    {
        int index = FindPanelIndex(panels, id);
        if (index >= *(int*)(panels + 4) || index < 0)
        {
            return null;
        }
        return panels + index * PanelSize + 24;
    }

    /// <summary>
    /// For a known id, zeroes the int 4 bytes into its record, then calls sxy with that id and -1;
    /// unknown ids are ignored.
    /// </summary>
    internal static unsafe void ClosePanel(byte* panels, int id)
    {
        int index = FindPanelIndex(panels, id);
        if (index < *(int*)(panels + 4) && index >= 0)
        {
            *(int*)(panels + index * PanelSize + 28) = 0;
            sxy(panels, *(int*)(panels + 8 + index * 4), -1);
        }
    }

    /// <summary>
    /// The window handle at panels+0 and the id locate the list box. -1 is returned for an unknown
    /// id, a missing control or, per LB_GETCURSEL, an empty selection.
    /// </summary>
    internal static unsafe int GetPanelSelection(byte* panels, int id)
    {
        int index = FindPanelIndex(panels, id);
        if (index >= *(int*)(panels + 4) || index < 0)
        {
            return -1;
        }
        var control = GetDlgItem(*(int*)panels, *(int*)(panels + 8 + index * 4));
        if (control == null)
        {
            return -1;
        }
        return SendMessageW(control, ListBoxGetCurSel, 0u, 0);
    }

    /// <summary>
    /// Returns -1 for an absent attribute or for any exception, such as a node without attributes
    /// or an I4479 failure, because result is only overwritten after I4479 returns.
    /// </summary>
    internal static unsafe int ReadIntAttribute(XmlNode node, char* attribute)
    {
        int result = -1;
        try
        {
            XmlNode item = node.Attributes.GetNamedItem(new string(attribute));
            if (item != null)
            {
                result = I4479(item.InnerText);
            }
            else
            {
                result = -1;
            }
        }
        catch (Exception)
        {
        }
        return result;
    }

    /// <summary>
    /// Float counterpart of ReadIntAttribute, with 0 as the fallback.
    /// </summary>
    internal static unsafe float ReadFloatAttribute(XmlNode node, char* attribute)
    {
        float result = 0f;
        try
        {
            XmlNode item = node.Attributes.GetNamedItem(new string(attribute));
            if (item != null)
            {
                result = I4480(item.InnerText);
            }
            else
            {
                result = 0f;
            }
        }
        catch (Exception)
        {
        }
        return result;
    }

    /// <summary>
    /// Deletes the GDI object at state+896 and zeroes the field so a repeat call skips deletion. It
    /// also zeroes the 16-bit value at state+900 and clears the target of the GCHandle at
    /// state+528. The handle is not freed, and that int must hold a valid handle because
    /// GCHandle.FromIntPtr rejects zero.
    /// </summary>
    internal static unsafe void ReleaseResources(byte* state)
    {
        uint bitmap = (uint)(*(int*)(state + 896));
        if (bitmap != 0u)
        {
            DeleteObject(bitmap);
            *(int*)(state + 896) = 0;
        }
        *(short*)(state + 900) = 0;
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)(state + 528)));
        handle.Target = null;
    }

    /// <summary>
    /// Accepts every name; both arguments are ignored.
    /// </summary>
    internal static unsafe int AcceptName(byte* state, char* name)
    {
        return 1;
    }

    /// <summary>
    /// The block starts with a null-terminated UTF-16 path; any exception yields 0.
    /// </summary>
    internal static unsafe int FileExists(byte* state)
    {
        int result = 0;
        try
        {
            if (File.Exists(new string((char*)state)))
            {
                result = 1;
            }
        }
        catch (Exception)
        {
        }
        return result;
    }

    /// <summary>
    /// A null folder is accepted as no folder part. Otherwise the folder is rejected if it starts
    /// with ':' or '.', or contains an invalid path character, a backslash or "..", so it must be a
    /// single segment such as "maps".
    /// </summary>
    internal static unsafe int IsValidFolderName(byte* state, char* folder)
    {
        if (folder == null)
        {
            return 1;
        }
        if (*folder == ':')
        {
            return 0;
        }
        try
        {
            string text = new string(folder);
            char[] invalid = Path.GetInvalidPathChars();
            for (int i = 0; i < invalid.Length; i++)
            {
                if (-1 != text.IndexOf(invalid[i]))
                {
                    return 0;
                }
            }
            if (*folder == '.' || -1 != text.IndexOf("\\") || -1 != text.IndexOf(".."))
            {
                return 0;
            }
        }
        catch (Exception)
        {
            return 0;
        }
        return 1;
    }

    /// <summary>
    /// Same checks as IsValidFolderName, except that a leading '.' and backslashes are allowed:
    /// ".cfg" and "sub\a.xml" pass, while "a..b" fails.
    /// </summary>
    internal static unsafe int IsValidFileName(byte* state, char* fileName)
    {
        if (fileName == null)
        {
            return 1;
        }
        if (*fileName == ':')
        {
            return 0;
        }
        try
        {
            string text = new string(fileName);
            char[] invalid = Path.GetInvalidPathChars();
            for (int i = 0; i < invalid.Length; i++)
            {
                if (-1 != text.IndexOf(invalid[i]))
                {
                    return 0;
                }
            }
            if (-1 != text.IndexOf(".."))
            {
                return 0;
            }
        }
        catch (Exception)
        {
            return 0;
        }
        return 1;
    }

    /// <summary>
    /// Writes a path into the state's leading character buffer and returns 1, or returns 0. With a
    /// folder, the path joins the I1552(kind) text, folder and file name with backslashes; e.g.
    /// "data", "maps" and "a.xml" give "data\maps\a.xml". Without one, the file name stands alone.
    /// The first character is zeroed up front, so returns before sya runs leave an empty string.
    /// </summary>
    internal static unsafe int BuildFilePath(byte* state, char* folder, char* fileName, int kind)
    {
        *(short*)state = 0;
        if (fileName == null)
        {
            return 0;
        }
        int result = 0;
        try
        {
            if (IsValidFolderName(state, folder) != 0 && IsValidFileName(state, fileName) != 0)
            {
                string path;
                if (folder != null)
                {
                    path = string.Format("{0}\\{1}\\{2}", new string(I1552(kind)), new string(folder), new string(fileName));
                }
                else
                {
                    path = new string(fileName);
                }
                // result becomes 1 only if sya returns without throwing.
                sya(path, 260, (char*)state);
                result = 1;
            }
        }
        catch (Exception)
        {
        }
        return result;
    }

    /// <summary>
    /// Nothing is initialized; the block keeps whatever it held.
    /// </summary>
    internal static unsafe byte* ConstructState(byte* state)
    {
        return state;
    }

    /// <summary>
    /// Zeroes characters at offsets 0 and 128, ten ints at 640..676, then 256 entries of 180 bytes
    /// from 680: each entry's first character, six ints at 128..148 and seven floats at 152..176.
    /// Bytes between these fields are left as they were.
    /// </summary>
    internal static unsafe void ClearState(byte* state)
    {
        *(short*)state = 0;
        *(short*)(state + 128) = 0;
        for (int offset = 640; offset <= 676; offset += 4)
        {
            *(int*)(state + offset) = 0;
        }
        for (int i = 0; i < 256; i++)
        {
            byte* entry = state + 680 + i * 180;
            *(short*)entry = 0;
            for (int offset = 128; offset <= 148; offset += 4)
            {
                *(int*)(entry + offset) = 0;
            }
            for (int offset = 152; offset <= 176; offset += 4)
            {
                *(float*)(entry + offset) = 0f;
            }
        }
    }

    /// <summary>
    /// The owner pointer is stored as a 4-byte int at state+524, the field GetOwner reads.
    /// </summary>
    internal static unsafe void SetOwner(byte* state, byte* owner)
    {
        *(int*)(state + 524) = (int)owner;
    }

    internal static unsafe byte* GetOwner(byte* state)
    {
        return (byte*)*(int*)(state + 524);
    }

    /// <summary>
    /// Sets thirteen doubles: 664–680, 744–760 and 712–728 to 0, 688–704 to 1, and 736 to 1.
    /// </summary>
    internal static unsafe void ResetTransform(byte* state)
    {
        *(double*)(state + 680) = 0d;
        *(double*)(state + 672) = 0d;
        *(double*)(state + 664) = 0d;
        *(double*)(state + 760) = 0d;
        *(double*)(state + 752) = 0d;
        *(double*)(state + 744) = 0d;
        *(double*)(state + 704) = 1d;
        *(double*)(state + 696) = 1d;
        *(double*)(state + 688) = 1d;
        *(double*)(state + 728) = 0d;
        *(double*)(state + 720) = 0d;
        *(double*)(state + 712) = 0d;
        *(double*)(state + 736) = 1d;
    }

    /// <summary>
    /// Copies the thirteen live doubles into sixteen at 536..656 as four rows of four: 664–680,
    /// 744–760 and 688–704 each followed by a 0, then 712–728 plus 736. Right after ResetTransform
    /// the rows read (0,0,0,0), (0,0,0,0), (1,1,1,0), (0,0,0,1).
    /// </summary>
    internal static unsafe void SaveTransform(byte* state)
    {
        *(double*)(state + 536) = *(double*)(state + 664);
        *(double*)(state + 544) = *(double*)(state + 672);
        *(double*)(state + 552) = *(double*)(state + 680);
        *(double*)(state + 560) = 0d;
        *(double*)(state + 568) = *(double*)(state + 744);
        *(double*)(state + 576) = *(double*)(state + 752);
        *(double*)(state + 584) = *(double*)(state + 760);
        *(double*)(state + 592) = 0d;
        *(double*)(state + 600) = *(double*)(state + 688);
        *(double*)(state + 608) = *(double*)(state + 696);
        *(double*)(state + 616) = *(double*)(state + 704);
        *(double*)(state + 624) = 0d;
        *(double*)(state + 632) = *(double*)(state + 712);
        *(double*)(state + 640) = *(double*)(state + 720);
        *(double*)(state + 648) = *(double*)(state + 728);
        *(double*)(state + 656) = *(double*)(state + 736);
    }

    /// <summary>
    /// Copies each row back to its live fields, skipping the zero cells at 560, 592 and 624, so a
    /// save followed by a restore returns the same thirteen values.
    /// </summary>
    internal static unsafe void RestoreTransform(byte* state)
    {
        *(double*)(state + 664) = *(double*)(state + 536);
        *(double*)(state + 672) = *(double*)(state + 544);
        *(double*)(state + 680) = *(double*)(state + 552);
        *(double*)(state + 744) = *(double*)(state + 568);
        *(double*)(state + 752) = *(double*)(state + 576);
        *(double*)(state + 760) = *(double*)(state + 584);
        *(double*)(state + 688) = *(double*)(state + 600);
        *(double*)(state + 696) = *(double*)(state + 608);
        *(double*)(state + 704) = *(double*)(state + 616);
        *(double*)(state + 712) = *(double*)(state + 632);
        *(double*)(state + 720) = *(double*)(state + 640);
        *(double*)(state + 728) = *(double*)(state + 648);
        *(double*)(state + 736) = *(double*)(state + 656);
    }

    /// <summary>
    /// A zero field means no bitmap, so the release, dispose and load helpers skip DeleteObject for
    /// it.
    /// </summary>
    internal static unsafe byte* InitBitmapHandle(byte* holder)
    {
        *(int*)holder = 0;
        return holder;
    }

    /// <summary>
    /// Zeroing after deletion makes a repeated call do nothing.
    /// </summary>
    internal static unsafe void ReleaseBitmapHandle(byte* holder)
    {
        uint bitmap = (uint)(*(int*)holder);
        if (bitmap != 0u)
        {
            DeleteObject(bitmap);
            *(int*)holder = 0;
        }
    }

    internal static unsafe void DisposeBitmapHandle(byte* holder)
    {
        uint bitmap = (uint)(*(int*)holder);
        if (bitmap != 0u)
        {
            DeleteObject(bitmap);
            *(int*)holder = 0;
        }
    }

    /// <summary>
    /// The old object is deleted before decoding, so a failure leaves the holder at 0 rather than
    /// holding the old handle.
    /// </summary>
    internal static unsafe void LoadBitmapHandle(byte* holder, int length, sbyte* bytes)
    {
        MemoryStream stream = null;
        uint previous = (uint)(*(int*)holder);
        if (previous != 0u)
        {
            DeleteObject(previous);
            *(int*)holder = 0;
        }
        try
        {
            // The array is two bytes longer than the copy, so the stream ends with two zero bytes
            // after the data.
            byte[] data = new byte[length + 2];
            Marshal.Copy((IntPtr)(void*)bytes, data, 0, length);
            stream = new MemoryStream();
            stream.Write(data, 0, data.Length);
            stream.Seek(0L, SeekOrigin.Begin);
            // GDI+ needs the stream alive for the Bitmap's lifetime, so the handle takes a Bitmap
            // copy before either is disposed. The holder then owns that handle until DeleteObject
            // frees it.
            Bitmap bitmap = new Bitmap(stream);
            *(int*)holder = NewHandle(new Bitmap(bitmap));
            stream.Dispose();
            bitmap.Dispose();
        }
        catch (Exception)
        {
        }
        finally
        {
            // Close matters when an exception skipped the Dispose above; after Dispose it has no
            // further effect on a MemoryStream.
            if (stream != null)
            {
                stream.Close();
            }
        }
    }

    /// <summary>
    /// Assigns *value to each 48-byte record from first up to last: the leading part through txr,
    /// the ints at 28, 32, 40 and 44, and the byte at 36. last must lie a whole number of records
    /// after first.
    /// </summary>
    internal static unsafe void FillRecords(byte* first, byte* last, byte* value)
    {
        for (; first != last; first += 48)
        {
            txr((std.ef*)first, (std.ef*)value);
            *(int*)(first + 28) = *(int*)(value + 28);
            *(int*)(first + 32) = *(int*)(value + 32);
            *(first + 36) = *(value + 36);
            *(int*)(first + 40) = *(int*)(value + 40);
            *(int*)(first + 44) = *(int*)(value + 44);
        }
    }

    /// <summary>
    /// Copies the records in [first, last) so they end at destination and returns the new start;
    /// e.g. three records (144 bytes) return destination minus 144. Walking back to front keeps
    /// overlapping ranges correct when the destination lies after the source.
    /// </summary>
    internal static unsafe byte* CopyRecordsBackward(byte* first, byte* last, byte* destination)
    {
        while (last != first)
        {
            last -= 48;
            destination -= 48;
            txr((std.ef*)destination, (std.ef*)last);
            *(int*)(destination + 28) = *(int*)(last + 28);
            *(int*)(destination + 32) = *(int*)(last + 32);
            *(destination + 36) = *(last + 36);
            *(int*)(destination + 40) = *(int*)(last + 40);
            *(int*)(destination + 44) = *(int*)(last + 44);
        }
        return destination;
    }

    /// <summary>
    /// Sets five ints at 0..16 to -1, the int at 20 to 0 and seven floats at 24..48 to 0;
    /// ConstructBinding writes the same values and returns the pointer.
    /// </summary>
    internal static unsafe void ResetBinding(byte* binding)
    {
        *(int*)binding = -1;
        *(int*)(binding + 4) = -1;
        *(int*)(binding + 8) = -1;
        *(int*)(binding + 12) = -1;
        *(int*)(binding + 16) = -1;
        *(int*)(binding + 20) = 0;
        *(float*)(binding + 32) = 0f;
        *(float*)(binding + 28) = 0f;
        *(float*)(binding + 24) = 0f;
        *(float*)(binding + 44) = 0f;
        *(float*)(binding + 40) = 0f;
        *(float*)(binding + 36) = 0f;
        *(float*)(binding + 48) = 0f;
    }

    internal static unsafe byte* ConstructBinding(byte* binding)
    {
        *(int*)binding = -1;
        *(int*)(binding + 4) = -1;
        *(int*)(binding + 8) = -1;
        *(int*)(binding + 12) = -1;
        *(int*)(binding + 16) = -1;
        *(int*)(binding + 20) = 0;
        *(float*)(binding + 32) = 0f;
        *(float*)(binding + 28) = 0f;
        *(float*)(binding + 24) = 0f;
        *(float*)(binding + 44) = 0f;
        *(float*)(binding + 40) = 0f;
        *(float*)(binding + 36) = 0f;
        *(float*)(binding + 48) = 0f;
        return binding;
    }

    /// <summary>
    /// After ucp runs on the iterator, the iterator holds the tree's owner value from tree+0 and
    /// the head node from tree+24, which stands for the end position.
    /// </summary>
    internal static unsafe byte* GetItemTreeEnd(byte* tree, byte* iterator)
    {
        byte* head = (byte*)*(int*)(tree + 24);
        ucp(iterator);
        *(int*)(iterator + 4) = (int)head;
        *(int*)iterator = *(int*)tree;
        return iterator;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsItemTreeEmpty(byte* tree)
    {
        return *(int*)(tree + 28) == 0;
    }

    /// <summary>
    /// Iterators hold an owner at +0 and a node at +4; a null or mismatched owner triggers
    /// _invalid_parameter_noinfo, and the nodes are compared regardless.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IndexIteratorEquals(byte* left, byte* right)
    {
        int owner = *(int*)left;
        if (owner == 0 || owner != *(int*)right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)(left + 4) == *(int*)(right + 4);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ItemIteratorEquals(byte* left, byte* right)
    {
        int owner = *(int*)left;
        if (owner == 0 || owner != *(int*)right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)(left + 4) == *(int*)(right + 4);
    }

    /// <summary>
    /// Item node layout: left link 0, parent 4, right 8, value from 12, nil flag byte at 49.
    /// </summary>
    internal static unsafe int* GetItemNodeValue(byte* node)
    {
        return (int*)(node + 12);
    }

    /// <summary>
    /// Erases each node's right subtree recursively, then runs ucu on the node, deletes it and
    /// follows its left link. The walk stops at a node whose nil flag is nonzero, which is not
    /// freed. Recursion depth grows only with right links.
    /// </summary>
    internal static unsafe void EraseItemTree(byte* tree, byte* root)
    {
        byte* node = root;
        while (*(sbyte*)(node + 49) == 0)
        {
            EraseItemTree(tree, (byte*)*(int*)(node + 8));
            byte* next = (byte*)*(int*)node;
            ucu(node, 0u);
            delete((void*)node);
            node = next;
        }
    }

    /// <summary>
    /// The head keeps the root in its parent slot (+4) and another link in its right slot (+8);
    /// these return the slot addresses so callers can replace them.
    /// </summary>
    internal static unsafe byte** GetItemTreeRightmost(byte* tree)
    {
        return (byte**)(*(int*)(tree + 24) + 8);
    }

    internal static unsafe byte** GetItemTreeRoot(byte* tree)
    {
        return (byte**)(*(int*)(tree + 24) + 4);
    }

    internal static unsafe void DeleteHeadNode(byte* holder)
    {
        delete((void*)*(int*)holder);
    }

    /// <summary>
    /// Index node layout: left 0, parent 4, right 8, color byte 16, nil byte 17.
    /// </summary>
    internal static unsafe sbyte* IndexNodeIsNil(byte* node)
    {
        return (sbyte*)(node + 17);
    }

    internal static unsafe byte** IndexNodeLeft(byte* node)
    {
        return (byte**)node;
    }

    internal static unsafe byte** IndexNodeRight(byte* node)
    {
        return (byte**)(node + 8);
    }

    /// <summary>
    /// Same walk as EraseItemTree, with the nil flag at +17 and no ucu step before delete.
    /// </summary>
    internal static unsafe void EraseIndexTree(byte* tree, byte* root)
    {
        byte* node = root;
        while (*(sbyte*)(node + 17) == 0)
        {
            EraseIndexTree(tree, (byte*)*(int*)(node + 8));
            byte* next = (byte*)*(int*)node;
            delete((void*)node);
            node = next;
        }
    }

    internal static unsafe byte** GetIndexTreeRoot(byte* tree)
    {
        return (byte**)(*(int*)(tree + 24) + 4);
    }

    internal static unsafe byte* GetItemIteratorNode(byte* iterator)
    {
        return (byte*)*(int*)(iterator + 4);
    }

    /// <summary>
    /// Name nodes use the same left, right and nil offsets as index nodes.
    /// </summary>
    internal static unsafe sbyte* NameNodeIsNil(byte* node)
    {
        return (sbyte*)(node + 17);
    }

    internal static unsafe byte** NameNodeLeft(byte* node)
    {
        return (byte**)node;
    }

    internal static unsafe byte** NameNodeRight(byte* node)
    {
        return (byte**)(node + 8);
    }

    internal static unsafe byte** GetNameTreeRoot(byte* tree)
    {
        return (byte**)(*(int*)(tree + 24) + 4);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NameIteratorEquals(byte* left, byte* right)
    {
        int owner = *(int*)left;
        if (owner == 0 || owner != *(int*)right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)(left + 4) == *(int*)(right + 4);
    }

    internal static unsafe sbyte* ItemNodeIsNil(byte* node)
    {
        return (sbyte*)(node + 49);
    }

    internal static unsafe byte** ItemNodeLeft(byte* node)
    {
        return (byte**)node;
    }

    internal static unsafe byte** ItemNodeParent(byte* node)
    {
        return (byte**)(node + 4);
    }

    internal static unsafe byte** ItemNodeRight(byte* node)
    {
        return (byte**)(node + 8);
    }

    /// <summary>
    /// The key is the first int of a stored value.
    /// </summary>
    internal static unsafe int* GetKeyPointer(byte* value)
    {
        return (int*)value;
    }

    internal static unsafe void DeallocateItemNode(byte* allocator, byte* node, uint count)
    {
        delete((void*)node);
    }

    /// <summary>
    /// Runs ucu without freeing the node; EraseItemTree performs this step and the delete in that
    /// order.
    /// </summary>
    internal static unsafe void DestroyItemNode(byte* allocator, byte* node)
    {
        ucu(node, 0u);
    }

    internal static unsafe sbyte* IndexNodeColor(byte* node)
    {
        return (sbyte*)(node + 16);
    }

    internal static unsafe byte** IndexNodeParent(byte* node)
    {
        return (byte**)(node + 4);
    }

    internal static unsafe void DeallocateIndexNode(byte* allocator, byte* node, uint count)
    {
        delete((void*)node);
    }

    /// <summary>
    /// Returns the iterator it was given, after tdi, so the call can be chained; ResetConstIterator
    /// does the same with tdh.
    /// </summary>
    internal static unsafe byte* PrepareConstIterator(byte* iterator)
    {
        tdi(iterator);
        return iterator;
    }

    internal static unsafe byte* ResetConstIterator(byte* iterator)
    {
        tdh(iterator);
        return iterator;
    }
}
