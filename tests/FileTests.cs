/*
 * Tests Module1's file wrappers, end and close flags, folder helpers, a buffer cursor and
 * fixed-size string copies against real files. xUnit makes a new instance for each test, so each
 * test gets its own empty temporary folder from the constructor, which Dispose deletes with its
 * contents. File wrappers keep their handle as an int in a native block: at offset 0 for I4386 and
 * at 40 for I1079.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

public unsafe class FileTests : IDisposable {
    /// <summary>
    /// The GUID in the name keeps concurrent runs out of each other's folders.
    /// </summary>
    readonly string folder = Path.Combine(Path.GetTempPath(), "Module1Tests-" + Guid.NewGuid().ToString("N"));

    public FileTests() => Directory.CreateDirectory(folder);

    public void Dispose() => Directory.Delete(folder, true);

    [Fact]
    public void FileWrapperSeeksTellsAndReads() {
        string path = Path.Combine(folder, "data.bin");
        File.WriteAllBytes(path, new byte[] { 1, 2, 3, 4, 5, 6 });
        byte* file = Native.Alloc(4);
        byte* buffer = Native.Alloc(8);
        Native.Put(file, 0, Module1.OpenFileHandle(path, FileMode.Open));

        // Seeking to byte 2 from the start (origin 0) returns 0.
        Assert.Equal(0, Module1.SeekFile((I4386*)file, 2, 0));
        Assert.Equal(2, Module1.TellFile((I4386*)file));
        // Asks for 3 items of 2 bytes each; only 4 bytes remain, so bytes 3 to 6 land in the
        // buffer, 2 whole items are reported and the position ends at 6.
        Assert.Equal(2u, Module1.ReadFromFile((I4386*)file, buffer, 2, 3));
        Assert.Equal(new byte[] { 3, 4, 5, 6 }, new[] { buffer[0], buffer[1], buffer[2], buffer[3] });
        Assert.Equal(6, Module1.TellFile((I4386*)file));
        Module1.CloseFile((I4386*)file);
        File.Delete(path);
    }

    [Fact]
    public void FileWrapperWithoutHandleSkipsTheRuntime() {
        // With a zero handle, read, seek and tell return 0 and close does nothing.
        byte* file = Native.Alloc(4);
        Assert.Equal(0u, Module1.ReadFromFile((I4386*)file, Native.Alloc(4), 1, 4));
        Assert.Equal(0, Module1.SeekFile((I4386*)file, 5, 0));
        Assert.Equal(0, Module1.TellFile((I4386*)file));
        Module1.CloseFile((I4386*)file);
    }

    [Fact]
    public void FileHandleReportsEndAndClosesOnce() {
        string path = Path.Combine(folder, "data.bin");
        File.WriteAllBytes(path, new byte[] { 1, 2, 3 });
        byte* self = Native.Alloc(44);
        int handle = Module1.OpenFileHandle(path, FileMode.Open);
        Native.Put(self, 40, handle);

        // rlm gives 0 at the start of the file and 1 once the pointer is moved to the end
        // (FILE_END, 2).
        Assert.Equal(0, Module1.rlm((I1079*)self));
        Module1.SetFilePointer((uint)handle, 0, 0, 2);
        Assert.Equal(1, Module1.rlm((I1079*)self));
        // rln closes and zeroes the handle at 40; rlm then reports 1, and a second rln does
        // nothing.
        Module1.rln((I1079*)self);
        Assert.Equal(0, Native.Int(self, 40));
        Assert.Equal(1, Module1.rlm((I1079*)self));
        Module1.rln((I1079*)self);
        File.Delete(path);
    }

    [Fact]
    public void FoldersAreCreatedFilledAndRemoved() {
        string sub = Path.Combine(folder, "sub"), from = Path.Combine(folder, "a.txt"), to = Path.Combine(sub, "a.txt");
        File.WriteAllText(from, "x");

        Assert.Equal(1, Module1.CreateDirectory(Native.Wide(sub), null));
        // Creating an existing folder, or moving a file that is already gone, returns 0.
        Assert.Equal(0, Module1.CreateDirectory(Native.Wide(sub), null));
        Assert.Equal(1, Module1.MoveFile(Native.Wide(from), Native.Wide(to)));
        Assert.Equal(0, Module1.MoveFile(Native.Wide(from), Native.Wide(to)));
        // rmj returns 1 for an existing folder or file and 0 for a missing path.
        Assert.Equal(1, Module1.rmj(Native.WString(sub)));
        Assert.Equal(1, Module1.rmj(Native.WString(to)));
        Assert.Equal(0, Module1.rmj(Native.WString(from)));
        // I4105 returns 0 for a file path, and without retrying it returns 0 for a folder that
        // still holds a file; once the folder is empty it removes it and returns 1.
        Assert.Equal(0, Module1.I4105(Native.Wide(to), true));
        Assert.Equal(0, Module1.I4105(Native.Wide(sub), false));
        File.Delete(to);
        Assert.Equal(1, Module1.I4105(Native.Wide(sub), false));
        Assert.False(Directory.Exists(sub));
    }

    [Fact]
    public void RemoveFolderRetriesUntilItIsEmptied() {
        string sub = Path.Combine(folder, "busy"), inner = Path.Combine(sub, "a.txt");
        Directory.CreateDirectory(sub);
        File.WriteAllText(inner, "x");
        // The file is deleted after 250 ms on another thread, so I4105 with retrying on succeeds
        // only by waiting past that point.
        Task emptying = Task.Run(() => { Thread.Sleep(250); File.Delete(inner); });

        Assert.Equal(1, Module1.I4105(Native.Wide(sub), true));
        Assert.False(Directory.Exists(sub));
        emptying.Wait();
    }

    [Fact]
    public void BufferCursorRunsToItsCountAndResets() {
        // Cursor block: buffer at 12, its size 16 at 20, item count 2 at 24 and position at 28.
        byte* cursor = Native.Alloc(32);
        Native.Put(cursor, 12, (int)Native.Alloc(16));
        Native.Put(cursor, 20, 16);
        Native.Put(cursor, 24, 2);
        int steps = 0;
        // rnc returns 0 until the position reaches the count; the loop advances by writing rmy() +
        // 1 to offset 28, so it runs exactly twice.
        for (; Module1.rnc((I1108*)cursor) == 0; steps++) {
            Native.Put(cursor, 28, (int)Module1.rmy((I1108*)cursor) + 1);
        }
        Assert.Equal(2, steps);
        Assert.Equal(Module1.rmz((I1108*)cursor), Module1.rmy((I1108*)cursor));
        // rna resets the position to 0, and rnc is 0 again.
        Module1.rna((I1108*)cursor);
        Assert.Equal(0u, Module1.rmy((I1108*)cursor));
        Assert.Equal(0, Module1.rnc((I1108*)cursor));

        // ReleaseResource zeroes offsets 12 to 28, and without a buffer rnc reports 1.
        Module1.ReleaseResource((I4385*)cursor);
        for (int offset = 12; offset < 32; offset += 4) {
            Assert.Equal(0, Native.Int(cursor, offset));
        }
        Assert.Equal(1, Module1.rnc((I1108*)cursor));
    }

    [Fact]
    public void PathAndFaceNameCopiesKeepTheirBufferSizes() {
        byte* path = Native.Alloc(520);
        byte* face = Native.Alloc(64);

        // 520 bytes hold 260 UTF-16 units, so 259 characters plus the terminator fit and return 0;
        // 260 characters fail with a nonzero result and leave an empty string.
        Assert.Equal(0, Module1.CopyPath((j.fr*)path, Native.Wide(new string('p', 259))));
        Assert.Equal(new string('p', 259), new string((char*)path));
        Assert.NotEqual(0, Module1.CopyPath((j.fr*)path, Native.Wide(new string('p', 260))));
        Assert.Equal("", new string((char*)path));
        // The face buffer holds 32 units, so 32 characters fail the same way.
        Assert.Equal(0, Module1.CopyFaceName((j.ln*)face, Native.Wide("Segoe UI")));
        Assert.Equal("Segoe UI", new string((char*)face));
        Assert.NotEqual(0, Module1.CopyFaceName((j.ln*)face, Native.Wide(new string('f', 32))));
        Assert.Equal("", new string((char*)face));
    }
}
