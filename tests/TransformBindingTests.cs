/*
 * Exercises a table of 256 binding slots of 136 bytes each, starting at +8492 and ending exactly
 * at the 43308-byte table size. Each slot is keyed by three ints read from a source item and holds
 * two ints from a target item. BindItem finds or claims a slot, SetBindingValue and
 * AddBindingValue change its 3×3 value grid, and ClampBindingValue pins a value to per-axis limits
 * and reports flags, slider position and range. The file also checks a 52-byte record's reset
 * against its constructor, and the save, reset and restore cycle of layer and object transforms.
 */
using Xunit;

public unsafe class TransformBindingTests {
    /// <summary>Binding table, source and target item arrays, and six output ints.</summary>
    static byte* Binding(out byte* source, out byte* target, out int* o) {
        source = Native.Alloc(40972);
        target = Native.Alloc(40972);
        o = (int*)Native.Alloc(28);
        // The current index comes from the target but selects the source item: key (11, 12, 13).
        Native.Put(target, 40968, 1);
        Native.Put(source, 16400, 11);
        Native.Put(source, 16404, 12);
        Native.Put(source, 32780, 13);
        // With this word at +4 set to 3, BindItem accepts target indexes 1 and 2 and refuses 0 and
        // 3.
        Native.Put(target, 4, 3);
        Native.Put(target, 16408, 21);
        Native.Put(target, 16412, 22);
        return Native.Alloc(43308);
    }

    static int[] Clamp(byte* table, int slot, int trs, int xyz, float defaultValue, int* o) {
        // The six outputs land in o[0] to o[5]; o[6] stays free for BindItem's status.
        Module1.ClampBindingValue(table, slot, trs, xyz, defaultValue, o, o + 1, o + 2, o + 3, o + 4, o + 5);
        return new[] { o[0], o[1], o[2], o[3], o[4], o[5] };
    }

    [Fact]
    public void BindItemThenStepAndClampValues() {
        byte* table = Binding(out byte* source, out byte* target, out int* o);
        Assert.Equal(1, Module1.BindItem(table, source, target, 2, o + 6));
        Assert.Equal(0, o[6]);
        // Slot 0 holds in-use 1, the source key, the two target values from item 2 and colour -1.
        int[] record = { 1, 11, 12, 13, 21, 22, -1 };
        for (int i = 0; i < record.Length; i++) {
            Assert.Equal(record[i], Native.Int(table, 8492 + 4 * i));
        }
        // Fresh values are translation 0 at +8520 and scale 1, 1, 1 at +8544. The translation-x
        // limits -10 and 10 sit at +8556, and each limit pair is found at index 2·(3·trs + xyz).
        Assert.Equal(new[] { 0f, 1f, 1f, 1f, -10f, 10f }, new[] { *(float*)(table + 8520), *(float*)(table + 8544), *(float*)(table + 8548), *(float*)(table + 8552), *(float*)(table + 8556), *(float*)(table + 8560) });
        Module1.SetBindingColor(table, 0, 0xFF00);
        Module1.SetBindingValue(table, 0, 0, 0, 0.5f);
        // Translation positions are the value divided by 0.2, so 0.5 gives 2.5, shown as 3, and
        // the ±10 limits give ±50.
        Assert.Equal(new[] { 1, 1, 1, 3, -50, 50 }, Clamp(table, 0, 0, 0, 0f, o));
        Module1.AddBindingValue(table, 0, 0, 0, 20f);
        // Adding 20 makes 20.5. The clamp stores the high limit 10, reports position 50 and drops
        // the second flag to 0.
        Assert.Equal(new[] { 1, 0, 1, 50, -50, 50 }, Clamp(table, 0, 0, 0, 0f, o));
        Assert.Equal(10f, *(float*)(table + 8520));
        // Binding the same source again reuses the slot and keeps its colour and values.
        Assert.Equal(1, Module1.BindItem(table, source, target, 1, o + 6));
        Assert.Equal(0, o[6]);
        Assert.Equal(0xFF00, Native.Int(table, 8516));
        Assert.Equal(10f, *(float*)(table + 8520));
        // The target fields are re-read from item 1, which is zero here.
        Assert.Equal(0, Native.Int(table, 8508));
    }

    [Fact]
    public void BindItemRejectsBadTargetAndFullTable() {
        byte* table = Binding(out byte* source, out byte* target, out int* o);
        Module1.BindItem(table, source, target, 2, o + 6);
        // A refused target still returns 1, but it sets status -1 and frees slot 0 that this
        // source held.
        foreach (int index in new[] { 0, 3 }) {
            Assert.Equal(1, Module1.BindItem(table, source, target, index, o + 6));
            Assert.Equal(-1, o[6]);
            Assert.Equal(0, Native.Int(table, 8492));
        }
        // A null source fails outright with 0.
        Assert.Equal(0, Module1.BindItem(table, null, target, 2, o + 6));
        for (int slot = 0; slot < 256; slot++) {
            Native.Put(table, 8492 + slot * 136, 1);
        }
        // Clearing slot 0's key leaves no matching slot and no free one among the 256.
        Native.Put(table, 8496, 0);
        Assert.Equal(0, Module1.BindItem(table, source, target, 2, o + 6));
        Assert.Equal(-1, o[6]);
    }

    [Fact]
    public void ClampGuardsPinsAndSteps() {
        byte* table = Binding(out _, out _, out int* o);
        // An unused slot, trs 3 and slot 256 all give the same neutral output.
        Assert.Equal(new[] { 0, 0, 0, 0, -1, 1 }, Clamp(table, 0, 0, 0, 0f, o));
        Native.Put(table, 8492, 1);
        Assert.Equal(new[] { 0, 0, 0, 0, -1, 1 }, Clamp(table, 0, 3, 0, 0f, o));
        Assert.Equal(new[] { 0, 0, 0, 0, -1, 1 }, Clamp(table, 256, 0, 0, 0f, o));
        float* limits = (float*)(table + 8556);
        // Limits closer than the tolerance pin the value to the low one.
        limits[2] = limits[3] = 2f;
        Module1.SetBindingValue(table, 0, 0, 1, 5f);
        // 2 divided by 0.2 gives 10 for the value and both limits, and the first two flags drop to
        // 0.
        Assert.Equal(new[] { 0, 0, 1, 10, 10, 10 }, Clamp(table, 0, 0, 1, 0f, o));
        Assert.Equal(2f, *(float*)(table + 8524));
        // Rotation steps are degrees; scale steps are 0.05 from 1, and the default disables reset.
        limits[6] = -3.14159274f;
        limits[7] = 3.14159274f;
        Module1.SetBindingValue(table, 0, 1, 0, 0.5f);
        // 0.5 rad is about 28.65 degrees, shown as 29, and the ±π limits give ±180.
        Assert.Equal(new[] { 1, 1, 1, 29, -180, 180 }, Clamp(table, 0, 1, 0, 0f, o));
        limits[12] = 0.05f;
        limits[13] = 2f;
        Module1.SetBindingValue(table, 0, 2, 0, 1.25f);
        // (1.25 − 1)/0.05 = 5, (0.05 − 1)/0.05 = −19 and (2 − 1)/0.05 = 20.
        Assert.Equal(new[] { 1, 1, 1, 5, -19, 20 }, Clamp(table, 0, 2, 0, 1f, o));
        Module1.SetBindingValue(table, 0, 2, 0, 1f);
        // A value equal to the default 1 turns the third flag to 0.
        Assert.Equal(new[] { 1, 1, 0, 0, -19, 20 }, Clamp(table, 0, 2, 0, 1f, o));
    }

    [Fact]
    public void BindingRecordResetsAsConstructed() {
        byte* reset = Native.Alloc(52);
        byte* constructed = Native.Alloc(52);
        for (int i = 0; i < 52; i++) {
            reset[i] = constructed[i] = 0x7F;
        }
        Module1.ResetBinding(reset);
        Module1.ConstructBinding(constructed);
        for (int offset = 0; offset < 52; offset += 4) {
            // The first five ints are -1 and the remaining eight are 0.
            Assert.Equal(offset < 20 ? -1 : 0, Native.Int(reset, offset));
            Assert.Equal(Native.Int(reset, offset), Native.Int(constructed, offset));
        }
    }

    [Fact]
    public void LayerTransformResetSaveRestore() {
        byte* state = Native.Alloc(768);
        double* live = (double*)(state + 664);
        for (int i = 0; i < 13; i++) {
            live[i] = 99;
        }
        Module1.ResetTransform(state);
        Module1.SaveTransform(state);
        double* saved = (double*)(state + 536);
        // Reset gives zero translation and rotation, scale 1 and Q (0, 0, 0, 1).
        Assert.Equal(new double[] { 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 1, 0, 0, 0, 0, 1 }, Read(saved, 16));
        // Live fields: T at 664, S at 688, Q at 712, R at 744; saved rows are T, R, S, Q.
        for (int i = 0; i < 13; i++) {
            live[i] = i + 1;
        }
        Module1.SaveTransform(state);
        Assert.Equal(new double[] { 1, 2, 3, 0, 11, 12, 13, 0, 4, 5, 6, 0, 7, 8, 9, 10 }, Read(saved, 16));
        // Reset changes only the live fields, so restore brings back the saved 1 to 13.
        Module1.ResetTransform(state);
        Module1.RestoreTransform(state);
        for (int i = 0; i < 13; i++) {
            Assert.Equal(i + 1, live[i]);
        }
    }

    [Fact]
    public void ObjectTransformMatrixAndPosition() {
        byte* obj = Native.Alloc(720);
        Module1.sfv((I1051*)obj);
        Assert.Equal(new double[,] { { 0, 0, 0, 0 }, { 0, 0, 0, 0 }, { 1, 1, 1, 0 }, { 0, 0, 0, 1 } }, Module1.sfw((I1051*)obj));
        Module1.sfx((I1051*)obj, new double[,] { { 1, 2, 3, 9 }, { 4, 5, 6, 9 }, { 7, 8, 9, 9 }, { 10, 11, 12, 13 } });
        // The fourth column of the first three rows is set to 0, while row 3 is kept whole.
        Assert.Equal(new double[,] { { 1, 2, 3, 0 }, { 4, 5, 6, 0 }, { 7, 8, 9, 0 }, { 10, 11, 12, 13 } }, Module1.sfw((I1051*)obj));
        double* matrix = (double*)(obj + 456);
        for (int i = 0; i < 16; i++) {
            matrix[i] = i + 0.5;
        }
        float[,] narrowed = Module1.sgm((I1051*)obj);
        // Narrowing keeps row-major order, so [1,2] is element 6, which holds 6.5.
        Assert.Equal(6.5f, narrowed[1, 2]);
        Assert.Equal(15.5f, narrowed[3, 3]);
        float[] position = { 1, 2, 3 };
        Module1.sgp((I1051*)obj, ref position);
        Assert.Equal(new float[] { 1, 2, 3 }, Module1.sgo((I1051*)obj));
        Assert.Equal(3, Module1.sgc((I1051*)obj));
    }

    static double[] Read(double* p, int count) {
        var values = new double[count];
        for (int i = 0; i < count; i++) {
            values[i] = p[i];
        }
        return values;
    }
}
