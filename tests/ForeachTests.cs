/*
 * Checks a family of native iteration helpers against deque and pointer-range memory built by
 * hand. Deque lays out a container in native memory, and At makes an 8-byte iterator into it. Loop
 * drives one done/next/deref triple from the first position to one past the last and compares the
 * values it visited. The tests also cover reverse dereferencing, a raw int range, and the rule
 * that an end test only compares iterators of the same container.
 */
using System;
using System.Collections.Generic;
using Xunit;
using A = boost.foreach_detail_.auto_any_base;

public unsafe class ForeachTests {
    delegate bool Done(A* cur, A* end);
    delegate void Next(A* cur);
    delegate void* Deref(A* cur);

    /// <summary>
    /// Builds a 32-byte header whose first word points at a 4-byte proxy that points back at the
    /// header. The map of four blocks is at +16, followed by 4 at +20, 1 at +24 and the value count
    /// at +28. Because the start offset is 1, value i lands in slot i+1. With size 4 and perBlock
    /// 4, value 2 goes to block 0 at byte 12; with perBlock 1, value 0 goes to block 1 at byte 0.
    /// </summary>
    static int* Deque(int size, int perBlock, params int[] values) {
        int* d = (int*)Native.Alloc(32), map = (int*)Native.Alloc(16);
        d[0] = (int)Native.Alloc(4);
        *(int*)d[0] = (int)d;
        d[4] = (int)map;
        d[5] = 4;
        d[6] = 1;
        d[7] = values.Length;
        for (int i = 0; i < 4; i++) {
            map[i] = (int)Native.Alloc(size * perBlock);
        }
        for (int i = 0; i < values.Length; i++) {
            Native.Put((byte*)map[(i + 1) / perBlock], (i + 1) % perBlock * size, values[i]);
        }
        return d;
    }

    /// <summary>
    /// An iterator is the container's proxy followed by an absolute position that includes the
    /// start offset of 1, so At(d, 3) is one past the third value.
    /// </summary>
    static A* At(int* d, int index) {
        int* it = (int*)Native.Alloc(8);
        it[0] = d[0];
        it[1] = 1 + index;
        return (A*)it;
    }

    static void Loop(int size, int perBlock, Done done, Next next, Deref deref) {
        int* d = Deque(size, perBlock, 4, 5, 6);
        var seen = new List<int>();
        // next advances cur in place, so the same pointer is passed to done and deref on each
        // pass.
        for (A* cur = At(d, 0), end = At(d, 3); !done(cur, end); next(cur)) {
            seen.Add(*(int*)deref(cur));
        }
        Assert.Equal(new[] { 4, 5, 6 }, seen);
    }

    [Fact]
    public void ForeachVisitsEachDequeInOrder() {
        Loop(4, 4, (c, e) => Module1.odk(c, e, null), c => Module1.odl(c, null), c => Module1.odm(c, null));
        Loop(4, 4, (c, e) => Module1.pam(c, e, null), c => Module1.pan(c, null), c => Module1.pao(c, null));
        Loop(4, 4, (c, e) => Module1.ForeachDoneList(c, e, null), c => Module1.ForeachNextList(c, null), c => Module1.ForeachDerefList(c, null));
        Loop(56, 1, (c, e) => Module1.pas(c, e, null), c => Module1.pat(c, null), c => Module1.pau(c, null));
        Loop(56, 1, (c, e) => Module1.pay(c, e, null), c => Module1.paz(c, null), c => Module1.pba(c, null));
        Loop(16, 1, (c, e) => Module1.pbj(c, e, null), c => Module1.pbk(c, null), c => Module1.pbl(c, null));
        Loop(28, 1, (c, e) => Module1.qhp(c, e, null), c => Module1.qhq(c, null), c => Module1.qhr(c, null));
        Loop(8, 2, (c, e) => Module1.sbg(c, e, null), c => Module1.sbh(c, null), c => Module1.sbi(c, null));

        int* d = Deque(4, 4, 4, 5, 6);
        // A reverse dereference is expected to yield the value before the position: position 3
        // gives the last value 6, position 1 gives 4, and position 0, which has nothing before it,
        // must throw.
        foreach (Deref reverse in new Deref[] { c => Module1.pbr(c, null), c => Module1.ForeachDerefRange(c, null), c => Module1.rim(c, null) }) {
            Assert.Equal(6, *(int*)reverse(At(d, 3)));
            Assert.Equal(4, *(int*)reverse(At(d, 1)));
            Assert.Throws<InvalidOperationException>(() => reverse(At(d, 0)));
        }

        // A plain range of three ints: first and last each hold a raw int pointer, and each
        // dereference is expected to return the current pointer itself.
        int* range = (int*)Native.Alloc(12);
        A* first = (A*)Native.Alloc(4), last = (A*)Native.Alloc(4);
        *(int**)first = range;
        *(int**)last = range + 3;
        int n = 0;
        for (; !Module1.pyn(first, last, null); Module1.pyo(first, null)) {
            Assert.Equal((int)(range + n++), (int)Module1.pyp(first, null));
        }
        Assert.Equal(3, n);

        // The returned pointer is expected to lead to a word holding the deque's own address.
        Assert.Equal((int)d, *(int*)Module1.odh((boost.foreach_detail_.og*)Native.Alloc(4), (std.em*)d, null));
    }

    [Fact]
    public void DoneNeedsIteratorsOfOneContainer() {
        int* d = Deque(4, 4, 1, 2), other = Deque(4, 4, 1, 2);
        Done[] checks = {
            (c, e) => Module1.ForeachDone(c, e, null), (c, e) => Module1.ForeachEnded(c, e, null), (c, e) => Module1.odk(c, e, null),
            (c, e) => Module1.pam(c, e, null), (c, e) => Module1.pas(c, e, null), (c, e) => Module1.pay(c, e, null), (c, e) => Module1.pbj(c, e, null),
            (c, e) => Module1.pbp(c, e, null), (c, e) => Module1.ForeachDoneVector(c, e, null), (c, e) => Module1.ForeachDoneRange(c, e, null),
            (c, e) => Module1.ForeachDoneList(c, e, null), (c, e) => Module1.ForeachDoneMap(c, e, null), (c, e) => Module1.pyt(c, e, null),
            (c, e) => Module1.qhp(c, e, null), (c, e) => Module1.qli(c, e, null), (c, e) => Module1.rih(c, e, null), (c, e) => Module1.rik(c, e, null),
            (c, e) => Module1.sbg(c, e, null), (c, e) => Module1.sbj(c, e, null),
        };
        foreach (Done done in checks) {
            // Equal positions end the walk and differing ones do not. Iterators from two different
            // deques, or zeroed ones with no proxy, must throw.
            Assert.True(done(At(d, 2), At(d, 2)));
            Assert.False(done(At(d, 0), At(d, 2)));
            Assert.Throws<InvalidOperationException>(() => done(At(d, 2), At(other, 2)));
            Assert.Throws<InvalidOperationException>(() => done((A*)Native.Alloc(8), (A*)Native.Alloc(8)));
        }
    }
}
