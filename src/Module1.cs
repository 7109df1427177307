internal partial class Module1 {
    internal static unsafe void InitText(I1122* owner, char* text) {
    }
    internal static unsafe void ReleaseText(I1122* owner) {
    }
    /// <summary>
    /// The mutex's storage is handed to DeleteCriticalSection as a critical section, so it must not
    /// be locked or unlocked after this call.
    /// </summary>
    internal static unsafe void DestroyMutex(boost.details.pool.win32_mutex* mutex) {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)mutex);
    }
    /// <summary>
    /// Reads the 32-bit field at byte offset 8 and casts it to the enum. GetSecondaryKind reads the
    /// field at offset 12 the same way, and no range check is made on either value.
    /// </summary>
    internal static unsafe I3360 GetPrimaryKind(I1112* item) {
        return (I3360)(*(int*)((nint)item + 8));
    }
    internal static unsafe I3359 GetSecondaryKind(I1112* item) {
        return (I3359)(*(int*)((nint)item + 12));
    }
    /// <summary>
    /// Reads the 32-bit word at offset 196 of the view as a pointer. The sibling accessors read the
    /// same view at 188 (config), 192 (layout) and 204 (controller).
    /// </summary>
    internal static unsafe I1096* GetPanel(I1106* view) {
        return (I1096*)*(int*)((nint)view + 196);
    }
    /// <summary>
    /// Reads the owner pointer stored as a 32-bit word at offset 184 of the item.
    /// </summary>
    internal static unsafe I1102* GetOwner(I1104* item) {
        return (I1102*)*(int*)((nint)item + 184);
    }
    internal static unsafe void ReleaseResource(I4385* resource) {
        rmx((I1108*)resource);
    }
    /// <summary>
    /// Zeroes 72 bytes as 18 four-byte groups, writing each byte on its own from index 3 down to 0,
    /// then returns the same block for chaining.
    /// </summary>
    internal static unsafe I4574* ClearBytes(I4574* block) {
        for (int offset = 0; offset < 72; offset += 4) {
            for (int index = 3; index >= 0; index--) {
                *(sbyte*)((nint)block + offset + index) = 0;
            }
        }
        return block;
    }
    /// <summary>
    /// The holder pointer lives at offset 4 of the wrapper. The result is true only when the holder
    /// is non-null and its first word, the node pointer, is non-zero.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasNode(I3497.@internal.ei* pointer) {
        int result;
        I3497.@internal.I2092* holder = (I3497.@internal.I2092*)*(int*)((nint)pointer + 4);
        if (holder != null && *(int*)holder != 0) {
            result = 1;
        } else {
            result = 0;
        }
        return (byte)result != 0;
    }
    /// <summary>
    /// Gives null when the holder is missing; otherwise gives the stored pointer as is, which can
    /// itself be null. HasNode reports whether a usable node exists.
    /// </summary>
    internal static unsafe IXMLDOMNode* GetNode(I3497.@internal.ei* pointer) {
        I3497.@internal.I2092* holder = (I3497.@internal.I2092*)*(int*)((nint)pointer + 4);
        int node;
        if (holder != null) {
            node = *(int*)holder;
        } else {
            node = 0;
        }
        return (IXMLDOMNode*)node;
    }
    /// <summary>
    /// Same test as HasNode, applied to the attribute-map wrapper: the holder at offset 4 must
    /// exist and hold a non-zero first word.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasAttributes(I3497.@internal.er* pointer) {
        int result;
        I3497.@internal.I2092* holder = (I3497.@internal.I2092*)*(int*)((nint)pointer + 4);
        if (holder != null && *(int*)holder != 0) {
            result = 1;
        } else {
            result = 0;
        }
        return (byte)result != 0;
    }
    /// <summary>
    /// Gives null for a missing holder; otherwise the holder's first word as the attribute map.
    /// </summary>
    internal static unsafe IXMLDOMNamedNodeMap* GetAttributes(I3497.@internal.er* pointer) {
        I3497.@internal.I2092* holder = (I3497.@internal.I2092*)*(int*)((nint)pointer + 4);
        int attributes;
        if (holder != null) {
            attributes = *(int*)holder;
        } else {
            attributes = 0;
        }
        return (IXMLDOMNamedNodeMap*)attributes;
    }
    /// <summary>
    /// Same test as HasNode, applied to the node-list wrapper.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasNodeList(I3497.@internal.es* pointer) {
        int result;
        I3497.@internal.I2092* holder = (I3497.@internal.I2092*)*(int*)((nint)pointer + 4);
        if (holder != null && *(int*)holder != 0) {
            result = 1;
        } else {
            result = 0;
        }
        return (byte)result != 0;
    }
    /// <summary>
    /// Gives null for a missing holder; otherwise the holder's first word as the node list.
    /// </summary>
    internal static unsafe IXMLDOMNodeList* GetNodeList(I3497.@internal.es* pointer) {
        I3497.@internal.I2092* holder = (I3497.@internal.I2092*)*(int*)((nint)pointer + 4);
        int list;
        if (holder != null) {
            list = *(int*)holder;
        } else {
            list = 0;
        }
        return (IXMLDOMNodeList*)list;
    }
    /// <summary>
    /// Gives null for a missing holder; otherwise the holder's first word as the document. There is
    /// no matching Has check for this wrapper type.
    /// </summary>
    internal static unsafe IXMLDOMDocument* GetDocument(I3497.@internal.eh* pointer) {
        I3497.@internal.I2092* holder = (I3497.@internal.I2092*)*(int*)((nint)pointer + 4);
        int document;
        if (holder != null) {
            document = *(int*)holder;
        } else {
            document = 0;
        }
        return (IXMLDOMDocument*)document;
    }
    internal static unsafe void FreeBuffer(std.ex* vector) {
        delete((void*)*(int*)vector);
    }
    /// <summary>
    /// Builds an iterator as a pair of words: the container's first word, then the start position
    /// read from offset 24. The check compares start with start plus the length at offset 28, so it
    /// fails only when that sum wraps past 32 bits, and failure goes to the runtime's
    /// invalid-parameter handler.
    /// </summary>
    internal static unsafe std.dt* Begin(std.ek* text, std.dt* iterator) {
        uint offset;
        uint start = (uint)(*(int*)((nint)text + 24));
        offset = start;
        *(int*)iterator = 0;
        if (offset > (uint)(*(int*)((nint)text + 28) + (int)start)) {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = *(int*)text;
        *(int*)((nint)iterator + 4) = (int)offset;
        return iterator;
    }
    /// <summary>
    /// Same construction as the other Begin overload, filling the second iterator type.
    /// </summary>
    internal static unsafe std.dr* Begin(std.ek* text, std.dr* iterator) {
        uint offset;
        uint start = (uint)(*(int*)((nint)text + 24));
        offset = start;
        *(int*)iterator = 0;
        if (offset > (uint)(*(int*)((nint)text + 28) + (int)start)) {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = *(int*)text;
        *(int*)((nint)iterator + 4) = (int)offset;
        return iterator;
    }
    /// <summary>
    /// The end position is start plus length. For example, start 4 and length 10 give an iterator
    /// at position 14, while Begin gives 4 for the same text.
    /// </summary>
    internal static unsafe std.dr* End(std.ek* text, std.dr* iterator) {
        uint end;
        uint start = (uint)(*(int*)((nint)text + 24));
        end = (uint)(*(int*)((nint)text + 28)) + start;
        *(int*)iterator = 0;
        if (start > end) {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = *(int*)text;
        *(int*)((nint)iterator + 4) = (int)end;
        return iterator;
    }
    internal static unsafe void DeallocateBlock(std.ew* allocator, I4594* _Ptr, uint count) {
        delete((void*)_Ptr);
    }
    /// <summary>
    /// The guard's first word is the pointer to the critical section, so LeaveCriticalSection
    /// releases the lock that this guard holds.
    /// </summary>
    internal static unsafe void UnlockMutex(boost.details.pool.ff* lockGuard) {
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)*(int*)lockGuard);
    }
    /// <summary>
    /// Prepends a run of chunks to the pool's free list, whose head is the pool's first word. The
    /// partition size is the least common multiple of the requested size (offset 12) and 4, found
    /// with Euclid's method. For example, size 6 gives gcd 2 and partition 6/2*4=12. For n=3 the
    /// total is 18 bytes, which rounds up to 2 partitions, so the last one starts 12 bytes in.
    /// </summary>
    internal static unsafe void FreeChunks(boost.fc* pool, void* chunks, uint n) {
        uint partitionSize;
        sbyte* previous, current;
        uint remainder, totalSize, divisor, dividend;
        uint requestedSize = (uint)(*(int*)((nint)pool + 12));
        bool hasRemainder;
        uint size = requestedSize;
        remainder = 4u;
        dividend = requestedSize;
        do {
            divisor = remainder;
            remainder = dividend % remainder;
            dividend = divisor;
        } while (remainder != 0u);
        partitionSize = size / divisor << 2;
        totalSize = n * (uint)(*(int*)((nint)pool + 12));
        int roundUp;
        if (totalSize % partitionSize == 0u) {
            roundUp = 0;
        } else {
            roundUp = 1;
        }
        hasRemainder = roundUp != 0;
        // Points at the start of the last partition in the run: (partition count minus 1) times
        // the partition size, added to chunks.
        current = (sbyte*)((int)(((uint)(hasRemainder ? 1 : 0) + totalSize / partitionSize - 1u) * partitionSize / partitionSize * partitionSize) + (nint)chunks);
        *(int*)current = *(int*)pool;
        // Walks backward through the run so that each chunk's first word points to the chunk after
        // it in memory. A single-partition run skips this and links straight to the old head.
        if ((nint)current != (nint)chunks) {
            previous = (sbyte*)((nint)current - (int)partitionSize);
            if ((nint)previous != (nint)chunks) {
                do {
                    *(int*)previous = (int)current;
                    current = previous;
                    previous = (sbyte*)((nint)previous - (int)partitionSize);
                } while ((nint)previous != (nint)chunks);
            }
            *(int*)chunks = (int)current;
        }
        *(int*)pool = (int)chunks;
    }
    /// <summary>
    /// Splits a block of nsz bytes into npartition_sz-sized pieces and prepends them to the free
    /// list in address order, using the same backward linking as FreeChunks. For example, nsz 50
    /// and size 12 put the last piece at (38/12)*12=36, giving pieces at 0, 12, 24 and 36; the 2
    /// leftover bytes are not used.
    /// </summary>
    internal static unsafe void SegregateBlock(boost.fi* storage, void* block, uint nsz, uint npartition_sz) {
        sbyte* previous;
        sbyte* current = (sbyte*)((int)((nsz - npartition_sz) / npartition_sz * npartition_sz) + (nint)block);
        *(int*)current = *(int*)storage;
        if ((nint)current != (nint)block) {
            previous = (sbyte*)((nint)current - (int)npartition_sz);
            if ((nint)previous != (nint)block) {
                do {
                    *(int*)previous = (int)current;
                    current = previous;
                    previous = (sbyte*)((nint)previous - (int)npartition_sz);
                } while ((nint)previous != (nint)block);
            }
            *(int*)block = (int)current;
        }
        *(int*)storage = (int)block;
    }
    /// <summary>
    /// Both iterators must be non-null and name the same container in their first word, or the
    /// invalid-parameter handler runs. The result is true when their positions (second word) match,
    /// which marks the end of the loop.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ForeachDone(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.ft* tag) {
        uint container = (uint)(*(int*)cur);
        int valid;
        if (container == 0u) {
            valid = 0;
        } else {
            valid = 1;
        }
        if ((byte)valid == 0 || (byte)((int)container == *(int*)end ? 1 : 0) == 0) {
            _invalid_parameter_noinfo();
        }
        return (byte)(*(int*)((nint)cur + 4) == *(int*)((nint)end + 4) ? 1 : 0) != 0;
    }
    /// <summary>
    /// The default tag carries no data; ncj receives the insert position and the source range.
    /// </summary>
    internal static unsafe void InsertRange(std.ek* text, std.dr _Where, std.dr _First, std.dr _Last) {
        std.input_iterator_tag tag = default;
        ncj(text, _Where, _First, _Last, tag);
    }
    internal static unsafe void RunInitialization() {
        nan();
    }
    internal static unsafe void RunTermination() {
        nau();
    }
    /// <summary>
    /// The element count is the byte distance divided by 4, since each element is a 4-byte pointer.
    /// memmove_s copies all the bytes at once and handles overlapping ranges. The return value is
    /// the past-the-end of the destination; for example, 3 pointers give _Dest plus 12 bytes.
    /// </summary>
    internal static unsafe boost.el** CopyPointers(boost.el** _First, boost.el** _Last, boost.el** _Dest, boost.fa* _Al) {
        int byteCount;
        uint count = (uint)(int)((nint)_Last - (nint)_First >> 2);
        byteCount = (int)count * 4;
        nint end = byteCount + (nint)_Dest;
        if (count > 0u) {
            memmove_s((void*)_Dest, (uint)byteCount, (void*)_First, (uint)byteCount);
        }
        return (boost.el**)end;
    }
    /// <summary>
    /// Searches the free list for n chunks that are linked in order and also adjacent in memory,
    /// each next equal to the previous plus partition_size. It returns null when the list runs out
    /// first. start is the link slot before the candidate run; it begins as storage itself, so a
    /// run at the list head needs no special case.
    /// </summary>
    internal static unsafe void* MallocN(boost.fi* storage, uint n, uint partition_size) {
        void* start = (void*)storage;
        while (true) {
            uint first = (uint)(*(int*)start);
            if (first == 0u) {
                return null;
            }
            void* last = (void*)first;
            bool contiguous = true;
            // With n equal to 1 this loop never runs and the head chunk is taken at once.
            for (uint remaining = n - 1u; remaining != 0u; remaining = remaining - 1u) {
                void* next = (void*)*(int*)last;
                if ((nint)next != (nint)last + (int)partition_size) {
                    contiguous = false;
                    break;
                }
                last = next;
            }
            if (!contiguous) {
                // The search resumes at the chunk where adjacency broke, so the next candidate run
                // starts at that chunk's successor.
                start = last;
                continue;
            }
            int result = *(int*)start;
            *(int*)start = *(int*)last;
            return (void*)result;
        }
    }
    internal static unsafe void DestroyString(boost.detail.fx* holder) {
        txj((std.gb*)holder);
    }
    /// <summary>
    /// Makes the same container checks as ForeachDone, but the result is true when the two
    /// positions differ.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEqual(std.dr* left, std.dr* _Right) {
        uint container = (uint)(*(int*)left);
        int valid;
        if (container == 0u) {
            valid = 0;
        } else {
            valid = 1;
        }
        if ((byte)valid == 0 || (byte)((int)container == *(int*)_Right ? 1 : 0) == 0) {
            _invalid_parameter_noinfo();
        }
        return (byte)((byte)(*(int*)((nint)left + 4) == *(int*)((nint)_Right + 4) ? 1 : 0) == 0 ? 1 : 0) != 0;
    }
    /// <summary>
    /// Reports no deleter for any requested type.
    /// </summary>
    internal static unsafe void* GetDeleter(boost.detail.ga* holder, type_info* type) {
        return null;
    }
    /// <summary>
    /// The message string is held at offset 12 of the error object, and txq gives its characters.
    /// </summary>
    internal static unsafe sbyte* GetMessageText(std.runtime_error* error) {
        return txq((std.ho*)((nint)error + 12));
    }
    /// <summary>
    /// Placement form: it frees nothing, because the object sits in storage the caller owns. The
    /// Construct methods call it when construction fails.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place) {
    }
    /// <summary>
    /// Copies the four colour bytes one at a time and returns the target.
    /// </summary>
    internal static unsafe I1010* CopyColor(I1010* target, I1010* cl) {
        *(byte*)target = *(byte*)cl;
        *(byte*)((nint)target + 1) = *(byte*)((nint)cl + 1);
        *(byte*)((nint)target + 2) = *(byte*)((nint)cl + 2);
        *(byte*)((nint)target + 3) = *(byte*)((nint)cl + 3);
        return target;
    }
    /// <summary>
    /// A null source leaves the target null. Otherwise the copy is made by byte length, so embedded
    /// nulls and odd byte counts are kept. If the source was non-null but no copy could be
    /// allocated, nep is called with an error code.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CComBSTR* AssignBstr(ATL.CComBSTR* target, ATL.CComBSTR* src) {
        char* copy;
        uint source = (uint)(*(int*)src);
        if ((byte)(source == 0u ? 1 : 0) != 0) {
            copy = null;
        } else if (source != 0u) {
            copy = SysAllocStringByteLen((sbyte*)*(int*)src, SysStringByteLen((char*)source));
        } else {
            copy = SysAllocStringByteLen(null, 0u);
        }
        *(int*)target = (int)copy;
        if ((byte)(*(int*)src == 0 ? 1 : 0) == 0 && (byte)((nint)copy == 0 ? 1 : 0) != 0) {
            nep(-2147024882);
        }
        return target;
    }
    /// <summary>
    /// Frees the string that the wrapper's first word points to.
    /// </summary>
    internal static unsafe void FreeBstr(ATL.CComBSTR* bstr) {
        SysFreeString((char*)*(int*)bstr);
    }
    internal static unsafe void ClearVariant(ATL.CComVariant* variant) {
        VariantClear((tagVARIANT*)variant);
    }
    internal static unsafe int SendMessage(HWND__* hWnd, uint Msg, uint wParam, int lParam) {
        return SendMessageW(hWnd, Msg, wParam, lParam);
    }
    /// <summary>
    /// Clears the flag and always returns false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ResetFlag(bool* flag) {
        *(sbyte*)flag = 0;
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsTemporary(boost.foreach_detail_.auto_any_base* value) {
        return false;
    }
    /// <summary>
    /// Gives null for a null window; otherwise the handle stored at offset 16, which may be null if
    /// no window was created.
    /// </summary>
    internal static unsafe HWND__* GetWindowHandle(I1131* window) {
        if (window == null) {
            return null;
        }
        return (HWND__*)*(int*)((nint)window + 16);
    }
    /// <summary>
    /// The window must be non-null. A zero handle yields 0 without calling ShowWindow.
    /// </summary>
    internal static unsafe int ShowWindowState(I1131* window, int command) {
        uint handle = (uint)(*(int*)((nint)window + 16));
        int result;
        if (handle != 0u) {
            result = ShowWindow((HWND__*)handle, command);
        } else {
            result = 0;
        }
        return result;
    }
    internal static unsafe I1077* GetConfig(I1106* view) {
        return (I1077*)*(int*)((nint)view + 188);
    }
    internal static unsafe I1076* GetLayout(I1106* view) {
        return (I1076*)*(int*)((nint)view + 192);
    }
    internal static unsafe I1125* GetController(I1106* view) {
        return (I1125*)*(int*)((nint)view + 204);
    }
    /// <summary>
    /// Sets the byte flag at offset 277 of the view to mark it as modified.
    /// </summary>
    internal static unsafe void MarkModified(I1106* view) {
        *(sbyte*)((nint)view + 277) = 1;
    }
    /// <summary>
    /// The count is stored as a 32-bit value at offset 148 of the list.
    /// </summary>
    internal static unsafe int GetCount(I1069* list) {
        return *(int*)((nint)list + 148);
    }
    /// <summary>
    /// Doubles are stored from offset 8, indexed by the enum value; for example, index 2 reads the
    /// double at offset 24. The index is not range-checked, so callers must pass a valid value.
    /// </summary>
    internal static unsafe double GetDoubleSetting(I1078* settings, I3379 env) {
        return *(double*)((int)env * 8 + (nint)settings + 8);
    }
    /// <summary>
    /// Ints are stored from offset 64, indexed by the enum; for example, index 3 reads offset 76.
    /// The index is not range-checked here either.
    /// </summary>
    internal static unsafe int GetIntSetting(I1078* settings, I3498 env) {
        return *(int*)((int)env * 4 + (nint)settings + 64);
    }
    /// <summary>
    /// Width and height sit at offsets 528 and 532 of the config.
    /// </summary>
    internal static unsafe int GetWidth(I1077* config) {
        return *(int*)((nint)config + 528);
    }
    internal static unsafe int GetHeight(I1077* config) {
        return *(int*)((nint)config + 532);
    }
    internal static unsafe char* GetText(IDS* text) {
        return txt((std.ef*)text);
    }
    /// <summary>
    /// The entry holds two ints at 232 and 236, then two strings at 240 and 268. These are 28 bytes
    /// apart, the same string size the string vectors use below.
    /// </summary>
    internal static unsafe int GetFirstValue(I1110* entry) {
        return *(int*)((nint)entry + 232);
    }
    internal static unsafe int GetSecondValue(I1110* entry) {
        return *(int*)((nint)entry + 236);
    }
    internal static unsafe std.ef* GetFirstString(I1110* entry) {
        return (std.ef*)((nint)entry + 240);
    }
    internal static unsafe std.ef* GetSecondString(I1110* entry) {
        return (std.ef*)((nint)entry + 268);
    }
    /// <summary>
    /// Multiplies before dividing by pi; for example, pi/2 becomes 90. DegreeToRadian undoes this.
    /// </summary>
    internal static double RadianToDegree(double radian) {
        return radian * 180d / 3.141592653589793;
    }
    internal static double DegreeToRadian(double degree) {
        return degree * 3.141592653589793 / 180d;
    }
    /// <summary>
    /// Each rectangle is four doubles in the order x, y, width, height, as the Rect constructor
    /// takes them. A negative width or height makes that constructor throw. The result is 1 or 0
    /// for callers that expect an int.
    /// </summary>
    internal static unsafe int Intersects(I1033* rc1, I1033* rc2) {
        System.Windows.Rect second;
        System.Windows.Rect first = new System.Windows.Rect(*(double*)rc1, *(double*)((nint)rc1 + 8), *(double*)((nint)rc1 + 16), *(double*)((nint)rc1 + 24));
        second = new System.Windows.Rect(*(double*)rc2, *(double*)((nint)rc2 + 8), *(double*)((nint)rc2 + 16), *(double*)((nint)rc2 + 24));
        return first.IntersectsWith(second) ? 1 : 0;
    }
    /// <summary>
    /// Creates a throwaway DrawingVisual. The as-cast yields null when the type does not implement
    /// IDisposable, and then nothing more happens.
    /// </summary>
    internal static void DisposeDrawingVisual() {
        System.IDisposable disposable = (object)new System.Windows.Media.DrawingVisual() as System.IDisposable;
        if (disposable != null) {
            disposable.Dispose();
        }
    }
    /// <summary>
    /// Stores the locale pointer's value in the guard's first word and returns the guard.
    /// </summary>
    internal static unsafe boost.scope_exit.aux.jn* InitScopeGuard(boost.scope_exit.aux.jn* guard, localeinfo_struct** val) {
        *(int*)guard = *(int*)val;
        return guard;
    }
    internal static unsafe void FreeArray(std.jo* vector) {
        delete((void*)*(int*)vector);
    }
    /// <summary>
    /// The destination is treated as 260 wide characters. The wcscpy_s return code is passed back,
    /// and 0 means success.
    /// </summary>
    internal static unsafe int CopyPath(j.fr* _Dest, char* _Source) {
        return wcscpy_s((char*)_Dest, 260u, _Source);
    }
    /// <summary>
    /// Same checks and equality test as ForeachDone, for a different tag type.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ForeachEnded(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.ju* tag) {
        uint container = (uint)(*(int*)cur);
        int valid;
        if (container == 0u) {
            valid = 0;
        } else {
            valid = 1;
        }
        if ((byte)valid == 0 || (byte)((int)container == *(int*)end ? 1 : 0) == 0) {
            _invalid_parameter_noinfo();
        }
        return (byte)(*(int*)((nint)cur + 4) == *(int*)((nint)end + 4) ? 1 : 0) != 0;
    }
    /// <summary>
    /// Same 4-byte-element bulk copy as CopyPointers, for tuple pointers.
    /// </summary>
    internal static unsafe boost.tuples.je** CopyTuplePointers(boost.tuples.je** _First, boost.tuples.je** _Last, boost.tuples.je** _Dest, std.jp* _Al) {
        int byteCount;
        uint count = (uint)(int)((nint)_Last - (nint)_First >> 2);
        byteCount = (int)count * 4;
        nint end = byteCount + (nint)_Dest;
        if (count > 0u) {
            memmove_s((void*)_Dest, (uint)byteCount, (void*)_First, (uint)byteCount);
        }
        return (boost.tuples.je**)end;
    }
    /// <summary>
    /// Thin wrappers over the Unicode Win32 message-loop and message-box functions, returning their
    /// results unchanged.
    /// </summary>
    internal static unsafe int DispatchMessage(tagMSG* lpMsg) {
        return DispatchMessageW(lpMsg);
    }
    internal static unsafe int GetMessage(tagMSG* lpMsg, HWND__* hWnd, uint wMsgFilterMin, uint wMsgFilterMax) {
        return GetMessageW(lpMsg, hWnd, wMsgFilterMin, wMsgFilterMax);
    }
    internal static unsafe int MessageBox(HWND__* hWnd, char* lpText, char* lpCaption, uint uType) {
        return MessageBoxW(hWnd, lpText, lpCaption, uType);
    }
    internal static unsafe void DestroyNoncopyable(boost.noncopyable_.noncopyable* value) {
    }
    internal static unsafe boost.noncopyable_.noncopyable* ConstructNoncopyable(boost.noncopyable_.noncopyable* value) {
        return value;
    }
    /// <summary>
    /// Registers ngw to run at process exit through the managed atexit list.
    /// </summary>
    internal static unsafe void RegisterExit() {
        _atexit_m((delegate*<void>)(&ngw));
    }
    /// <summary>
    /// Both format-error types are destroyed through the base exception destructor.
    /// </summary>
    internal static unsafe void DestroyFormatError(boost.io.format_error* error) {
        txw((std.exception*)error);
    }
    internal static unsafe void DestroyBadFormatString(boost.io.bad_format_string* error) {
        txw((std.exception*)error);
    }
    /// <summary>
    /// Each of these frees the buffer whose pointer is in the holder's first word, without calling
    /// per-element destructors.
    /// </summary>
    internal static unsafe void FreeEntryArray(std.kn* holder) {
        delete((void*)*(int*)holder);
    }
    internal static unsafe void FreeStringArray(std.kp* holder) {
        delete((void*)*(int*)holder);
    }
    internal static unsafe void FreeRecordArray(std.kr* holder) {
        delete((void*)*(int*)holder);
    }
    internal static unsafe void FreeItemArray(std.kt* holder) {
        delete((void*)*(int*)holder);
    }
    internal static unsafe void FreePairArray(std.kv* holder) {
        delete((void*)*(int*)holder);
    }
    /// <summary>
    /// Vector layout: allocator at 8, then first, last and end pointers at 12, 16 and 20. All three
    /// are cleared first, so a zero capacity leaves an empty vector and returns false. The limit
    /// keeps capacity*52 within 32 bits: 82595524*52=4294967248. For example, capacity 10 sets end
    /// to buffer+520 and last to first, since no elements exist yet.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AllocateEntries(std.ke* vector, uint _Capacity) {
        *(int*)((nint)vector + 12) = 0;
        *(int*)((nint)vector + 16) = 0;
        *(int*)((nint)vector + 20) = 0;
        if (_Capacity == 0u) {
            return false;
        }
        if (82595524u < _Capacity) {
            nhz();
        }
        I2274* buffer = nib((std.km*)((nint)vector + 8), _Capacity);
        *(int*)((nint)vector + 12) = (int)buffer;
        *(int*)((nint)vector + 16) = (int)buffer;
        *(int*)((nint)vector + 20) = (int)((int)_Capacity * 52 + (nint)buffer);
        return true;
    }
    /// <summary>
    /// Frees the buffer without any per-element calls, then resets all three pointers so the vector
    /// reads as empty.
    /// </summary>
    internal static unsafe void TidyEntries(std.ke* vector) {
        uint first = (uint)(*(int*)((nint)vector + 12));
        if (first != 0u) {
            delete((void*)first);
        }
        *(int*)((nint)vector + 12) = 0;
        *(int*)((nint)vector + 16) = 0;
        *(int*)((nint)vector + 20) = 0;
    }
    /// <summary>
    /// Same scheme with 28-byte strings; 153391689*28=4294967292 is the largest size below 2^32.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AllocateStrings(std.kf* vector, uint _Capacity) {
        *(int*)((nint)vector + 12) = 0;
        *(int*)((nint)vector + 16) = 0;
        *(int*)((nint)vector + 20) = 0;
        if (_Capacity == 0u) {
            return false;
        }
        if (153391689u < _Capacity) {
            nid();
        }
        std.ef* buffer = nif((std.ko*)((nint)vector + 8), _Capacity);
        *(int*)((nint)vector + 12) = (int)buffer;
        *(int*)((nint)vector + 16) = (int)buffer;
        *(int*)((nint)vector + 20) = (int)((int)_Capacity * 28 + (nint)buffer);
        return true;
    }
    /// <summary>
    /// Destroys only the constructed range from first to last with txx before freeing. The spare
    /// capacity between last and end is never touched.
    /// </summary>
    internal static unsafe void TidyStrings(std.kf* vector) {
        std.ef* current, last;
        uint first = (uint)(*(int*)((nint)vector + 12));
        if (first != 0u) {
            last = (std.ef*)*(int*)((nint)vector + 16);
            current = (std.ef*)first;
            if ((nint)current != (nint)last) {
                do {
                    txx(current);
                    current = (std.ef*)((nint)current + 28);
                } while ((nint)current != (nint)last);
            }
            delete((void*)*(int*)((nint)vector + 12));
        }
        *(int*)((nint)vector + 12) = 0;
        *(int*)((nint)vector + 16) = 0;
        *(int*)((nint)vector + 20) = 0;
    }
    /// <summary>
    /// Same scheme with 472-byte records; 9099506*472=4294966832.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AllocateRecords(std.kg* vector, uint _Capacity) {
        *(int*)((nint)vector + 12) = 0;
        *(int*)((nint)vector + 16) = 0;
        *(int*)((nint)vector + 20) = 0;
        if (_Capacity == 0u) {
            return false;
        }
        if (9099506u < _Capacity) {
            nih();
        }
        I2221* buffer = nij((std.kq*)((nint)vector + 8), _Capacity);
        *(int*)((nint)vector + 12) = (int)buffer;
        *(int*)((nint)vector + 16) = (int)buffer;
        *(int*)((nint)vector + 20) = (int)((int)_Capacity * 472 + (nint)buffer);
        return true;
    }
    /// <summary>
    /// Runs niy on each constructed record, stepping 472 bytes each time, then frees the buffer and
    /// resets the pointers.
    /// </summary>
    internal static unsafe void TidyRecords(std.kg* vector) {
        I2221* current, last;
        uint first = (uint)(*(int*)((nint)vector + 12));
        if (first != 0u) {
            last = (I2221*)*(int*)((nint)vector + 16);
            current = (I2221*)first;
            if ((nint)current != (nint)last) {
                do {
                    niy(current);
                    current = (I2221*)((nint)current + 472);
                } while ((nint)current != (nint)last);
            }
            delete((void*)*(int*)((nint)vector + 12));
        }
        *(int*)((nint)vector + 12) = 0;
        *(int*)((nint)vector + 16) = 0;
        *(int*)((nint)vector + 20) = 0;
    }
    /// <summary>
    /// Same scheme with 104-byte items; 41297762*104=4294967248.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AllocateItems(std.kh* vector, uint _Capacity) {
        *(int*)((nint)vector + 12) = 0;
        *(int*)((nint)vector + 16) = 0;
        *(int*)((nint)vector + 20) = 0;
        if (_Capacity == 0u) {
            return false;
        }
        if (41297762u < _Capacity) {
            nil();
        }
        I2135* buffer = nin((std.ks*)((nint)vector + 8), _Capacity);
        *(int*)((nint)vector + 12) = (int)buffer;
        *(int*)((nint)vector + 16) = (int)buffer;
        *(int*)((nint)vector + 20) = (int)((int)_Capacity * 104 + (nint)buffer);
        return true;
    }
    internal static unsafe void TidyItems(std.kh* vector) {
        uint first = (uint)(*(int*)((nint)vector + 12));
        if (first != 0u) {
            // Destruction of the live items is handed to nik before the buffer is freed.
            nik(vector, (I2135*)first, (I2135*)*(int*)((nint)vector + 16));
            delete((void*)*(int*)((nint)vector + 12));
        }
        *(int*)((nint)vector + 12) = 0;
        *(int*)((nint)vector + 16) = 0;
        *(int*)((nint)vector + 20) = 0;
    }
    /// <summary>
    /// Same scheme with 48-byte pairs; 89478485*48=4294967280.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AllocatePairs(std.ki* vector, uint _Capacity) {
        *(int*)((nint)vector + 12) = 0;
        *(int*)((nint)vector + 16) = 0;
        *(int*)((nint)vector + 20) = 0;
        if (_Capacity == 0u) {
            return false;
        }
        if (89478485u < _Capacity) {
            nip();
        }
        I1772* buffer = nir((std.ku*)((nint)vector + 8), _Capacity);
        *(int*)((nint)vector + 12) = (int)buffer;
        *(int*)((nint)vector + 16) = (int)buffer;
        *(int*)((nint)vector + 20) = (int)((int)_Capacity * 48 + (nint)buffer);
        return true;
    }
    internal static unsafe void TidyPairs(std.ki* vector) {
        I1772* current, first, last;
        uint start = (uint)(*(int*)((nint)vector + 12));
        if (start != 0u) {
            last = (I1772*)*(int*)((nint)vector + 16);
            first = (I1772*)start;
            current = first;
            if ((nint)first != (nint)last) {
                do {
                    // Each pair starts with a string, so destroying the element at its own address
                    // with txx cleans up that member. DestroyPair does the same for one pair.
                    txx((std.ef*)current);
                    current = (I1772*)((nint)current + 48);
                } while ((nint)current != (nint)last);
            }
            delete((void*)*(int*)((nint)vector + 12));
        }
        *(int*)((nint)vector + 12) = 0;
        *(int*)((nint)vector + 16) = 0;
        *(int*)((nint)vector + 20) = 0;
    }
    /// <summary>
    /// The count is ignored; the whole block is freed in one call.
    /// </summary>
    internal static unsafe void DeallocateEntries(std.km* allocator, I2274* _Ptr, uint count) {
        delete((void*)_Ptr);
    }
    /// <summary>
    /// Destroys the strings in the range but leaves their storage allocated; the matching
    /// Deallocate method frees it.
    /// </summary>
    internal static unsafe void DestroyStrings(std.kf* vector, std.ef* _First, std.ef* _Last) {
        std.ef* current = _First;
        if ((nint)_First != (nint)_Last) {
            do {
                txx(current);
                current = (std.ef*)((nint)current + 28);
            } while ((nint)current != (nint)_Last);
        }
    }
    internal static unsafe void DeallocateStrings(std.ko* allocator, std.ef* _Ptr, uint count) {
        delete((void*)_Ptr);
    }
    internal static unsafe void DestroyRecords(std.kg* vector, I2221* _First, I2221* _Last) {
        I2221* current = _First;
        if ((nint)_First != (nint)_Last) {
            do {
                niy(current);
                current = (I2221*)((nint)current + 472);
            } while ((nint)current != (nint)_Last);
        }
    }
    internal static unsafe void DeallocateRecords(std.kq* allocator, I2221* _Ptr, uint count) {
        delete((void*)_Ptr);
    }
    internal static unsafe void DeallocateItems(std.ks* allocator, I2135* _Ptr, uint count) {
        delete((void*)_Ptr);
    }
    internal static unsafe void DestroyPairs(std.ki* vector, I1772* _First, I1772* _Last) {
        I1772* current = _First;
        if ((nint)_First != (nint)_Last) {
            do {
                txx((std.ef*)current);
                current = (I1772*)((nint)current + 48);
            } while ((nint)current != (nint)_Last);
        }
    }
    internal static unsafe void DeallocatePairs(std.ku* allocator, I1772* _Ptr, uint count) {
        delete((void*)_Ptr);
    }
    internal static unsafe void DestroyPair(I1772* pair) {
        txx((std.ef*)pair);
    }
    /// <summary>
    /// The element count is the byte span divided by 28; for example, 84 bytes gives 3.
    /// </summary>
    internal static unsafe uint StringCount(std.kf* vector) {
        return (uint)((*(int*)((nint)vector + 16) - *(int*)((nint)vector + 12)) / 28);
    }
    /// <summary>
    /// A null slot is skipped. If the copy in txs throws, the finally block calls the placement
    /// delete, which frees nothing, and the exception carries on to the caller.
    /// </summary>
    internal static unsafe void ConstructString(std.ko* allocator, std.ef* _Ptr, std.ef* _Val) {
        if (_Ptr == null) {
            return;
        }
        bool constructed = false;
        try {
            txs(_Ptr, _Val);
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)_Ptr, (void*)_Ptr);
            }
        }
    }
    /// <summary>
    /// Same guarded construction as ConstructString, copying an item with njh.
    /// </summary>
    internal static unsafe void ConstructItem(std.ks* allocator, I2135* _Ptr, I2135* _Val) {
        if (_Ptr == null) {
            return;
        }
        bool constructed = false;
        try {
            njh(_Ptr, _Val);
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)_Ptr, (void*)_Ptr);
            }
        }
    }
    /// <summary>
    /// Same guarded construction, copying a pair with nji.
    /// </summary>
    internal static unsafe void ConstructPair(std.ku* allocator, I1772* _Ptr, I1772* _Val) {
        if (_Ptr == null) {
            return;
        }
        bool constructed = false;
        try {
            nji(_Ptr, _Val);
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)_Ptr, (void*)_Ptr);
            }
        }
    }
}
