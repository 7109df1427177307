// Stand-in for user32: types named by the code.
using System.Runtime.InteropServices;

internal struct HWND__ { }
internal struct HMENU__ { }
internal struct HICON__ { }
internal struct HINSTANCE__ { }
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct tagRECT { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct tagPOINT { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct tagSIZE { }
[StructLayout(LayoutKind.Sequential, Size = 28)]
internal struct tagMSG { }
[StructLayout(LayoutKind.Sequential, Size = 40)]
internal struct tagMINMAXINFO { }
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct _PSHNOTIFY { }
