/*
 * Exercises Module1's GDI+ helpers, its DIB block allocator and its blur over raw pixel memory.
 * Colours are four bytes: r, g, b, a. The blur works in two steps. An accumulate call (rqj, rqk,
 * rqm) adds one clamped sample into seven separate int sums. A blend call (rql, rqn) divides those
 * sums and mixes the average into a target pixel, reading from an unblurred copy.
 */
using System;
using System.Drawing;
using Xunit;

public unsafe class DrawingTests {
    /// <summary>
    /// Copies the bytes into fresh native memory so the code under test gets a raw pointer.
    /// </summary>
    static byte* Pixels(params byte[] bytes) {
        byte* p = Native.Alloc(bytes.Length);
        for (int i = 0; i < bytes.Length; i++) {
            p[i] = bytes[i];
        }
        return p;
    }

    /// <summary>Sums of r, g, b, a at 0..3, the weight f at 4, colour and total weights at 5 and 6.</summary>
    static int* Sums() {
        int* sums = (int*)Native.Alloc(28);
        sums[4] = 1;
        return sums;
    }

    [Fact]
    public void PenBrushAndFormatFromStyle() {
        // Bytes are r, g, b, a, so this is red at alpha 128.
        byte* colour = Pixels(255, 0, 0, 128);
        int red = Color.FromArgb(128, 255, 0, 0).ToArgb();
        using (Pen pen = Module1.rwx((I1010*)colour, 2f))
        using (var brush = (SolidBrush)Module1.rww((I1010*)colour)) {
            Assert.Equal(red, pen.Color.ToArgb());
            Assert.Equal(2f, pen.Width);
            Assert.Equal(red, brush.Color.ToArgb());
        }
        byte* style = Native.Alloc(160);
        // A zeroed style gives NoClip only.
        using (StringFormat format = Module1.rxa((I1017*)style)) {
            Assert.Equal(StringFormatFlags.NoClip, format.FormatFlags);
        }
        *(int*)(style + 40) = 1;
        using (StringFormat format = Module1.rxa((I1017*)style)) {
            Assert.Equal(StringFormatFlags.NoClip | StringFormatFlags.DirectionRightToLeft | StringFormatFlags.DirectionVertical, format.FormatFlags);
        }
    }

    [Fact]
    public void MeasureTextOnGraphics() {
        using (var bitmap = new Bitmap(300, 60))
        using (Graphics graphics = Graphics.FromImage(bitmap)) {
            // size holds four doubles and point two; the height goes into size[3] and point[1],
            // and the width into size[2] and point[0].
            double* size = (double*)Native.Alloc(32);
            double* point = (double*)Native.Alloc(16);
            int height = Module1.MeasureText(Native.Wide("Hello, wide world"), graphics, (I1033*)size);
            Module1.MeasureText(Native.Wide("Hi"), graphics, (I1031*)point);
            Assert.True(height > 0);
            Assert.Equal(new double[] { height, height }, new[] { size[3], point[1] });
            Assert.True(size[2] > point[0] && point[0] > 0);
            // The DC was released, so the Graphics draws again.
            graphics.DrawLine(Pens.Black, 0, 0, 10, 10);
        }
    }

    [Fact]
    public void DibBlockHeaderBitsAndFree() {
        // The header is a BITMAPINFOHEADER: size 40, width 10, height 5, planes 1 and bit count 24
        // packed into one int as 0x180001, no compression, image size 160.
        void* block = Module1.rqf(10, 5, 24);
        int* header = (int*)block;
        Assert.Equal(new[] { 40, 10, 5, 0x180001, 0, 160, 0, 0, 0, 0 }, new[] { header[0], header[1], header[2], header[3], header[4], header[5], header[6], header[7], header[8], header[9] });
        // rqe rounds row bytes up to a multiple of 4: 10 pixels × 3 bytes = 30 becomes 32, and 32
        // × 5 rows gives 160; at 32 bits, 40 × 5 = 200.
        Assert.Equal(32, Module1.rqe(30));
        Assert.Equal(200, ((int*)Module1.rqf(10, 5, 32))[5]);
        // The pixel bits follow the 40-byte header.
        Assert.True(Module1.rqg(block) == (byte*)block + 40);
        Assert.True(Module1.rqg(null) == null);
        void** handle = (void**)Native.Alloc(4);
        *(int*)handle = (int)block;
        // rqd frees the block through the handle and zeroes it, so a second call and a null handle
        // do nothing.
        Module1.rqd(handle);
        Assert.Equal(0, *(int*)handle);
        Module1.rqd(handle);
        Module1.rqd(null);
        // The freed block is the next one of its size.
        Assert.True(Module1.rqf(10, 5, 24) == block);
    }

    [Fact]
    public void MemoryDcIsFreedWithItsBitmap() {
        var bitmap = new Bitmap(4, 4);
        HDC__* dc = Module1.CreateMemoryDCForCaller(bitmap);
        // OBJ_BITMAP (7) gets the bitmap selected into the DC.
        int selected = (int)Module1.GetCurrentObject(dc, 7);
        // I3812 deletes the DC together with its selected bitmap, which disposes the managed
        // Bitmap so Width throws; DeleteDC then returns 0, and null is ignored.
        Module1.I3812(dc);
        Assert.Null(Module1.HandleTarget<Bitmap>(selected));
        Assert.Throws<ArgumentException>(() => bitmap.Width);
        Assert.Equal(0, Module1.DeleteDC(dc));
        Module1.I3812(null);
    }

    [Fact]
    public void BlurRowSamplesAndBlends32() {
        // Three pixels: two opaque, then a transparent one; samples past either edge repeat it.
        byte* row = Pixels(10, 20, 30, 255, 40, 50, 60, 255, 9, 9, 9, 0);
        byte* original = Pixels(10, 20, 30, 255, 40, 50, 60, 255, 9, 9, 9, 0);
        // For x = 0, samples are pixels 0, 0 and 1, so red is (10 + 10 + 40) / 3 = 20 and alpha
        // 765 / 3 = 255.
        foreach (int x in new[] { 0, 2 }) {
            int* s = Sums();
            for (int dx = -1; dx <= 1; dx++) {
                // Sampling reads original, so writing pixel 0 into row cannot change later
                // samples.
                Module1.rqj(null, original, 12, 3, x + dx, 0, s, s + 1, s + 2, s + 3, s + 4, s + 5, s + 6);
            }
            Module1.rql(null, row, original, 12, x, 0, s[0], s[1], s[2], s[3], s[5], s[6], 256);
        }
        // At x = 2 the samples are pixels 1, 2, 2; the transparent pixel adds only to the total
        // weight, so colour comes from pixel 1 alone while alpha is 255 / 3 = 85.
        Assert.Equal(new byte[] { 20, 30, 40, 255, 40, 50, 60, 255, 40, 50, 60, 85 }, Bytes(row, 12));
        byte* half = Pixels(0, 0, 0, 0);
        // The last argument mixes out of 256: the average 1000 / 4 = 250 against the original 50
        // at 128 gives 50 + (250 - 50) × 128 / 256 = 150.
        Module1.rql(null, half, Pixels(50, 50, 50, 50), 4, 0, 0, 1000, 1000, 1000, 1000, 4, 4, 128);
        Assert.Equal(new byte[] { 150, 150, 150, 150 }, Bytes(half, 4));
    }

    [Fact]
    public void BlendOfTransparentSamplesFadesAlphaOnly() {
        byte* target = Pixels(1, 2, 3, 200);
        // With colour weight 0, the colour bytes keep the original 1, 2, 3 while alpha moves
        // halfway from 200 to the average 0, giving 100.
        Module1.rql(null, target, Pixels(1, 2, 3, 200), 4, 0, 0, 0, 0, 0, 0, 0, 3, 128);
        Assert.Equal(new byte[] { 1, 2, 3, 100 }, Bytes(target, 4));
    }

    [Fact]
    public void BlurColumnSamples24And32() {
        byte* column = Pixels(10, 20, 30, 255, 40, 50, 60, 255, 70, 80, 90, 255);
        int* s = Sums();
        // Rows are 4 bytes apart, and y values -1 and 5 clamp to rows 0 and 2, so red sums to 10 +
        // 70 = 80 and alpha to 510.
        Module1.rqk(null, column, 4, 3, 0, -1, s, s + 1, s + 2, s + 3, s + 4, s + 5, s + 6);
        Module1.rqk(null, column, 4, 3, 0, 5, s, s + 1, s + 2, s + 3, s + 4, s + 5, s + 6);
        Assert.Equal(new[] { 80, 100, 120, 510, 2, 2 }, new[] { s[0], s[1], s[2], s[3], s[5], s[6] });
        // 24 bits: three bytes a pixel, rows 4 bytes apart, every sample adds to the colour weight only.
        byte* rgb = Pixels(10, 20, 30, 0, 40, 50, 60, 0);
        s = Sums();
        // f = 2 counts the one sample twice: y 7 clamps to row 1, so red sums to 40 × 2 = 80.
        s[4] = 2;
        Module1.rqm(null, rgb, 4, 2, 0, 7, s, s + 1, s + 2, s + 3, s + 4, s + 5, s + 6);
        Assert.Equal(new[] { 80, 100, 120, 0, 2, 0 }, new[] { s[0], s[1], s[2], s[3], s[5], s[6] });
        // Writes row 0 from the sums at full strength: 80 / 2 = 40, 50 and 60.
        Module1.rqn(null, rgb, Pixels(0, 0, 0, 0, 0, 0, 0, 0), 4, 0, 0, s[0], s[1], s[2], 0, s[5], 0, 256);
        // Colour weight 0 leaves row 1 as it was.
        Module1.rqn(null, rgb, rgb, 4, 0, 1, 1, 1, 1, 0, 0, 0, 256);
        Assert.Equal(new byte[] { 40, 50, 60, 0, 40, 50, 60, 0 }, Bytes(rgb, 8));
    }

    static byte[] Bytes(byte* p, int count) {
        var bytes = new byte[count];
        for (int i = 0; i < count; i++) {
            bytes[i] = p[i];
        }
        return bytes;
    }
}
