/*
 * Tests 24-byte vector headers whose words 3, 4 and 5 hold first, last and end of storage, and
 * whose word 0 is copied into every iterator. Helpers build source vectors with exact capacity.
 * The tests then check assignment, counting and tidying, the length limit of each element type,
 * and deep copies of 472-byte records with nested vectors. They also cover a settings copy-out,
 * bit-vector iterators and overlapping pointer-range copies.
 */
using System;
using Xunit;

public unsafe class VectorTests {
    delegate void* Copy(void* first, void* last, void* dest);

    static int[] Items(int* v) {
        // Iterators are two words: the header's word 0 and an element pointer, so the pointer
        // difference divided by 4 gives the count.
        int* b = (int*)Module1.VectorBegin((std.ep*)v, (std.mf*)Native.Alloc(8)), e = (int*)Module1.VectorEnd((std.ep*)v, (std.mf*)Native.Alloc(8));
        Assert.Equal(new[] { v[0], v[0] }, new[] { b[0], e[0] });
        int[] items = new int[(e[1] - b[1]) / 4];
        for (uint i = 0; i < items.Length; i++) {
            items[i] = *(int*)Module1.VectorAt((std.ep*)v, i);
        }
        return items;
    }

    static std.ep* Pointers(params int[] values) {
        int* v = (int*)Native.Alloc(24), p = (int*)Native.Alloc(4 * values.Length);
        for (int i = 0; i < values.Length; i++) {
            p[i] = values[i];
        }
        v[3] = (int)p;
        // Last and end are equal, so capacity equals size.
        v[4] = v[5] = (int)(p + values.Length);
        return (std.ep*)v;
    }

    [Fact]
    public void PointerVectorAssignmentReusesStorage() {
        int* v = (int*)Native.Alloc(24);
        v[0] = 99;
        Module1.AssignVector((std.ep*)v, Pointers(10, 20, 30));
        int storage = v[3];
        Assert.Equal(new[] { 10, 20, 30 }, Items(v));
        Module1.AssignVector((std.ep*)v, Pointers(1));
        Assert.Equal(new[] { 1 }, Items(v));
        Module1.AssignVector((std.ep*)v, Pointers(4, 5, 6));
        Assert.Equal(new[] { 4, 5, 6 }, Items(v));
        // Three items fit the capacity left by the first assignment, so the same block is kept.
        Assert.Equal(storage, v[3]);
        Module1.AssignVector((std.ep*)v, Pointers(7, 8, 9, 10));
        Assert.Equal(new[] { 7, 8, 9, 10 }, Items(v));
        // Growing past capacity reallocates exactly 4 slots, 16 bytes.
        Assert.Equal(16, v[5] - v[3]);
        // Index 4 equals the size and is refused with an exception.
        Assert.Throws<InvalidOperationException>(() => Module1.VectorAt((std.ep*)v, 4));
        Module1.AssignVector((std.ep*)v, Pointers());
        Assert.Empty(Items(v));
    }

    [Fact]
    public void StringVectorBuysCountsAndTidies() {
        int* v = (int*)Native.Alloc(24);
        Assert.True(Module1.AllocateStrings((std.kf*)v, 3));
        // Three 28-byte strings reserve 84 bytes, while last stays at first.
        Assert.Equal(new[] { v[3], v[3] + 84 }, new[] { v[4], v[5] });
        std.ef* first = (std.ef*)v[3], second = (std.ef*)(v[3] + 28), text = Native.WString("a string on the heap");
        Module1.ConstructString(null, first, text);
        Module1.ConstructString(null, second, text);
        // Constructing in place doesn't move last, so it is advanced past the two strings by hand.
        v[4] += 56;
        Assert.Equal(2u, Module1.StringCount((std.kf*)v));
        Assert.Equal("a string on the heap", Native.Text(second));
        // njt returns the end iterator, whose pointer word equals last.
        Assert.Equal(v[4], ((int*)Module1.njt((std.kf*)v, (std.ld*)Native.Alloc(8)))[1]);
        int[] buffers = { (int)Module1.txt(first), (int)Module1.txt(second) };
        Module1.TidyStrings((std.kf*)v);
        Assert.Equal(0, v[3] | v[4] | v[5]);
        // Each 20-character string used a 42-byte buffer. A new block of that size reuses one of
        // them, which shows that tidying freed them.
        Assert.Contains((int)Native.Alloc(42), buffers);
        // A zero count reserves nothing and returns false.
        Assert.False(Module1.AllocateStrings((std.kf*)v, 0));
    }

    [Fact]
    public void AllocationStopsAtTheWordLimit() {
        void* v = Native.Alloc(24);
        var buys = new (Func<uint, bool> buy, uint limit)[] {
            (n => Module1.AllocateEntries((std.ke*)v, n), 82595524), (n => Module1.AllocateStrings((std.kf*)v, n), 153391689),
            (n => Module1.AllocateRecords((std.kg*)v, n), 9099506), (n => Module1.AllocateItems((std.kh*)v, n), 41297762),
            (n => Module1.AllocatePairs((std.ki*)v, n), 89478485),
        };
        foreach (var b in buys) {
            // At the limit, 0xFFFFFFFF divided by the element size (52, 28, 472, 104 or 48), the
            // request passes the length check and fails for lack of memory. One more fails the
            // check instead; for strings, 4294967295 / 28 = 153391689.
            Assert.Throws<OutOfMemoryException>(() => b.buy(b.limit));
            Assert.Throws<InvalidOperationException>(() => b.buy(b.limit + 1));
        }
    }

    static std.kg* Records(params string[] names) {
        int* v = (int*)Native.Alloc(24);
        byte* item = Native.Alloc(104);
        Module1.AllocateRecords((std.kg*)v, (uint)names.Length);
        int* r = (int*)v[3];
        foreach (string name in names) {
            // Each 472-byte record gets seven wide strings, and only the one at +80 holds the
            // name.
            foreach (int at in new[] { 48, 80, 136, 164, 200, 228, 256 }) {
                Native.WString(at == 80 ? name : "", (byte*)r + at);
            }
            // The 104-byte item has text at +0, an empty string at +28 and the name length at
            // +100.
            Native.WString("item of " + name, item);
            Native.WString("", item + 28);
            Native.Put(item, 100, name.Length);
            // The item vector header is at +0 of the record; ConstructItem copies the item in and
            // last is bumped by hand.
            Module1.AllocateItems((std.kh*)r, 1);
            Module1.ConstructItem(null, (I2135*)r[3], (I2135*)item);
            r[4] += 104;
            // The pair vector at +24 holds 48-byte elements, the string vector at +356 copies the
            // name from +80, and the entry vector at +332 holds 52-byte entries.
            Module1.AllocatePairs((std.ki*)(r + 6), 1);
            Module1.ConstructPair(null, (I1772*)r[9], (I1772*)item);
            r[10] += 48;
            Module1.AllocateStrings((std.kf*)(r + 89), 1);
            Module1.ConstructString(null, (std.ef*)r[92], (std.ef*)(r + 20));
            r[93] += 28;
            Module1.AllocateEntries((std.ke*)(r + 83), 1);
            Native.Put((byte*)r[86], 48, name.Length);
            r[87] += 52;
            *(float*)(r + 110) = name.Length;
            r += 118;
        }
        v[4] = (int)r;
        return (std.kg*)v;
    }

    static void Check(std.kg* v, params string[] names) {
        int* r = (int*)((int*)v)[3];
        // The vector must span exactly 472 bytes per record.
        Assert.Equal(472 * names.Length, ((int*)v)[4] - (int)r);
        foreach (string name in names) {
            Assert.Equal(name, Native.Text(r + 20));
            Assert.Equal("item of " + name, Native.Text((byte*)r[3]));
            Assert.Equal(name.Length, Native.Int((byte*)r[3], 100));
            Assert.Equal("item of " + name, Native.Text((byte*)r[9]));
            Assert.Equal(name, Native.Text((byte*)r[92]));
            Assert.Equal(name.Length, Native.Int((byte*)r[86], 48));
            Assert.Equal(name.Length, *(float*)(r + 110));
            r += 118;
        }
    }

    [Fact]
    public void RecordVectorAssignmentCopiesNestedRecords() {
        std.kg* v = (std.kg*)Native.Alloc(24), two = Records("first record's long name", "second");
        Module1.sih(v, two);
        Check(v, "first record's long name", "second");
        int storage = ((int*)v)[3];
        // The copy is deep: the name buffers of source and destination differ.
        Assert.NotEqual((int)Module1.txt((std.ef*)(((int*)two)[3] + 80)), (int)Module1.txt((std.ef*)(storage + 80)));
        Module1.sih(v, Records("only one"));
        Check(v, "only one");
        Module1.sih(v, two);
        Check(v, "first record's long name", "second");
        // The two-record capacity survives the one-record assignment, so storage is reused.
        Assert.Equal(storage, ((int*)v)[3]);
    }

    [Fact]
    public void SettingsRecordsAreCopiedOut() {
        int* self = (int*)Native.Alloc(1644), result = (int*)Native.Alloc(24), data = (int*)Native.Alloc(280);
        data[34] = 5;
        data[69] = 6;
        // Words 408 and 409 of self bound two 140-byte records in data.
        self[408] = (int)data;
        self[409] = (int)(data + 70);
        Assert.Equal(1, Module1.sdf((I1041*)self, (std.mj*)result));
        int* copy = (int*)result[3];
        Assert.Equal(new[] { (int)(copy + 70), 5, 6 }, new[] { result[4], copy[34], copy[69] });
        self[409] = (int)(data + 35);
        data[34] = 7;
        Module1.sdf((I1041*)self, (std.mj*)result);
        // Shrinking to one record keeps the earlier block, so last moves back to copy + 35 and the
        // new value 7 is copied.
        Assert.Equal(new[] { (int)(copy + 35), 7 }, new[] { result[4], copy[34] });
    }

    [Fact]
    public void BitVectorIteratorsSpanItsBits() {
        int* bits = (int*)Native.Alloc(36), words = (int*)Native.Alloc(8);
        // Word 0 is copied into the iterators, word 2 is the bit count 40, and words 6 and 7 bound
        // two 32-bit words.
        bits[0] = 41;
        bits[2] = 40;
        bits[6] = (int)words;
        bits[7] = (int)(words + 2);
        int* begin = (int*)Module1.pzs((std.up*)bits, (std.uk*)Native.Alloc(12)), end = (int*)Module1.qar((std.up*)bits, (std.uk*)Native.Alloc(12));
        // Forty bits end one full word in, at bit 8 of word 1, while begin is word 0, bit 0.
        Assert.Equal(new[] { 41, (int)words, 0, 41, (int)(words + 1), 8 }, new[] { begin[0], begin[1], begin[2], end[0], end[1], end[2] });
    }

    [Fact]
    public void PointerRangeCopiesMoveFourByteSlots() {
        Copy[] copies = {
            (f, l, d) => Module1.CopyPointers((boost.el**)f, (boost.el**)l, (boost.el**)d, null),
            (f, l, d) => Module1.CopyTuplePointers((boost.tuples.je**)f, (boost.tuples.je**)l, (boost.tuples.je**)d, null),
            (f, l, d) => Module1.nvj((I1034**)f, (I1034**)l, (I1034**)d, null), (f, l, d) => Module1.ofk((I1112***)f, (I1112***)l, (I1112***)d, null),
            (f, l, d) => Module1.pbt((I1070***)f, (I1070***)l, (I1070***)d, null), (f, l, d) => Module1.pcu((I1011**)f, (I1011**)l, (I1011**)d, null),
            (f, l, d) => Module1.CopyRange(null, (I1103**)f, (I1103**)l, (I1103**)d), (f, l, d) => Module1.CopyHandles((uint**)f, (uint**)l, (uint**)d, null),
            (f, l, d) => Module1.CopyItemPointers((I1112***)f, (I1112***)l, (I1112***)d, null), (f, l, d) => Module1.qhu((std.ef**)f, (std.ef**)l, (std.ef**)d, null),
            (f, l, d) => Module1.qlm((I3950***)f, (I3950***)l, (I3950***)d, null), (f, l, d) => Module1.qln((I3949***)f, (I3949***)l, (I3949***)d, null),
        };
        foreach (Copy copy in copies) {
            int* p = (int*)Native.Alloc(16);
            p[0] = 1;
            p[1] = 2;
            p[2] = 3;
            // Copying three slots one place right overlaps, yet it yields 1, 1, 2, 3 and returns
            // dest + 3.
            Assert.Equal((int)(p + 4), (int)copy(p, p + 3, p + 1));
            Assert.Equal(new[] { 1, 1, 2, 3 }, new[] { p[0], p[1], p[2], p[3] });
            // An empty range copies nothing and returns dest.
            Assert.Equal((int)(p + 2), (int)copy(p + 1, p + 1, p + 2));
        }
    }
}
