// Stand-in for the C runtime (msvcrt): the low heap, memory and string routines, FILE streams,
// the invalid-parameter handler and the exit table.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal struct localeinfo_struct { }
internal struct type_info { }

internal unsafe partial class Module1 {
    /// <summary>
    /// The code keeps pointers in 4-byte slots, so all native memory comes from one region mapped
    /// below 2 GiB. Blocks carry their size in an 8-byte header; freed blocks are kept by size and
    /// reused.
    /// </summary>
    const int HeapRegionSize = 256 << 20;
    static readonly object heapLock = new object();
    static readonly Dictionary<int, Stack<int>> freeBlocks = new Dictionary<int, Stack<int>>();
    static int heapBase, heapTop;

    [DllImport("libc", SetLastError = true)]
    static extern IntPtr mmap(IntPtr address, UIntPtr length, int protection, int flags, int fd, IntPtr offset);

    static void MapLowRegion() {
        // PROT_READ | PROT_WRITE; MAP_PRIVATE | MAP_ANONYMOUS | MAP_FIXED_NOREPLACE.
        for (long hint = 0x10000000; hint + HeapRegionSize <= 0x7FFF0000L; hint += 0x08000000) {
            IntPtr p = mmap((IntPtr)hint, (UIntPtr)(uint)HeapRegionSize, 3, 0x02 | 0x20 | 0x100000, -1, IntPtr.Zero);
            if ((long)p == hint) {
                heapBase = heapTop = (int)hint;
                return;
            }
        }
        throw new OutOfMemoryException("no free region below 2 GiB for the native heap");
    }

    static void* HeapAllocate(uint size) {
        int rounded = (int)((size + 15) & ~15u);
        if (size > int.MaxValue - 16) {
            return null;
        }
        int block;
        lock (heapLock) {
            if (heapBase == 0) {
                MapLowRegion();
            }
            if (freeBlocks.TryGetValue(rounded, out Stack<int> stack) && stack.Count != 0) {
                block = stack.Pop();
            } else {
                if ((long)heapTop + 16 + rounded > (long)heapBase + HeapRegionSize) {
                    return null;
                }
                block = heapTop + 8;
                heapTop += 16 + rounded;
                *(int*)(block - 8) = rounded;
            }
        }
        for (int i = 0; i < rounded; i += 8) {
            *(long*)(block + i) = 0;
        }
        return (void*)block;
    }

    internal static void* @new(uint size) {
        void* p = HeapAllocate(size == 0 ? 1 : size);
        if (p == null) {
            throw new OutOfMemoryException("operator new");
        }
        return p;
    }

    internal static void delete(void* pointer) {
        free(pointer);
    }

    internal static void free(void* pointer) {
        if (pointer == null) {
            return;
        }
        int block = (int)pointer;
        lock (heapLock) {
            if (block < heapBase + 8 || block >= heapTop) {
                throw new InvalidOperationException("free of a block that is not on the heap");
            }
            int rounded = *(int*)(block - 8);
            if (!freeBlocks.TryGetValue(rounded, out Stack<int> stack)) {
                freeBlocks[rounded] = stack = new Stack<int>();
            }
            stack.Push(block);
        }
    }

    internal static void free(uint pointer) {
        free((void*)pointer);
    }

    internal static void* calloc(uint count, uint size) {
        ulong total = (ulong)count * size;
        return total > int.MaxValue ? null : HeapAllocate((uint)total);
    }

    internal static void* _recalloc(uint pointer, uint count, uint size) {
        ulong total = (ulong)count * size;
        if (total > int.MaxValue) {
            return null;
        }
        void* p = HeapAllocate((uint)total);
        if (p != null && pointer != 0) {
            int old = *(int*)((int)pointer - 8);
            Buffer.MemoryCopy((void*)pointer, p, (long)total, Math.Min((long)old, (long)total));
            free(pointer);
        }
        return p;
    }

    /// <summary>The C runtime would end the process; here the failure throws.</summary>
    internal static void _invalid_parameter_noinfo() {
        throw new InvalidOperationException("invalid parameter");
    }
}
