// The compiled-in standard library and boost: vectors, deques, trees and BOOST_FOREACH steps.
using System;

// Containers own a container word at 0: 0, or a 4-byte low-heap block that holds the container's
// address (MSVC's aux block; their destructors free it). Iterators copy that word, so a deque
// iterator finds its deque at *(int*)word (a container whose word points at itself also works).
internal unsafe partial class Module1 {
    internal static unsafe void nhz() {
        throw new InvalidOperationException("vector<T> too long");
    }
    internal static unsafe void nid() {
        throw new InvalidOperationException("vector<T> too long");
    }
    internal static unsafe void nih() {
        throw new InvalidOperationException("vector<T> too long");
    }
    internal static unsafe void nil() {
        throw new InvalidOperationException("vector<T> too long");
    }
    internal static unsafe void nip() {
        throw new InvalidOperationException("vector<T> too long");
    }
    internal static unsafe void qse() {
        throw new InvalidOperationException("vector<T> too long");
    }
    /// <summary>
    /// allocator::allocate: a count whose byte size overflows 32 bits is bad_alloc.
    /// </summary>
    internal static unsafe I2274* nib(std.km* allocator, uint count) {
        if (count != 0u && uint.MaxValue / count < 52u) {
            throw new OutOfMemoryException("bad allocation");
        }
        return (I2274*)@new(count * 52u);
    }
    internal static unsafe std.ef* nif(std.ko* allocator, uint count) {
        if (count != 0u && uint.MaxValue / count < 28u) {
            throw new OutOfMemoryException("bad allocation");
        }
        return (std.ef*)@new(count * 28u);
    }
    internal static unsafe I2221* nij(std.kq* allocator, uint count) {
        if (count != 0u && uint.MaxValue / count < 472u) {
            throw new OutOfMemoryException("bad allocation");
        }
        return (I2221*)@new(count * 472u);
    }
    internal static unsafe I2135* nin(std.ks* allocator, uint count) {
        if (count != 0u && uint.MaxValue / count < 104u) {
            throw new OutOfMemoryException("bad allocation");
        }
        return (I2135*)@new(count * 104u);
    }
    internal static unsafe I1772* nir(std.ku* allocator, uint count) {
        if (count != 0u && uint.MaxValue / count < 48u) {
            throw new OutOfMemoryException("bad allocation");
        }
        return (I1772*)@new(count * 48u);
    }
    /// <summary>
    /// vector::_Buy for these five element types is the Allocate* of Module1.cs.
    /// </summary>
    internal static unsafe bool nhp(std.ke* vector, uint count) {
        return AllocateEntries(vector, count);
    }
    internal static unsafe bool nhr(std.kf* vector, uint count) {
        return AllocateStrings(vector, count);
    }
    internal static unsafe bool nht(std.kg* vector, uint count) {
        return AllocateRecords(vector, count);
    }
    internal static unsafe bool nhv(std.kh* vector, uint count) {
        return AllocateItems(vector, count);
    }
    internal static unsafe bool nhx(std.ki* vector, uint count) {
        return AllocatePairs(vector, count);
    }
    /// <summary>
    /// _Buy of vector&lt;I1005&gt; (140-byte elements): first, last and end are emptied first.
    /// </summary>
    internal static unsafe bool nqj(std.mj* vector, uint count) {
        nint v = (nint)vector;
        *(int*)(v + 12) = 0;
        *(int*)(v + 16) = 0;
        *(int*)(v + 20) = 0;
        if (count == 0u) {
            return false;
        }
        // 30678337 * 140 = 4294967180 is the last count that fits in 32 bits.
        if (30678337u < count) {
            throw new InvalidOperationException("vector<T> too long");
        }
        int buffer = (int)@new(count * 140u);
        *(int*)(v + 12) = buffer;
        *(int*)(v + 16) = buffer;
        *(int*)(v + 20) = buffer + (int)count * 140;
        return true;
    }
    /// <summary>
    /// _Buy of vector&lt;I1103*&gt; (4-byte elements).
    /// </summary>
    internal static unsafe bool nqf(std.ep* vector, uint count) {
        nint v = (nint)vector;
        *(int*)(v + 12) = 0;
        *(int*)(v + 16) = 0;
        *(int*)(v + 20) = 0;
        if (count == 0u) {
            return false;
        }
        if (0x3FFFFFFFu < count) {
            throw new InvalidOperationException("vector<T> too long");
        }
        int buffer = (int)@new(count * 4u);
        *(int*)(v + 12) = buffer;
        *(int*)(v + 16) = buffer;
        *(int*)(v + 20) = buffer + (int)count * 4;
        return true;
    }
    /// <summary>
    /// vector::clear destroys the elements and keeps the storage: last = first.
    /// </summary>
    internal static unsafe void noy(std.ep* vector) {
        *(int*)((nint)vector + 16) = *(int*)((nint)vector + 12);
    }
    internal static unsafe void npi(std.mj* vector) {
        *(int*)((nint)vector + 16) = *(int*)((nint)vector + 12);
    }
    internal static unsafe void sij(std.ke* vector) {
        *(int*)((nint)vector + 16) = *(int*)((nint)vector + 12);
    }
    internal static unsafe void nvo(std.kf* vector) {
        DestroyStrings(vector, (std.ef*)*(int*)((nint)vector + 12), (std.ef*)*(int*)((nint)vector + 16));
        *(int*)((nint)vector + 16) = *(int*)((nint)vector + 12);
    }
    internal static unsafe void shq(std.kh* vector) {
        nik(vector, (I2135*)*(int*)((nint)vector + 12), (I2135*)*(int*)((nint)vector + 16));
        *(int*)((nint)vector + 16) = *(int*)((nint)vector + 12);
    }
    internal static unsafe void shy(std.ki* vector) {
        DestroyPairs(vector, (I1772*)*(int*)((nint)vector + 12), (I1772*)*(int*)((nint)vector + 16));
        *(int*)((nint)vector + 16) = *(int*)((nint)vector + 12);
    }
    internal static unsafe void six(std.kg* vector) {
        DestroyRecords(vector, (I2221*)*(int*)((nint)vector + 12), (I2221*)*(int*)((nint)vector + 16));
        *(int*)((nint)vector + 16) = *(int*)((nint)vector + 12);
    }
    /// <summary>
    /// vector&lt;int&gt;::push_back. A full vector grows by half its capacity (at least one
    /// element) into a new block; the value is read before the old block is freed.
    /// </summary>
    internal static unsafe void nms(ls* vector, int* value) {
        nint v = (nint)vector;
        int item = *value;
        int first = *(int*)(v + 12);
        int last = *(int*)(v + 16);
        if (last == *(int*)(v + 20)) {
            uint size = (uint)(last - first) >> 2;
            uint capacity = (uint)(*(int*)(v + 20) - first) >> 2;
            if (size == 0x3FFFFFFFu) {
                throw new InvalidOperationException("vector<T> too long");
            }
            capacity = 0x3FFFFFFFu - capacity / 2u < capacity ? 0u : capacity + capacity / 2u;
            if (capacity < size + 1u) {
                capacity = size + 1u;
            }
            int buffer = (int)@new(capacity * 4u);
            memmove_s((void*)buffer, size * 4u, (void*)first, size * 4u);
            if (first != 0) {
                delete((void*)first);
            }
            *(int*)(v + 12) = buffer;
            *(int*)(v + 20) = buffer + (int)capacity * 4;
            last = buffer + (int)size * 4;
        }
        *(int*)last = item;
        *(int*)(v + 16) = last + 4;
    }
    internal static unsafe I1103** puo(std.ep* vector, uint index) {
        return VectorAt(vector, index);
    }
    /// <summary>
    /// std::copy of a range of 4-byte pointers; returns the end of the destination.
    /// </summary>
    internal static unsafe int nro(int first, int last, int dest) {
        uint bytes = (uint)(last - first) & ~3u;
        memmove_s((void*)dest, bytes, (void*)first, bytes);
        return dest + (int)bytes;
    }
    internal static unsafe I1005* nrn(I1005* first, I1005* last, I1005* dest) {
        uint bytes = (uint)(((nint)last - (nint)first) / 140 * 140);
        memmove_s(dest, bytes, first, bytes);
        return (I1005*)((nint)dest + (int)bytes);
    }
    /// <summary>
    /// std::copy of records; Module1.10.cs calls sib, siv and sik with ints, and with a pointer end.
    /// </summary>
    internal static unsafe I1772* sib(int first, int last, int dest) {
        return shz((I1772*)first, (I1772*)last, (I1772*)dest, default, default, default);
    }
    internal static unsafe I1772* sib(int first, I1772* last, int dest) {
        return sib(first, (int)last, dest);
    }
    internal static unsafe I2221* siv(int first, int last, int dest) {
        return sit((I2221*)first, (I2221*)last, (I2221*)dest, default, default, default);
    }
    internal static unsafe I2221* siv(int first, I2221* last, int dest) {
        return siv(first, (int)last, dest);
    }
    internal static unsafe I2274* sik(int first, int last, int dest) {
        uint bytes = (uint)((last - first) / 52 * 52);
        memmove_s((void*)dest, bytes, (void*)first, bytes);
        return (I2274*)(dest + (int)bytes);
    }
    internal static unsafe I2274* sik(int first, I2274* last, int dest) {
        return sik(first, (int)last, dest);
    }
    /// <summary>
    /// _Ucopy: copy-constructs [first, last) into the raw storage at dest and returns the new last.
    /// If a construction throws, the elements already built are destroyed.
    /// </summary>
    internal static unsafe I1005* sed(std.mj* vector, I1005* first, I1005* last, I1005* dest) {
        return nrn(first, last, dest);
    }
    internal static unsafe I2274* sim(std.ke* vector, I2274* first, I2274* last, I2274* dest) {
        return sik((int)first, (int)last, (int)dest);
    }
    internal static unsafe I2135* shu(std.kh* vector, I2135* first, I2135* last, I2135* dest) {
        I2135* next = dest;
        try {
            for (; first != last; first = (I2135*)((nint)first + 104)) {
                ConstructItem((std.ks*)((nint)vector + 8), next, first);
                next = (I2135*)((nint)next + 104);
            }
        } catch {
            nik(vector, dest, next);
            throw;
        }
        return next;
    }
    internal static unsafe I1772* sid(std.ki* vector, I1772* first, I1772* last, I1772* dest) {
        I1772* next = dest;
        try {
            for (; first != last; first = (I1772*)((nint)first + 48)) {
                ConstructPair((std.ku*)((nint)vector + 8), next, first);
                next = (I1772*)((nint)next + 48);
            }
        } catch {
            DestroyPairs(vector, dest, next);
            throw;
        }
        return next;
    }
    internal static unsafe std.ef* sip(std.kf* vector, std.ef* first, std.ef* last, std.ef* dest) {
        std.ef* next = dest;
        try {
            for (; first != last; first = (std.ef*)((nint)first + 28)) {
                ConstructString((std.ko*)((nint)vector + 8), next, first);
                next = (std.ef*)((nint)next + 28);
            }
        } catch {
            DestroyStrings(vector, dest, next);
            throw;
        }
        return next;
    }
    /// <summary>
    /// Each I2221 is first built empty (zeroed, a container block for each vector, each string
    /// constructed; offsets as in niy), then assigned from its source by sit.
    /// </summary>
    internal static unsafe I2221* sig(std.kg* vector, I2221* first, I2221* last, I2221* dest) {
        nint end = (nint)dest + ((nint)last - (nint)first) / 472 * 472;
        nint next = (nint)dest;
        try {
            for (; next != end; next += 472) {
                for (int offset = 0; offset < 472; offset += 4) {
                    *(int*)(next + offset) = 0;
                }
                foreach (int offset in new[] { 0, 24, 112, 332, 356 }) {
                    int block = (int)@new(4u);
                    *(int*)block = (int)(next + offset);
                    *(int*)(next + offset) = block;
                }
                foreach (int offset in new[] { 48, 80, 136, 164, 200, 228, 256 }) {
                    txs((std.ef*)(next + offset));
                }
            }
            return sit(first, last, dest, default, default, default);
        } catch {
            DestroyRecords(vector, dest, (I2221*)next);
            throw;
        }
    }
    /// <summary>
    /// Destroys one I2221 (472 bytes), members last first: the I1633 at 48, whose I1549 at 136 holds
    /// a vector of strings at 356, a vector of I2274 at 332 (in its I2273 at 328) and strings at 256,
    /// 228, 200, 164 and 136, then its vector of I2221 at 112 and strings at 80 and 48; then the
    /// vector of I1772 at 24 and the vector of I2135 at 0. A vector goes by its Tidy and the release
    /// of its container block.
    /// </summary>
    internal static unsafe void niy(I2221* record) {
        nint r = (nint)record;
        TidyStrings((std.kf*)(r + 356));
        FreeStringArray((std.kp*)(r + 356));
        TidyEntries((std.ke*)(r + 332));
        FreeEntryArray((std.kn*)(r + 332));
        txx((std.ef*)(r + 256));
        txx((std.ef*)(r + 228));
        txx((std.ef*)(r + 200));
        txx((std.ef*)(r + 164));
        txx((std.ef*)(r + 136));
        TidyRecords((std.kg*)(r + 112));
        FreeRecordArray((std.kr*)(r + 112));
        txx((std.ef*)(r + 80));
        txx((std.ef*)(r + 48));
        TidyPairs((std.ki*)(r + 24));
        FreePairArray((std.kv*)(r + 24));
        TidyItems((std.kh*)r);
        FreeItemArray((std.kt*)r);
    }
    /// <summary>
    /// I2135 (104 bytes): strings at 0 and 28, plain fields from 56.
    /// </summary>
    internal static unsafe void nik(std.kh* vector, I2135* first, I2135* last) {
        for (; first != last; first = (I2135*)((nint)first + 104)) {
            txx((std.ef*)((nint)first + 28));
            txx((std.ef*)first);
        }
    }
    internal static unsafe void nio(std.ki* vector, I1772* first, I1772* last) {
        DestroyPairs(vector, first, last);
    }
    internal static unsafe I2135* njh(I2135* item, I2135* source) {
        nint d = (nint)item, s = (nint)source;
        txs((std.ef*)d, (std.ef*)s);
        txs((std.ef*)(d + 28), (std.ef*)(s + 28));
        for (int offset = 56; offset < 104; offset += 4) {
            *(int*)(d + offset) = *(int*)(s + offset);
        }
        return item;
    }
    /// <summary>
    /// I1772 (48 bytes): a string at 0, plain fields from 28.
    /// </summary>
    internal static unsafe I1772* nji(I1772* pair, I1772* source) {
        nint d = (nint)pair, s = (nint)source;
        txs((std.ef*)d, (std.ef*)s);
        for (int offset = 28; offset < 48; offset += 4) {
            *(int*)(d + offset) = *(int*)(s + offset);
        }
        return pair;
    }
    /// <summary>
    /// I1003 (148 bytes): the name string at 0; the other fields are read as plain data.
    /// </summary>
    internal static unsafe I1003* sci(I1003* item, I1003* source) {
        nint d = (nint)item, s = (nint)source;
        txs((std.ef*)d, (std.ef*)s);
        for (int offset = 28; offset < 148; offset += 4) {
            *(int*)(d + offset) = *(int*)(s + offset);
        }
        return item;
    }
    internal static unsafe I1003* sdo(I1003* item, I1003* source) {
        nint d = (nint)item, s = (nint)source;
        txr((std.ef*)d, (std.ef*)s);
        for (int offset = 28; offset < 148; offset += 4) {
            *(int*)(d + offset) = *(int*)(s + offset);
        }
        return item;
    }

    /// <summary>
    /// The deque's map (at 16) holds mapsize (at 20) block pointers; position p lies in block
    /// p / perBlock, wrapped once by mapsize, at index p % perBlock.
    /// </summary>
    static byte* DequeSlot(byte* deque, uint position, int size, int perBlock) {
        uint block = position / (uint)perBlock;
        uint mapSize = (uint)*(int*)(deque + 20);
        if (mapSize <= block) {
            block -= mapSize;
        }
        return (byte*)(*(int*)(*(int*)(deque + 16) + (int)block * 4) + (int)(position % (uint)perBlock) * size);
    }
    /// <summary>
    /// Checked deref of a deque iterator {container word, position}. step -1 reads the element
    /// before the position, as boost's reverse_iterator does. A null container word, a position
    /// outside the elements, or stepping back from the first reaches _invalid_parameter_noinfo.
    /// </summary>
    static byte* DequeAt(void* iterator, int step, int size, int perBlock) {
        int word = *(int*)iterator;
        if (word == 0) {
            _invalid_parameter_noinfo();
        }
        byte* deque = (byte*)*(int*)word;
        uint offset = (uint)*(int*)(deque + 24);
        uint position = (uint)*(int*)((nint)iterator + 4);
        if (step < 0 && position <= offset) {
            _invalid_parameter_noinfo();
        }
        position += (uint)step;
        if (offset + (uint)*(int*)(deque + 28) <= position) {
            _invalid_parameter_noinfo();
        }
        return DequeSlot(deque, position, size, perBlock);
    }
    static void DequeNext(void* iterator) {
        int word = *(int*)iterator;
        if (word == 0) {
            _invalid_parameter_noinfo();
        }
        byte* deque = (byte*)*(int*)word;
        uint* position = (uint*)((nint)iterator + 4);
        if ((uint)*(int*)(deque + 24) + (uint)*(int*)(deque + 28) <= *position) {
            _invalid_parameter_noinfo();
        }
        ++*position;
    }
    /// <summary>
    /// MSVC deque::_Insert for input iterators: each element of [first, last) is pushed at the end
    /// nearer to where (push_front when where lies in the front half, else push_back), growing the
    /// map as _Growmap does; then runs are reversed to bring the new elements before where. perBlock
    /// is _DEQUESIZ (4 for 4-byte elements, 2 for 8-byte, 1 above). shared marks shared_ptr
    /// elements, whose copies add a use count (at +4 of the count block at +4). If a push throws,
    /// the elements pushed so far are taken off again.
    /// </summary>
    static void DequeInsert(byte* deque, void* where, void* first, void* last, int size, int perBlock, bool shared) {
        if (*(int*)where == 0 || *(int*)where != *(int*)deque) {
            _invalid_parameter_noinfo();
        }
        uint oldSize = (uint)*(int*)(deque + 28);
        uint at = (uint)*(int*)((nint)where + 4) - (uint)*(int*)(deque + 24);
        bool front = at < oldSize - at;
        uint block = (uint)perBlock;
        try {
            while (true) {
                if (*(int*)first == 0 || *(int*)first != *(int*)last) {
                    _invalid_parameter_noinfo();
                }
                if (*(int*)((nint)first + 4) == *(int*)((nint)last + 4)) {
                    break;
                }
                byte* value = DequeAt(first, 0, size, perBlock);
                uint offset = (uint)*(int*)(deque + 24);
                uint count = (uint)*(int*)(deque + 28);
                uint mapSize = (uint)*(int*)(deque + 20);
                if ((front ? offset : offset + count) % block == 0u && mapSize <= (count + block) / block) {
                    // _Growmap(1): by half the map, at least 8 blocks; the blocks from the first
                    // element's on keep their index, the wrapped ones follow them.
                    uint limit = uint.MaxValue / (uint)size / block;
                    if (limit - mapSize < 1u) {
                        throw new InvalidOperationException("deque<T> too long");
                    }
                    uint grow = mapSize / 2u < 8u ? 8u : mapSize / 2u;
                    if (grow > limit || mapSize > limit - grow) {
                        grow = 1u;
                    }
                    uint firstBlock = offset / block;
                    int oldMap = *(int*)(deque + 16);
                    int map = (int)@new((mapSize + grow) * 4u);
                    for (uint i = 0u; i < mapSize + grow; i++) {
                        *(int*)(map + (int)i * 4) = 0;
                    }
                    memmove_s((void*)(map + (int)firstBlock * 4), (mapSize - firstBlock) * 4u, (void*)(oldMap + (int)firstBlock * 4), (mapSize - firstBlock) * 4u);
                    uint moved = firstBlock <= grow ? firstBlock : grow;
                    memmove_s((void*)(map + (int)mapSize * 4), moved * 4u, (void*)oldMap, moved * 4u);
                    memmove_s((void*)map, (firstBlock - moved) * 4u, (void*)(oldMap + (int)moved * 4), (firstBlock - moved) * 4u);
                    if (oldMap != 0) {
                        delete((void*)oldMap);
                    }
                    *(int*)(deque + 16) = map;
                    mapSize += grow;
                    *(int*)(deque + 20) = (int)mapSize;
                }
                uint position = front ? (offset != 0u ? offset : mapSize * block) - 1u : offset + count;
                uint index = position / block;
                if (mapSize <= index) {
                    index -= mapSize;
                }
                int* slot = (int*)(*(int*)(deque + 16) + (int)index * 4);
                if (*slot == 0) {
                    *slot = (int)@new((uint)(perBlock * size));
                }
                byte* element = (byte*)(*slot + (int)(position % block) * size);
                for (int i = 0; i < size; i += 4) {
                    *(int*)(element + i) = *(int*)(value + i);
                }
                if (shared && *(int*)(element + 4) != 0) {
                    ++*(int*)(*(int*)(element + 4) + 4);
                }
                if (front) {
                    *(int*)(deque + 24) = (int)position;
                }
                *(int*)(deque + 28) = (int)count + 1;
                DequeNext(first);
            }
        } catch {
            for (uint count = (uint)*(int*)(deque + 28); oldSize < count; count--) {
                uint offset = (uint)*(int*)(deque + 24);
                byte* element = DequeSlot(deque, front ? offset : offset + count - 1u, size, perBlock);
                if (shared && *(int*)(element + 4) != 0) {
                    --*(int*)(*(int*)(element + 4) + 4);
                }
                if (front && (uint)*(int*)(deque + 20) * block <= ++offset) {
                    offset = 0u;
                }
                *(int*)(deque + 24) = count == 1u ? 0 : (int)offset;
                *(int*)(deque + 28) = (int)count - 1;
            }
            throw;
        }
        uint added = (uint)*(int*)(deque + 28) - oldSize;
        uint total = (uint)*(int*)(deque + 28);
        if (front) {
            DequeReverse(deque, added, added + at, size, perBlock);
            DequeReverse(deque, 0u, added + at, size, perBlock);
        } else if (at < oldSize) {
            DequeReverse(deque, at, oldSize, size, perBlock);
            DequeReverse(deque, oldSize, total, size, perBlock);
            DequeReverse(deque, at, total, size, perBlock);
        }
    }
    /// <summary>
    /// Reverses the elements with indices [from, to) counted from the deque's first element.
    /// </summary>
    static void DequeReverse(byte* deque, uint from, uint to, int size, int perBlock) {
        uint offset = (uint)*(int*)(deque + 24);
        for (; from + 1u < to; from++, to--) {
            byte* left = DequeSlot(deque, offset + from, size, perBlock);
            byte* right = DequeSlot(deque, offset + to - 1u, size, perBlock);
            for (int i = 0; i < size; i += 4) {
                int swap = *(int*)(left + i);
                *(int*)(left + i) = *(int*)(right + i);
                *(int*)(right + i) = swap;
            }
        }
    }
    /// <summary>
    /// deque&lt;boost::shared_ptr&lt;I4482&gt;&gt; (8-byte elements, 2 per block).
    /// </summary>
    internal static unsafe void ncj(std.ek* deque, std.dr _Where, std.dr _First, std.dr _Last, std.input_iterator_tag tag) {
        DequeInsert((byte*)deque, &_Where, &_First, &_Last, 8, 2, true);
    }
    /// <summary>
    /// deque&lt;I1034&gt; (56-byte elements, 1 per block).
    /// </summary>
    internal static unsafe void nuy(std.ji* deque, std.iy _Where, std.iy _First, std.iy _Last, std.input_iterator_tag tag) {
        DequeInsert((byte*)deque, &_Where, &_First, &_Last, 56, 1, false);
    }
    /// <summary>
    /// deque&lt;I1112*&gt; (4-byte elements, 4 per block).
    /// </summary>
    internal static unsafe void oew(std.em* deque, std.cg _Where, std.cg _First, std.cg _Last, std.input_iterator_tag tag) {
        DequeInsert((byte*)deque, &_Where, &_First, &_Last, 4, 4, false);
    }
    /// <summary>
    /// deque&lt;I1011&gt; (1 per block, so more than 8 bytes). No file reads I1011's fields; its size
    /// is taken as 16 bytes.
    /// </summary>
    internal static unsafe void pcb(std.iv* deque, std.qh _Where, std.qh _First, std.qh _Last, std.input_iterator_tag tag) {
        DequeInsert((byte*)deque, &_Where, &_First, &_Last, 16, 1, false);
    }
    internal static unsafe I1112** nxm(std.cg* iterator) {
        return (I1112**)DequeAt(iterator, 0, 4, 4);
    }
    internal static unsafe void odn(std.cg* iterator) {
        DequeNext(iterator);
    }
    internal static unsafe I1034* nuo(std.iy* iterator) {
        return (I1034*)DequeAt(iterator, 0, 56, 1);
    }
    internal static unsafe void nut(std.iy* iterator) {
        DequeNext(iterator);
    }
    internal static unsafe I1011* pac(std.qh* iterator) {
        return (I1011*)DequeAt(iterator, 0, 16, 1);
    }
    internal static unsafe void pah(std.qh* iterator) {
        DequeNext(iterator);
    }
    /// <summary>
    /// deque&lt;std::wstring&gt; (28-byte elements, 1 per block).
    /// </summary>
    internal static unsafe std.ef* qhj(wi* iterator) {
        return (std.ef*)DequeAt(iterator, 0, 28, 1);
    }
    internal static unsafe void qhv(wi* iterator) {
        DequeNext(iterator);
    }
    /// <summary>
    /// deque::_Tidy of deque&lt;I1112*&gt;: the elements go, then every block and the map.
    /// </summary>
    internal static unsafe void oei(std.em* deque) {
        nint d = (nint)deque;
        *(int*)(d + 28) = 0;
        *(int*)(d + 24) = 0;
        int map = *(int*)(d + 16);
        for (int index = *(int*)(d + 20) - 1; index >= 0; index--) {
            if (*(int*)(map + index * 4) != 0) {
                delete((void*)*(int*)(map + index * 4));
            }
        }
        if (map != 0) {
            delete((void*)map);
        }
        *(int*)(d + 20) = 0;
        *(int*)(d + 16) = 0;
    }
    /// <summary>
    /// Checked operator[]: the address of element i of the children deque.
    /// </summary>
    internal static unsafe I1112** olm(std.em* deque, uint index) {
        if ((uint)*(int*)((nint)deque + 28) <= index) {
            _invalid_parameter_noinfo();
        }
        return (I1112**)DequeSlot((byte*)deque, (uint)*(int*)((nint)deque + 24) + index, 4, 4);
    }

    /// <summary>
    /// BOOST_FOREACH steps. The iterators are deque iterators: std.dr of deque&lt;shared_ptr&gt;,
    /// std.sr of a deque&lt;I1112*&gt;; boost.rp, boost.aad and boost.sq are boost reverse_iterators
    /// over deque&lt;I1112*&gt; iterators, which read the element before their base position.
    /// </summary>
    internal static unsafe boost.el* naa(std.dr* iterator) {
        return (boost.el*)DequeAt(iterator, 0, 8, 2);
    }
    internal static unsafe void ncr(std.dr* iterator) {
        DequeNext(iterator);
    }
    internal static unsafe I1112** pld(std.sr* iterator) {
        return (I1112**)DequeAt(iterator, 0, 4, 4);
    }
    internal static unsafe void ple(std.sr* iterator) {
        DequeNext(iterator);
    }
    internal static unsafe I1112** pci(boost.rp* iterator) {
        return (I1112**)DequeAt(iterator, -1, 4, 4);
    }
    internal static unsafe I1112** rio(boost.aad* iterator) {
        return (I1112**)DequeAt(iterator, -1, 4, 4);
    }
    internal static unsafe I1112** plf(boost.sq* iterator) {
        return (I1112**)DequeAt(iterator, -1, 4, 4);
    }

    /// <summary>
    /// MSVC _Tree const_iterator _Inc (forward) and _Dec over nodes with left, parent and right at
    /// 0, 4 and 8 and the is-nil byte at nil. The head is the one nil node: it stands for end(),
    /// its left, parent and right are the leftmost, root and rightmost. An iterator without a
    /// container, ++ on end() and -- on begin() reach _invalid_parameter_noinfo.
    /// </summary>
    static void TreeStep(void* iterator, int nil, bool forward) {
        if (*(int*)iterator == 0) {
            _invalid_parameter_noinfo();
        }
        int node = *(int*)((nint)iterator + 4);
        int ahead = forward ? 8 : 0;
        int behind = 8 - ahead;
        if (*(sbyte*)(node + nil) != 0) {
            if (forward) {
                _invalid_parameter_noinfo();
            }
            node = *(int*)(node + 8);
            if (*(sbyte*)(node + nil) != 0) {
                _invalid_parameter_noinfo();
            }
        } else if (*(sbyte*)(*(int*)(node + ahead) + nil) == 0) {
            node = *(int*)(node + ahead);
            while (*(sbyte*)(*(int*)(node + behind) + nil) == 0) {
                node = *(int*)(node + behind);
            }
        } else {
            int parent;
            while (*(sbyte*)((parent = *(int*)(node + 4)) + nil) == 0 && node == *(int*)(parent + ahead)) {
                node = parent;
            }
            if (!forward && *(sbyte*)(parent + nil) != 0) {
                _invalid_parameter_noinfo();
            }
            node = parent;
        }
        *(int*)((nint)iterator + 4) = node;
    }
    internal static unsafe void pqu(std.tf.const_iterator* iterator) {
        TreeStep(iterator, 57, false);
    }
    internal static unsafe void pqv(std.tf.const_iterator* iterator) {
        TreeStep(iterator, 57, true);
    }
    internal static unsafe void pqw(std.tg.const_iterator* iterator) {
        TreeStep(iterator, 33, false);
    }
    internal static unsafe void pqx(std.tg.const_iterator* iterator) {
        TreeStep(iterator, 33, true);
    }
    internal static unsafe void pqy(std.th.const_iterator* iterator) {
        TreeStep(iterator, 193, false);
    }
    internal static unsafe void pqz(std.th.const_iterator* iterator) {
        TreeStep(iterator, 193, true);
    }
    internal static unsafe void pye(std.ug.const_iterator* iterator) {
        TreeStep(iterator, 21, false);
    }
    internal static unsafe void pyf(std.ug.const_iterator* iterator) {
        TreeStep(iterator, 21, true);
    }
    internal static unsafe void qtc(std.xz.const_iterator* iterator) {
        TreeStep(iterator, 65, true);
    }
    internal static unsafe void qud(std.xz.const_iterator* iterator) {
        TreeStep(iterator, 65, false);
    }
    internal static unsafe void rbr(std.yy.const_iterator* iterator) {
        TreeStep(iterator, 49, false);
    }
    internal static unsafe void rbs(std.yy.const_iterator* iterator) {
        TreeStep(iterator, 49, true);
    }
    internal static unsafe void rby(std.yz.const_iterator* iterator) {
        TreeStep(iterator, 45, false);
    }
    internal static unsafe void rbz(std.yz.const_iterator* iterator) {
        TreeStep(iterator, 45, true);
    }
    internal static unsafe void sak(std.abk.const_iterator* iterator) {
        TreeStep(iterator, 21, false);
    }
    internal static unsafe void sal(std.abk.const_iterator* iterator) {
        TreeStep(iterator, 21, true);
    }
    /// <summary>
    /// Destroys the value of a map&lt;std::wstring, int&gt; node: the key string at 12.
    /// </summary>
    internal static unsafe void rcm(std.zq._Node* node) {
        txx((std.ef*)((nint)node + 12));
    }
    /// <summary>
    /// Destroys the value of an item-map node (int key at 12, 32-byte mapped value at 16; the flag
    /// 0 keeps the node's storage). No file reads the mapped value's fields; it is taken to lead
    /// with a string, as the program's other records do.
    /// </summary>
    internal static unsafe void ucu(byte* node, uint flags) {
        txx((std.ef*)(node + 16));
    }
    internal static unsafe void ucp(byte* iterator) {
        *(int*)iterator = 0;
    }
    internal static unsafe void tdi(byte* iterator) {
        *(int*)iterator = 0;
        *(int*)(iterator + 4) = 0;
    }
    internal static unsafe void tdh(byte* iterator) {
        *(int*)iterator = 0;
        *(int*)(iterator + 4) = 0;
    }
    /// <summary>
    /// Copy-constructs a picojson object map (map&lt;std::string, value&gt;, 32 bytes) into raw
    /// memory: a container block, a head node (72 bytes: key at 16, value at 48, colour 64, is-nil
    /// 65; is-nil 1, links to itself) and a copy of every node with its colour (MSVC _Copy).
    /// </summary>
    internal static unsafe std.xz* qrj(std.xz* map, std.xz* source) {
        nint m = (nint)map;
        qri((yd*)map);
        int head = *(int*)(m + 24);
        int root = CopyNodes(*(int*)(*(int*)((nint)source + 24) + 4), head, head);
        *(int*)(head + 4) = root;
        *(int*)(m + 28) = *(int*)((nint)source + 28);
        if (root != head) {
            int node = root;
            while (*(byte*)(*(int*)node + 65) == 0) {
                node = *(int*)node;
            }
            *(int*)head = node;
            for (node = root; *(byte*)(*(int*)(node + 8) + 65) == 0; ) {
                node = *(int*)(node + 8);
            }
            *(int*)(head + 8) = node;
        }
        return map;

        static int CopyNodes(int node, int parent, int head) {
            if (*(byte*)(node + 65) != 0) {
                return head;
            }
            int copy = (int)@new(72u);
            *(int*)copy = head;
            *(int*)(copy + 4) = parent;
            *(int*)(copy + 8) = head;
            txn((std.ho*)(copy + 16), (std.ho*)(node + 16));
            qqd((picojson.value*)(copy + 48), (picojson.value*)(node + 48));
            *(byte*)(copy + 64) = *(byte*)(node + 64);
            *(byte*)(copy + 65) = 0;
            *(int*)copy = CopyNodes(*(int*)node, copy, head);
            *(int*)(copy + 8) = CopyNodes(*(int*)(node + 8), copy, head);
            return copy;
        }
    }
}
