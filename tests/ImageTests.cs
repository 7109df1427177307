/*
 * Checks how image objects load, draw, replace and restore bitmaps held in GC-handle slots at
 * fixed offsets. Png encodes a blank bitmap, ImageObject allocates an object with empty slots, and
 * Slot reads a slot back. The tests follow bitmaps through loading from bytes, files and handles,
 * the order of preference when drawing, and the disposal of replaced bitmaps. They also cover
 * opacity and a backup restore that depends on document statics, which each test resets in
 * finally.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;

public unsafe class ImageTests {
    static byte[] Png(int width, int height) {
        using (var bitmap = new Bitmap(width, height))
        using (var stream = new MemoryStream()) {
            bitmap.Save(stream, ImageFormat.Png);
            return stream.ToArray();
        }
    }

    /// <summary>An image object with empty image slots (gcroot) at the given offsets.</summary>
    static byte* ImageObject(int size, params int[] slots) {
        byte* p = Native.Alloc(size);
        foreach (int slot in slots) {
            Module1.CreateBitmapHandle((eo*)(p + slot));
        }
        return p;
    }

    static Bitmap Slot(byte* p, int offset) => Module1.GetBitmap((eo*)(p + offset));

    [Fact]
    public void BytesBecomeBitmapHandleAndObjectImage() {
        byte[] png = Png(3, 2);
        byte* bytes = Native.Alloc(png.Length);
        // The loader reads native bytes, so the encoded PNG is copied out of managed memory first.
        System.Runtime.InteropServices.Marshal.Copy(png, 0, (IntPtr)bytes, png.Length);
        byte* holder = Native.Alloc(4);
        Module1.LoadBitmapHandle(holder, png.Length, (sbyte*)bytes);
        int handle = *(int*)holder;
        byte* obj = ImageObject(400, 392);
        // The handle becomes the image at +392, and drawing the object yields a bitmap of the
        // decoded 3 by 2 size.
        Module1.snm((I1115*)obj, (HBITMAP__*)handle);
        Image image = Module1.slf((I1089*)obj);
        Assert.Equal(new Size(3, 2), image.Size);
        Assert.NotNull(Module1.HandleTarget<Bitmap>(handle));
        // Disposing zeroes the holder word, and the handle no longer resolves to a bitmap.
        Module1.DisposeBitmapHandle(holder);
        Assert.Equal(0, *(int*)holder);
        Assert.Null(Module1.HandleTarget<Bitmap>(handle));
        // A reload frees the old handle first, so undecodable bytes leave the holder empty.
        Module1.LoadBitmapHandle(holder, png.Length, (sbyte*)bytes);
        handle = *(int*)holder;
        Module1.LoadBitmapHandle(holder, 4, (sbyte*)Native.Alloc(4));
        Assert.Equal(0, *(int*)holder);
        Assert.Null(Module1.HandleTarget<Bitmap>(handle));
        // The image at +392 is drawn in preference to the one at +388.
        var drawn = new Bitmap(1, 1);
        Module1.SetBitmap((eo*)(obj + 392), drawn);
        Assert.Same(drawn, Module1.slf((I1089*)obj));
    }

    [Fact]
    public void ImageItemTakesBytesBitmapOrPath() {
        byte* item = ImageObject(108, 104);
        // A stored path at +72 lets the test see that loading bytes clears it.
        Native.WString("old.png", item + 72);
        byte[] png = Png(3, 2);
        Module1.SetImageBytes((I1092*)item, png);
        Bitmap first = Slot(item, 104);
        Assert.Equal(new Size(3, 2), first.Size);
        Assert.Equal("", Native.Text(item + 72));
        double* size = (double*)Native.Alloc(16);
        Module1.GetImageSize((I1092*)item, (I1035*)size);
        Assert.Equal(new[] { 3.0, 2 }, new[] { size[0], size[1] });
        using (var source = new Bitmap(5, 4)) {
            Module1.SetImageBitmap((I1092*)item, source);
            // The item keeps its own copy, so the source can be disposed after the call.
            Assert.NotSame(source, Slot(item, 104));
        }
        Bitmap second = Slot(item, 104);
        Assert.Equal(new Size(5, 4), second.Size);
        // The replaced bitmap has been disposed, so reading its width throws.
        Assert.Throws<ArgumentException>(() => first.Width);
        Module1.SetImageBitmap((I1092*)item, null);
        Module1.SetImageBytes((I1092*)item, null);
        // A null bitmap and null bytes leave the current image in place.
        Assert.Same(second, Slot(item, 104));
        string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(folder);
        try {
            string path = Path.Combine(folder, "a.png");
            File.WriteAllBytes(path, png);
            // Loading from a path returns 1 and drops the in-memory bitmap. It stores the path at
            // +72 and the extra argument 7 at +100.
            Assert.Equal(1, Module1.SetImagePath((I1092*)item, Native.Wide(path), 7));
            Assert.Null(Slot(item, 104));
            Assert.Throws<ArgumentException>(() => second.Width);
            Assert.Equal(path, Native.Text(item + 72));
            Assert.Equal(7, Native.Int(item, 100));
            // With no bitmap held, the size is read from the file at the stored path.
            Module1.GetImageSize((I1092*)item, (I1035*)size);
            Assert.Equal(new[] { 3.0, 2 }, new[] { size[0], size[1] });
        } finally {
            Directory.Delete(folder, true);
        }
        // A missing file gives 0 by 0.
        Module1.GetImageSize((I1092*)item, (I1035*)size);
        Assert.Equal(new[] { 0.0, 0 }, new[] { size[0], size[1] });
    }

    [Fact]
    public void BackupImageIsDrawnAndRestored() {
        byte* obj = ImageObject(1312, 388, 1308);
        var current = new Bitmap(2, 2);
        var backup = new Bitmap(6, 6);
        Module1.SetBitmap((eo*)(obj + 388), current);
        // Without a backup, drawing uses the current image and a restore returns 0.
        Assert.Same(current, Module1.sgr((I1051*)obj));
        Assert.Equal(0, Module1.sgq((I1051*)obj));
        Module1.SetBitmap((eo*)(obj + 1308), backup);
        // A backup at +1308 takes precedence over the image at +388 when drawing.
        Assert.Same(backup, Module1.sgr((I1051*)obj));
        // Nothing is drawn while the object is the document's caret page and the flag at +528 is set.
        byte* document = Native.Alloc(600);
        Native.Put(document, 184, (int)obj);
        Native.Put(document, 528, 1);
        Module1.currentDocument = (int)document;
        try {
            Assert.Null(Module1.sgr((I1051*)obj));
            Assert.Null(Module1.slf((I1089*)obj));
        } finally {
            Module1.currentDocument = 0;
        }
        // Restoring moves the backup into +388, empties +1308 and disposes the image it replaced.
        Assert.Equal(1, Module1.sgq((I1051*)obj));
        Assert.Same(backup, Slot(obj, 388));
        Assert.Null(Slot(obj, 1308));
        Assert.Throws<ArgumentException>(() => current.Width);
    }

    [Fact]
    public void OpacityAndRestoreNeedAnImage() {
        byte* obj = ImageObject(1312, 388, 1308);
        byte* document = Native.Alloc(600);
        var backup = new Bitmap(6, 6);
        try {
            // With no image, setting the opacity fails and sets jgj.
            Assert.Equal(0, Module1.sff((I1051*)obj, 0.5));
            Assert.True(Module1.jgj);
            *(double*)(obj + 120) = 4;
            *(double*)(obj + 128) = 3;
            Assert.Equal(1, Module1.sff((I1051*)obj, 0.5));
            // With the size at +120 and +128 set to 4 by 3, opacity 0.5 is stored as 128 in the
            // byte at +384, and a 4 by 3 bitmap appears at +388.
            Assert.Equal(128, obj[384]);
            Assert.Equal(new Size(4, 3), Slot(obj, 388).Size);
            // While the document is in a mouse operation (oxd) the backup stays put.
            Module1.SetBitmap((eo*)(obj + 1308), backup);
            Native.Put(document, 460, 1);
            Module1.currentDocument = (int)document;
            Module1.documentState = (int)Native.Alloc(200);
            // A non-zero word at +460 of the current document keeps the backup at +1308, even
            // though the call returns 1.
            Assert.Equal(1, Module1.sfj((I1051*)obj, 1, 0));
            Assert.Same(backup, Slot(obj, 1308));
            Module1.currentDocument = Module1.documentState = 0;
            // With the statics cleared, the same call moves the backup into +388.
            Assert.Equal(1, Module1.sfj((I1051*)obj, 1, 0));
            Assert.Same(backup, Slot(obj, 388));
            // Once a restore has failed, no later one is tried.
            Module1.kxw = 0;
            Module1.jgj = false;
            Module1.SetBitmap((eo*)(obj + 1308), new Bitmap(1, 1));
            // With kxw at 0, the restore returns 0, sets jgj and leaves +388 as it was.
            Assert.Equal(0, Module1.sfj((I1051*)obj, 1, 0));
            Assert.True(Module1.jgj);
            Assert.Same(backup, Slot(obj, 388));
        } finally {
            Module1.currentDocument = Module1.documentState = 0;
            // Restores the statics to the values the other tests start from.
            Module1.kxw = 1;
            Module1.jgj = false;
        }
    }
}
