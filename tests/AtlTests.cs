/*
 * Checks Module1's text conversion, conversion-buffer and BSTR helpers on memory laid out by hand,
 * storing pointers as 4-byte ints, so every layout assumes 32-bit pointers. Each test writes
 * headers at fixed byte offsets, calls a helper, then reads those offsets back to see where the
 * text lives or which HRESULT a failure raises.
 */
using System.Runtime.InteropServices;
using Xunit;

public unsafe class AtlTests {
    [Fact]
    public void ConversionsUseTheInlineBufferUntilTheTextIsLonger() {
        // The inline buffer starts at offset 4, leaving 256 bytes, room for 128 UTF-16 characters.
        var wide = (ATL.et*)Native.Alloc(260);
        // Code page 65001 is UTF-8, so the bytes C3 A9 decode to one é and the short text stays
        // inline.
        Module1.qre(wide, Native.Narrow("caf\u00c3\u00a9"), 65001);
        Assert.True(Module1.qrg(wide) == (char*)((byte*)wide + 4));
        Assert.Equal("caf\u00e9", new string(Module1.qrg(wide)));
        string longText = new string('a', 200);
        // 200 characters exceed the 128 inline ones, so the text has to move to its own
        // allocation.
        Module1.qre(wide, Native.Narrow(longText), 65001);
        Assert.True(Module1.qrg(wide) != (char*)((byte*)wide + 4));
        Assert.Equal(longText, new string(Module1.qrg(wide)));
        Module1.qrf(wide);
        Module1.qre(wide, null, 65001);
        Assert.True(Module1.qrg(wide) == null);

        var narrow = (ATL.yi*)Native.Alloc(132);
        Module1.qrm(narrow, Native.Wide("\u00e9"), 65001);
        Assert.True(Module1.qro(narrow) == (sbyte*)((byte*)narrow + 4));
        Assert.Equal(new[] { 0xC3, 0xA9, 0 }, new int[] { (byte)Module1.qro(narrow)[0], (byte)Module1.qro(narrow)[1], Module1.qro(narrow)[2] });
        // The test expects 40 characters to need more than the 128-byte inline area, so the text
        // moves off it.
        Module1.qrm(narrow, Native.Wide(new string('b', 40)), 65001);
        Assert.True(Module1.qro(narrow) != (sbyte*)((byte*)narrow + 4));
        Assert.Equal(new string('b', 40), new string(Module1.qro(narrow)));
        Module1.qrn(narrow);
    }

    [Fact]
    public void AFailedConversionThrowsTheLastError() {
        // An unknown code page makes the conversion fail; 0x80070057 is E_INVALIDARG, Win32 error
        // 87 as an HRESULT.
        var e = Assert.Throws<COMException>(() => Module1.qre((ATL.et*)Native.Alloc(260), Native.Narrow("abc"), 12345));
        Assert.Equal(unchecked((int)0x80070057), e.ErrorCode);
    }

    [Fact]
    public void ConversionBufferGrowsKeepingItsTextAndFallsBack() {
        char* inline = (char*)Native.Alloc(256);
        var slot = (char**)Native.Alloc(4);
        Native.Put(slot, 0, (int)inline);
        Module1.ConvAllocMemoryW(slot, 128, inline, 128);
        Assert.Equal((int)inline, Native.Int(slot, 0));
        Module1.ConvAllocMemoryW(slot, 300, inline, 128);
        char* heap = (char*)Native.Int(slot, 0);
        Assert.True(heap != inline);
        heap[0] = 'x';
        heap[299] = 'y';
        // Growing from 300 to 600 characters must keep the characters at both ends of the old
        // buffer, and the new last character reads as 0.
        Module1.ConvAllocMemoryW(slot, 600, inline, 128);
        heap = (char*)Native.Int(slot, 0);
        Assert.Equal("xy\0", new string(new[] { heap[0], heap[299], heap[599] }));
        Module1.ConvAllocMemoryW(slot, 10, inline, 128);
        Assert.Equal((int)inline, Native.Int(slot, 0));

        Assert.Equal(unchecked((int)0x80070057), Assert.Throws<COMException>(() => Module1.ConvAllocMemoryW(slot, -1, inline, 128)).ErrorCode);
        // int.MaxValue characters would need more than int.MaxValue bytes, so this fails with
        // E_OUTOFMEMORY rather than allocating.
        Assert.Equal(unchecked((int)0x8007000E), Assert.Throws<COMException>(() => Module1.ConvAllocMemoryW(slot, int.MaxValue, inline, 128)).ErrorCode);
    }

    [Fact]
    public void BstrCopiesKeepEveryByte() {
        byte* block = Native.Alloc(12);
        // The length prefix counts bytes: 6 bytes are 3 characters, 'a', NUL and 'c', stored from
        // offset 4.
        Native.Put(block, 0, 6);
        *(long*)(block + 4) = 'a' | (long)'c' << 32;
        var source = (ATL.CComBSTR*)Native.Alloc(4);
        var copy = (ATL.CComBSTR*)Native.Alloc(4);
        Native.Put(source, 0, (int)block + 4);
        Assert.True(Module1.AssignBstr(copy, source) == copy);
        byte* bytes = (byte*)Native.Int(copy, 0);
        Assert.NotEqual((int)block + 4, (int)bytes);
        // The copy keeps the byte length and the embedded NUL instead of stopping at it.
        Assert.Equal(6, Native.Int(bytes, -4));
        Assert.Equal("a\0c\0", new string(new[] { ((char*)bytes)[0], ((char*)bytes)[1], ((char*)bytes)[2], ((char*)bytes)[3] }));

        var variant = (ATL.CComVariant*)Native.Alloc(16);
        // Type tag 8 marks a variant holding a BSTR, whose pointer sits at offset 8.
        Native.Put(variant, 0, 8);
        Native.Put(variant, 8, (int)bytes);
        Module1.ClearVariant(variant);
        Assert.Equal(0, Native.Int(variant, 0));

        Native.Put(source, 0, 0);
        Module1.AssignBstr(copy, source);
        Assert.Equal(0, Native.Int(copy, 0));
        Native.Put(block, 0, int.MaxValue - 8);
        Native.Put(source, 0, (int)block + 4);
        Assert.Equal(unchecked((int)0x8007000E), Assert.Throws<COMException>(() => Module1.AssignBstr(copy, source)).ErrorCode);
        Module1.FreeBstr(source);
    }
}
