// Stand-in for kernel32: critical sections, the last error, ticks and sleep, string lengths and
// code pages, global memory on the low heap, file handles and directories on the real file system.
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct _RTL_CRITICAL_SECTION { }
[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct _SECURITY_ATTRIBUTES { }

internal unsafe partial class Module1 {
    /// <summary>Set by the stand-ins that fail, per thread, as Windows keeps it.</summary>
    [ThreadStatic] internal static uint lastError;

    internal static uint GetLastError() {
        return lastError;
    }

    /// <summary>
    /// The 24-byte block as Windows lays it out: lock count at 4 (-1 when free), recursion count
    /// at 8, owning thread at 12. No real locking: leaving counts down, and leaving a section that
    /// is not held throws.
    /// </summary>
    internal static void LeaveCriticalSection(_RTL_CRITICAL_SECTION* section) {
        if (*(int*)((nint)section + 8) <= 0) {
            throw new SynchronizationLockException("LeaveCriticalSection on a section that is not held");
        }
        *(int*)((nint)section + 4) -= 1;
        if (--*(int*)((nint)section + 8) == 0) {
            *(int*)((nint)section + 12) = 0;
        }
    }

    internal static void DeleteCriticalSection(_RTL_CRITICAL_SECTION* section) {
        for (int i = 0; i < 24; i += 4) {
            *(int*)((nint)section + i) = 0;
        }
    }

    internal static uint GetTickCount() {
        return (uint)Environment.TickCount;
    }

    internal static void Sleep(uint milliseconds) {
        Thread.Sleep((int)milliseconds);
    }

    internal static int lstrlenA(sbyte* text) {
        int length = 0;
        while (text != null && text[length] != 0) {
            length++;
        }
        return length;
    }

    internal static int lstrlenW(char* text) {
        int length = 0;
        while (text != null && text[length] != '\0') {
            length++;
        }
        return length;
    }

    /// <summary>
    /// CP_ACP 0 and CP_THREAD_ACP 3 are the default encoding, CP_OEMCP 1 and CP_MACCP 2 the
    /// culture's; 65001 is UTF-8 and others go by number. Null if unknown.
    /// </summary>
    static Encoding CodePage(uint codePage) {
        TextInfo culture = CultureInfo.CurrentCulture.TextInfo;
        try {
            return codePage == 0 || codePage == 3 ? Encoding.Default : Encoding.GetEncoding(codePage == 1 ? culture.OEMCodePage : codePage == 2 ? culture.MacCodePage : (int)codePage);
        } catch (Exception e) when (e is ArgumentException || e is NotSupportedException) {
            return null;
        }
    }

    /// <summary>
    /// A source length of -1 means NUL-terminated, and the count then includes the NUL. A target
    /// size of 0 asks for the size needed; a smaller target fails with 122 ERROR_INSUFFICIENT_BUFFER.
    /// </summary>
    internal static int MultiByteToWideChar(uint codePage, uint flags, sbyte* source, int sourceBytes, char* target, int targetChars) {
        Encoding encoding = CodePage(codePage);
        if (sourceBytes == -1 && source != null) {
            sourceBytes = lstrlenA(source) + 1;
        }
        if (encoding == null || source == null || sourceBytes <= 0 || targetChars < 0 || (target == null && targetChars != 0)) {
            lastError = 87;
            return 0;
        }
        int needed = encoding.GetCharCount((byte*)source, sourceBytes);
        if (targetChars == 0) {
            return needed;
        }
        if (needed > targetChars) {
            lastError = 122;
            return 0;
        }
        return encoding.GetChars((byte*)source, sourceBytes, target, targetChars);
    }

    /// <summary>As MultiByteToWideChar, the other way. The default-character arguments are not used.</summary>
    internal static int WideCharToMultiByte(uint codePage, uint flags, char* source, int sourceChars, sbyte* target, int targetBytes, sbyte* defaultChar, int* usedDefaultChar) {
        Encoding encoding = CodePage(codePage);
        if (sourceChars == -1 && source != null) {
            sourceChars = lstrlenW(source) + 1;
        }
        if (encoding == null || source == null || sourceChars <= 0 || targetBytes < 0 || (target == null && targetBytes != 0)) {
            lastError = 87;
            return 0;
        }
        int needed = encoding.GetByteCount(source, sourceChars);
        if (targetBytes == 0) {
            return needed;
        }
        if (needed > targetBytes) {
            lastError = 122;
            return 0;
        }
        return encoding.GetBytes(source, sourceChars, (byte*)target, targetBytes);
    }

    /// <summary>Every block is fixed and zero-filled (the low heap zeroes), so GMEM_ZEROINIT always holds.</summary>
    internal static void* GlobalAlloc(uint flags, uint bytes) {
        void* block = HeapAllocate(bytes);
        if (block == null) {
            lastError = 8;
        }
        return block;
    }

    internal static void* GlobalFree(uint memory) {
        free(memory);
        return null;
    }

    /// <summary>Sets lastError from a .NET file-system failure; used as an exception filter.</summary>
    static bool Win32Failure(Exception e) {
        lastError = e is FileNotFoundException ? 2u : e is DirectoryNotFoundException ? 3u : e is UnauthorizedAccessException ? 5u
            : e is PathTooLongException ? 206u : e is ArgumentException || e is NotSupportedException ? 123u : 31u;
        return e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException;
    }

    internal static int CloseHandle(uint handle) {
        FileStream file = HandleTarget<FileStream>((int)handle);
        if (file == null) {
            lastError = 6;
            return 0;
        }
        file.Dispose();
        ReleaseHandle((int)handle);
        return 1;
    }

    /// <summary>Returns the low 32 bits of the size and stores the high ones when asked; 0xFFFFFFFF on a bad handle.</summary>
    internal static uint GetFileSize(uint handle, uint* sizeHigh) {
        FileStream file = HandleTarget<FileStream>((int)handle);
        if (file == null) {
            lastError = 6;
            return uint.MaxValue;
        }
        long size = file.Length;
        if (sizeHigh != null) {
            *sizeHigh = (uint)(size >> 32);
        }
        return (uint)size;
    }

    /// <summary>
    /// distanceHigh is the 4-byte address of the high half (0 = none, the distance is then a
    /// signed 32-bit move); method 0, 1, 2 = FILE_BEGIN, FILE_CURRENT, FILE_END. Returns the low 32
    /// bits of the new position, or 0xFFFFFFFF on failure.
    /// </summary>
    internal static uint SetFilePointer(uint handle, int distance, int distanceHigh, uint method) {
        FileStream file = HandleTarget<FileStream>((int)handle);
        int* high = (int*)distanceHigh;
        if (file == null || method > 2) {
            lastError = file == null ? 6u : 87u;
            return uint.MaxValue;
        }
        long move = high == null ? distance : (long)*high << 32 | (uint)distance;
        long position = (method == 0 ? 0 : method == 1 ? file.Position : file.Length) + move;
        if (position < 0) {
            lastError = 131;
            return uint.MaxValue;
        }
        file.Position = position;
        if (high != null) {
            *high = (int)(position >> 32);
        }
        return (uint)position;
    }

    /// <summary>Fails with 183 ERROR_ALREADY_EXISTS, or 3 ERROR_PATH_NOT_FOUND when the parent is missing.</summary>
    internal static int CreateDirectoryW(char* path, _SECURITY_ATTRIBUTES* security) {
        string name = new string(path);
        try {
            if (Directory.Exists(name) || File.Exists(name)) {
                lastError = 183;
            } else if (Path.GetDirectoryName(name.TrimEnd('/')) is string parent && parent.Length != 0 && !Directory.Exists(parent)) {
                lastError = 3;
            } else {
                Directory.CreateDirectory(name);
                return 1;
            }
        } catch (Exception e) when (Win32Failure(e)) {
        }
        return 0;
    }

    /// <summary>Fails on a missing path (2), a file (267 ERROR_DIRECTORY) and a folder with entries (145).</summary>
    internal static int RemoveDirectoryW(char* path) {
        string name = new string(path);
        try {
            if (!Directory.Exists(name)) {
                lastError = File.Exists(name) ? 267u : 2u;
            } else if (Directory.EnumerateFileSystemEntries(name).GetEnumerator().MoveNext()) {
                lastError = 145;
            } else {
                Directory.Delete(name);
                return 1;
            }
        } catch (Exception e) when (Win32Failure(e)) {
        }
        return 0;
    }

    /// <summary>Moves a file or a folder; fails with 183 when the target exists and 2 when the source does not.</summary>
    internal static int MoveFileW(char* existingPath, char* newPath) {
        string from = new string(existingPath), to = new string(newPath);
        try {
            if (File.Exists(to) || Directory.Exists(to)) {
                lastError = 183;
            } else if (Directory.Exists(from)) {
                Directory.Move(from, to);
                return 1;
            } else if (File.Exists(from)) {
                File.Move(from, to);
                return 1;
            } else {
                lastError = 2;
            }
        } catch (Exception e) when (Win32Failure(e)) {
        }
        return 0;
    }
}
