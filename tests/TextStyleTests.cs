/*
 * Exercises 168-byte font entries. pdu sets the point size as a double at +32 and txr sets the
 * name string at +0. CopyFontEntry copies every field, including the int at +160. IsSameData
 * compares size, flags, LOGFONTW and name. The destroy routines must empty a record's strings and
 * leave the neighbouring fields alone, and CopyFaceName must refuse names longer than 31
 * characters.
 */
using Xunit;

public unsafe class TextStyleTests {
    const string LongName = "Arial Unicode MS";

    [Fact]
    public void FontEntryCopyIsSameData() {
        byte* style = Native.Alloc(168);
        Module1.pdu((I1017*)style, 12.0);
        Module1.txr((std.ef*)style, Native.Wide(LongName));
        // The face name sits at +92, 28 bytes into the LOGFONTW that starts at +64; a return of 0
        // means the copy fit.
        Assert.Equal(0, Module1.CopyFaceName((j.ln*)(style + 92), Native.Wide("Arial")));
        Native.Put(style, 160, 7);
        byte* entry = Native.Alloc(168);
        Module1.pdu((I1017*)entry, 0);
        Module1.CopyFontEntry((std.tn*)entry, (std.tn*)style);
        Assert.Equal(1, Module1.IsSameData((I1017*)entry, (I1017*)style));
        Assert.Equal(12.0, *(double*)(entry + 32));
        Assert.Equal(7, Native.Int(entry, 160));
        Assert.Equal("Arial", new string((char*)(entry + 92)));
        // Every part counts: the size, the flags to +60 and the whole LOGFONTW from +64 to +155.
        foreach (int offset in new[] { 36, 60, 64, 155 }) {
            entry[offset] ^= 1;
            Assert.Equal(0, Module1.IsSameData((I1017*)entry, (I1017*)style));
            entry[offset] ^= 1;
        }
        // Only the name string now differs, and a different name alone makes the entries unequal.
        Module1.txr((std.ef*)entry, Native.Wide("Arial Unicode MT"));
        Assert.Equal(0, Module1.IsSameData((I1017*)entry, (I1017*)style));
        Module1.DestroyFontEntry((std.tn*)entry);
        // Destroying empties the name, and its capacity word at +24 reads 7 again, as for a fresh
        // short string.
        Assert.Equal("", Native.Text(entry));
        Assert.Equal(7, Native.Int(entry, 24));
    }

    [Fact]
    public void FontPairAndSizeNameDestroyTheirStrings() {
        byte* pair = Native.Alloc(176);
        Native.Put(pair, 0, 0x1234);
        Module1.pdu((I1017*)(pair + 8), 10.0);
        Module1.txr((std.ef*)(pair + 8), Native.Wide(LongName));
        Module1.DestroyFontPair((std.tq*)pair);
        // Destroying the pair leaves its leading int at +0 untouched and empties the entry at +8.
        Assert.Equal(0x1234, Native.Int(pair, 0));
        Assert.Equal("", Native.Text(pair + 8));
        Assert.Equal(7, Native.Int(pair + 8, 24));
        byte* sizeName = Native.Alloc(44);
        for (int i = 0; i < 44; i++) {
            sizeName[i] = 0x7F;
        }
        // ouk zeroes both doubles and builds an empty string at +16 over the 0x7F fill.
        Module1.ouk((I1018*)sizeName);
        Assert.Equal(new[] { 0.0, 0 }, new[] { *(double*)sizeName, *(double*)(sizeName + 8) });
        Assert.Equal("", Native.Text(sizeName + 16));
        Module1.txr((std.ef*)(sizeName + 16), Native.Wide(LongName));
        Module1.oul((I1018*)sizeName);
        Assert.Equal("", Native.Text(sizeName + 16));
        Assert.Equal(7, Native.Int(sizeName + 16, 24));
    }

    [Fact]
    public void FaceNameHoldsThirtyOneCharacters() {
        char* face = (char*)Native.Alloc(64);
        string fits = new string('x', 31);
        // Thirty-one characters plus the terminator fill the 64-byte field exactly.
        Assert.Equal(0, Module1.CopyFaceName((j.ln*)face, Native.Wide(fits)));
        Assert.Equal(fits, new string(face));
        // One more character fails with 34 and leaves the field empty rather than truncated.
        Assert.Equal(34, Module1.CopyFaceName((j.ln*)face, Native.Wide(fits + "y")));
        Assert.Equal("", new string(face));
    }
}
