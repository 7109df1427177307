/*
 * Exercises formatting items stored as raw 100-byte records. The tests cover padding a field from
 * the width, fill and flags an item holds, and reconciling its pad scheme with those flags. They
 * also cover assigning items together with their shared locale count, copying ranges of items, and
 * a stream buffer that counts written characters. NewItem and Reset set items up through the same
 * calls the code under test uses, and Field passes an item's fields to the padding routine.
 */
using System;
using Xunit;
using Item = boost.io.detail.vb;

public unsafe class FormatTests {
    /// <summary>
    /// The wide strings at +4 and +32 must be initialised before any call reads or copies the item.
    /// </summary>
    static Item* NewItem(byte* p = null) {
        p = p != null ? p : Native.Alloc(100);
        Native.WString("", p + 4);
        Native.WString("", p + 32);
        return (Item*)p;
    }

    // mk_str called as boost's put() calls it, from the item's state.
    static string Field(Item* item, string text, char prefix = '\0') {
        std.ef* res = Native.WString("");
        // Arguments come from the width at +60, the fill at +68, the flags at +72, and bit 4 of
        // the pad scheme at +96, which the tests use for centring.
        Module1.qci(res, Native.Wide(text), (uint)text.Length, Native.Int(item, 60), *(char*)((byte*)item + 68),
            Native.Int(item, 72), prefix, (Native.Int(item, 96) & 4) != 0);
        return Native.Text(res);
    }

    static Item* Reset(Item* item, char fill, int width, int flags, int padScheme) {
        Module1.qba(item, fill);
        Native.Put(item, 60, width);
        Native.Put(item, 72, flags);
        Native.Put(item, 96, padScheme);
        // The final call recomputes the state, which may rewrite the pad scheme and flags just
        // stored.
        Module1.qag(item);
        return item;
    }

    [Fact]
    public void ItemsPadTheirFieldFromTheirState() {
        Item* item = NewItem();
        Module1.qba(item, '*');
        Assert.Equal(new[] { -1, 0, 6, '*', 513 }, new[] { Native.Int(item, 0), Native.Int(item, 60), Native.Int(item, 64), *(char*)((byte*)item + 68), Native.Int(item, 72) });
        Assert.Equal(int.MaxValue, Native.Int(item, 92));
        Native.Put(item, 60, 6);
        // Width 6 with two characters leaves four fill positions before the text. A prefix takes
        // one of them, so with '+' only three remain.
        Assert.Equal("****42", Field(item, "42"));
        Assert.Equal("***+42", Field(item, "42", '+'));
        Assert.Equal("-42", Field(Reset(item, '*', 1, 513, 0), "42", '-'));
        // Centring splits the three pad positions as two before the text and one after it.
        Assert.Equal("**42*", Field(Reset(item, '*', 5, 513, 4), "42"));
    }

    [Fact]
    public void ComputeStatesReconcilesPadSchemeAndFlags() {
        // Scheme 1|2 together with flag 128 is expected to reduce to scheme 1 and to replace flag
        // 128 with 256, which gives zero padding.
        Item* item = Reset(NewItem(), ' ', 6, 513 | 128, 1 | 2);
        Assert.Equal(1, Native.Int(item, 96));
        Assert.Equal(513 | 256, Native.Int(item, 72));
        Assert.Equal("000042", Field(item, "42"));
        Reset(item, ' ', 6, 513 | 64, 1);
        Assert.Equal(0, Native.Int(item, 96));
        Assert.Equal("42    ", Field(item, "42"));
        Assert.Equal(0, Native.Int(Reset(item, ' ', 6, 513 | 32, 2), 96));
        Assert.Equal(2, Native.Int(Reset(item, ' ', 6, 513, 2), 96));
    }

    [Fact]
    public void AssignedItemsShareTheLocaleUntilDestroyed() {
        // The locale record keeps its use count at +4. The count starts at 2, and each step below
        // moves it by one.
        byte* locale = Native.Alloc(8);
        Native.Put(locale, 4, 2);
        byte* vector = Native.Alloc(24);
        byte* items = Native.Alloc(200);
        Native.Put(vector, 12, (int)items);
        Native.Put(vector, 16, (int)items + 200);
        Native.Put(vector, 20, (int)items + 200);
        Item* a = Reset(NewItem(items), ' ', 5, 513, 0), b = Reset(NewItem(items + 100), '#', 0, 513, 0);
        Module1.txr((std.ef*)((byte*)a + 4), Native.Wide("abc"));
        Module1.txr((std.ef*)((byte*)a + 32), Native.Wide("x"));
        // Marks the first item's optional locale at +84 as present and points it at the record
        // through +88.
        items[84] = 1;
        Native.Put(items, 88, (int)locale);

        // Assignment returns the target and copies both strings, the width, the fill and the
        // locale pointer, which raises the count from 2 to 3.
        Assert.True(Module1.qbr(b, a) == b);
        Assert.Equal("abc|x|5| ", Native.Text(items + 104) + "|" + Native.Text(items + 132) + "|" + Native.Int(b, 60) + "|" + *(char*)(items + 168));
        Assert.Equal((int)locale, Native.Int(b, 88));
        Assert.Equal(3, Native.Int(locale, 4));
        Assert.True(Module1.pzp((std.ur*)vector, 1) == b);
        // Index 2 is past the two items the vector holds, so the lookup throws.
        Assert.Throws<InvalidOperationException>(() => Module1.pzp((std.ur*)vector, 2));

        var state = (boost.io.detail.vm*)Native.Alloc(32);
        Module1.pzm(state, (boost.io.detail.vm*)(items + 60));
        Assert.Equal(4, Native.Int(locale, 4));
        Module1.pzi(state);
        Assert.Equal(3, Native.Int(locale, 4));
        Module1.pwo((boost.uo*)(items + 84));
        // Resetting the optional twice drops the count only once, from 3 to 2.
        Module1.pwo((boost.uo*)(items + 84));
        Assert.Equal(2, Native.Int(locale, 4));

        // Destroying the vector releases the remaining item's locale use and zeroes its begin, end
        // and capacity words.
        Module1.pxj((std.ur*)vector);
        Assert.Equal(1, Native.Int(locale, 4));
        Assert.Equal(0, Native.Int(vector, 12) | Native.Int(vector, 16) | Native.Int(vector, 20));
    }

    [Fact]
    public void ItemRangesCopyForwardAndBackwardOverThemselves() {
        byte* items = Native.Alloc(300);
        string Texts() => Native.Text(items + 4) + Native.Text(items + 104) + Native.Text(items + 204);
        for (int i = 0; i < 3; i++) {
            Module1.txr((std.ef*)((byte*)Reset(NewItem(items + 100 * i), ' ', i, 513, 0) + 4), Native.Wide(i.ToString()));
        }
        // A backward copy of items 0 and 1 into the space ending at +300 moves item 1 to slot 2
        // and item 0 to slot 1. The texts then read 0, 0, 1 and the last width becomes 1; the call
        // returns the new first item at +100.
        Assert.True(Module1.qan((Item*)items, (Item*)(items + 200), (Item*)(items + 300)) == items + 100);
        Assert.Equal("001", Texts());
        Assert.Equal(1, Native.Int(items, 260));
        // A forward copy of items 1 and 2 down to slot 0 reads each source before it is
        // overwritten. The texts become 0, 1, 1, and the call returns the end of the copied range
        // at +200.
        Assert.True(Module1.qal((Item*)(items + 100), (Item*)(items + 300), (Item*)items) == items + 200);
        Assert.Equal("011", Texts());
    }

    [Fact]
    public void StreamBufferCountsWhatWasPutUntilReleased() {
        // The stream holds only a pointer to the buffer, and +68 is set before any write.
        byte* buffer = Native.Alloc(76), stream = Native.Alloc(4);
        Native.Put(buffer, 68, 2);
        Native.Put(stream, 0, (int)buffer);
        Module1.qcf((std.hq*)stream, (j.db*)Native.Wide("abc"));
        Module1.qcf((std.hq*)stream, (j.db*)Native.Wide("de"));
        Assert.Equal(5u, Module1.qbx((boost.io.us*)buffer));
        Assert.Equal("abcde", new string((char*)Native.Int(buffer, 12), 0, 5));
        // Releasing drops the buffer's contents, so the count falls to 0 and the byte at +64 and
        // the words at +8 and +60 read zero.
        Module1.pyk((boost.io.us*)buffer);
        Assert.Equal(0u, Module1.qbx((boost.io.us*)buffer));
        Assert.Equal(0, buffer[64] | Native.Int(buffer, 8) | Native.Int(buffer, 60));
    }
}
