/*
 * Tests run range algorithms over 28-byte wide strings laid out back to back. Strings constructs
 * each text in place and Texts reads them back. nvm copies a range, nux rotates one, qak
 * partitions around a pivot, and qbk heap-sorts. spb builds a sorted char set that lives inline or
 * on the heap, spj copies one, and spi frees its heap block.
 */
using System.Linq;
using Xunit;

public unsafe class StringTests {
    static byte* Strings(params string[] texts) {
        byte* p = Native.Alloc(28 * texts.Length);
        for (int i = 0; i < texts.Length; i++) {
            Native.WString(texts[i], p + 28 * i);
        }
        return p;
    }

    static string[] Texts(byte* p, int n) => Enumerable.Range(0, n).Select(i => Native.Text(p + 28 * i)).ToArray();

    [Fact]
    public void RangesMoveByCopyAndBySwap() {
        byte* source = Strings("a", "a string longer than eight", ""), dest = Strings("x", "y", "zzzzzzzzzzzzz");
        // nvm returns the end of the destination, dest + 3 * 28. The long string is copied into
        // its own buffer, not shared.
        Assert.Equal((int)dest + 84, (int)Module1.nvm((std.ef*)source, (std.ef*)(source + 84), (std.ef*)dest));
        Assert.Equal(Texts(source, 3), Texts(dest, 3));
        Assert.NotEqual((int)Module1.txt((std.ef*)(source + 28)), (int)Module1.txt((std.ef*)(dest + 28)));

        byte* row = Strings("a", "bbbbbbbbbbbbbbbbbbbb", "c", "d");
        // Rotates [row, row+84) with [row+84, row+112), so "d" moves first. The returned row + 28
        // is where the old first element now starts.
        Assert.Equal((int)row + 28, (int)Module1.nux((std.ef*)row, (std.ef*)(row + 84), (std.ef*)(row + 112)));
        Assert.Equal(new[] { "d", "a", "bbbbbbbbbbbbbbbbbbbb", "c" }, Texts(row, 4));
    }

    [Fact]
    public void PartitionSplitsAroundAnEqualRange() {
        // Fifty keys built from eleven digit values and two case suffixes repeat often, so the
        // pivot has several equal elements.
        string[] input = Enumerable.Range(0, 50).Select(i => ((i * 37) % 11).ToString() + (i % 3 == 0 ? "z" : "Z")).ToArray();
        byte* p = Strings(input);
        // qak writes two pointers into the 8-byte result, the start and end of the block equal to
        // the pivot, which are turned into indices below.
        int* range = (int*)Module1.qak((std.vq*)Native.Alloc(8), (std.ef*)p, (std.ef*)(p + 28 * 50));
        int first = (range[0] - (int)p) / 28, last = (range[1] - (int)p) / 28;
        string[] output = Texts(p, 50);
        string pivot = output[first];
        Assert.True(first < last);
        Assert.All(output.Take(first), s => Assert.True(string.CompareOrdinal(s, pivot) < 0));
        Assert.All(output.Skip(first).Take(last - first), s => Assert.Equal(pivot, s));
        Assert.All(output.Skip(last), s => Assert.True(string.CompareOrdinal(s, pivot) > 0));
        // The partition must hold exactly the input's elements.
        Assert.Equal(input.OrderBy(s => s, System.StringComparer.Ordinal), output.OrderBy(s => s, System.StringComparer.Ordinal));
    }

    [Fact]
    public void HeapSortOrdersByCodeUnitThenLength() {
        string[] heap = { "ba", "b", "abc", "ab", "Zz", "" };
        byte* p = Strings(heap);
        // Ordinal order puts "Z" before lowercase and a prefix before its extensions.
        Module1.qbk((std.ef*)p, (std.ef*)(p + 28 * 6));
        Assert.Equal(new[] { "", "Zz", "ab", "abc", "b", "ba" }, Texts(p, 6));
        p = Strings("c", "a", "b");
        // With three pointers, qbi puts the three strings at those addresses in order.
        Module1.qbi((std.ef*)p, (std.ef*)(p + 28), (std.ef*)(p + 56));
        Assert.Equal(new[] { "a", "b", "c" }, Texts(p, 3));
    }

    [Fact]
    public void AnyOfSetsSortInlineOrOnTheHeap() {
        byte* range = Native.Alloc(8), small = Native.Alloc(24), large = Native.Alloc(24);
        // Eight chars fit inline, so the set is kept at offset 0 with its size at 16. Eleven chars
        // go to a heap block that offset 0 points to.
        char* text = Native.Wide("zy/x\\ba9876");
        Native.Put(range, 0, (int)text);
        Native.Put(range, 4, (int)(text + 8));
        Module1.spb((boost.algorithm.detail.adq*)small, (boost.adn*)range);
        // Sorting is by code unit: '/' is 0x2F, digits start at 0x30, '\' is 0x5C, and lowercase
        // comes last.
        Assert.Equal("/9\\abxyz", new string((char*)small, 0, Native.Int(small, 16)));
        Native.Put(range, 4, (int)(text + 11));
        Module1.spb((boost.algorithm.detail.adq*)large, (boost.adn*)range);
        Assert.Equal("/6789\\abxyz", new string((char*)Native.Int(large, 0), 0, 11));

        Native.Put(large, 20, 1);
        // Copying the heap set gives small its own heap block with the same 11 chars, along with
        // the size and the word at offset 20.
        Module1.spj((boost.adt*)small, (boost.adt*)large);
        Assert.Equal(new[] { 11, 1 }, new[] { Native.Int(small, 16), Native.Int(small, 20) });
        Assert.NotEqual(Native.Int(large, 0), Native.Int(small, 0));
        Assert.Equal("/6789\\abxyz", new string((char*)Native.Int(small, 0), 0, 11));
        int heap = Native.Int(large, 0);
        // spi frees the heap block, so the next 22-byte allocation, 11 two-byte chars, returns it.
        Module1.spi((boost.adt*)large);
        Assert.Equal(heap, (int)Native.Alloc(22));
    }
}
