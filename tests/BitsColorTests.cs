/*
 * Pins down small numeric helpers: bit-field extraction and insertion, a 4-byte colour record
 * turned into an ARGB colour, a block of seven ints whose last two are clamped offsets, the hue
 * step of HLS to RGB conversion, and an order-sensitive key for a pair of ints. Each case feeds
 * fixed inputs and compares against values worked out by hand.
 */
using System.Drawing;
using Xunit;

public unsafe class BitsColorTests {
    [Fact]
    public void ExtractAndInsertBitFields() {
        // The value is masked and shifted down to the mask's lowest set bit: 0x1234 & 0xF0 is
        // 0x30, and shifting by 4 gives 3.
        Assert.Equal(3, Module1.ExtractBits(0x1234, 0xF0));
        Assert.Equal(0x30, Module1.InsertBits(3, 0xF0));
        // Extracting with 0xFFF0 gives 0x123, inserting puts back 0x1230, and the low nibble 4
        // restores 0x1234.
        Assert.Equal(0x1234, Module1.InsertBits(Module1.ExtractBits(0x1234, 0xFFF0), 0xFFF0) | 4);
        // Bits beyond the field are dropped; a mask with bit 0 set needs no shift.
        Assert.Equal(0x30, Module1.InsertBits(0x13, 0xF0));
        Assert.Equal(4, Module1.ExtractBits(0x1234, 0x0F));
        // A zero mask would loop forever: both give 0.
        Assert.Equal(0, Module1.ExtractBits(0x1234, 0));
        Assert.Equal(0, Module1.InsertBits(0x1234, 0));
    }

    [Fact]
    public void ColourBytesBecomeArgb() {
        byte* source = Native.Alloc(4);
        source[0] = 255;
        source[1] = 10;
        source[2] = 20;
        source[3] = 128;
        byte* copy = Native.Alloc(4);
        Module1.CopyColor((I1010*)copy, (I1010*)source);
        // Byte 0 becomes red, byte 1 green, byte 2 blue and byte 3 alpha.
        Assert.Equal(Color.FromArgb(128, 255, 10, 20).ToArgb(), Module1.ToColor((I1010*)copy).ToArgb());
    }

    [Fact]
    public void OffsetBlockClampsAndCompares() {
        int* block = (int*)Native.Alloc(28);
        int* other = (int*)Native.Alloc(28);
        for (int i = 0; i < 7; i++) {
            block[i] = i + 1;
        }
        Assert.True(Module1.rra((I3840*)block));
        Module1.ofs((I3840*)block);
        Assert.False(Module1.rra((I3840*)block));
        Assert.False(Module1.rrd((I3840*)block, (I3840*)other));
        // Offsets are clamped to the range -255 to 255, so 300 becomes 255 and -400 becomes -255.
        Module1.ofx((I3840*)block, 300);
        Module1.ofy((I3840*)block, -400);
        Assert.Equal(new[] { 255, -255 }, new[] { block[5], block[6] });
        Assert.True(Module1.rra((I3840*)block));
        Assert.True(Module1.rrd((I3840*)block, (I3840*)other));
        Module1.ofx((I3840*)block, 254);
        Module1.ofy((I3840*)block, -254);
        Assert.Equal(new[] { 254, -254 }, new[] { block[5], block[6] });
        block[3] = 7;
        other[3] = 7;
        other[5] = 254;
        other[6] = -254;
        // Once field 3 and both offsets match in the two blocks, rrd reports false.
        Assert.False(Module1.rrd((I3840*)block, (I3840*)other));
        Assert.Equal(7, Module1.ofw((I3840*)block));
        Assert.Equal(0, Module1.oft((I3840*)block) | Module1.ofu((I3840*)block) | Module1.ofv((I3840*)block));
    }

    [Fact]
    public void HueChannelsGivePrimaryColours() {
        // HLS to RGB as the program does it: lightness 0.5, saturation 1 gives m1 = 0 and m2 = 1.
        double[] hues = { 0, 120, 240 };
        for (int i = 0; i < 3; i++) {
            double h = hues[i];
            // Red, green and blue read the hue at +120, 0 and -120 degrees, so hues 0, 120 and 240
            // each light exactly one channel.
            double[] rgb = { Module1.rxm(h + 120, 0, 1), Module1.rxm(h, 0, 1), Module1.rxm(h - 120, 0, 1) };
            for (int c = 0; c < 3; c++) {
                Assert.Equal(c == i ? 1.0 : 0.0, rgb[c], 9);
            }
        }
        Assert.Equal(0.5, Module1.rxm(30, 0.2, 0.8), 9);
        Assert.Equal(0.5, Module1.rxm(210, 0.2, 0.8), 9);
        // 390 gives the same result as 30, so hues wrap by 360; -30 wraps to 330, where the
        // channel stays at m1.
        Assert.Equal(0.5, Module1.rxm(390, 0.2, 0.8), 9);
        Assert.Equal(0.2, Module1.rxm(-30, 0.2, 0.8), 9);
    }

    [Fact]
    public void PairKeyDependsOnOrder() {
        int* a = (int*)Native.Alloc(8);
        int* b = (int*)Native.Alloc(8);
        a[0] = b[0] = 3;
        a[1] = b[1] = 5;
        Assert.Equal(Module1.sns(a), Module1.sns(b));
        b[0] = 5;
        b[1] = 3;
        Assert.NotEqual(Module1.sns(a), Module1.sns(b));
    }
}
