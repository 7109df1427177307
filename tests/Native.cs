using System;

// The program's globals and the desktop stand-in are shared state: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Native blocks for the tests, all from the program's low heap (DESIGN rule 1).</summary>
internal static unsafe class Native {
    internal static byte* Alloc(int size) => (byte*)Module1.@new((uint)size);

    internal static int Int(void* p, int offset) => *(int*)((byte*)p + offset);

    internal static void Put(void* p, int offset, int value) => *(int*)((byte*)p + offset) = value;

    internal static char* Wide(string text) {
        char* p = (char*)Alloc(2 * text.Length + 2);
        for (int i = 0; i < text.Length; i++) {
            p[i] = text[i];
        }
        return p;
    }

    internal static sbyte* Narrow(string text) {
        sbyte* p = (sbyte*)Alloc(text.Length + 1);
        for (int i = 0; i < text.Length; i++) {
            p[i] = (sbyte)text[i];
        }
        return p;
    }

    /// <summary>A wide string (std.ef) constructed in place at p, or in a new block.</summary>
    internal static std.ef* WString(string text, void* p = null) {
        std.ef* s = (std.ef*)(p != null ? p : Alloc(28));
        Module1.txs(s);
        Module1.txr(s, Wide(text));
        return s;
    }

    internal static string Text(void* wstring) => new string(Module1.txt((std.ef*)wstring));
}
