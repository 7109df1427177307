/*
 * Checks view and editor geometry routines that work on raw buffers. The tests cover rescaling a
 * content offset on resize, default sizes and templates, child bounds per mode, control values
 * read from a view, style and point copies, drag moves and a switched pair. smm consults the
 * current document's flag, so that global is cleared in finally.
 */
using Xunit;

public unsafe class ViewGeometryTests {
    [Fact]
    public void ResizeRescalesContentOffset() {
        byte* view = Native.Alloc(400);
        double* d = (double*)view;
        d[15] = 100;
        d[16] = 50;
        d[17] = 10;
        d[18] = 4;
        // A size of 100×50 becoming 200×100 is a factor of 2, so the offset (10, 4) becomes (20,
        // 8).
        Module1.smm((I1097*)view, 200, 100);
        Assert.Equal(new[] { 20.0, 8 }, new[] { d[17], d[18] });
        // No document is current, so the mark at +280 stays 0.
        Assert.Equal(0, Native.Int(view, 280));
        // While the editor's flag at +484 is set, a resize also marks the view.
        byte* document = Native.Alloc(600);
        Native.Put(document, 484, 1);
        Module1.currentDocument = (int)document;
        try {
            Module1.smm((I1097*)view, 100, 50);
            Assert.Equal(1, Native.Int(view, 280));
        } finally {
            Module1.currentDocument = 0;
        }
    }

    [Fact]
    public void DefaultSizesAndTemplates() {
        // The default views are 256 by 192 and 256 by 256 pixels at 75 dpi.
        double* mm = (double*)Native.Alloc(16);
        double* px = (double*)Native.Alloc(16);
        Module1.sjf(null, (I1035*)mm);
        // pdy turns the millimetre size into pixels at the given dpi.
        Module1.pdy((I1035*)mm, (I1035*)px, 75);
        Assert.Equal(new[] { 256.0, 192 }, new[] { px[0], px[1] });
        Module1.sml(null, (I1035*)mm);
        Module1.pdy((I1035*)mm, (I1035*)px, 75);
        Assert.Equal(new[] { 256.0, 256 }, new[] { px[0], px[1] });
        Module1.rrh(null, (I1035*)mm);
        Assert.Equal(new[] { 400.0, 400 }, new[] { mm[0], mm[1] });
        Module1.rrg(null, (I1035*)mm);
        Assert.Equal(new[] { 1.0, 1 }, new[] { mm[0], mm[1] });
        Module1.rri(null, (I1035*)mm);
        Assert.Equal(new[] { 0.0, 0 }, new[] { mm[0], mm[1] });
        byte* child = Native.Alloc(200);
        *(double*)(child + 96) = 30;
        *(double*)(child + 104) = 40;
        double* bounds = (double*)Native.Alloc(32);
        // Mode 0 uses the child's size at +96 and +104 as width and height from the origin.
        Module1.skj((I1069*)child, (I1033*)bounds, 0);
        Assert.Equal(new[] { 0.0, 0, 30, 40 }, new[] { bounds[0], bounds[1], bounds[2], bounds[3] });
        Module1.skj((I1069*)child, (I1033*)bounds, (I3366)2);
        Assert.Equal(new[] { 16.00199975967407, 18.457333056131997, 77.97799882888793, 225.97532993952433 }, new[] { bounds[0], bounds[1], bounds[2], bounds[3] });
        Module1.skj((I1069*)child, (I1033*)bounds, (I3366)3);
        Assert.Equal(71.96666558583577, bounds[2]);
        // Mode 4 gives an all-zero rectangle.
        Module1.skj((I1069*)child, (I1033*)bounds, (I3366)4);
        Assert.Equal(new[] { 0.0, 0, 0, 0 }, new[] { bounds[0], bounds[1], bounds[2], bounds[3] });
    }

    [Fact]
    public void ControlValuesFromView() {
        byte* view = Native.Alloc(200);
        for (int i = 0; i < 4; i++) {
            Native.Put(view, 184 + 4 * i, 10 + i);
        }
        // Controls 0, 1, 2 and 5 read the ints at +184 to +196, and the others give 0.
        int[] expected = { 10, 11, 12, 0, 0, 13, 0 };
        for (int ctrl = 0; ctrl < expected.Length; ctrl++) {
            Assert.Equal(expected[ctrl], Module1.rsc((I1074*)view, (I3361)ctrl));
        }
        // sjk gives 1 for control 4 and the stored value for control 1; smt follows the same
        // pattern.
        Assert.Equal(1, Module1.sjk((I1061*)view, (I3361)4));
        Assert.Equal(11, Module1.sjk((I1061*)view, (I3361)1));
        Assert.Equal(1, Module1.smt((I1097*)view, I3361.I192));
        Assert.Equal(13, Module1.smt((I1097*)view, (I3361)5));
    }

    [Fact]
    public void StyleAndPointCopiesAndCanvasPosition() {
        byte* editor = Native.Alloc(720);
        Native.WString("Serif", editor + 336);
        *(double*)(editor + 368) = 11.5;
        Native.WString("", editor + 544);
        // sop copies the style name at +336 and the size at +368 to +544 and +576.
        Module1.sop((I1127*)editor);
        Assert.Equal("Serif", Native.Text(editor + 544));
        Assert.Equal(11.5, *(double*)(editor + 576));
        byte* view = Native.Alloc(440);
        double* d = (double*)view;
        d[50] = 3;
        d[51] = 4;
        // sjw copies the point at +400 to +416.
        Module1.sjw((I1061*)view);
        Assert.Equal(new[] { 3.0, 4 }, new[] { d[52], d[53] });
        // rrt moves the base point at +104 by half the drag.
        d[13] = 10;
        d[14] = 5;
        double* start = (double*)Native.Alloc(16);
        double* end = (double*)Native.Alloc(16);
        end[0] = 100;
        end[1] = 40;
        Module1.rrt((I1074*)view, (I1035*)start, (I1035*)end);
        // The drag (100, 40) halves to (50, 20), so (10, 5) becomes (60, 25).
        Assert.Equal(new[] { 60.0, 25 }, new[] { d[13], d[14] });
        // rsl switches the pair at +152 on (from +120) and off, only when its state changes.
        d[15] = 7;
        d[16] = 8;
        Module1.rsl((I1074*)view, 1);
        d[15] = 9;
        // Switching on again doesn't recopy, so the 9 now at +120 is not taken.
        Module1.rsl((I1074*)view, 1);
        Assert.Equal(new[] { 7.0, 8 }, new[] { d[19], d[20] });
        Module1.rsl((I1074*)view, 0);
        // Switching off zeroes the pair.
        Assert.Equal(new[] { 0.0, 0 }, new[] { d[19], d[20] });
    }
}
