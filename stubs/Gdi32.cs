// Stand-in for gdi32: types named by the code.
internal struct HDC__ { }
internal struct HBRUSH__ { }
internal struct HBITMAP__ { }
internal struct HFONT__ { }
