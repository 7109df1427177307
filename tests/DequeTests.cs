/*
 * Drives Module1's deque routines on headers built by hand: int 0 points to a proxy, and ints 4 to
 * 7 hold the block map, the map size in blocks, the offset of the first element and the element
 * count. The helpers build such a deque, take begin and end iterators and read values back through
 * the iterator calls under test, so insertion, popping, distance and the rejection of foreign
 * iterators are all checked against that layout.
 */
using System;
using Xunit;
using cg = std.cg;

public unsafe class DequeTests {
    delegate void Pop(int* deque);

    static int* Deque(int size, int perBlock, int offset, params int[] values) {
        // One more block than the used positions fill: offset 3 with 5 values at 4 per block gives
        // 1 + 8 / 4 = 3 blocks.
        int blocks = values.Length == 0 ? 0 : 1 + (offset + values.Length) / perBlock;
        int* d = (int*)Native.Alloc(32), map = (int*)Native.Alloc(4 * blocks + 4);
        d[0] = (int)Native.Alloc(4);
        *(int*)d[0] = (int)d;
        d[4] = (int)map;
        d[5] = blocks;
        d[6] = offset;
        d[7] = values.Length;
        for (int b = 0; b < blocks; b++) {
            map[b] = (int)Native.Alloc(size * perBlock);
        }
        for (int i = 0, p = offset; i < values.Length; i++, p++) {
            // Logical position p lives in block p / perBlock at slot p % perBlock, so position 3
            // at 4 per block is the last slot of block 0.
            Native.Put((byte*)map[p / perBlock], p % perBlock * size, values[i]);
        }
        return d;
    }

    static cg* End(int* d) => Module1.odp((std.em*)d, (cg*)Native.Alloc(8));

    static cg* At(int* d, int index) {
        cg* it = Module1.nxl((std.em*)d, (cg*)Native.Alloc(8));
        while (index-- > 0) {
            Module1.odn(it);
        }
        return it;
    }

    static int[] Read(int* d) {
        var values = new System.Collections.Generic.List<int>();
        for (cg* it = At(d, 0), end = End(d); Module1.ofc(it, end); Module1.odn(it)) {
            values.Add(*(int*)Module1.nxn((std.np*)it));
        }
        return values.ToArray();
    }

    [Fact]
    public void PointerDequeInsertsIteratesAndPops() {
        int* source = Deque(4, 4, 3, 1, 2, 3, 4, 5), d = Deque(4, 4, 0);
        Module1.oes((std.em*)d, *End(d), *At(source, 0), *End(source));
        Assert.Equal(new[] { 1, 2, 3, 4, 5 }, Read(d));
        Module1.oes((std.em*)d, *At(d, 1), *At(source, 0), *At(source, 2));
        // Inserting 3, 4, 5 before position 5 of 1, 1, 2, 2, 3, 4, 5 gives the ten values checked
        // below.
        Module1.oes((std.em*)d, *At(d, 5), *At(source, 2), *End(source));
        Assert.Equal(new[] { 1, 1, 2, 2, 3, 3, 4, 5, 4, 5 }, Read(d));
        Assert.Equal(10, Module1.oeq(End(d), At(d, 0)));
        Assert.Equal(-10, Module1.oeq(At(d, 0), End(d)));
        Module1.oek((std.em*)d);
        Module1.oel((std.em*)d);
        Assert.Equal(new[] { 1, 2, 2, 3, 3, 4, 5, 4 }, Read(d));
        Assert.True(Module1.odo(End(d), At(d, 8)));
    }

    [Fact]
    public void LargerElementsInsertWhole() {
        int* counted = (int*)Native.Alloc(8), source = Deque(8, 2, 1, 7, 8), d = Deque(8, 2, 0);
        std.dr* from = Module1.Begin((std.ek*)source, (std.dr*)Native.Alloc(8)), to = Module1.End((std.ek*)source, (std.dr*)Native.Alloc(8));
        // The first element's second int points at counted; copying that element is expected to
        // raise counted[1] from 0 to 1.
        Native.Put(Module1.naa(from), 4, (int)counted);
        Module1.InsertRange((std.ek*)d, *Module1.End((std.ek*)d, (std.dr*)Native.Alloc(8)), *from, *to);
        Assert.Equal(new[] { 1, 2 }, new[] { counted[1], d[7] });
        Assert.True(Module1.IteratorNotEqual(from, to));

        source = Deque(16, 1, 0, 5, 6);
        d = Deque(16, 1, 0);
        Module1.pbs((std.iv*)d, *Module1.oyz((std.iv*)d, (std.qh*)Native.Alloc(8)),
            *Module1.oyy((std.iv*)source, (std.qh*)Native.Alloc(8)), *Module1.oyz((std.iv*)source, (std.qh*)Native.Alloc(8)));
        Assert.Equal(5, *(int*)Module1.GetSharedPointer(Module1.oyy((std.iv*)d, (std.qq*)Native.Alloc(8))));
        Assert.Equal(2, d[7]);
    }

    [Fact]
    public void PopsWrapAndResetTheFront() {
        int* d = (int*)Native.Alloc(32);
        var fronts = new (Pop pop, int perBlock)[] {
            (p => Module1.oek((std.em*)p), 4), (p => Module1.qla((wu*)p), 4), (p => Module1.oze((std.jh*)p), 4),
            (p => Module1.nvb((std.ji*)p), 1), (p => Module1.pcf((std.iv*)p), 1),
        };
        foreach (var front in fronts) {
            d[5] = 2;
            // The front starts two slots before the end of the map, so the second pop moves it
            // past the last slot and it wraps to 0: with 4 per block, 6 then 7 then 0.
            d[6] = 2 * front.perBlock - 2;
            d[7] = 3;
            front.pop(d);
            Assert.Equal(new[] { 2 * front.perBlock - 1, 2 }, new[] { d[6], d[7] });
            front.pop(d);
            Assert.Equal(new[] { 0, 1 }, new[] { d[6], d[7] });
            // Popping the last element, and then popping an empty deque, leaves offset and size at
            // 0.
            front.pop(d);
            front.pop(d);
            Assert.Equal(new[] { 0, 0 }, new[] { d[6], d[7] });
        }
        foreach (Pop back in new Pop[] { p => Module1.oel((std.em*)p), p => Module1.nus((std.ji*)p), p => Module1.pae((std.iv*)p) }) {
            d[6] = 3;
            d[7] = 2;
            back(d);
            // Popping the back only shrinks the count; the offset returns to 0 once the deque is
            // empty.
            Assert.Equal(new[] { 3, 1 }, new[] { d[6], d[7] });
            back(d);
            back(d);
            Assert.Equal(new[] { 0, 0 }, new[] { d[6], d[7] });
        }
    }

    [Fact]
    public void IteratorsOfAnotherDequeAreRejected() {
        int* a = Deque(4, 4, 0, 1, 2);
        // none was never taken from any deque.
        cg* ia = At(a, 0), ib = At(Deque(4, 4, 0, 1, 2), 0), none = (cg*)Native.Alloc(8);
        Action[] calls = {
            () => Module1.ofc(ia, ib), () => Module1.odo(ia, ib), () => Module1.oeq(ia, ib), () => Module1.IteratorNotEqual((std.dr*)ia, (std.dr*)ib),
            () => Module1.ozp((std.qh*)ia, (std.qh*)ib), () => Module1.qhc((wi*)ia, (wi*)ib), () => Module1.ofc(none, none),
            () => Module1.oes((std.em*)a, *ib, *ia, *End(a)), () => Module1.nxn((std.np*)End(a)),
        };
        foreach (Action call in calls) {
            Assert.Throws<InvalidOperationException>(call);
        }
        // The rejected insert leaves a unchanged.
        Assert.Equal(new[] { 1, 2 }, Read(a));
    }
}
