/*
 * Tests cover Module1's path helpers, which write a wide path into a 520-byte state buffer.
 * BuildFilePath joins baseDirectory, a number, a folder and a name, or takes the name alone when
 * the folder is null, and FileExists checks the path built there. Separate validators judge folder
 * and file names, and a failed build leaves the buffer holding an empty string. snw splits a
 * trailing number off a page title and reports whether a space preceded it.
 */
using System;
using System.IO;
using Xunit;

public unsafe class PathTests {
    [Fact]
    public void BuiltPathNamesTheKindFolderAndExistingFileIsFound() {
        byte* state = Native.Alloc(520);
        // GetTempFileName creates the file, so the folder-less path later finds it. dir stays only
        // a name until it is created below.
        string file = Path.GetTempFileName(), dir = file + ".d";
        try {
            Module1.baseDirectory = dir;
            // The path is built as baseDirectory, then the number, then the folder, then the name,
            // joined by backslashes.
            Assert.Equal(1, Module1.BuildFilePath(state, Native.Wide("Stories"), Native.Wide("a.xml"), 3));
            Assert.Equal(dir + "\\3\\Stories\\a.xml", new string((char*)state));
            Assert.Equal(0, Module1.FileExists(state));
            Directory.CreateDirectory(Path.Combine(dir, "3", "Stories"));
            File.WriteAllText(Path.Combine(dir, "3", "Stories", "a.xml"), "<a/>");
            Assert.Equal(1, Module1.FileExists(state));

            // With a null folder the name is used as a full path and gets no prefix.
            Assert.Equal(1, Module1.BuildFilePath(state, null, Native.Wide(file), 3));
            Assert.Equal(file, new string((char*)state));
            Assert.Equal(1, Module1.FileExists(state));
        } finally {
            Module1.baseDirectory = null;
            File.Delete(file);
            if (Directory.Exists(dir)) {
                Directory.Delete(dir, true);
            }
        }
    }

    [Fact]
    public void FolderAndFileNamesFollowTheirRules() {
        byte* state = Native.Alloc(520);
        // Null and empty folder names pass. A colon, a leading dot, a backslash or a double dot
        // each makes a folder name fail.
        Assert.Equal(1, Module1.IsValidFolderName(state, null));
        Assert.Equal(1, Module1.IsValidFolderName(state, Native.Wide("")));
        Assert.Equal(1, Module1.IsValidFolderName(state, Native.Wide("Images")));
        foreach (string bad in new[] { ":x", ".hidden", "a\\b", "a..b" }) {
            Assert.Equal(0, Module1.IsValidFolderName(state, Native.Wide(bad)));
        }
        Assert.Equal(1, Module1.IsValidFileName(state, null));
        // A file name may hold a backslash followed by a dotted part, but not a colon or a ..
        // segment.
        Assert.Equal(1, Module1.IsValidFileName(state, Native.Wide("sub\\.a.png")));
        Assert.Equal(0, Module1.IsValidFileName(state, Native.Wide(":a.png")));
        Assert.Equal(0, Module1.IsValidFileName(state, Native.Wide("..\\a.png")));
    }

    [Fact]
    public void FailedBuildLeavesAnEmptyPath() {
        byte* state = Native.Alloc(520);
        // The cases are a bad folder, a name with a double dot, both null, and a 260-character
        // name. Each must fail and overwrite the 'z' placed first with an empty string.
        foreach ((string folder, string name) in new[] { ("a\\b", "x.png"), ("ok", "..x.png"), (null, null), (null, new string('n', 260)) }) {
            *(char*)state = 'z';
            Assert.Equal(0, Module1.BuildFilePath(state, folder == null ? null : Native.Wide(folder), name == null ? null : Native.Wide(name), 1));
            Assert.Equal("", new string((char*)state));
        }
    }

    [Fact]
    public void PageTitleNumberIsSplitFromItsPrefix() {
        bool* space = (bool*)Native.Alloc(1);
        std.ef* title = Native.WString("Page 12");
        // snw returns the trailing number and cuts the number and its space from the title; here
        // the space flag comes back true.
        Assert.Equal(12, Module1.snw(null, title, space));
        Assert.Equal("Page", Native.Text(title));
        Assert.True(*space);

        title = Native.WString("Page12");
        Assert.Equal(12, Module1.snw(null, title, space));
        Assert.Equal("Page", Native.Text(title));
        Assert.False(*space);
    }

    [Fact]
    public void PageTitleEdgeCases() {
        bool* space = (bool*)Native.Alloc(1);
        *space = true;
        std.ef* title = Native.WString("");
        // An empty title gives 1 and clears the space flag.
        Assert.Equal(1, Module1.snw(null, title, space));
        Assert.False(*space);

        title = Native.WString("42");
        // A bare number leaves an empty title, and a null flag pointer is accepted.
        Assert.Equal(42, Module1.snw(null, title, null));
        Assert.Equal("", Native.Text(title));

        title = Native.WString("Intro");
        // A title without digits gives 0 and stays as it was.
        Assert.Equal(0, Module1.snw(null, title, null));
        Assert.Equal("Intro", Native.Text(title));

        title = Native.WString("P 1000000000");
        // "P 1000000000" yields 1, not the digits' value, yet the prefix is still cut.
        Assert.Equal(1, Module1.snw(null, title, null));
        Assert.Equal("P", Native.Text(title));
    }
}
