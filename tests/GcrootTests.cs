/*
 * Checks native slots that hold managed objects through GC handles stored as 32-bit words. Slot
 * allocates a handle for a target and writes it at an offset, and Target reads the object back.
 * Each test can therefore seed a slot, pass it to a set, get or free routine, and then inspect the
 * word. Freeing a slot is expected to zero its word.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Xunit;

public unsafe class GcrootTests {
    /// <summary>
    /// The handle is not freed here and keeps the target reachable until a routine under test frees
    /// it. A null target is allowed and gives an empty slot.
    /// </summary>
    static byte* Slot(object target, int offset = 0) {
        byte* slot = Native.Alloc(offset + 4);
        Native.Put(slot, offset, (int)GCHandle.ToIntPtr(GCHandle.Alloc(target)));
        return slot;
    }

    static object Target(byte* slot) => GCHandle.FromIntPtr((IntPtr)Native.Int(slot, 0)).Target;

    [Fact]
    public void BitmapSlotHoldsItsBitmapUntilFreed() {
        var slot = (eo*)Native.Alloc(4);
        Module1.CreateBitmapHandle(slot);
        // An empty slot must report empty through both checks, and a filled one through neither.
        Assert.True(Module1.ruh(slot) && Module1.sls(slot));
        using (var bitmap = new Bitmap(2, 2)) {
            Module1.SetBitmap(slot, bitmap);
            Assert.Same(bitmap, Module1.GetBitmap(slot));
            Assert.Same(bitmap, Module1.pum(slot));
            Assert.False(Module1.ruh(slot) || Module1.sls(slot));
        }
        Module1.FreeBitmapHandle(slot);
        Assert.Equal(0, Native.Int(slot, 0));
        // Once freed the word is zero, and a second free on it must throw.
        Assert.Throws<InvalidOperationException>(() => Module1.FreeBitmapHandle(slot));
    }

    [Fact]
    public void EverySlotKindSetsGetsAndFrees() {
        using (var bitmap = new Bitmap(2, 2))
        using (var pen = new Pen(Color.Red))
        using (var brush = new SolidBrush(Color.Blue))
        using (var font = new Font(FontFamily.GenericSansSerif, 9))
        using (var context = new BufferedGraphicsContext()) {
            byte* s = Slot(null);
            // The setter returns the slot, so its result can be fed straight to the getter.
            Assert.Same(pen, Module1.ozi(Module1.ozh((qs*)s, pen)));
            Module1.ozg((qs*)s);
            Assert.Equal(0, Native.Int(s, 0));
            Assert.Same(brush, Module1.ozk((qt*)(s = Slot(brush))));
            Module1.ozj((qt*)s);
            Assert.Equal(0, Native.Int(s, 0));
            Assert.Same(font, Target((byte*)Module1.pwr((en*)(s = Slot(null)), font)));
            Module1.pwq((en*)s);
            Assert.Equal(0, Native.Int(s, 0));
            Assert.Same(bitmap, Target((byte*)Module1.SetImage((zh*)(s = Slot(null)), bitmap)));
            Module1.FreeImageHandle((zh*)s);
            Assert.Equal(0, Native.Int(s, 0));
            Assert.Same(context, Module1.GetBufferedContext(Module1.SetBufferedContext((ze*)(s = Slot(null)), context)));
            Assert.Same(context, Module1.GetBufferedContextConst((ze*)s));
            // A metafile slot starts empty. The metafile is recorded against the bitmap's device
            // context, which is released before the slot takes the metafile.
            Assert.True(Module1.slt((ade*)(s = Slot(null))));
            Metafile metafile;
            using (Graphics graphics = Graphics.FromImage(bitmap)) {
                IntPtr hdc = graphics.GetHdc();
                metafile = new Metafile(hdc, EmfType.EmfPlusOnly);
                graphics.ReleaseHdc(hdc);
            }
            Assert.Same(metafile, Module1.slr(Module1.slq((ade*)s, metafile)));
            Assert.False(Module1.slt((ade*)s));
            Module1.slp((ade*)s);
            metafile.Dispose();
            Assert.Equal(0, Native.Int(s, 0));
        }
        var text = (yg*)Native.Alloc(4);
        // A zeroed text slot is expected to come back holding a handle whose target is null.
        Assert.Null(Target((byte*)Module1.qrb(text)));
        Assert.Equal("x", Target((byte*)Module1.qrd(text, "x")));
        Module1.qrc(text);
        Assert.Equal(0, Native.Int(text, 0));
        var client = new ComiPoTwitterLib.Twitter();
        byte* s2 = Slot(client);
        Assert.Same(client, Module1.qra((yf*)s2));
        Module1.qqz((yf*)s2);
        Assert.Equal(0, Native.Int(s2, 0));
        var grid = new double[2, 2];
        Assert.Same(grid, Module1.oae(Module1.oad((oa*)(s2 = Slot(null)), grid)));
        Module1.oac((oa*)s2);
        Assert.Equal(0, Native.Int(s2, 0));
        // The handle sits at +4 of the tuple, and destroying the tuple zeroes that word.
        byte* tuple = Slot(grid, 4);
        Module1.rxd((boost.tuples.abn*)tuple);
        Assert.Equal(0, Native.Int(tuple, 4));
    }

    [Fact]
    public void ArrayPairsAssignAndCompareByTarget() {
        var matrix = new float[2, 2];
        var vector = new float[2];
        // Each side holds a matrix handle at +0 and a vector handle at +4. Both vector handles
        // target the same array, so at first only the matrices differ.
        byte* left = Native.Alloc(8), right = Native.Alloc(8);
        Native.Put(left, 0, Native.Int(Slot(new float[2, 2]), 0));
        Native.Put(left, 4, Native.Int(Slot(vector), 0));
        Native.Put(right, 0, Native.Int(Slot(matrix), 0));
        Native.Put(right, 4, Native.Int(Slot(vector), 0));
        int handle = Native.Int(left, 0);
        // The comparison returns true while the targets differ.
        Assert.True(Module1.nza((I1056.I1264*)left, (I1056.I1264*)right));
        Module1.nzs((I1056.I1264*)left, (I1056.I1264*)right);
        // Assignment retargets the existing handle rather than replacing it, so the word keeps its
        // value.
        Assert.Equal(handle, Native.Int(left, 0));
        Assert.Same(matrix, Module1.nzz((nn*)left));
        Assert.False(Module1.nza((I1056.I1264*)left, (I1056.I1264*)right));
        // Giving left a new vector array makes the pair differ again.
        Module1.oab((no*)(left + 4), new float[2]);
        Assert.True(Module1.nza((I1056.I1264*)left, (I1056.I1264*)right));
        Module1.nzy((nn*)left, null);
        Module1.nzx((nn*)left);
        Module1.oaa((no*)(left + 4));
        Assert.Equal(0, Native.Int(left, 0) | Native.Int(left, 4));
    }
}
