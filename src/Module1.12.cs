// The compiled-in library code the files call: std::wstring and std::string, the stream buffer and
// locale plumbing of boost::format, format items, is_any_of, picojson values and AtlThrow.
using System;

internal unsafe partial class Module1 {
    /// <summary>
    /// Strings (std.ef wide, std.ho narrow; unit is the character size, 2 or 1): the characters sit
    /// inline at 4 while the capacity at 24 leaves room for the terminator in 16 bytes, else in the
    /// heap block whose address is at 4. The length is at 20.
    /// </summary>
    static byte* StringChars(void* s, int unit) {
        return *(uint*)((nint)s + 24) < (uint)(16 / unit) ? (byte*)s + 4 : (byte*)*(int*)((nint)s + 4);
    }

    static void StringSize(void* s, int unit, uint size) {
        byte* end = StringChars(s, unit) + size * unit;
        *(uint*)((nint)s + 20) = size;
        if (unit == 2) {
            *(char*)end = '\0';
        } else {
            *end = 0;
        }
    }

    /// <summary>
    /// Makes room for n characters and the terminator, keeping the content. As _Copy does, the new
    /// capacity is n with the low bits set, or one and a half times the old one when that is more.
    /// </summary>
    static byte* StringReserve(void* s, int unit, ulong n) {
        uint capacity = *(uint*)((nint)s + 24);
        if (n <= capacity) {
            return StringChars(s, unit);
        }
        // Above 2 GiB no block can be had anyway, and the byte count below stays in range.
        if (n >= 0x7FFFFFF0u / (uint)unit) {
            throw new InvalidOperationException("string too long");
        }
        uint newCapacity = (uint)n | (uint)(16 / unit - 1);
        if (capacity / 2 > newCapacity / 3) {
            newCapacity = capacity + capacity / 2;
        }
        byte* chars = (byte*)@new((newCapacity + 1) * (uint)unit);
        Buffer.MemoryCopy(StringChars(s, unit), chars, (newCapacity + 1) * (long)unit, (*(uint*)((nint)s + 20) + 1) * (long)unit);
        if (capacity >= (uint)(16 / unit)) {
            delete((void*)*(int*)((nint)s + 4));
        }
        *(int*)((nint)s + 4) = (int)chars;
        *(uint*)((nint)s + 24) = newCapacity;
        return chars;
    }

    /// <summary>
    /// Keeps the first `at` characters and puts the n characters at p after them. p may point into
    /// the string itself.
    /// </summary>
    static void StringPut(void* s, int unit, byte* p, uint n, uint at) {
        nint offset = (nint)p - (nint)StringChars(s, unit);
        bool inside = p != null && offset >= 0 && offset < (*(uint*)((nint)s + 24) + 1) * (long)unit;
        byte* chars = StringReserve(s, unit, (ulong)at + n);
        if (inside) {
            p = chars + offset;
        }
        Buffer.MemoryCopy(p, chars + at * unit, n * (long)unit, n * (long)unit);
        StringSize(s, unit, at + n);
    }

    /// <summary>Frees a heap buffer and leaves the string empty (the word at 0 is kept).</summary>
    static void StringTidy(void* s, int unit) {
        if (*(uint*)((nint)s + 24) >= (uint)(16 / unit)) {
            delete((void*)*(int*)((nint)s + 4));
        }
        *(int*)((nint)s + 24) = 16 / unit - 1;
        StringSize(s, unit, 0);
    }

    /// <summary>Constructs a string in raw memory: empty, or a copy of src.</summary>
    static void* StringConstruct(void* s, int unit, void* src) {
        *(int*)s = 0;
        *(int*)((nint)s + 24) = 0;
        StringTidy(s, unit);
        if (src != null) {
            StringPut(s, unit, StringChars(src, unit), *(uint*)((nint)src + 20), 0);
        }
        return s;
    }

    /// <summary>
    /// Compares code unit by code unit, unsigned, then by length: negative, 0 or positive.
    /// </summary>
    static int StringCompare(byte* a, uint lengthA, byte* b, uint lengthB, int unit) {
        uint n = lengthA < lengthB ? lengthA : lengthB;
        for (uint i = 0; i < n; i++) {
            int x = unit == 2 ? ((char*)a)[i] : a[i];
            int y = unit == 2 ? ((char*)b)[i] : b[i];
            if (x != y) {
                return x < y ? -1 : 1;
            }
        }
        return lengthA < lengthB ? -1 : lengthA > lengthB ? 1 : 0;
    }

    internal static std.ef* txs(std.ef* s) {
        return (std.ef*)StringConstruct(s, 2, null);
    }

    internal static std.ef* txs(std.ef* s, std.ef* source) {
        return (std.ef*)StringConstruct(s, 2, source);
    }

    internal static void txx(std.ef* s) {
        StringTidy(s, 2);
    }

    internal static std.ef* txr(std.ef* s, std.ef* source) {
        if (s != source) {
            StringPut(s, 2, StringChars(source, 2), *(uint*)((nint)source + 20), 0);
        }
        return s;
    }

    internal static std.ef* txr(std.ef* s, char* text) {
        uint n = 0;
        while (text[n] != '\0') {
            n++;
        }
        StringPut(s, 2, (byte*)text, n, 0);
        return s;
    }

    internal static char* txt(std.ef* s) {
        return (char*)StringChars(s, 2);
    }

    internal static bool tyb(std.ef* s) {
        return *(int*)((nint)s + 20) == 0;
    }

    internal static int tye(std.ef* s, std.ef* other) {
        return StringCompare(StringChars(s, 2), *(uint*)((nint)s + 20), StringChars(other, 2), *(uint*)((nint)other + 20), 2);
    }

    internal static int tye(std.ef* s, char* text) {
        uint n = 0;
        while (text[n] != '\0') {
            n++;
        }
        return StringCompare(StringChars(s, 2), *(uint*)((nint)s + 20), (byte*)text, n, 2);
    }

    /// <summary>Compares with the name string that starts the item.</summary>
    internal static int tye(std.ef* s, I1003* item) {
        return tye(s, (std.ef*)item);
    }

    /// <summary>Swaps everything but the word at 0; an inline buffer moves with its bytes.</summary>
    internal static void tyh(std.ef* a, std.ef* b) {
        for (int offset = 4; offset < 28 && a != b; offset += 4) {
            int word = *(int*)((nint)a + offset);
            *(int*)((nint)a + offset) = *(int*)((nint)b + offset);
            *(int*)((nint)b + offset) = word;
        }
    }

    internal static std.ef* tyj(std.ef* s, uint count, char ch) {
        uint size = *(uint*)((nint)s + 20);
        char* chars = (char*)StringReserve(s, 2, (ulong)size + count);
        for (uint i = 0; i < count; i++) {
            chars[size + i] = ch;
        }
        StringSize(s, 2, size + count);
        return s;
    }

    internal static std.ef* tyj(std.ef* s, char* text, uint count) {
        StringPut(s, 2, (byte*)text, count, *(uint*)((nint)s + 20));
        return s;
    }

    internal static void tys(std.ef* s, uint capacity) {
        StringReserve(s, 2, capacity);
    }

    /// <summary>Shortens to n, or pads with null characters up to n.</summary>
    internal static void uav(std.ef* s, uint n) {
        uint size = *(uint*)((nint)s + 20);
        if (n <= size) {
            StringSize(s, 2, n);
        } else {
            tyj(s, n - size, '\0');
        }
    }

    internal static void tzh(std.ef* s) {
        StringSize(s, 2, 0);
    }

    internal static uint tzl(std.ef* s) {
        return *(uint*)((nint)s + 20);
    }

    /// <summary>Erases count characters from pos (fewer when the string ends first).</summary>
    internal static std.ef* tzm(std.ef* s, uint pos, uint count) {
        uint size = *(uint*)((nint)s + 20);
        if (pos > size) {
            throw new ArgumentOutOfRangeException("pos", "invalid string position");
        }
        if (count > size - pos) {
            count = size - pos;
        }
        char* chars = txt(s);
        Buffer.MemoryCopy(chars + pos + count, chars + pos, (size - pos) * 2L, (size - pos - count) * 2L);
        StringSize(s, 2, size - count);
        return s;
    }

    internal static bool uau(std.ef* left, std.ef* right) {
        return tye(left, right) < 0;
    }

    static int nposSlot;

    /// <summary>The address of std::wstring::npos (0xFFFFFFFF): one slot on the low heap.</summary>
    internal static int* mxb {
        get {
            if (nposSlot == 0) {
                int* slot = (int*)@new(4);
                *slot = -1;
                nposSlot = (int)slot;
            }
            return (int*)nposSlot;
        }
    }

    internal static std.ho* txn(std.ho* s) {
        return (std.ho*)StringConstruct(s, 1, null);
    }

    internal static std.ho* txn(std.ho* s, std.ho* source) {
        return (std.ho*)StringConstruct(s, 1, source);
    }

    internal static sbyte* txq(std.ho* s) {
        return (sbyte*)StringChars(s, 1);
    }

    internal static void ubs(std.ho* s, sbyte ch) {
        uint size = *(uint*)((nint)s + 20);
        StringReserve(s, 1, size + 1UL)[size] = (byte)ch;
        StringSize(s, 1, size + 1);
    }

    internal static bool ubx(std.ho* left, std.ho* right) {
        return StringCompare(StringChars(left, 1), *(uint*)((nint)left + 20), StringChars(right, 1), *(uint*)((nint)right + 20), 1) < 0;
    }

    /// <summary>std::exception: what at 4 is freed when the flag at 8 says it is owned.</summary>
    internal static void txw(std.exception* e) {
        if (*(int*)((nint)e + 8) != 0) {
            free((void*)*(int*)((nint)e + 4));
        }
        *(int*)((nint)e + 4) = 0;
        *(int*)((nint)e + 8) = 0;
    }

    /// <summary>
    /// Stream buffers (std.gb, 60 bytes) hold their area pointers directly, in MSVC's slots: eback
    /// 8, pbase 12, gptr 24, pptr 28, egptr 40, epptr 44 (no indirection words, no counts), and the
    /// heap pointer of their locale at 56. txi sets the get area.
    /// </summary>
    internal static void txi(std.gb* b, char* first, char* next, char* last) {
        *(int*)((nint)b + 8) = (int)first;
        *(int*)((nint)b + 24) = (int)next;
        *(int*)((nint)b + 40) = (int)last;
    }

    /// <summary>Sets the put area; pptr starts at first.</summary>
    internal static void uay(std.gb* b, char* first, char* last) {
        *(int*)((nint)b + 12) = (int)first;
        *(int*)((nint)b + 28) = (int)first;
        *(int*)((nint)b + 44) = (int)last;
    }

    internal static char* uba(std.gb* b) {
        return (char*)*(int*)((nint)b + 44);
    }

    internal static char* ubc(std.gb* b) {
        return (char*)*(int*)((nint)b + 40);
    }

    internal static char* ubd(std.gb* b) {
        return (char*)*(int*)((nint)b + 12);
    }

    internal static char* ube(std.gb* b) {
        return (char*)*(int*)((nint)b + 8);
    }

    internal static char* ubg(std.gb* b) {
        return (char*)*(int*)((nint)b + 28);
    }

    /// <summary>~basic_streambuf: deletes the locale it holds at 56.</summary>
    internal static void txj(std.gb* b) {
        int locale = *(int*)((nint)b + 56);
        if (locale != 0) {
            tzd((std.locale*)locale);
            delete((void*)locale);
        }
    }

    internal static void ubl(std.iw* allocator, char* p, uint count) {
        delete(p);
    }

    /// <summary>
    /// ctype&lt;wchar_t&gt;::is in the "C" locale, with MSVC's mask bits: upper 1, lower 2, digit 4,
    /// space 8, punct 16, control 32, blank 64, hex digit 128, other alpha 256.
    /// </summary>
    internal static bool tyy(std.hm* facet, short mask, char c) {
        int bits = (char.IsUpper(c) ? 1 : 0) | (char.IsLower(c) ? 2 : 0) | (c >= '0' && c <= '9' ? 4 : 0)
            | (char.IsWhiteSpace(c) ? 8 : 0) | (char.IsPunctuation(c) || char.IsSymbol(c) ? 16 : 0)
            | (char.IsControl(c) ? 32 : 0) | (c == ' ' || c == '\t' ? 64 : 0) | (Uri.IsHexDigit(c) ? 128 : 0)
            | (char.IsLetter(c) ? 256 : 0);
        return (bits & mask) != 0;
    }

    /// <summary>ctype&lt;wchar_t&gt;::narrow in the "C" locale: units up to 255 map to one byte.</summary>
    internal static sbyte uat(std.hm* facet, char c, sbyte deflt) {
        return c <= '\u00FF' ? (sbyte)c : deflt;
    }

    /// <summary>
    /// A locale is one word: its implementation block, reference count at +4 (-1: never freed), or 0
    /// for the classic locale. Copying takes a reference.
    /// </summary>
    internal static std.locale* tyz(std.locale* target, std.locale* source) {
        int impl = *(int*)source;
        *(int*)target = impl;
        if (impl != 0 && *(int*)((nint)impl + 4) != -1) {
            *(int*)((nint)impl + 4) += 1;
        }
        return target;
    }

    internal static void tzd(std.locale* locale) {
        int impl = *(int*)locale;
        if (impl != 0 && *(int*)((nint)impl + 4) != -1 && --*(int*)((nint)impl + 4) <= 0) {
            delete((void*)impl);
        }
    }

    internal static int uaw() {
        return 0x7FFFFFFF;
    }

    /// <summary>
    /// operator&lt;&lt;(wostream&amp;, const wchar_t*) for boost::format's stream, whose word at 0 is its
    /// basic_altstringbuf (boost.io.us: putend_ 60, is_allocated_ 64, mode_ 68, allocator 72). The
    /// text goes to the put area. When it does not fit, the buffer grows as overflow grows it (by
    /// half, at least 256 chars at a time), provided mode_ has ios_base::out (2).
    /// </summary>
    internal static void qcj(std.hq* os, char* text) {
        std.gb* buf = (std.gb*)*(int*)os;
        int n = 0;
        while (text[n] != '\0') {
            n++;
        }
        char* pptr = ubg(buf);
        if (pptr == null || uba(buf) - pptr < n) {
            int mode = *(int*)((nint)buf + 68);
            if ((mode & 2) == 0) {
                return;
            }
            char* old = ube(buf);
            int used = pptr == null ? 0 : (int)(pptr - old);
            int previous = pptr == null ? 0 : (int)(uba(buf) - old);
            int size = previous;
            do {
                size += Math.Max(size / 2, 256);
            } while (size - used < n);
            char* fresh = (char*)@new((uint)size * 2);
            Buffer.MemoryCopy(old, fresh, size * 2L, previous * 2L);
            if (*(byte*)((nint)buf + 64) != 0) {
                ubl((std.iw*)((nint)buf + 72), old, (uint)previous);
            }
            *(byte*)((nint)buf + 64) = 1;
            bool input = (mode & 1) != 0;
            if (previous == 0) {
                *(int*)((nint)buf + 60) = (int)fresh;
                uay(buf, fresh, fresh + size);
                txi(buf, fresh, input ? fresh : null, input ? fresh + 1 : fresh);
            } else {
                *(int*)((nint)buf + 60) += (int)((nint)fresh - (nint)old);
                long gcount = (char*)*(int*)((nint)buf + 24) - old;
                long pcount = pptr - ubd(buf);
                uay(buf, fresh + (ubd(buf) - old), fresh + size);
                *(int*)((nint)buf + 28) = (int)(ubd(buf) + pcount);
                txi(buf, fresh, input ? fresh + gcount : null, input ? ubg(buf) + 1 : fresh);
            }
            pptr = ubg(buf);
        }
        Buffer.MemoryCopy(text, pptr, n * 2L, n * 2L);
        *(int*)((nint)buf + 28) = (int)(pptr + n);
    }

    internal static void* txu(uint count) {
        return @new(count);
    }

    internal static void txv(void* p) {
        delete(p);
    }

    internal static void txv(int p) {
        delete((void*)p);
    }

    internal static void txv(uint p) {
        delete((void*)p);
    }

    /// <summary>~format_item: the format state, then appendix_ (32) and res_ (4).</summary>
    internal static void pzg(boost.io.detail.vb* item) {
        pzi((boost.io.detail.vm*)((nint)item + 60));
        txx((std.ef*)((nint)item + 32));
        txx((std.ef*)((nint)item + 4));
    }

    internal static boost.io.detail.vb* pzj(boost.io.detail.vb* item, boost.io.detail.vb* source) {
        *(int*)item = *(int*)source;
        txs((std.ef*)((nint)item + 4), (std.ef*)((nint)source + 4));
        txs((std.ef*)((nint)item + 32), (std.ef*)((nint)source + 32));
        pzm((boost.io.detail.vm*)((nint)item + 60), (boost.io.detail.vm*)((nint)source + 60));
        *(int*)((nint)item + 92) = *(int*)((nint)source + 92);
        *(int*)((nint)item + 96) = *(int*)((nint)source + 96);
        return item;
    }

    /// <summary>
    /// Base part of boost::format's output stream: the shared_ptr to its string buffer (pointer at
    /// 0, count block at 4: use count +4, weak count +8). boost::format gives it the No_Op deleter,
    /// so the buffer stays; the count block is freed when both counts run out.
    /// </summary>
    internal static void qbv(boost.vv* self) {
        int counts = *(int*)((nint)self + 4);
        if (counts != 0 && --*(int*)((nint)counts + 4) == 0 && --*(int*)((nint)counts + 8) == 0) {
            delete((void*)counts);
        }
    }

    /// <summary>optional&lt;locale&gt; assignment: engaged flag at 0, locale at 4.</summary>
    internal static void qcp(boost.optional_detail.ux* self, boost.uo* source) {
        if (*(byte*)source == 0) {
            pwo((boost.uo*)self);
            return;
        }
        if (*(byte*)self != 0) {
            if (*(int*)((nint)self + 4) == *(int*)((nint)source + 4)) {
                return;
            }
            tzd((std.locale*)((nint)self + 4));
        }
        tyz((std.locale*)((nint)self + 4), (std.locale*)((nint)source + 4));
        *(byte*)self = 1;
    }

    /// <summary>vector&lt;bool&gt; iterator += off: word pointer at 4, bit offset at 8, 32 bits a word.</summary>
    internal static void pzy(std.uj* iterator, int off) {
        long bit = *(uint*)((nint)iterator + 8) + (long)off;
        *(int*)((nint)iterator + 4) += (int)(bit >> 5) * 4;
        *(int*)((nint)iterator + 8) = (int)(bit & 31);
    }

    /// <summary>
    /// std::_Pop_heap_0 over wstrings ordered by uau: the largest, at first, goes to last - 1 and the
    /// rest is made a heap again (hole moved down to the bottom, then the old last element pushed
    /// up). Moves are swaps, so the old last element travels with the hole.
    /// </summary>
    internal static void qct(std.ef* first, std.ef* last, int tag) {
        int bottom = (int)(((nint)last - (nint)first) / 28) - 1;
        if (bottom <= 0) {
            return;
        }
        tyh(first, (std.ef*)((nint)first + bottom * 28));
        int hole = 0;
        int index = 2;
        for (; index < bottom; index = 2 * index + 2) {
            if (uau((std.ef*)((nint)first + index * 28), (std.ef*)((nint)first + (index - 1) * 28))) {
                index--;
            }
            tyh((std.ef*)((nint)first + hole * 28), (std.ef*)((nint)first + index * 28));
            hole = index;
        }
        if (index == bottom) {
            tyh((std.ef*)((nint)first + hole * 28), (std.ef*)((nint)first + (bottom - 1) * 28));
            hole = bottom - 1;
        }
        for (int parent = (hole - 1) / 2; 0 < hole && uau((std.ef*)((nint)first + parent * 28), (std.ef*)((nint)first + hole * 28)); parent = (hole - 1) / 2) {
            tyh((std.ef*)((nint)first + hole * 28), (std.ef*)((nint)first + parent * 28));
            hole = parent;
        }
    }

    /// <summary>
    /// std::sort of UTF-16 units. The ranges are character sets, so insertion sort, which std::sort
    /// also uses below 32 elements.
    /// </summary>
    internal static void spy(char* first, char* last, int ideal) {
        for (char* i = first + 1; i < last; i++) {
            char value = *i;
            char* j = i;
            for (; j > first && value < j[-1]; j--) {
                *j = j[-1];
            }
            *j = value;
        }
    }

    /// <summary>~token_finderF: its is_any_of set comes first.</summary>
    internal static void sph(boost.algorithm.ads* finder) {
        sot((boost.algorithm.detail.adq*)finder);
    }

    /// <summary>
    /// token_finderF assignment: the is_any_of set (up to 8 chars inline at 0, else a heap array at
    /// 0; size at 16), reusing a heap array between the new size and twice it, then the compress
    /// mode at 20.
    /// </summary>
    internal static boost.algorithm.ads* spm(boost.algorithm.ads* target, boost.algorithm.ads* source) {
        if (target == source) {
            return target;
        }
        uint size = *(uint*)((nint)source + 16);
        uint old = *(uint*)((nint)target + 16);
        char* from = size > 8 ? (char*)*(int*)source : (char*)source;
        char* to;
        if (size <= 8) {
            sot((boost.algorithm.detail.adq*)target);
            to = (char*)target;
        } else if (old > 8 && *(int*)target != 0 && old >= size && old < size * 2) {
            to = (char*)*(int*)target;
        } else {
            to = (char*)txu(size * 2);
            sot((boost.algorithm.detail.adq*)target);
            *(int*)target = (int)to;
        }
        *(uint*)((nint)target + 16) = size;
        Buffer.MemoryCopy(from, to, size * 2L, size * 2L);
        *(int*)((nint)target + 20) = *(int*)((nint)source + 20);
        return target;
    }

    /// <summary>scoped_array::reset: p replaces the array at 0, which is deleted with delete[].</summary>
    internal static void piv(boost.ee* holder, int p) {
        int old = *(int*)holder;
        *(int*)holder = p;
        txv(old);
    }

    /// <summary>
    /// ~value: the string (type 3), array (4) or object (5) whose address is at 8 is destroyed and
    /// freed. The object's nodes (key at 16, value at 48, is-nil byte at 65) are freed by rotating
    /// each left child up until a node has none.
    /// </summary>
    internal static void qqe(picojson.value* value) {
        int type = *(int*)value;
        int payload = *(int*)((nint)value + 8);
        if (type < 3 || type > 5 || payload == 0) {
            return;
        }
        if (type == 3) {
            StringTidy((void*)payload, 1);
        } else if (type == 4) {
            qrv((ye*)payload);
        } else {
            int head = *(int*)((nint)payload + 24);
            int node = *(int*)((nint)head + 4);
            while (*(byte*)((nint)node + 65) == 0) {
                int left = *(int*)node;
                if (*(byte*)((nint)left + 65) == 0) {
                    *(int*)node = *(int*)((nint)left + 8);
                    *(int*)((nint)left + 8) = node;
                    node = left;
                } else {
                    int right = *(int*)((nint)node + 8);
                    StringTidy((void*)((nint)node + 16), 1);
                    qqe((picojson.value*)((nint)node + 48));
                    delete((void*)node);
                    node = right;
                }
            }
            delete((void*)head);
        }
        delete((void*)*(int*)payload);
        delete((void*)payload);
    }

    /// <summary>The container word at 0 points at a 4-byte proxy block holding the container's address.</summary>
    internal static ye* qrh(ye* array) {
        *(int*)array = (int)@new(4);
        *(int*)*(int*)array = (int)array;
        qru(array, 0);
        return array;
    }

    internal static ye* qrh(ye* array, ye* source) {
        qrh(array);
        int first = *(int*)((nint)source + 12);
        int last = *(int*)((nint)source + 16);
        if (qru(array, (uint)((last - first) / 16))) {
            try {
                for (int item = first; item != last; item += 16) {
                    qqd((picojson.value*)*(int*)((nint)array + 16), (picojson.value*)item);
                    *(int*)((nint)array + 16) += 16;
                }
            } catch {
                qrv(array);
                throw;
            }
        }
        return array;
    }

    /// <summary>
    /// An empty map&lt;string, value&gt;: head node at 24 with its links pointing to itself, black
    /// (colour byte 64 = 1) and nil (byte 65 = 1); size 0 at 28; a proxy block at 0 as qrh makes.
    /// </summary>
    internal static yd* qri(yd* map) {
        int head = (int)@new(72);
        *(int*)head = head;
        *(int*)((nint)head + 4) = head;
        *(int*)((nint)head + 8) = head;
        *(byte*)((nint)head + 64) = 1;
        *(byte*)((nint)head + 65) = 1;
        *(int*)map = (int)@new(4);
        *(int*)*(int*)map = (int)map;
        *(int*)((nint)map + 24) = head;
        *(int*)((nint)map + 28) = 0;
        return map;
    }

    internal static picojson.value* qsg(std.yj* allocator, uint count) {
        if (count > 0x0FFFFFFFu) {
            throw new OutOfMemoryException("bad allocation");
        }
        return (picojson.value*)@new(count * 16);
    }

    /// <summary>
    /// input::getc. The input holds two checked string iterators, current at 0 (container word 0,
    /// pointer 4) and end at 8 (container word 8, pointer 12), then the last character at 16 (-1 at
    /// the end), the pushed-back flag at 20 and the line number at 24.
    /// </summary>
    internal static int qtk(picojson.yq* input) {
        if (*(byte*)((nint)input + 20) != 0) {
            *(byte*)((nint)input + 20) = 0;
            return *(int*)((nint)input + 16);
        }
        if (*(int*)input == 0 || *(int*)input != *(int*)((nint)input + 8)) {
            _invalid_parameter_noinfo();
        }
        int current = *(int*)((nint)input + 4);
        if (current == *(int*)((nint)input + 12)) {
            *(int*)((nint)input + 16) = -1;
            return -1;
        }
        if (*(int*)((nint)input + 16) == '\n') {
            *(int*)((nint)input + 24) += 1;
        }
        *(int*)((nint)input + 4) = current + 1;
        return *(int*)((nint)input + 16) = *(byte*)current;
    }

    /// <summary>AtlThrow: the HRESULT goes with a COMException.</summary>
    internal static void nep(int hr) {
        throw new System.Runtime.InteropServices.COMException("AtlThrow", hr);
    }
}
