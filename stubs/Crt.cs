// Stand-in for the C runtime (msvcrt): the low heap, memory and string routines, FILE streams,
// the invalid-parameter handler and the exit table.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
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

    /// <summary>
    /// The _s routines answer a bad argument the way the C runtime does once its handler returns:
    /// EINVAL (22) or ERANGE (34); the string ones also leave dst[0] = 0.
    /// </summary>
    internal static int memmove_s(void* dst, uint dstSize, void* src, uint count) {
        if (count == 0) {
            return 0;
        }
        if (dst == null || src == null) {
            return 22;
        }
        if (dstSize < count) {
            return 34;
        }
        // Copied through a managed buffer: Mono's Buffer.MemoryCopy does not handle overlap.
        byte[] bytes = new byte[count];
        Marshal.Copy((IntPtr)src, bytes, 0, (int)count);
        Marshal.Copy(bytes, 0, (IntPtr)dst, (int)count);
        return 0;
    }

    internal static int wcscpy_s(char* dst, uint dstSize, char* src) {
        if (dst == null || dstSize == 0) {
            return 22;
        }
        if (src == null) {
            *dst = '\0';
            return 22;
        }
        for (uint i = 0; i < dstSize; i++) {
            if ((dst[i] = src[i]) == '\0') {
                return 0;
            }
        }
        *dst = '\0';
        return 34;
    }

    internal static int wcscat_s(char* dst, uint dstSize, char* src) {
        if (dst == null || dstSize == 0) {
            return 22;
        }
        uint end = 0;
        while (end < dstSize && dst[end] != '\0') {
            end++;
        }
        if (src == null || end == dstSize) {
            *dst = '\0';
            return 22;
        }
        for (char* from = src; end < dstSize; end++, from++) {
            if ((dst[end] = *from) == '\0') {
                return 0;
            }
        }
        *dst = '\0';
        return 34;
    }

    /// <summary>Leading white space, a sign, then decimal digits; an overflow gives int.MaxValue or int.MinValue.</summary>
    internal static int _wtoi(char* text) {
        if (text == null) {
            return 0;
        }
        while (char.IsWhiteSpace(*text)) {
            text++;
        }
        bool negative = *text == '-';
        if (*text == '-' || *text == '+') {
            text++;
        }
        long value = 0;
        for (int digit; (digit = CharUnicodeInfo.GetDecimalDigitValue(*text)) >= 0; text++) {
            value = Math.Min(value * 10 + digit, 1L << 31);
        }
        return (int)(negative ? Math.Max(-value, int.MinValue) : Math.Min(value, int.MaxValue));
    }

    /// <summary>
    /// Opens a file for a caller (test, example). The handle serves both as a FILE* (fread, fseek,
    /// ftell, fclose) and as a file HANDLE (GetFileSize, SetFilePointer, CloseHandle).
    /// </summary>
    internal static int OpenFileHandle(string path, FileMode mode) {
        FileAccess access = mode == FileMode.Open ? FileAccess.Read : mode == FileMode.Append ? FileAccess.Write : FileAccess.ReadWrite;
        return NewHandle(new FileStream(path, mode, access, FileShare.Read));
    }

    /// <summary>A FILE* that names no open stream would crash the C runtime; here it throws.</summary>
    static FileStream OpenStream(uint stream) {
        FileStream file = HandleTarget<FileStream>((int)stream);
        if (file == null) {
            _invalid_parameter_noinfo();
        }
        return file;
    }

    internal static int fclose(uint stream) {
        OpenStream(stream).Dispose();
        ReleaseHandle((int)stream);
        return 0;
    }

    /// <summary>Returns the number of whole items read.</summary>
    internal static uint fread(void* buffer, uint size, uint count, uint stream) {
        FileStream file = OpenStream(stream);
        ulong total = (ulong)size * count, done = 0;
        if (total == 0) {
            return 0;
        }
        byte[] chunk = new byte[Math.Min(total, 65536)];
        try {
            for (int read; done < total && (read = file.Read(chunk, 0, (int)Math.Min(total - done, (ulong)chunk.Length))) > 0; done += (ulong)read) {
                Marshal.Copy(chunk, 0, (IntPtr)((byte*)buffer + done), read);
            }
        } catch (Exception e) when (e is IOException || e is NotSupportedException) {
        }
        return (uint)(done / size);
    }

    /// <summary>origin 0, 1, 2 = SEEK_SET, SEEK_CUR, SEEK_END; returns 0, or -1 on failure.</summary>
    internal static int fseek(uint stream, int offset, int origin) {
        FileStream file = OpenStream(stream);
        if (origin < 0 || origin > 2) {
            return -1;
        }
        try {
            file.Seek(offset, (SeekOrigin)origin);
            return 0;
        } catch (Exception e) when (e is IOException || e is NotSupportedException) {
            return -1;
        }
    }

    internal static int ftell(uint stream) {
        long position = OpenStream(stream).Position;
        return position > int.MaxValue ? -1 : (int)position;
    }

    /// <summary>The routines registered for the program's termination, in order of registration.</summary>
    internal static readonly List<IntPtr> exitRoutines = new List<IntPtr>();

    internal static int _atexit_m(delegate*<void> routine) {
        lock (exitRoutines) {
            exitRoutines.Add((IntPtr)(void*)routine);
        }
        return 0;
    }

    /// <summary>The C runtime would end the process; here the failure throws.</summary>
    internal static void _invalid_parameter_noinfo() {
        throw new InvalidOperationException("invalid parameter");
    }
}
