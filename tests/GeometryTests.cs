/*
 * Checks the geometry helpers on points, sizes and rectangles laid out as consecutive doubles, and
 * on integer edge rectangles. Doubles writes values into native memory so each call can be pointed
 * at them, and results are read back by index. The tests cover pixel and millimetre conversion at
 * a given DPI, rounding, and building, shrinking and hit-testing rectangles. They also cover
 * angles and the placement of small boxes around a point.
 */
using System;
using Xunit;

public unsafe class GeometryTests {
    static double* Doubles(params double[] values) {
        double* p = (double*)Native.Alloc(8 * values.Length);
        for (int i = 0; i < values.Length; i++) {
            p[i] = values[i];
        }
        return p;
    }

    [Fact]
    public void PixelsToMillimetresAndBack() {
        // Rectangles are x, y, width and height. 48 px at 96 DPI is half an inch, or 12.7 mm.
        double* rect = Doubles(48, 96, 192, 96);
        double* mm = Doubles(0, 0, 0, 0);
        Module1.PixelRectToMm((I1033*)rect, (I1033*)mm, 96);
        double[] expected = { 12.7, 25.4, 50.8, 25.4 };
        for (int i = 0; i < 4; i++) {
            Assert.Equal(expected[i], mm[i], 5);
        }
        double* px = Doubles(0, 0, 0, 0);
        // The point and the size are converted back separately, and together they must restore the
        // original pixels exactly.
        Module1.pdz((I1031*)mm, (I1031*)px, 96);
        Module1.pdy((I1035*)(mm + 2), (I1035*)(px + 2), 96);
        Assert.Equal(new[] { 48.0, 96, 192, 96 }, new[] { px[0], px[1], px[2], px[3] });
        // Point and size may be converted in place: both inputs are read before the result is written.
        double* size = Doubles(300, 600);
        // 300 px at 300 DPI is one inch, or 25.4 mm. The second call at 25.4 DPI treats 25.4 and
        // 50.8 as one and two inches, so the values stay 25.4 and 50.8.
        Module1.PixelSizeToMm((I1035*)size, (I1035*)size, 300);
        Module1.PixelPointToMm((I1031*)size, (I1031*)size, 25.4);
        Assert.Equal(25.4, size[0], 5);
        Assert.Equal(50.8, size[1], 5);
    }

    [Fact]
    public void ZeroOrNegativeDpiGivesZeroMillimetres() {
        double* rect = Doubles(10, 20, 30, 40);
        // The result starts at 1, so a zero written by the call can be told apart from untouched
        // memory.
        double* result = Doubles(1, 1, 1, 1);
        Module1.PixelRectToMm((I1033*)rect, (I1033*)result, 0);
        Assert.Equal(new[] { 0.0, 0, 0, 0 }, new[] { result[0], result[1], result[2], result[3] });
        result[0] = result[1] = 1;
        Module1.PixelSizeToMm((I1035*)rect, (I1035*)result, -96);
        Assert.Equal(new[] { 0.0, 0 }, new[] { result[0], result[1] });
        result[0] = result[1] = 1;
        Module1.PixelPointToMm((I1031*)rect, (I1031*)result, 0);
        Assert.Equal(new[] { 0.0, 0 }, new[] { result[0], result[1] });
    }

    [Fact]
    public void RoundingIsHalfAwayFromZero() {
        // Halves round away from zero: 2.5 becomes 3 and -2.5 becomes -3, while -1.49 rounds to
        // -1.
        double* point = Doubles(2.5, -2.5);
        double* rect = Doubles(2.5, -2.5, 1.5, -1.49);
        double* d = Doubles(0, 0, 0, 0);
        int* p = (int*)Native.Alloc(16);
        Module1.RoundPoint((I1031*)point, (I1031*)d);
        Assert.Equal(new[] { 3.0, -3 }, new[] { d[0], d[1] });
        Module1.snz((I1035*)point, (I1035*)d);
        Assert.Equal(new[] { 3.0, -3 }, new[] { d[0], d[1] });
        Module1.pdm((I1035*)point, (I1035*)d);
        Assert.Equal(new[] { 3.0, -3 }, new[] { d[0], d[1] });
        Module1.pdq((I1031*)point, (tagPOINT*)p);
        Assert.Equal(new[] { 3, -3 }, new[] { p[0], p[1] });
        Module1.pdn((I1033*)rect, (I1033*)d);
        Assert.Equal(new[] { 3.0, -3, 2, -1 }, new[] { d[0], d[1], d[2], d[3] });
        Module1.sny((I1033*)rect, (I1033*)d);
        Assert.Equal(new[] { 3.0, -3, 2, -1 }, new[] { d[0], d[1], d[2], d[3] });
        double* source = Doubles(2.5, -1.5, 10.4, 3);
        // The position is rounded first and the rounded size is added to it. Left 3 plus
        // round(10.4) = 10 gives right 13, and top -2 plus 3 gives bottom 1 rather than round(1.5)
        // = 2.
        Module1.nwp((I1033*)source, (tagRECT*)p);
        Assert.Equal(new[] { 3, -2, 13, 1 }, new[] { p[0], p[1], p[2], p[3] });
    }

    [Fact]
    public void RectFromEdgesDeflatedCentredAndHitTested() {
        // Edges are left, top, right and bottom, so left and top stay 0 from the zeroed
        // allocation.
        int* edges = (int*)Native.Alloc(16);
        edges[2] = 20;
        edges[3] = 10;
        Assert.Equal(20, Module1.RectWidth((tagRECT*)edges));
        Assert.Equal(10, Module1.RectHeight((tagRECT*)edges));
        double* rect = Doubles(9, 9, 9, 9);
        double* inner = Doubles(0, 0, 0, 0);
        // Converting the edges overwrites all four 9s with 0, 0, 20, 10. Deflating by 2 and 1 on
        // each side then gives 2, 1, 16, 8.
        Module1.nwr((I1033*)rect, (tagRECT*)edges);
        Module1.pdw((I1033*)rect, (I1033*)inner, 2, 1);
        Assert.Equal(new[] { 2.0, 1, 16, 8 }, new[] { inner[0], inner[1], inner[2], inner[3] });
        double* center = Doubles(0, 0);
        Module1.GetRectCenter((I1033*)inner, (I1031*)center);
        Assert.Equal(new[] { 10.0, 5 }, new[] { center[0], center[1] });
        // Half-open: the left and top edges are inside, the right and bottom edges are not.
        Assert.Equal(1, Module1.pdv((I1033*)inner, (I1031*)center));
        // The right edge is 2 + 16 = 18 and the bottom edge is 1 + 8 = 9, the values probed next.
        Assert.Equal(1, Module1.pdv((I1033*)inner, (I1031*)inner));
        Assert.Equal(0, Module1.pdv((I1033*)inner, (I1031*)Doubles(18, 5)));
        Assert.Equal(0, Module1.pdv((I1033*)inner, (I1031*)Doubles(10, 9)));
        Module1.nwp((I1033*)inner, (tagRECT*)edges);
        Assert.Equal(new[] { 2, 1, 18, 9 }, new[] { edges[0], edges[1], edges[2], edges[3] });
        double* size = Doubles(1, 2);
        // These three calls take the centre from 10, 5 to 3, 6, and dividing by 3 then gives 1, 2.
        Module1.pdp((I1031*)center, (I1035*)size);
        Module1.pdl((I1031*)center, (I1031*)Doubles(10, 5));
        Module1.peb((I1031*)center, 3);
        Assert.Equal(new[] { 3.0, 6 }, new[] { center[0], center[1] });
        Module1.DividePoint((I1031*)center, 3);
        // Scaling by 0.5 halves all four values, the position included.
        Module1.ScaleRect((I1033*)inner, 0.5);
        Assert.Equal(new[] { 1.0, 2, 1, 0.5, 8, 4 }, new[] { center[0], center[1], inner[0], inner[1], inner[2], inner[3] });
        Assert.Equal(0, Module1.pdx((I1033*)inner));
        Module1.InitRect((I1033*)inner);
        Assert.Equal(1, Module1.pdx((I1033*)inner));
        // Given a point and a size, the rectangle takes the point as its corner and the size as
        // its extent.
        Module1.InitRect((I1033*)inner, (I1031*)center, (I1035*)size);
        Assert.Equal(new[] { 1.0, 2, 1, 2 }, new[] { inner[0], inner[1], inner[2], inner[3] });
    }

    [Fact]
    public void AnglesAndHandleBoxes() {
        // Angles come back in degrees from 0 to 360, so the downward direction gives 270 rather
        // than -90.
        Assert.Equal(90, Module1.orw(null, 0, 1), 9);
        Assert.Equal(180, Module1.orw(null, -1, 0), 9);
        Assert.Equal(270, Module1.orw(null, 0, -1), 9);
        Assert.Equal(180, Module1.RadianToDegree(Math.PI), 9);
        Assert.Equal(Math.PI / 2, Module1.DegreeToRadian(90), 12);
        double* pt = Doubles(100, 100);
        double* box = Doubles(0, 0, 0, 0);
        Module1.osd(null, (I1033*)box, (I1031*)pt);
        // The box is 74 wide and centred on 100, 100, since 63 + 37 = 100.
        Assert.Equal(new[] { 63.0, 63, 74, 74 }, new[] { box[0], box[1], box[2], box[3] });
        Module1.ose(null, (I1033*)box, (I1031*)pt);
        Assert.Equal(new[] { 141.0, 47, 12, 12 }, new[] { box[0], box[1], box[2], box[3] });
        var corners = new[] { (6, 88.0, 88.0), (7, 100, 88), (8, 88, 100), (9, 100, 100), (0, 94, 94) };
        foreach (var (code, x, y) in corners) {
            // Each code places the 12-unit box relative to the point. Code 6 ends the box at the
            // point on both axes, 9 starts it there, 7 and 8 mix the two, and 0 centres it.
            Module1.osc(null, (I1033*)box, (I1031*)pt, (I1192)code);
            Assert.Equal(new[] { x, y, 12, 12 }, new[] { box[0], box[1], box[2], box[3] });
        }
    }

    [Fact]
    public void IntersectsOverlapOnlyAndRejectsNegativeSize() {
        double* a = Doubles(0, 0, 10, 10);
        // An overlap of 0.5 counts as intersecting. A box starting 0.5 past the right edge does
        // not, and a negative width throws.
        Assert.Equal(1, Module1.Intersects((I1033*)a, (I1033*)Doubles(9.5, 9.5, 5, 5)));
        Assert.Equal(0, Module1.Intersects((I1033*)a, (I1033*)Doubles(10.5, 0, 5, 5)));
        Assert.Throws<ArgumentException>(() => Module1.Intersects((I1033*)a, (I1033*)Doubles(0, 0, -1, 5)));
    }
}
