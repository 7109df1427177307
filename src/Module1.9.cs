/*
 * Turns native records into GDI+ drawing objects, frees GCHandles kept inside small tuple records,
 * and reads or writes fields of native structures at fixed byte offsets, with pointers stored and
 * read as 32-bit ints. Tree helpers share one node layout: three link words at offsets 0, 4 and 8,
 * with flag bytes after them. The recursive erasers walk these links. Checked iterators are a pair
 * of a container word and a node word, and they are compared only after the container words match.
 * Fixed-size record copies and a vector assignment move 104-, 140-, 148- and 472-byte elements. An
 * I1051/I1041 record keeps a 4x4 transform, a position, an item array and two image handles, and
 * the static flags kxw and jgj are shared by sff and sfj.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Reads the colour as four bytes, with byte 3 as alpha and bytes 0 to 2 as red, green and
    /// blue. For example, bytes {255, 0, 0, 128} give a half-transparent red pen of width fSize.
    /// </summary>
    internal static unsafe Pen rwx(I1010* color, float fSize)
    {
        byte* rgba = (byte*)color;
        return new Pen(Color.FromArgb(rgba[3], rgba[0], rgba[1], rgba[2]), fSize);
    }

    /// <summary>
    /// Starts from NoClip. A nonzero int at offset 40 of the style adds the right-to-left and the
    /// vertical direction flags together, never one without the other.
    /// </summary>
    internal static unsafe StringFormat rxa(I1017* textStyle)
    {
        StringFormat format = new StringFormat(StringFormatFlags.NoClip);
        if (*(int*)((byte*)textStyle + 40) != 0)
        {
            format.FormatFlags |= StringFormatFlags.DirectionRightToLeft | StringFormatFlags.DirectionVertical;
        }
        return format;
    }

    /// <summary>
    /// The int at offset 4 holds a GCHandle as an IntPtr. It is freed and the slot is zeroed, so
    /// the slot must hold a live handle on entry, because GCHandle.FromIntPtr rejects zero.
    /// </summary>
    internal static unsafe void rxd(boost.tuples.abn* tuple)
    {
        int* handleSlot = (int*)((byte*)tuple + 4);
        GCHandle.FromIntPtr(new IntPtr(*handleSlot)).Free();
        *handleSlot = 0;
    }

    /// <summary>
    /// Same handle release as rxd, for the abq layout, with the handle also at offset 4.
    /// </summary>
    internal static unsafe void rxg(boost.tuples.abq* tuple)
    {
        int* handleSlot = (int*)((byte*)tuple + 4);
        GCHandle.FromIntPtr(new IntPtr(*handleSlot)).Free();
        *handleSlot = 0;
    }

    /// <summary>
    /// Same handle release as rxd, for the abs layout.
    /// </summary>
    internal static unsafe void rxj(boost.tuples.abs* tuple)
    {
        int* handleSlot = (int*)((byte*)tuple + 4);
        GCHandle.FromIntPtr(new IntPtr(*handleSlot)).Free();
        *handleSlot = 0;
    }

    /// <summary>
    /// Channel helper of the HLS-to-RGB conversion. h is wrapped by a single step of 360, so it
    /// only lands in range for inputs between -360 and 720. The output ramps from m1 to m2 on
    /// [0,60), holds m2 on [60,180), ramps back on [180,240) and is m1 otherwise. Example: h=30,
    /// m1=0.2, m2=0.8 gives 0.6*30/60+0.2 = 0.5, while h=-30 becomes 330 and gives m1.
    /// </summary>
    internal static double rxm(double h, double m1, double m2)
    {
        if (h < 0d)
        {
            h += 360d;
        }
        if (h > 360d)
        {
            h -= 360d;
        }
        if (h < 60d)
        {
            return (m2 - m1) * h / 60d + m1;
        }
        if (h < 180d)
        {
            return m2;
        }
        if (h < 240d)
        {
            return (m2 - m1) * (240d - h) / 60d + m1;
        }
        return m1;
    }

    /// <summary>
    /// Same handle release as rxd, for the abv layout.
    /// </summary>
    internal static unsafe void rxp(boost.tuples.abv* tuple)
    {
        int* handleSlot = (int*)((byte*)tuple + 4);
        GCHandle.FromIntPtr(new IntPtr(*handleSlot)).Free();
        *handleSlot = 0;
    }

    /// <summary>
    /// Same handle release as rxd, for the aby layout.
    /// </summary>
    internal static unsafe void rxt(boost.tuples.aby* tuple)
    {
        int* handleSlot = (int*)((byte*)tuple + 4);
        GCHandle.FromIntPtr(new IntPtr(*handleSlot)).Free();
        *handleSlot = 0;
    }

    internal static unsafe void rxw(I4482* value)
    {
        myw((std.ek*)value);
    }

    /// <summary>
    /// The holder's first word is the object pointer, and it is returned without a null check.
    /// </summary>
    internal static unsafe I4482* ryb(boost.el* holder)
    {
        return (I4482*)*(int*)holder;
    }

    /// <summary>
    /// Stores p in the first word and returns the same array pointer so calls can be chained.
    /// </summary>
    internal static unsafe boost.acd* rye(boost.acd* array, int* p)
    {
        *(int*)array = (int)p;
        return array;
    }

    /// <summary>
    /// Hands the stored base pointer to txv. The slot itself keeps its value.
    /// </summary>
    internal static unsafe void ryf(boost.acd* array)
    {
        txv((int*)*(int*)array);
    }

    /// <summary>
    /// Index arithmetic on an int pointer, so element i lies 4*i bytes past the stored base. For
    /// example, i=3 gives base+12. No bounds are checked.
    /// </summary>
    internal static unsafe int* ryg(boost.acd* array, int i)
    {
        return (int*)*(int*)array + i;
    }

    /// <summary>
    /// Deletes the block named by the first word and leaves the word unchanged.
    /// </summary>
    internal static unsafe void ryl(std.acf* owner)
    {
        delete((void*)*(int*)owner);
    }

    internal static unsafe void rym(std.acg* owner)
    {
        delete((void*)*(int*)owner);
    }

    /// <summary>
    /// The value field of an ach node starts at offset 12, after the three link words.
    /// </summary>
    internal static unsafe uint* ryq(std.ach._Node* _Pnode)
    {
        return (uint*)((byte*)_Pnode + 12);
    }

    /// <summary>
    /// Builds an iterator in place. Word 0 gets the tree's first word, which the checked
    /// comparisons treat as the container, and word 1 gets the head node pointer stored at offset
    /// 24 of the tree.
    /// </summary>
    internal static unsafe std.abk.iterator* ryr(std.abk* tree, std.abk.iterator* result)
    {
        *(int*)((byte*)result + 4) = *(int*)((byte*)tree + 24);
        *(int*)result = *(int*)tree;
        return result;
    }

    /// <summary>
    /// The comparer is not read. The ordering is plain ascending unsigned comparison.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ryu(std.abm* comparer, uint* _Left, uint* _Right)
    {
        return *_Left < *_Right;
    }

    /// <summary>
    /// Byte 17 of an aci node is the flag that sap stops at.
    /// </summary>
    internal static unsafe sbyte* ryv(std.aci._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 17);
    }

    /// <summary>
    /// The three link words of an aci node are at offsets 0 (ryw), 4 (rzs) and 8 (ryx).
    /// </summary>
    internal static unsafe std.aci._Node** ryw(std.aci._Node* _Pnode)
    {
        return (std.aci._Node**)_Pnode;
    }

    internal static unsafe std.aci._Node** ryx(std.aci._Node* _Pnode)
    {
        return (std.aci._Node**)((byte*)_Pnode + 8);
    }

    /// <summary>
    /// Follows the head pointer at tree offset 24 and returns the address of the head node's link
    /// at offset 4.
    /// </summary>
    internal static unsafe std.aci._Node** ryz(std.abl* tree)
    {
        return (std.aci._Node**)((byte*)*(int*)((byte*)tree + 24) + 4);
    }

    /// <summary>
    /// Raises _invalid_parameter_noinfo when the left iterator has no container or the two
    /// containers differ. If that call returns, the node words are still compared for equality.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool rzb(std.abl.const_iterator* iterator, std.abl.const_iterator* _Right)
    {
        uint container = *(uint*)iterator;
        if (container == 0u || container != *(uint*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((byte*)iterator + 4) == *(int*)((byte*)_Right + 4);
    }

    /// <summary>
    /// Same checked equality as rzb, for abk iterators.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool rzc(std.abk.const_iterator* iterator, std.abk.const_iterator* _Right)
    {
        uint container = *(uint*)iterator;
        if (container == 0u || container != *(uint*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((byte*)iterator + 4) == *(int*)((byte*)_Right + 4);
    }

    /// <summary>
    /// The node pointer is the iterator's second word.
    /// </summary>
    internal static unsafe std.ach._Node* rzd(std.abk.const_iterator* iterator)
    {
        return (std.ach._Node*)*(int*)((byte*)iterator + 4);
    }

    /// <summary>
    /// Byte 21 of an ach node is the flag that sam stops at, and byte 20 (sab) is a second flag
    /// byte.
    /// </summary>
    internal static unsafe sbyte* rzh(std.ach._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 21);
    }

    internal static unsafe std.ach._Node** rzi(std.ach._Node* _Pnode)
    {
        return (std.ach._Node**)_Pnode;
    }

    internal static unsafe std.ach._Node** rzj(std.ach._Node* _Pnode)
    {
        return (std.ach._Node**)((byte*)_Pnode + 4);
    }

    internal static unsafe std.ach._Node** rzk(std.ach._Node* _Pnode)
    {
        return (std.ach._Node**)((byte*)_Pnode + 8);
    }

    /// <summary>
    /// Like ryz, but returns the head node's link at offset 8.
    /// </summary>
    internal static unsafe std.ach._Node** rzo(std.abk* tree)
    {
        return (std.ach._Node**)((byte*)*(int*)((byte*)tree + 24) + 8);
    }

    /// <summary>
    /// The value sits at offset 0, so the record pointer is also the value pointer.
    /// </summary>
    internal static unsafe uint* rzp(std.acj* _Val)
    {
        return (uint*)_Val;
    }

    /// <summary>
    /// count is not read, and one delete frees the single node.
    /// </summary>
    internal static unsafe void rzq(std.acl* allocator, std.ach._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe sbyte* rzr(std.aci._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 16);
    }

    internal static unsafe std.aci._Node** rzs(std.aci._Node* _Pnode)
    {
        return (std.aci._Node**)((byte*)_Pnode + 4);
    }

    /// <summary>
    /// Same as rzq, for aci nodes.
    /// </summary>
    internal static unsafe void rzx(std.acm* allocator, std.aci._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Steps the iterator in place through sal and returns the same pointer.
    /// </summary>
    internal static unsafe std.abk.const_iterator* rzy(std.abk.const_iterator* iterator)
    {
        sal(iterator);
        return iterator;
    }

    /// <summary>
    /// Steps the iterator in place through sak and returns the same pointer.
    /// </summary>
    internal static unsafe std.abk.const_iterator* rzz(std.abk.const_iterator* iterator)
    {
        sak(iterator);
        return iterator;
    }

    internal static unsafe sbyte* sab(std.ach._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 20);
    }

    internal static unsafe std.ach._Node** sae(std.abk* tree)
    {
        return (std.ach._Node**)((byte*)*(int*)((byte*)tree + 24) + 4);
    }

    /// <summary>
    /// Frees a subtree. It recurses along the link at offset 8, then frees the node and moves
    /// iteratively along the link at offset 0. It stops at any node whose byte 21 is nonzero, so
    /// that flagged node (for example the head) is never freed. Example: for root R whose offset-8
    /// child C has only flagged links, the call frees C inside the recursion, then frees R and
    /// continues with R's offset-0 link. The tree argument is not read.
    /// </summary>
    internal static unsafe void sam(std.abk* tree, std.ach._Node* _Rootnode)
    {
        std.ach._Node* node = _Rootnode;
        while (*(sbyte*)((byte*)node + 21) == 0)
        {
            sam(tree, (std.ach._Node*)*(int*)((byte*)node + 8));
            std.ach._Node* next = (std.ach._Node*)*(int*)node;
            delete((void*)node);
            node = next;
        }
    }

    /// <summary>
    /// Same erase walk as sam for aci nodes, stopping on byte 17.
    /// </summary>
    internal static unsafe void sap(std.abl* tree, std.aci._Node* _Rootnode)
    {
        std.aci._Node* node = _Rootnode;
        while (*(sbyte*)((byte*)node + 17) == 0)
        {
            sap(tree, (std.aci._Node*)*(int*)((byte*)node + 8));
            std.aci._Node* next = (std.aci._Node*)*(int*)node;
            delete((void*)node);
            node = next;
        }
    }

    /// <summary>
    /// abo layout: word 0 points to an eo, an eo is stored inline at 4, an int at 8 and a bool at
    /// 12.
    /// </summary>
    internal static unsafe eo* sav(boost.tuples.abo* tuple)
    {
        return (eo*)((byte*)tuple + 4);
    }

    internal static unsafe int* saw(boost.tuples.abo* tuple)
    {
        return (int*)((byte*)tuple + 8);
    }

    internal static unsafe bool* sax(boost.tuples.abo* tuple)
    {
        return (bool*)((byte*)tuple + 12);
    }

    internal static unsafe eo* say(boost.tuples.abo* tuple)
    {
        return (eo*)*(int*)tuple;
    }

    /// <summary>
    /// The bool of abt lies at offset 17.
    /// </summary>
    internal static unsafe bool* saz(boost.tuples.abt* tuple)
    {
        return (bool*)((byte*)tuple + 17);
    }

    /// <summary>
    /// abw layout: an eo inline at 4, an I3840 at 8, and word 0 pointing to an eo.
    /// </summary>
    internal static unsafe eo* sba(boost.tuples.abw* tuple)
    {
        return (eo*)((byte*)tuple + 4);
    }

    internal static unsafe I3840* sbb(boost.tuples.abw* tuple)
    {
        return (I3840*)((byte*)tuple + 8);
    }

    internal static unsafe eo* sbc(boost.tuples.abw* tuple)
    {
        return (eo*)*(int*)tuple;
    }

    internal static unsafe eo* sbd(boost.tuples.abz* tuple)
    {
        return (eo*)*(int*)tuple;
    }

    /// <summary>
    /// Checked equality over auto_any storage, using the same container rule as rzb. The tag only
    /// selects the overload.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool sbg(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.aco* tag)
    {
        uint container = *(uint*)cur;
        if (container == 0u || container != *(uint*)end)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((byte*)cur + 4) == *(int*)((byte*)end + 4);
    }

    /// <summary>
    /// Treats the iterator storage as a std.dr and passes it to ncr, and the tag is not read.
    /// </summary>
    internal static unsafe void sbh(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.aco* tag)
    {
        ncr((std.dr*)cur);
    }

    internal static unsafe boost.el* sbi(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.aco* tag)
    {
        return naa((std.dr*)cur);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool sbj(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.acq* tag)
    {
        uint container = *(uint*)cur;
        if (container == 0u || container != *(uint*)end)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((byte*)cur + 4) == *(int*)((byte*)end + 4);
    }

    /// <summary>
    /// The owned object pointer is at offset 12 of the counted block. When it is not null it goes
    /// through myw and is then deleted, and the pointer word is not cleared.
    /// </summary>
    internal static unsafe void sbw(boost.detail.gf* counted)
    {
        I4482* value = (I4482*)*(int*)((byte*)counted + 12);
        if (value != null)
        {
            myw((std.ek*)value);
            delete((void*)value);
        }
    }

    /// <summary>
    /// Returns null for every type_info.
    /// </summary>
    internal static unsafe void* sbx(boost.detail.gf* counted, type_info* type)
    {
        return null;
    }

    /// <summary>
    /// Same teardown as sbw, taking the pointer directly. A null pointer does nothing.
    /// </summary>
    internal static unsafe void sca(I4482* x)
    {
        if (x != null)
        {
            myw((std.ek*)x);
            delete((void*)x);
        }
    }

    /// <summary>
    /// Reads one byte at offset 384, so the result is 0 to 255.
    /// </summary>
    internal static unsafe int sch(I1089* self)
    {
        return *((byte*)self + 384);
    }

    /// <summary>
    /// Returns 0 for every record.
    /// </summary>
    internal static unsafe uint scj(I1051* self)
    {
        return 0u;
    }

    /// <summary>
    /// Runs sdm before the lookup. item and index are not read, and sfg's result is reduced to 1 or
    /// 0.
    /// </summary>
    internal static unsafe int scp(I1041* self, char* name, I1003* item, int* index)
    {
        sdm(self);
        return sfg((I1051*)self, name, null, null) != 0 ? 1 : 0;
    }

    /// <summary>
    /// A negative int at offset 1384 blocks the write and returns 0. Otherwise value is stored at
    /// 1644 and 1 is returned.
    /// </summary>
    internal static unsafe int sda(I1041* self, int value)
    {
        if (*(int*)((byte*)self + 1384) < 0)
        {
            return 0;
        }
        *(int*)((byte*)self + 1644) = value;
        return 1;
    }

    /// <summary>
    /// Returns -1 when the int at 1480 is negative, otherwise the field at 1652.
    /// </summary>
    internal static unsafe int sdb(I1041* self)
    {
        if (*(int*)((byte*)self + 1480) < 0)
        {
            return -1;
        }
        return *(int*)((byte*)self + 1652);
    }

    /// <summary>
    /// Setter for the field sdb reads, gated by the same test at 1480.
    /// </summary>
    internal static unsafe int sdc(I1041* self, int value)
    {
        if (*(int*)((byte*)self + 1480) < 0)
        {
            return 0;
        }
        *(int*)((byte*)self + 1652) = value;
        return 1;
    }

    /// <summary>
    /// primary picks the flag at 1704 (nonzero) or 1708 (zero), and the flag is reported as 0 or 1.
    /// </summary>
    internal static unsafe int sdd(I1041* self, int primary)
    {
        if (primary != 0)
        {
            return *(int*)((byte*)self + 1704) != 0 ? 1 : 0;
        }
        return *(int*)((byte*)self + 1708) != 0 ? 1 : 0;
    }

    /// <summary>
    /// Stores bON normalised to 0 or 1 in the flag that sdd reads, and returns 1 on every path.
    /// </summary>
    internal static unsafe int sde(I1041* self, int primary, int bON)
    {
        if (primary != 0)
        {
            *(int*)((byte*)self + 1704) = bON != 0 ? 1 : 0;
        }
        else
        {
            *(int*)((byte*)self + 1708) = bON != 0 ? 1 : 0;
        }
        return 1;
    }

    /// <summary>
    /// Copies the vector held at offset 1620 into result, and always returns 1.
    /// </summary>
    internal static unsafe int sdf(I1041* self, std.mj* result)
    {
        sdp(result, (std.mj*)((byte*)self + 1620));
        return 1;
    }

    /// <summary>
    /// Vector assignment for 140-byte elements, where words 12, 16 and 20 are first, last and end
    /// of capacity. Self-assignment returns at once, and an empty source goes to npi.
    /// </summary>
    internal static unsafe std.mj* sdp(std.mj* self, std.mj* _Right)
    {
        if (self != _Right)
        {
            byte* left = (byte*)self;
            byte* right = (byte*)_Right;
            I1005* sourceFirst = (I1005*)*(int*)(right + 12);
            I1005* sourceLast = (I1005*)*(int*)(right + 16);
            int newSize = (int)(((byte*)sourceLast - (byte*)sourceFirst) / 140);
            if (newSize == 0)
            {
                npi(self);
            }
            else
            {
                I1005* first = (I1005*)*(int*)(left + 12);
                int oldSize = (int)(((byte*)*(int*)(left + 16) - (byte*)first) / 140);
                // Example: a source of 5 into a destination of 3 with capacity 8 copies 3 through
                // nrn and appends 2 through sed at the old last. With capacity 4, the old block is
                // deleted, nqj allocates for 5 and sed fills it. If nqj fails, last is left as is.
                if ((uint)newSize <= (uint)oldSize)
                {
                    nrn(sourceFirst, sourceLast, first);
                    *(int*)(left + 16) = (int)((byte*)first + newSize * 140);
                }
                else
                {
                    int capacity;
                    if (first == null)
                    {
                        capacity = 0;
                    }
                    else
                    {
                        capacity = (int)(((byte*)*(int*)(left + 20) - (byte*)first) / 140);
                    }
                    if ((uint)newSize <= (uint)capacity)
                    {
                        I1005* sourceMiddle = (I1005*)((byte*)sourceFirst + oldSize * 140);
                        nrn(sourceFirst, sourceMiddle, first);
                        *(int*)(left + 16) = (int)sed(self, sourceMiddle, sourceLast, (I1005*)*(int*)(left + 16));
                    }
                    else
                    {
                        if (first != null)
                        {
                            delete((void*)first);
                        }
                        if (nqj(self, (uint)newSize))
                        {
                            *(int*)(left + 16) = (int)sed(self, sourceFirst, sourceLast, (I1005*)*(int*)(left + 12));
                        }
                    }
                }
            }
        }
        return self;
    }

    internal static unsafe void sdu(std.ada* owner)
    {
        delete((void*)*(int*)owner);
    }

    internal static unsafe void sea(std.acz* allocator, I1003* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Backward copy of 148-byte records ending at _Dest, returning the start of the destination.
    /// For example, 2 records (296 bytes) give _Dest-296. Copying from the end keeps overlapping
    /// ranges intact when the destination lies to the right.
    /// </summary>
    internal static unsafe I1003* seg(I1003* _First, I1003* _Last, I1003* _Dest)
    {
        I1003* result = (I1003*)((byte*)_Dest - ((byte*)_Last - (byte*)_First) / 148 * 148);
        I1003* source = _Last;
        I1003* target = _Dest;
        while (source != _First)
        {
            source = (I1003*)((byte*)source - 148);
            target = (I1003*)((byte*)target - 148);
            sdo(target, source);
        }
        return result;
    }

    /// <summary>
    /// Constructs in place through sci when _Ptr is not null. If sci throws, constructed stays
    /// false, the finally block runs the two-argument delete and the exception carries on. A null
    /// _Ptr skips construction.
    /// </summary>
    internal static unsafe void sei(std.acz* allocator, I1003* _Ptr, I1003* _Val)
    {
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                sci(_Ptr, _Val);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)_Ptr, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Returns 0 and reads none of its arguments.
    /// </summary>
    internal static unsafe int seu(I1048* self, char* name, I1003* item, int* index)
    {
        return 0;
    }

    /// <summary>
    /// rny runs first. sfa is only tried when the image handle at 388 has no target. If sfa then
    /// returns 0, jgj is set and 0 is returned, and in every other case slg's result is returned.
    /// </summary>
    internal static unsafe int sff(I1051* self, double value)
    {
        rny();
        GCHandle imageHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)self + 388)));
        if (imageHandle.Target == null && sfa(self) == 0)
        {
            jgj = true;
            return 0;
        }
        return slg((I1089*)self, value);
    }

    /// <summary>
    /// Does nothing but set jgj when kxw is zero. With the int at 52 zero and restore set, a
    /// failing sfa clears kxw. The backup image is restored through sgq when either settings object
    /// is missing, or when oxd is 0 and state+184 is 0. A nonzero rvv result returns without
    /// touching jgj.
    /// </summary>
    internal static unsafe int sfj(I1051* self, int restore, int mode)
    {
        if (kxw != 0)
        {
            if (*(int*)((byte*)self + 52) == 0 && restore != 0)
            {
                if (sfa(self) == 0)
                {
                    kxw = 0;
                    jgj = true;
                    return kxw;
                }
                I1077* settings = I1852();
                I1076* state = I1851();
                if (settings == null || state == null || oxd(settings) == 0 && *(int*)((byte*)state + 184) == 0)
                {
                    sgq(self);
                }
            }
            kxw = rvv((I1112*)self, restore, mode);
            if (kxw != 0)
            {
                return kxw;
            }
        }
        jgj = true;
        return kxw;
    }

    /// <summary>
    /// Afterwards, sfw reads rows 0 and 1 as zeros, row 2 as (1,1,1,0) and row 3 as (0,0,0,1).
    /// </summary>
    internal static unsafe void sfv(I1051* self)
    {
        byte* p = (byte*)self;
        *(double*)(p + 600) = 0d;
        *(double*)(p + 592) = 0d;
        *(double*)(p + 584) = 0d;
        *(double*)(p + 680) = 0d;
        *(double*)(p + 672) = 0d;
        *(double*)(p + 664) = 0d;
        *(double*)(p + 624) = 1d;
        *(double*)(p + 616) = 1d;
        *(double*)(p + 608) = 1d;
        *(double*)(p + 648) = 0d;
        *(double*)(p + 640) = 0d;
        *(double*)(p + 632) = 0d;
        *(double*)(p + 656) = 1d;
    }

    /// <summary>
    /// Row 0 is stored at 584, row 1 at 664 and row 2 at 608, so rows 1 and 2 are swapped in
    /// memory. Row 3 is at 632 and 656. Column 3 of rows 0 to 2 is not stored and reads as 0.
    /// </summary>
    internal static unsafe double[,] sfw(I1051* self)
    {
        byte* p = (byte*)self;
        double[,] matrix = new double[4, 4];
        matrix[0, 0] = *(double*)(p + 584);
        matrix[0, 1] = *(double*)(p + 592);
        matrix[0, 2] = *(double*)(p + 600);
        matrix[0, 3] = 0d;
        matrix[1, 0] = *(double*)(p + 664);
        matrix[1, 1] = *(double*)(p + 672);
        matrix[1, 2] = *(double*)(p + 680);
        matrix[1, 3] = 0d;
        matrix[2, 0] = *(double*)(p + 608);
        matrix[2, 1] = *(double*)(p + 616);
        matrix[2, 2] = *(double*)(p + 624);
        matrix[2, 3] = 0d;
        matrix[3, 0] = *(double*)(p + 632);
        matrix[3, 1] = *(double*)(p + 640);
        matrix[3, 2] = *(double*)(p + 648);
        matrix[3, 3] = *(double*)(p + 656);
        return matrix;
    }

    /// <summary>
    /// Mirror of sfw. Column 3 of rows 0 to 2 is ignored, and trsq smaller than 4x4 throws
    /// IndexOutOfRangeException.
    /// </summary>
    internal static unsafe void sfx(I1051* self, double[,] trsq)
    {
        byte* p = (byte*)self;
        *(double*)(p + 584) = trsq[0, 0];
        *(double*)(p + 592) = trsq[0, 1];
        *(double*)(p + 600) = trsq[0, 2];
        *(double*)(p + 664) = trsq[1, 0];
        *(double*)(p + 672) = trsq[1, 1];
        *(double*)(p + 680) = trsq[1, 2];
        *(double*)(p + 608) = trsq[2, 0];
        *(double*)(p + 616) = trsq[2, 1];
        *(double*)(p + 624) = trsq[2, 2];
        *(double*)(p + 632) = trsq[3, 0];
        *(double*)(p + 640) = trsq[3, 1];
        *(double*)(p + 648) = trsq[3, 2];
        *(double*)(p + 656) = trsq[3, 3];
    }

    internal static unsafe int sga(I1051* self)
    {
        return *(int*)((byte*)self + 688);
    }

    internal static unsafe uint sgb(I1051* self)
    {
        return *(uint*)((byte*)self + 692);
    }

    /// <summary>
    /// The float at 696 widened to double. This is the same field sgo returns as position[2].
    /// </summary>
    internal static unsafe double sgc(I1051* self)
    {
        return *(float*)((byte*)self + 696);
    }

    /// <summary>
    /// Linear search over the 148-byte items (count at 744, base at 740), where the first item with
    /// tye == 0 wins. tyb is only called when the count is not positive, and in that case the
    /// result is null either way.
    /// </summary>
    internal static unsafe I1003* sgj(I1051* self, std.ef* name)
    {
        if (*(int*)((byte*)self + 744) > 0 || !tyb(name))
        {
            for (int i = 0; i < *(int*)((byte*)self + 744); i++)
            {
                I1003* item = (I1003*)((byte*)*(int*)((byte*)self + 740) + i * 148);
                if (tye(name, item) == 0)
                {
                    return item;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Bounds-checked index into the same item array. For example, index 2 gives base+296, and an
    /// index out of range gives null.
    /// </summary>
    internal static unsafe I1003* sgk(I1051* self, int index)
    {
        if (index >= 0 && index < *(int*)((byte*)self + 744))
        {
            return (I1003*)((byte*)*(int*)((byte*)self + 740) + index * 148);
        }
        return null;
    }

    internal static unsafe I3301* sgl(I1051* self)
    {
        return (I3301*)*(int*)((byte*)self + 748);
    }

    /// <summary>
    /// Converts 16 row-major doubles starting at offset 456. Element i goes to [i/4, i%4], so i=6
    /// lands at [1,2]. Doubles beyond float range become infinity.
    /// </summary>
    internal static unsafe float[,] sgm(I1051* self)
    {
        float[,] matrix = new float[4, 4];
        double* source = (double*)((byte*)self + 456);
        for (int i = 0; i < 16; i++)
        {
            matrix[i / 4, i % 4] = Convert.ToSingle(source[i]);
        }
        return matrix;
    }

    /// <summary>
    /// Element order is 700, 704, then 696, so the third element shares its field with sgc.
    /// </summary>
    internal static unsafe float[] sgo(I1051* self)
    {
        float[] position = new float[3];
        position[0] = *(float*)((byte*)self + 700);
        position[1] = *(float*)((byte*)self + 704);
        position[2] = *(float*)((byte*)self + 696);
        return position;
    }

    /// <summary>
    /// values must have at least three elements. They are written back in the same order sgo reads
    /// them, and the ref array itself is not replaced.
    /// </summary>
    internal static unsafe void sgp(I1051* self, ref float[] values)
    {
        float[] position = values;
        *(float*)((byte*)self + 700) = position[0];
        *(float*)((byte*)self + 704) = position[1];
        *(float*)((byte*)self + 696) = position[2];
    }

    /// <summary>
    /// Restores the backup image (handle at 1308) into the current slot (handle at 388). With no
    /// backup it returns 0. A different current image is disposed before the swap, and a target
    /// that is not IDisposable throws. Both handles stay allocated, and only the backup's target is
    /// cleared.
    /// </summary>
    internal static unsafe int sgq(I1051* self)
    {
        eo* backupSlot = (eo*)((byte*)self + 1308);
        GCHandle backup = GCHandle.FromIntPtr(new IntPtr(*(int*)backupSlot));
        if (backup.Target == null)
        {
            return 0;
        }
        eo* imageSlot = (eo*)((byte*)self + 388);
        GCHandle image = GCHandle.FromIntPtr(new IntPtr(*(int*)imageSlot));
        if (image.Target != backup.Target)
        {
            IDisposable disposable = (IDisposable)image.Target;
            if (disposable != null)
            {
                disposable.Dispose();
            }
            ret(imageSlot, backupSlot);
        }
        backup.Target = null;
        return 1;
    }

    /// <summary>
    /// Returns null while ovh reports a match and the flag at 528 of I1852 is set. Otherwise a
    /// backup image is preferred over the current one.
    /// </summary>
    internal static unsafe Image sgr(I1051* self)
    {
        if (ovh(I1852(), (I1074*)self) != 0 && *(int*)((byte*)I1852() + 528) != 0)
        {
            return null;
        }
        eo* backupSlot = (eo*)((byte*)self + 1308);
        eo* source;
        if (GCHandle.FromIntPtr(new IntPtr(*(int*)backupSlot)).Target != null)
        {
            source = backupSlot;
        }
        else
        {
            source = (eo*)((byte*)self + 388);
        }
        return (Image)GCHandle.FromIntPtr(new IntPtr(*(int*)source)).Target;
    }

    /// <summary>
    /// Both handles stay distinct but afterwards refer to the same Bitmap. A target that is not a
    /// Bitmap throws InvalidCastException.
    /// </summary>
    internal static unsafe eo* ret(eo* target, eo* r)
    {
        Bitmap bitmap = (Bitmap)GCHandle.FromIntPtr(new IntPtr(*(int*)r)).Target;
        GCHandle targetHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)target));
        targetHandle.Target = bitmap;
        return target;
    }

    /// <summary>
    /// Backward copy of 104-byte records through shr, returning the start of the destination, like
    /// seg.
    /// </summary>
    internal static unsafe I2135* shf(I2135* _First, I2135* _Last, I2135* _Dest)
    {
        I2135* result = (I2135*)((byte*)_Dest - ((byte*)_Last - (byte*)_First) / 104 * 104);
        I2135* source = _Last;
        I2135* target = _Dest;
        while (source != _First)
        {
            source = (I2135*)((byte*)source - 104);
            target = (I2135*)((byte*)target - 104);
            shr(target, source);
        }
        return result;
    }

    /// <summary>
    /// Backward copy of 472-byte records, each done as three member assignments at offsets 0, 24
    /// and 48. The three tag arguments only select the overload.
    /// </summary>
    internal static unsafe I2221* shj(I2221* _First, I2221* _Last, I2221* _Dest, std.forward_iterator_tag iteratorCategory, std._Nonscalar_ptr_iterator_tag pointerCategory, std._Range_checked_iterator_tag rangeChecked)
    {
        while (_First != _Last)
        {
            _Last = (I2221*)((byte*)_Last - 472);
            _Dest = (I2221*)((byte*)_Dest - 472);
            shv((std.kh*)_Dest, (std.kh*)_Last);
            sie((std.ki*)((byte*)_Dest + 24), (std.ki*)((byte*)_Last + 24));
            sis((I1633*)((byte*)_Dest + 48), (I1633*)((byte*)_Last + 48));
        }
        return _Dest;
    }

    /// <summary>
    /// Checked inequality, using the same container rule as rzb.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool shn(std.bs* iterator, std.bs* _Right)
    {
        uint container = *(uint*)iterator;
        if (container == 0u || container != *(uint*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((byte*)iterator + 4) != *(int*)((byte*)_Right + 4);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool sho(std.bt* iterator, std.bt* _Right)
    {
        uint container = *(uint*)iterator;
        if (container == 0u || container != *(uint*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((byte*)iterator + 4) != *(int*)((byte*)_Right + 4);
    }

    /// <summary>
    /// Record assignment: strings at 0 and 28 through txr, then ints at 56 and 64 to 72, one byte
    /// at 60, and seven floats from 76 to 100. Bytes 61 to 63 are not copied.
    /// </summary>
    internal static unsafe I2135* shr(I2135* target, I2135* source)
    {
        byte* dst = (byte*)target;
        byte* src = (byte*)source;
        txr((std.ef*)dst, (std.ef*)src);
        txr((std.ef*)(dst + 28), (std.ef*)(src + 28));
        *(int*)(dst + 56) = *(int*)(src + 56);
        *(dst + 60) = *(src + 60);
        *(int*)(dst + 64) = *(int*)(src + 64);
        *(int*)(dst + 68) = *(int*)(src + 68);
        *(int*)(dst + 72) = *(int*)(src + 72);
        *(float*)(dst + 76) = *(float*)(src + 76);
        *(float*)(dst + 80) = *(float*)(src + 80);
        *(float*)(dst + 84) = *(float*)(src + 84);
        *(float*)(dst + 88) = *(float*)(src + 88);
        *(float*)(dst + 92) = *(float*)(src + 92);
        *(float*)(dst + 96) = *(float*)(src + 96);
        *(float*)(dst + 100) = *(float*)(src + 100);
        return target;
    }

    /// <summary>
    /// Forward copy through shr that returns _Dest plus the copied length. For example, 3 records
    /// give _Dest+312. It suits ranges where the destination lies before the source or does not
    /// overlap it.
    /// </summary>
    internal static unsafe I2135* shs(I2135* _First, I2135* _Last, I2135* _Dest)
    {
        I2135* result = (I2135*)((byte*)_Dest + ((byte*)_Last - (byte*)_First) / 104 * 104);
        I2135* source = _First;
        I2135* target = _Dest;
        while (source != _Last)
        {
            shr(target, source);
            source = (I2135*)((byte*)source + 104);
            target = (I2135*)((byte*)target + 104);
        }
        return result;
    }
}
