/*
 * Exercises owning holders over native objects: an auto pointer whose held object affects the
 * cursor, a shared-pointer release that cascades through a nested body, and scoped arrays. The
 * cursor test relies on SetCursor returning the previous cursor. The release test builds its count
 * blocks and deque bodies by hand so the resulting use counts can be checked.
 */
using Xunit;

public unsafe class HolderTests {
    [Fact]
    public void AutoPtrResetRestoresTheCursorOfTheOwnerItDrops() {
        int arrow = Module1.LoadCursorW(0, 32512), wait = Module1.LoadCursorW(0, 32514);
        // SetCursor returns the cursor it replaces, so each Assert.Equal(x, SetCursor(x)) checks
        // that the cursor already was x and leaves it as x.
        int before = Module1.SetCursor(arrow);
        try {
            var holder = (std.abg*)Native.Alloc(4);
            I3496* outer = Module1.rnn((I3496*)Native.Alloc(8));
            Module1.rub(holder, outer);
            // Resetting to the pointer already held keeps that object, and the cursor is expected
            // to be the wait cursor afterwards.
            Module1.rud(holder, outer);
            Assert.Equal(wait, Module1.SetCursor(wait));
            I3496* inner = Module1.rnn((I3496*)Native.Alloc(8));
            // Resetting to a new object drops the old one, which puts back the arrow cursor.
            Module1.rud(holder, inner);
            Assert.Equal((int)inner, Native.Int(holder, 0));
            Assert.Equal(arrow, Module1.SetCursor(arrow));
            Assert.False(Module1.bbi);
            Module1.ruc(holder);
            Assert.Equal(arrow, Module1.SetCursor(arrow));
        } finally {
            // Restores the saved cursor and clears the flag so later tests start from the earlier
            // state.
            Module1.SetCursor(before);
            Module1.bbi = false;
        }
    }

    /// <summary>
    /// Builds a count block with the use count at +4, a second count of 1 at +8 and the owned
    /// pointer at +12.
    /// </summary>
    static byte* Counter(void* p, int uses) {
        byte* counter = Native.Alloc(16);
        Native.Put(counter, 4, uses);
        Native.Put(counter, 8, 1);
        Native.Put(counter, 12, (int)p);
        return counter;
    }

    // An I4482 whose body is a deque of shared_ptrs {px, count block}, two to a block.
    static byte* Body(params int[] pointers) {
        byte* body = Native.Alloc(48), map = Native.Alloc(4), block = Native.Alloc(16), proxy = Native.Alloc(4);
        for (int i = 0; i < pointers.Length; i++) {
            Native.Put(block, 4 * i, pointers[i]);
        }
        Native.Put(map, 0, (int)block);
        Native.Put(proxy, 0, (int)body);
        Native.Put(body, 0, (int)proxy);
        Native.Put(body, 16, (int)map);
        Native.Put(body, 20, 1);
        Native.Put(body, 28, pointers.Length / 2);
        return body;
    }

    [Fact]
    public void DisposingASharedBodyReleasesOnlyTheLastOwners() {
        byte* shared = Native.Alloc(48), sharedCounter = Counter(shared, 3);
        // shared starts with three uses: one from owned, one from body and one that stays alive.
        byte* owned = Body((int)shared, (int)sharedCounter);
        byte* body = Body((int)owned, (int)Counter(owned, 1), (int)shared, (int)sharedCounter);
        byte* bodyCounter = Counter(body, 1);

        // Releasing body's last use frees body, which drops owned to zero uses and frees it too.
        // Each of them gives up one use of shared, taking its count from 3 to 1, while the +8
        // count stays 1.
        Module1.sbw((boost.detail.gf*)bodyCounter);
        Assert.Equal(1, Native.Int(sharedCounter, 4));
        Assert.Equal(1, Native.Int(sharedCounter, 8));
    }

    [Fact]
    public void ScopedArraysIndexByElementAndTellWhenEmpty() {
        int* numbers = (int*)Native.Alloc(16);
        var array = Module1.rye((boost.acd*)Native.Alloc(4), numbers);
        // Indexing steps by int, so element 3 is twelve bytes in.
        Assert.True(Module1.ryg(array, 3) == numbers + 3);
        Module1.ryf(array);
        var bytes = (boost.aag*)Native.Alloc(4);
        // The array counts as empty when it holds no pointer: null reports true and an allocation
        // reports false.
        Assert.True(Module1.rlc(Module1.rkz(bytes, null)));
        Assert.False(Module1.rlc(Module1.rkz(bytes, Native.Alloc(4))));
        Module1.rla(bytes);
    }
}
