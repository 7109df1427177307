// Stand-in for oleaut32: BSTRs on the low heap and VARIANT clearing.
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct tagVARIANT { }

internal unsafe partial class Module1 {
    /// <summary>
    /// A BSTR is a 4-byte byte length, the bytes, then two zero bytes; the pointer given out is to
    /// the bytes. A null source leaves them zero.
    /// </summary>
    internal static char* SysAllocStringByteLen(sbyte* source, uint length) {
        byte* block = length > int.MaxValue - 22 ? null : (byte*)HeapAllocate(length + 6);
        if (block == null) {
            return null;
        }
        *(uint*)block = length;
        if (source != null) {
            Buffer.MemoryCopy(source, block + 4, length, length);
        }
        return (char*)(block + 4);
    }

    internal static uint SysStringByteLen(char* bstr) {
        return bstr == null ? 0 : *(uint*)((nint)bstr - 4);
    }

    internal static void SysFreeString(char* bstr) {
        if (bstr != null) {
            free((void*)((nint)bstr - 4));
        }
    }

    /// <summary>vt (ushort) at 0, value at 8. A VT_BSTR (8) frees its string; vt becomes VT_EMPTY (0).</summary>
    internal static int VariantClear(tagVARIANT* variant) {
        if (variant == null) {
            return unchecked((int)0x80070057);
        }
        if (*(ushort*)variant == 8) {
            SysFreeString((char*)*(int*)((nint)variant + 8));
        }
        *(ushort*)variant = 0;
        return 0;
    }
}
