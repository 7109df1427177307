/*
 * Builds inputs in blocks from Module1's allocator, passes them as raw pointers to library
 * routines and prints the results, between RunInitialization and RunTermination, which the finally
 * block runs even when a call throws.
 */
using System;

/// <summary>Runs a few of the library's jobs on input made here, between the program's start and end.</summary>
internal static unsafe class Program {
    static byte* Alloc(int size) => (byte*)Module1.@new((uint)size);

    static char* Wide(string text) {
        // The block holds 2 bytes per UTF-16 unit plus one unit for a terminator, so "Page 12"
        // takes 16 bytes.
        char* p = (char*)Alloc(2 * text.Length + 2);
        for (int i = 0; i < text.Length; i++) {
            p[i] = text[i];
        }
        return p;
    }

    static void Main() {
        Module1.RunInitialization();
        try {
            // 28 bytes is a whole wide string: inline characters from 4, length at 20 and capacity
            // at 24.
            std.ef* title = (std.ef*)Alloc(28);
            // txr works through the capacity and length words, so the string must be constructed
            // empty before it is assigned.
            Module1.txs(title);
            Module1.txr(title, Wide("Page 12"));
            bool* hasSpace = (bool*)Alloc(1);
            int page = Module1.snw(null, title, hasSpace);
            Console.WriteLine($"page title \"Page 12\": number {page}, title \"{new string(Module1.txt(title))}\"");

            double* pixels = (double*)Alloc(16), mm = (double*)Alloc(16);
            pixels[0] = 300;
            pixels[1] = 150;
            Module1.PixelSizeToMm((I1035*)pixels, (I1035*)mm, 300);
            Console.WriteLine($"300 x 150 px at 300 dpi: {mm[0]:0.00} x {mm[1]:0.00} mm");
            Console.WriteLine($"pi/2 rad = {Module1.RadianToDegree(Math.PI / 2)} degrees");
            Console.WriteLine($"bits 0x1234 under mask 0xF0 = {Module1.ExtractBits(0x1234, 0xF0)}");

            // The handle goes into the word at 16, which the SendMessageW call below reads back.
            byte* button = Alloc(304);
            *(int*)(button + 16) = (int)Module1.CreateWindowForCaller(null, 1001, "BUTTON", "OK");
            Module1.SetButtonState((I1090*)button, 1);
            uint state = (uint)Module1.SendMessageW((HWND__*)*(int*)(button + 16), 242u, 0u, 0);
            Console.WriteLine($"button after SetButtonState(1): state {Module1.GetButtonState((I1090*)button)}, window reports 0x{state:X} (pushed)");
        } finally {
            Module1.RunTermination();
        }
    }
}
