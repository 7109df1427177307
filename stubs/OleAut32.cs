// Stand-in for oleaut32: types named by the code.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct tagVARIANT { }
