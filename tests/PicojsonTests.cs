/*
 * Tests cover picojson value copies and parser helpers through Module1. A value is 16 bytes, with
 * its type at offset 0 and its payload at offset 8. Narrow builds narrow strings by appending
 * chars, and Read reads them back using the length at offset 20. Input lays out a parser input
 * over a narrow copy of the text. The tests check that copies and assignments are deep, that
 * expect and the hex reader push back a char they reject, and how codepoints become UTF-8 bytes.
 */
using System;
using System.Linq;
using Xunit;
using Value = picojson.value;

public unsafe class PicojsonTests {
    /// <summary>
    /// Constructs an empty narrow string at p, or in a new 28-byte block, and appends the text one
    /// char at a time.
    /// </summary>
    static std.ho* Narrow(string text, byte* p = null) {
        std.ho* s = Module1.txn((std.ho*)(p != null ? p : Native.Alloc(28)));
        foreach (char c in text) {
            Module1.ubs(s, (sbyte)c);
        }
        return s;
    }

    static string Read(void* s) {
        byte* p = (byte*)Module1.txq((std.ho*)s);
        // The length comes from offset 20 of the string, so the text need not end in a zero.
        return string.Concat(Enumerable.Range(0, Native.Int(s, 20)).Select(i => (char)p[i]));
    }

    static byte* Payload(Value* v) => (byte*)Native.Int(v, 8);

    // picojson::input over the text: checked iterators cur (0) and end (8), last char -1, line 1.
    static picojson.yq* Input(string text) {
        byte* input = Native.Alloc(28), proxy = Native.Alloc(4);
        sbyte* chars = Native.Narrow(text);
        Native.Put(input, 0, (int)proxy);
        Native.Put(input, 4, (int)chars);
        Native.Put(input, 8, (int)proxy);
        Native.Put(input, 12, (int)chars + text.Length);
        Native.Put(input, 16, -1);
        Native.Put(input, 24, 1);
        return (picojson.yq*)input;
    }

    /// <summary>
    /// Copy-constructs v at the vector's end pointer, offset 16, and then advances that pointer by
    /// one 16-byte value. Room must already exist.
    /// </summary>
    static void Append(ye* items, Value* v) {
        Module1.ValueConstruct((std.yj*)((byte*)items + 8), (Value*)Native.Int(items, 16), v);
        Native.Put(items, 16, Native.Int(items, 16) + 16);
    }

    [Fact]
    public void CopiesAndAssignmentsAreDeep() {
        // As used here, type 4 holds a vector of values, type 3 a string, and type 2 a double
        // stored inline at offset 8.
        Value* array = Module1.qqd((Value*)Native.Alloc(16), 4, false), text = (Value*)Native.Alloc(16), number = (Value*)Native.Alloc(16);
        var items = (ye*)Payload(array);
        Assert.True(Module1.qru(items, 2));
        Narrow("hi", Payload(Module1.qqd(text, 3, false)));
        *(double*)((byte*)Module1.qqd(number, 2, false) + 8) = 2.5;
        Append(items, text);
        Append(items, number);

        // After the copy, appending '!' to the original's string must not reach the copy. The copy
        // keeps "hi" and 2.5 in its own two-element vector of 32 bytes.
        Value* copy = Module1.qqd((Value*)Native.Alloc(16), array);
        Module1.ubs((std.ho*)Payload((Value*)Native.Int(items, 12)), (sbyte)'!');
        byte* first = (byte*)Native.Int(Payload(copy), 12);
        Assert.Equal(32, Native.Int(Payload(copy), 16) - (int)first);
        Assert.Equal("hi", Read(Payload((Value*)first)));
        Assert.Equal(2.5, *(double*)(first + 24));

        // Assigning the array over the number switches its type to 4 and gives it a separate
        // vector. Self-assignment must leave the contents unchanged.
        Module1.qqg(number, array);
        Assert.Equal(4, Native.Int(number, 0));
        Assert.NotEqual((int)items, Native.Int(number, 8));
        Assert.Equal("hi!", Read(Payload((Value*)Native.Int(Payload(number), 12))));
        Module1.qqg(number, number);
        Assert.Equal("hi!", Read(Payload((Value*)Native.Int(Payload(number), 12))));
    }

    [Fact]
    public void ObjectCopiesHoldEveryMember() {
        // Type 5 holds a map whose head is at offset 24 and whose size is at 28. One node is
        // linked by hand as the head's root, leftmost and rightmost, with key "k" at 16 and a
        // type-1 value at 48.
        Value* obj = Module1.qqd((Value*)Native.Alloc(16), 5, false);
        byte* map = Payload(obj), head = (byte*)Native.Int(map, 24), node = Native.Alloc(72);
        Native.Put(node, 0, (int)head);
        Native.Put(node, 4, (int)head);
        Native.Put(node, 8, (int)head);
        Narrow("k", node + 16);
        Module1.qqd((Value*)(node + 48), 1, false);
        node[56] = 1;
        node[64] = 1;
        for (int i = 0; i < 12; i += 4) {
            Native.Put(head, i, (int)node);
        }
        Native.Put(map, 28, 1);

        Value* copy = Module1.qqd((Value*)Native.Alloc(16), obj);
        // The copy's root, read from its head's parent word, must be a new node carrying the same
        // key and value.
        byte* root = (byte*)Native.Int((byte*)Native.Int(Payload(copy), 24), 4);
        Assert.NotEqual((int)node, (int)root);
        Assert.Equal(1, Native.Int(Payload(copy), 28));
        Assert.Equal("k", Read(root + 16));
        Assert.Equal(new[] { 1, 1 }, new[] { Native.Int(root, 48), root[56] });
    }

    [Fact]
    public void ExpectAndQuadHexPushBackWhatTheyReject() {
        picojson.yq* input = Input(" \t\n\r, x");
        // Spaces, tabs and line breaks are skipped before matching. A mismatch returns 0 and
        // leaves the char to be read again, so 'x' still matches after ':' failed, and ',' then
        // finds only the end.
        Assert.Equal(1, Module1.JsonExpect(input, ','));
        Assert.Equal(0, Module1.JsonExpect(input, ':'));
        Assert.Equal(1, Module1.JsonExpect(input, 'x'));
        Assert.Equal(0, Module1.JsonExpect(input, ','));

        // Reads four hex digits of either case. A bad digit gives -1 and is pushed back for qtk to
        // read, and too few digits also give -1.
        Assert.Equal(0x09AF, Module1.JsonParseQuadHex(Input("09aF")));
        input = Input("12g4");
        Assert.Equal(-1, Module1.JsonParseQuadHex(input));
        Assert.Equal('g', Module1.qtk(input));
        Assert.Equal(-1, Module1.JsonParseQuadHex(Input("12")));
    }

    [Fact]
    public void CodepointsBecomeUtf8() {
        string Parse(picojson.yq* input) {
            std.ho* text = Narrow("");
            return Module1.JsonParseCodepoint(text, input) ? string.Join(" ", Read(text).Select(c => ((int)c).ToString("X2"))) : null;
        }
        Assert.Equal("41", Parse(Input("0041")));
        Assert.Equal("C3 A9", Parse(Input("00e9")));
        Assert.Equal("E2 82 AC", Parse(Input("20AC")));
        Assert.Equal("F0 9F 98 80", Parse(Input("d83d\\ude00")));
        Assert.Null(Parse(Input("dc00")));
        Assert.Null(Parse(Input("d83d\\u0041")));
        picojson.yq* input = Input("d83dx");
        Assert.Null(Parse(input));
        Assert.Equal('x', Module1.qtk(input));
    }
}
