// Stand-in for shell32: DragAcceptFiles on the user32 stand-in's windows.
internal unsafe partial class Module1 {
    /// <summary>Sets or clears WS_EX_ACCEPTFILES (0x10) in the window's exstyle.</summary>
    internal static void DragAcceptFiles(int hWnd, int fAccept) {
        int exStyle = GetWindowLongW(hWnd, -20);
        SetWindowLongW(hWnd, -20, fAccept != 0 ? exStyle | 0x10 : exStyle & ~0x10);
    }
}
