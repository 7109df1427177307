/*
 * Tests drive Module1's tree-based set and map routines over trees built by hand. Tree lays out a
 * balanced binary tree in one node shape for every map, with the node size, the nil byte offset
 * and the key offset as parameters. Visit takes one six-key tree per map and walks it forward and
 * backward with that map's end, equality, next and previous functions. It then checks that
 * stepping before the first node, or comparing iterators of another tree or of none, throws.
 * Further tests check that the erase routines free every node but the head, and that standalone
 * iterator comparisons reject another container's iterators.
 */
using System;
using System.Collections.Generic;
using Xunit;
using TF = std.tf.const_iterator;
using TG = std.tg.const_iterator;
using TH = std.th.const_iterator;
using UG = std.ug.const_iterator;
using XZ = std.xz.const_iterator;
using YY = std.yy.const_iterator;
using YZ = std.yz.const_iterator;
using ABK = std.abk.const_iterator;

public unsafe class MapTests {
    delegate void Step(int* iterator);
    delegate bool Same(int* left, int* right);
    delegate void Ends(int* tree, int* iterator);
    delegate void Erase(int* tree, int* root);

    /// <summary>
    /// Keys must be sorted. The container's word 0 points to a proxy that points back to it, and
    /// word 6 holds the head node. The head gets its nil byte set, its parent word is the root, and
    /// its left and right words end at the smallest and largest nodes. Node words are left, parent
    /// and right.
    /// </summary>
    static int* Tree(int size, int nil, int keyAt, params int[] keys) {
        int* tree = (int*)Native.Alloc(32), head = (int*)Native.Alloc(size);
        tree[0] = (int)Native.Alloc(4);
        *(int*)tree[0] = (int)tree;
        tree[6] = (int)head;
        ((byte*)head)[nil] = 1;
        // Puts the middle key at each node and recurses on both halves. An empty range returns the
        // head, which becomes every leaf's child. For keys 3, 5, 8, 13, 21, 34 the root is 13,
        // with 5 and 34 as its children and 21 under 34.
        int Build(int low, int high, int parent) {
            if (low >= high) {
                return (int)head;
            }
            int* node = (int*)Native.Alloc(size);
            node[1] = parent;
            node[keyAt / 4] = keys[(low + high) / 2];
            node[0] = Build(low, (low + high) / 2, (int)node);
            node[2] = Build((low + high) / 2 + 1, high, (int)node);
            return (int)node;
        }
        head[0] = head[1] = head[2] = Build(0, keys.Length, (int)head);
        // Follows left links until reaching a node whose left child is the head. An empty tree
        // stops at once, because its root is the head.
        for (int* n; (n = (int*)head[0]) != head && n[0] != (int)head;) {
            head[0] = n[0];
        }
        for (int* n; (n = (int*)head[2]) != head && n[2] != (int)head;) {
            head[2] = n[2];
        }
        return tree;
    }

    static void Visit(int size, int nil, int keyAt, Ends end, Same same, Step next, Step previous) {
        // An iterator is two words, the owning container's proxy and the node. stop sits 16 bytes
        // into the same block.
        int* tree = Tree(size, nil, keyAt, 3, 5, 8, 13, 21, 34), it = (int*)Native.Alloc(24), stop = it + 4, head = (int*)tree[6];
        // end must yield the proxy and the head node, which the next assertion checks.
        end(tree, stop);
        Assert.Equal(new[] { tree[0], (int)head }, new[] { stop[0], stop[1] });
        var keys = new List<int>();
        // Starts at the head's left word, which is the smallest key, and steps until the iterator
        // equals end.
        for (it[0] = tree[0], it[1] = head[0]; !same(it, stop); next(it)) {
            keys.Add(((int*)it[1])[keyAt / 4]);
        }
        Assert.Equal(new[] { 3, 5, 8, 13, 21, 34 }, keys);
        // Stepping back from end lands on the largest node.
        previous(it);
        Assert.Equal(head[2], it[1]);
        // Stops at the smallest node, so 3 is not collected. The next previous call starts from
        // the first node and must throw.
        for (keys.Clear(); it[1] != head[0]; previous(it)) {
            keys.Add(((int*)it[1])[keyAt / 4]);
        }
        Assert.Equal(new[] { 34, 21, 13, 8, 5 }, keys);
        Assert.Throws<InvalidOperationException>(() => previous(it));
        // A new tree read as an iterator carries a different proxy word, so the comparison throws.
        Assert.Throws<InvalidOperationException>(() => same(it, Tree(size, nil, keyAt)));
        // it + 2 points at words never given an owner, and comparing two such iterators throws.
        Assert.Throws<InvalidOperationException>(() => same(it + 2, it + 2));
    }

    [Fact]
    public void EveryMapWalksInKeyOrderBothWays() {
        // The arguments for each map are the node size, the nil byte offset and the key offset.
        // For ug, the result of pwx is negated so it serves as equality.
        Visit(58, 57, 16, (t, i) => Module1.ItemSetEnd((std.tf*)t, (std.tf.iterator*)i), (a, b) => Module1.ItemSetIteratorEquals((TF*)a, (TF*)b),
            i => Module1.ItemSetIteratorMoveNext((TF*)i), i => Module1.ItemSetIteratorMovePrevious((TF*)i));
        Visit(34, 33, 16, (t, i) => Module1.PageSetEnd((std.tg*)t, (std.tg.iterator*)i), (a, b) => Module1.PageSetIteratorEquals((TG*)a, (TG*)b),
            i => Module1.PageSetIteratorMoveNext((TG*)i), i => Module1.PageSetIteratorMovePrevious((TG*)i));
        Visit(194, 193, 16, (t, i) => Module1.FontMapEnd((std.th*)t, (std.th.iterator*)i), (a, b) => Module1.FontMapIteratorEquals((TH*)a, (TH*)b),
            i => Module1.FontMapIteratorMoveNext((TH*)i), i => Module1.FontMapIteratorMovePrevious((TH*)i));
        Visit(22, 21, 12, (t, i) => Module1.pwu((std.ug*)t, (std.ug.iterator*)i), (a, b) => !Module1.pwx((UG*)a, (UG*)b),
            i => Module1.pxu((UG*)i), i => Module1.pxv((UG*)i));
        Visit(66, 65, 16, (t, i) => Module1.qrk((std.xz*)t, (std.xz.iterator*)i), (a, b) => Module1.qsa((XZ*)a, (XZ*)b),
            i => Module1.XzIteratorIncrement((XZ*)i), i => Module1.XzIteratorDecrement((XZ*)i));
        Visit(50, 49, 12, (t, i) => Module1.YyEnd((std.yy*)t, (std.yy.iterator*)i), (a, b) => Module1.YyIteratorEquals((YY*)a, (YY*)b),
            i => Module1.YyIteratorIncrement((YY*)i), i => Module1.YyIteratorDecrement((YY*)i));
        Visit(46, 45, 12, (t, i) => Module1.YzEnd((std.yz*)t, (std.yz.iterator*)i), (a, b) => Module1.YzIteratorEquals((YZ*)a, (YZ*)b),
            i => Module1.YzIteratorIncrement((YZ*)i), i => Module1.YzIteratorDecrement((YZ*)i));
        Visit(22, 21, 12, (t, i) => Module1.ryr((std.abk*)t, (std.abk.iterator*)i), (a, b) => Module1.rzc((ABK*)a, (ABK*)b),
            i => Module1.rzy((ABK*)i), i => Module1.rzz((ABK*)i));
    }

    [Fact]
    public void ErasingFreesAllButTheHead() {
        // Each entry holds the erase routine, the node size, the nil byte offset and the offset of
        // a wide string value inside the node. An offset of 0 means no value is built.
        var erasers = new (Erase erase, int size, int nil, int valueAt)[] {
            ((t, r) => Module1.pra((std.tf*)t, (std.ts._Node*)r), 58, 57, 0), ((t, r) => Module1.prd((std.tg*)t, (std.tt._Node*)r), 34, 33, 0),
            ((t, r) => Module1.prg((std.th*)t, (std.tu._Node*)r), 194, 193, 24), ((t, r) => Module1.pyg((std.ug*)t, (std.uw._Node*)r), 22, 21, 0),
            ((t, r) => Module1.sam((std.abk*)t, (std.ach._Node*)r), 22, 21, 0), ((t, r) => Module1.sap((std.abl*)t, (std.aci._Node*)r), 18, 17, 0),
            ((t, r) => Module1.EraseItemTree((byte*)t, (byte*)r), 50, 49, 16), ((t, r) => Module1.EraseIndexTree((byte*)t, (byte*)r), 18, 17, 0),
        };
        foreach (var e in erasers) {
            // The four keys give a root of 3, with 2 and 4 below it and 1 under 2, and the set
            // names all four nodes.
            int* tree = Tree(e.size, e.nil, 12, 1, 2, 3, 4), head = (int*)tree[6], root = (int*)head[1];
            var nodes = new HashSet<int> { (int)root, root[0], root[2], *(int*)root[0] };
            // value records the character buffer of a long string placed in the root, so its
            // release can be seen.
            int value = e.valueAt == 0 ? 0 : (int)Module1.txt(Native.WString("a long value string", (byte*)root + e.valueAt));
            e.erase(tree, root);
            // The low heap hands the last freed blocks out first.
            Assert.True(value == 0 || value == (int)Native.Alloc(48));
            // Four allocations of the node size must return exactly the four freed nodes, in any
            // order.
            Assert.True(nodes.SetEquals(new[] { (int)Native.Alloc(e.size), (int)Native.Alloc(e.size), (int)Native.Alloc(e.size), (int)Native.Alloc(e.size) }));
            // The head is not freed, so the next block of that size is a different address.
            Assert.NotEqual((int)head, (int)Native.Alloc(e.size));
        }
    }

    [Fact]
    public void IteratorsOfAnotherMapAreRejected() {
        // a and b have different owner words, 10 and 20. none lies at words that are never set.
        int* a = (int*)Native.Alloc(24), b = a + 2, none = a + 4;
        a[0] = 10;
        b[0] = 20;
        Same[] equals = {
            (x, y) => Module1.pxh((UG*)x, (UG*)y), (x, y) => Module1.rzb((std.abl.const_iterator*)x, (std.abl.const_iterator*)y),
            (x, y) => !Module1.shn((std.bs*)x, (std.bs*)y), (x, y) => !Module1.sho((std.bt*)x, (std.bt*)y), (x, y) => Module1.ItemIteratorEquals((byte*)x, (byte*)y),
            (x, y) => Module1.IndexIteratorEquals((byte*)x, (byte*)y), (x, y) => Module1.NameIteratorEquals((byte*)x, (byte*)y), (x, y) => Module1.BwIteratorEquals((std.bw*)x, (std.bw*)y),
        };
        // Each comparison must accept an iterator with itself, and throw for different owners and
        // for iterators with no owner.
        foreach (Same same in equals) {
            Assert.True(same(a, a));
            Assert.Throws<InvalidOperationException>(() => same(a, b));
            Assert.Throws<InvalidOperationException>(() => same(none, none));
        }
        // With -4 as a's owner word, BwIteratorEquals no longer rejects b. The outcome then rests
        // on the second word, and setting a[1] to 1 makes the two differ.
        a[0] = -4;
        Assert.True(Module1.BwIteratorEquals((std.bw*)a, (std.bw*)b));
        a[1] = 1;
        Assert.False(Module1.BwIteratorEquals((std.bw*)a, (std.bw*)b));
    }
}
