/*
 * Tests cover a simple segregated pool, where the free list head is word 0 of the pool and each
 * free chunk's first word links to the next. SegregateBlock threads a block into chunks ahead of
 * the old list, MallocN takes a run of adjacent chunks, and FreeChunks returns a run to the list.
 * The last test checks that a lock guard releases its mutex and that destroying the mutex clears
 * it.
 */
using Xunit;

public unsafe class PoolTests {
    [Fact]
    public void PoolServesAndTakesBackRuns() {
        int* pool = (int*)Native.Alloc(16), block = (int*)Native.Alloc(100), older = (int*)Native.Alloc(12);
        pool[0] = (int)older;
        pool[3] = 12;
        // 100 bytes in 12-byte chunks gives 8 chunks, and the last one links to the old list head.
        Module1.SegregateBlock((boost.fi*)pool, block, 100, 12);
        Assert.Equal((int)block, pool[0]);
        for (int i = 0; i < 21; i += 3) {
            Assert.Equal((int)(block + i + 3), block[i]);
        }
        Assert.Equal((int)older, block[21]);

        // Takes 3 chunks from the front, so the head moves to the fourth chunk, block + 9.
        int* run = (int*)Module1.MallocN((boost.fi*)pool, 3, 12);
        Assert.Equal(new[] { (int)block, (int)(block + 9) }, new[] { (int)run, pool[0] });
        // The run goes back in front, with its chunks linked in address order.
        Module1.FreeChunks((boost.fc*)pool, run, 3);
        Assert.Equal(new[] { (int)block, (int)(block + 6), (int)(block + 9) }, new[] { pool[0], block[3], block[6] });

        // No run of 10 adjacent chunks exists, so the result is null. A run of 8 does exist, and
        // taking it leaves the old list as the head.
        Assert.True(Module1.MallocN((boost.fi*)pool, 10, 12) == null);
        Assert.Equal((int)block, (int)Module1.MallocN((boost.fi*)pool, 8, 12));
        Assert.Equal((int)older, pool[0]);
    }

    [Fact]
    public void MallocNResumesWhereARunBreaks() {
        int* pool = (int*)Native.Alloc(16), c = (int*)Native.Alloc(96);
        // The list links chunks 0, 2, 3, 5, 6 and 7, so the first run of three adjacent chunks is
        // 5, 6, 7. Chunk 3, which precedes it, takes over the run's end link.
        int[] order = { 0, 2, 3, 5, 6, 7 };
        pool[0] = (int)c;
        for (int i = 0; i < 5; i++) {
            c[order[i] * 3] = (int)(c + order[i + 1] * 3);
        }
        Assert.Equal((int)(c + 15), (int)Module1.MallocN((boost.fi*)pool, 3, 12));
        Assert.Equal(new[] { (int)(c + 6), 0 }, new[] { c[0], c[9] });
    }

    [Fact]
    public void FreedChunksAreCutByTheLcm() {
        int* pool = (int*)Native.Alloc(16), chunks = (int*)Native.Alloc(36), older = (int*)Native.Alloc(12), one = (int*)Native.Alloc(4);
        pool[0] = (int)older;
        pool[3] = 6;
        // A size of 6 is lifted to lcm(6, 4) = 12 bytes per chunk, so five 6-byte pieces, 30
        // bytes, become three chunks. With a size of 4 the lcm stays 4.
        Module1.FreeChunks((boost.fc*)pool, chunks, 5);
        Assert.Equal(new[] { (int)chunks, (int)(chunks + 3), (int)(chunks + 6), (int)older }, new[] { pool[0], chunks[0], chunks[3], chunks[6] });
        pool[3] = 4;
        Module1.FreeChunks((boost.fc*)pool, one, 1);
        Assert.Equal(new[] { (int)one, (int)chunks }, new[] { pool[0], one[0] });
    }

    [Fact]
    public void ScopedLockReleasesItsMutex() {
        int* mutex = (int*)Native.Alloc(24), guard = (int*)Native.Alloc(4);
        mutex[2] = 1;
        mutex[3] = 77;
        guard[0] = (int)mutex;
        // Word 0 of the guard points to the mutex. Unlocking sets word 1 to -1 and clears words 2
        // and 3, and destroying clears words 1 and 4.
        Module1.UnlockMutex((boost.details.pool.ff*)guard);
        Assert.Equal(new[] { -1, 0, 0 }, new[] { mutex[1], mutex[2], mutex[3] });
        mutex[4] = 5;
        Module1.DestroyMutex((boost.details.pool.win32_mutex*)mutex);
        Assert.Equal(0, mutex[1] | mutex[4]);
    }
}
