// Stand-in for shlwapi: path tests on the real file system.
internal unsafe partial class Module1 {
    /// <summary>Returns FILE_ATTRIBUTE_DIRECTORY (16) for a folder, else 0.</summary>
    internal static int PathIsDirectoryW(char* path) {
        return path != null && System.IO.Directory.Exists(new string(path)) ? 16 : 0;
    }
}
