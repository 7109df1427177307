// The program's own document, item, image, file and lifetime code that the files call: the
// singletons and globals, start and exit, the editor's story commands, the item tree by index,
// image slots, text styles, paths and values.
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    /// <summary>
    /// The objects the program's start creates (tests and the example set them): the document
    /// editor (I1077), its state (I1076), the main view (I1106) and the story list (I1069). Each
    /// holds a low-heap address; 0 means none.
    /// </summary>
    internal static int currentDocument, documentState, mainView, storyList;
    /// <summary>The base directory under which each kind of file has its folder (see I1552).</summary>
    internal static string baseDirectory;
    static int kindFolderBuffer;

    internal static int ibc, iqr, iqs, iqt;
    internal static bool jgn, jgj;
    /// <summary>Tick count at the start (nan); rsa measures the start delay from it.</summary>
    internal static uint kid;
    /// <summary>Result of the last image restore (sfj). Once 0, later restores are not tried.</summary>
    internal static int kxw = 1;

    internal static unsafe I1077* I1852() { return (I1077*)currentDocument; }
    internal static unsafe I1076* I1851() { return (I1076*)documentState; }
    internal static unsafe I1106* I1892() { return (I1106*)mainView; }
    internal static unsafe I1069* I1834() { return (I1069*)storyList; }

    internal static unsafe void nan()
    {
        RegisterExit();
        rjh();
        rnl();
        rvg();
        kid = GetTickCount();
    }

    internal static unsafe void nau()
    {
        for (int i = exitRoutines.Count - 1; i >= 0; i--)
        {
            ((delegate*<void>)exitRoutines[i])();
        }
        exitRoutines.Clear();
    }

    /// <summary>The exit routines release the globals the start set, so nothing reaches them after exit.</summary>
    internal static unsafe void ngw() { mainView = 0; }
    internal static unsafe void rji() { storyList = 0; }
    internal static unsafe void rvh() { currentDocument = 0; documentState = 0; }
    internal static unsafe void rnm()
    {
        if (jgl != null)
        {
            rnt();
        }
        bbi = false;
        jgi = null;
    }

    /// <summary>
    /// Ends the current mouse operation: the four flags oxd reads are cleared and the editor's
    /// window is redrawn without the operation's feedback.
    /// </summary>
    internal static unsafe void ouf(I1077* document)
    {
        *(int*)((nint)document + 460) = 0;
        *(int*)((nint)document + 464) = 0;
        *(int*)((nint)document + 468) = 0;
        *(int*)((nint)document + 480) = 0;
        Invalidate((I1131*)document, 0);
    }

    /// <summary>Stops the editor's timer 301 (see oyj) and ends any mouse operation.</summary>
    internal static unsafe void oyu(I1077* document)
    {
        KillTimer(*(int*)((nint)document + 16), 301u);
        ouf(document);
    }

    /// <summary>
    /// The story page n places after the caret page at +184 (0 gives the caret page itself), or
    /// null when there is no caret, it is not in the story, or the place lies past the end.
    /// </summary>
    internal static unsafe I1115* ovd(I1077* document, uint n)
    {
        I1112* story = (I1112*)I1834();
        uint index;
        if (story == null || (index = rwl(story, (I1112*)*(int*)((nint)document + 184))) == uint.MaxValue
            || (index += n) >= (uint)*(int*)((nint)story + 92))
        {
            return null;
        }
        return (I1115*)*(int*)olm((std.em*)((nint)story + 64), index);
    }

    /// <summary>
    /// Nonzero when obj is the caret page of the document or lies below it. A null document (two
    /// callers pass I1852() unchecked) gives 0.
    /// </summary>
    internal static unsafe int ovh(I1077* document, I1074* obj)
    {
        I1112* page;
        if (document == null || obj == null || (page = (I1112*)*(int*)((nint)document + 184)) == null)
        {
            return 0;
        }
        return (I1112*)obj == page || rwh(page, (I1112*)obj) != 0 ? 1 : 0;
    }

    /// <summary>
    /// Removes the caret page from the story. With keepLast set, the last remaining page is kept
    /// (pvf). With selectNext set, the caret moves to the page that took its place (the new last
    /// page when it was last); otherwise, or when the story is left empty, the caret is cleared.
    /// </summary>
    internal static unsafe void ovp(I1077* document, int keepLast, int selectNext)
    {
        I1112* story = (I1112*)I1834();
        I1112* page = (I1112*)*(int*)((nint)document + 184);
        uint index;
        if (story == null || page == null || keepLast != 0 && pvf((I1069*)story) == 0
            || (index = rwl(story, page)) == uint.MaxValue)
        {
            return;
        }
        rwo(story, page);
        uint count = (uint)*(int*)((nint)story + 92);
        *(int*)((nint)document + 184) = selectNext != 0 && count != 0
            ? *(int*)olm((std.em*)((nint)story + 64), index < count ? index : count - 1) : 0;
    }

    /// <summary>The caret page can be removed: it is in a story of two pages or more (command 104).</summary>
    internal static unsafe int ovq(I1077* document)
    {
        I1112* story = (I1112*)I1834();
        return story != null && *(int*)((nint)document + 184) != 0 && pvf((I1069*)story) != 0
            && rwl(story, (I1112*)*(int*)((nint)document + 184)) != uint.MaxValue ? 1 : 0;
    }

    /// <summary>The caret page can move toward the front (commands 100 and 101).</summary>
    internal static unsafe int ovr(I1077* document) { return ouq(document); }

    /// <summary>The caret page can move toward the end (commands 102 and 103).</summary>
    internal static unsafe int ovs(I1077* document) { return our(document); }

    /// <summary>Moves the caret page one place toward the front.</summary>
    internal static unsafe void ovt(I1077* document)
    {
        if (I1834() != null)
        {
            rwt((I1112*)I1834(), (I1112*)*(int*)((nint)document + 184));
        }
    }

    /// <summary>Moves the caret page one place toward the end.</summary>
    internal static unsafe void ovv(I1077* document)
    {
        if (I1834() != null)
        {
            rws((I1112*)I1834(), (I1112*)*(int*)((nint)document + 184));
        }
    }

    /// <summary>Moves the caret page to the front of the story.</summary>
    internal static unsafe void ovx(I1077* document)
    {
        if (I1834() != null)
        {
            rwr((I1112*)I1834(), (I1112*)*(int*)((nint)document + 184), 0u);
        }
    }

    /// <summary>Moves the caret page to the end of the story.</summary>
    internal static unsafe void ovz(I1077* document)
    {
        I1112* story = (I1112*)I1834();
        if (story != null && *(int*)((nint)story + 92) != 0)
        {
            rwr(story, (I1112*)*(int*)((nint)document + 184), (uint)*(int*)((nint)story + 92) - 1u);
        }
    }

    /// <summary>Redraws the view after a command; with update set it is repainted at once.</summary>
    internal static unsafe void pfe(I1081* view, bool update)
    {
        Invalidate((I1131*)view, update ? 1 : 0);
    }

    internal static unsafe void pff(I1081* view)
    {
        pfe(view, false);
    }

    /// <summary>The index of item among list's children (deque at +64, count at +92), or uint.MaxValue.</summary>
    internal static unsafe uint rwl(I1112* list, I1112* item)
    {
        uint count = (uint)*(int*)((nint)list + 92);
        for (uint index = 0u; index < count; index++)
        {
            if (*(int*)olm((std.em*)((nint)list + 64), index) == (int)item)
            {
                return index;
            }
        }
        return uint.MaxValue;
    }

    /// <summary>
    /// Inserts item among self's children at index (at most the count), makes self its parent
    /// (+60) and returns the index. oew takes the item from a one-element source deque whose
    /// container word holds its own address, so the word names the deque whether it is read as
    /// the container or as a proxy that points at it.
    /// </summary>
    internal static unsafe uint rwn(I1112* self, I1112* item, uint index)
    {
        std.em* children = (std.em*)((nint)self + 64);
        uint count = (uint)*(int*)((nint)self + 92);
        if (index > count)
        {
            index = count;
        }
        // Deque at 0 (map at 16, map size 20, offset 24, size 28), iterators at 32, 40 and 48,
        // the map's one slot at 56 and its block of four elements at 60.
        byte* source = (byte*)calloc(76u, 1u);
        *(int*)source = (int)source;
        *(int*)(source + 16) = (int)(source + 56);
        *(int*)(source + 20) = 1;
        *(int*)(source + 28) = 1;
        *(int*)(source + 56) = (int)(source + 60);
        *(int*)(source + 60) = (int)item;
        nxl(children, (std.cg*)(source + 32));
        *(int*)(source + 36) += (int)index;
        nxl((std.em*)source, (std.cg*)(source + 40));
        odp((std.em*)source, (std.cg*)(source + 48));
        try
        {
            oew(children, *(std.cg*)(source + 32), *(std.cg*)(source + 40), *(std.cg*)(source + 48), default(std.input_iterator_tag));
        }
        finally
        {
            free(source);
        }
        *(int*)((nint)item + 60) = (int)self;
        rny();
        return index;
    }

    /// <summary>
    /// Detaches and returns the child at index (null past the end) and clears its parent. The
    /// item form of rwo runs rny afterwards.
    /// </summary>
    internal static unsafe I1112* rwo(I1112* self, uint index)
    {
        std.em* children = (std.em*)((nint)self + 64);
        uint count = (uint)*(int*)((nint)self + 92);
        if (index >= count)
        {
            return null;
        }
        I1112* item = (I1112*)*(int*)olm(children, index);
        if (index == 0u)
        {
            oek(children);
        }
        else
        {
            for (; index + 1u < count; index++)
            {
                *(int*)olm(children, index) = *(int*)olm(children, index + 1u);
            }
            oel(children);
        }
        if (*(int*)((nint)item + 60) == (int)self)
        {
            *(int*)((nint)item + 60) = 0;
        }
        return item;
    }

    /// <summary>
    /// Moves the child at from to newIndex (past the end means last), shifting those between.
    /// Returns 0 when from is not a child.
    /// </summary>
    internal static unsafe int rwr(I1112* self, uint from, uint newIndex)
    {
        std.em* children = (std.em*)((nint)self + 64);
        uint count = (uint)*(int*)((nint)self + 92);
        if (from >= count)
        {
            return 0;
        }
        if (newIndex >= count)
        {
            newIndex = count - 1u;
        }
        int moved = *(int*)olm(children, from);
        for (; from < newIndex; from++)
        {
            *(int*)olm(children, from) = *(int*)olm(children, from + 1u);
        }
        for (; from > newIndex; from--)
        {
            *(int*)olm(children, from) = *(int*)olm(children, from - 1u);
        }
        *(int*)olm(children, newIndex) = moved;
        rny();
        return 1;
    }

    /// <summary>Removes all of item's children, last first.</summary>
    internal static unsafe void rwq(I1112* item)
    {
        while (*(int*)((nint)item + 92) != 0)
        {
            rwo(item, (uint)*(int*)((nint)item + 92) - 1u);
        }
    }

    /// <summary>The document changed: the main view, when there is one, is marked modified.</summary>
    internal static unsafe void rny()
    {
        if (I1892() != null)
        {
            MarkModified(I1892());
        }
    }

    /// <summary>Sets the view's mark at +280, the flag rsg raises on a resize.</summary>
    internal static unsafe void rss(I1074* view, int mark)
    {
        *(int*)((nint)view + 280) = mark;
    }

    /// <summary>Raises the item's update notification (code 0), unless its notifications are held (+56).</summary>
    internal static unsafe void rtp(I1074* view)
    {
        rvt((I1112*)view, (I3358)0, null);
    }

    /// <summary>Sets the view's position (+104, +112), from which rrt measures; the first value is unused.</summary>
    internal static unsafe void oqf(I1074* view, double unused, double x, double y)
    {
        *(double*)((nint)view + 104) = x;
        *(double*)((nint)view + 112) = y;
    }

    /// <summary>Sets the content offset (+136, +144) that smm rescales; the first value is unused.</summary>
    internal static unsafe void oqi(I1074* view, double unused, double x, double y)
    {
        *(double*)((nint)view + 136) = x;
        *(double*)((nint)view + 144) = y;
    }

    /// <summary>Sets the active pair (+152, +160) that rsl tests; the first value is unused.</summary>
    internal static unsafe void rsm(I1074* view, double unused, double x, double y)
    {
        *(double*)((nint)view + 152) = x;
        *(double*)((nint)view + 160) = y;
    }

    /// <summary>The index of a story page given as an int, or -1 when it is not in the story.</summary>
    internal static unsafe int pjz(int page)
    {
        return I1834() != null ? (int)rwl((I1112*)I1834(), (I1112*)page) : -1;
    }

    /// <summary>
    /// Compares the wide string text from position offset with the wide string other: negative,
    /// 0 or positive. An offset past the end throws, as std::out_of_range would.
    /// </summary>
    internal static unsafe int tyf(byte* text, int offset, byte* other)
    {
        string value = new string(txt((std.ef*)text));
        if ((uint)offset > (uint)value.Length)
        {
            throw new ArgumentOutOfRangeException(nameof(offset));
        }
        return Math.Sign(string.CompareOrdinal(value.Substring(offset), new string(txt((std.ef*)other))));
    }

    /// <summary>
    /// Hit test over the 256 entries of 180 bytes at +680 (name wchar[64] at 0; x, y, width,
    /// height ints at 128..140): the first named entry whose box holds (x, y), or -1.
    /// </summary>
    internal static unsafe int sxk(byte* owner, int x, int y)
    {
        for (int i = 0; i < 256; i++)
        {
            byte* entry = owner + 680 + i * 180;
            int left = *(int*)(entry + 128), top = *(int*)(entry + 132);
            if (*(char*)entry != 0 && x >= left && x < left + *(int*)(entry + 136) && y >= top && y < top + *(int*)(entry + 140))
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>The entry at index when its name is name (any name when null), or null.</summary>
    internal static unsafe byte* sxm(byte* owner, int index, char* name)
    {
        if ((uint)index >= 256u)
        {
            return null;
        }
        byte* entry = owner + 680 + index * 180;
        return name == null || new string((char*)entry) == new string(name) ? entry : null;
    }

    /// <summary>
    /// Destroys the deque of shared_ptr&lt;I4482&gt; at the start of an I4482 (its body): each
    /// element drops its use count, disposing (sbw) and freeing the counter when it was the last,
    /// then the blocks and the map are freed. The storage itself stays.
    /// </summary>
    internal static unsafe void myw(std.ek* body)
    {
        if (*(int*)((nint)body + 28) != 0)
        {
            std.dr it, end;
            Begin(body, &it);
            for (End(body, &end); IteratorNotEqual(&it, &end); ncr(&it))
            {
                int counter = *(int*)((nint)naa(&it) + 4);
                if (counter != 0 && --*(int*)(counter + 4) == 0)
                {
                    sbw((boost.detail.gf*)counter);
                    if (--*(int*)(counter + 8) == 0)
                    {
                        delete((void*)counter);
                    }
                }
            }
        }
        int map = *(int*)((nint)body + 16);
        for (int i = 0; i < *(int*)((nint)body + 20); i++)
        {
            if (*(int*)(map + 4 * i) != 0)
            {
                delete((void*)*(int*)(map + 4 * i));
            }
        }
        if (map != 0)
        {
            delete((void*)map);
        }
        *(int*)((nint)body + 16) = 0;
        *(int*)((nint)body + 20) = 0;
        *(int*)((nint)body + 24) = 0;
        *(int*)((nint)body + 28) = 0;
    }

    /// <summary>
    /// The port keeps the named items of I1041 current at +740/+744, where sfg searches, so
    /// nothing is left to bring up to date before a lookup.
    /// </summary>
    internal static unsafe void sdm(I1041* self)
    {
    }

    /// <summary>
    /// Finds the named item (148 bytes each, from the pointer at +740, count at +744) whose name
    /// is name. When found, a non-null item receives a copy (sdo) and a non-null index its index.
    /// </summary>
    internal static unsafe int sfg(I1051* self, char* name, I1003* item, int* index)
    {
        for (int i = 0; i < *(int*)((nint)self + 744); i++)
        {
            I1003* found = (I1003*)(*(int*)((nint)self + 740) + i * 148);
            if (tye((std.ef*)found, name) == 0)
            {
                if (item != null)
                {
                    sdo(item, found);
                }
                if (index != null)
                {
                    *index = i;
                }
                return 1;
            }
        }
        return 0;
    }

    /// <summary>
    /// Gives a new binding slot (active flag still 0) its nine low/high limits at +64 of the
    /// record: translate -10..10, rotate -π..π, scale 0.05..2. A bound slot keeps its limits.
    /// </summary>
    internal static unsafe void swa(byte* table, int slot)
    {
        byte* binding = table + 8492 + slot * 136;
        if (*(int*)binding != 0)
        {
            return;
        }
        for (int i = 0; i < 9; i++)
        {
            *(float*)(binding + 64 + i * 8) = i < 3 ? -10f : i < 6 ? -3.14159274f : 0.05f;
            *(float*)(binding + 68 + i * 8) = i < 3 ? 10f : i < 6 ? 3.14159274f : 2f;
        }
    }

    /// <summary>boost::hash_combine of value into seed, the key of an int pair.</summary>
    internal static unsafe int rtn(int seed, int value)
    {
        return (int)((uint)seed ^ ((uint)value + 0x9e3779b9u + ((uint)seed << 6) + ((uint)seed >> 2)));
    }

    /// <summary>
    /// Gives the object an image in its slot at +388 when it has none: a transparent bitmap of
    /// its size (+120, +128, rounded). 0 when the size is not positive.
    /// </summary>
    internal static unsafe int sfa(I1051* self)
    {
        int* slot = (int*)((nint)self + 388);
        if (*slot != 0 && GCHandle.FromIntPtr(new IntPtr(*slot)).Target != null)
        {
            return 1;
        }
        int width = (int)(*(double*)((nint)self + 120) + 0.5), height = (int)(*(double*)((nint)self + 128) + 0.5);
        if (width <= 0 || height <= 0)
        {
            return 0;
        }
        Bitmap bitmap = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        if (*slot == 0)
        {
            *slot = (int)GCHandle.ToIntPtr(GCHandle.Alloc(bitmap));
        }
        else
        {
            GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*slot));
            handle.Target = bitmap;
        }
        return 1;
    }

    /// <summary>
    /// Sets the image's opacity byte (+384, read by sch) from value in 0..1, clamped. 0 when the
    /// object has no image.
    /// </summary>
    internal static unsafe int slg(I1089* self, double value)
    {
        if (*(int*)((nint)self + 388) == 0 || GCHandle.FromIntPtr(new IntPtr(*(int*)((nint)self + 388))).Target == null)
        {
            return 0;
        }
        *(byte*)((nint)self + 384) = (byte)Math.Round(Math.Max(0.0, Math.Min(1.0, value)) * 255.0);
        return 1;
    }

    /// <summary>The base item keeps no image, so its restore has nothing to do and succeeds; sfj does the work for images.</summary>
    internal static unsafe int rvv(I1112* self, int restore, int mode)
    {
        return 1;
    }

    /// <summary>
    /// Makes a copy of bitmap the object's image (slot +388), disposing the one it replaces, and
    /// raises its update notification. The caller keeps bitmap.
    /// </summary>
    internal static unsafe void snm(I1115* obj, Bitmap bitmap)
    {
        int* slot = (int*)((nint)obj + 388);
        Bitmap copy = new Bitmap(bitmap);
        if (*slot == 0)
        {
            *slot = (int)GCHandle.ToIntPtr(GCHandle.Alloc(copy));
        }
        else
        {
            GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*slot));
            (handle.Target as IDisposable)?.Dispose();
            handle.Target = copy;
        }
        rtp((I1074*)obj);
    }

    /// <summary>Text style default: empty name, and zero size, flags and LOGFONTW (+32..+159).</summary>
    internal static unsafe void pdu(I1017* style)
    {
        txs((std.ef*)style);
        for (int offset = 32; offset < 160; offset += 4)
        {
            *(int*)((nint)style + offset) = 0;
        }
    }

    /// <summary>Text style assignment: the name, then the size, flags and LOGFONTW (+32..+159).</summary>
    internal static unsafe I1017* pgd(I1017* target, I1017* source)
    {
        if (target != source)
        {
            txr((std.ef*)target, (std.ef*)source);
            for (int offset = 32; offset < 160; offset += 4)
            {
                *(int*)((nint)target + offset) = *(int*)((nint)source + offset);
            }
        }
        return target;
    }

    /// <summary>
    /// The folder of a kind of file: baseDirectory\kind, in a 260-character low-heap buffer that
    /// the next call overwrites. No trailing separator.
    /// </summary>
    internal static unsafe char* I1552(int kind)
    {
        if (kindFolderBuffer == 0)
        {
            kindFolderBuffer = (int)calloc(260u, 2u);
        }
        sya((baseDirectory ?? "") + "\\" + kind.ToString(CultureInfo.InvariantCulture), 260, (char*)kindFolderBuffer);
        return (char*)kindFolderBuffer;
    }

    /// <summary>
    /// Copies text with its terminator into a buffer of size characters. A text that does not fit
    /// throws before anything is written.
    /// </summary>
    internal static unsafe void sya(string text, int size, char* buffer)
    {
        if (text.Length >= size)
        {
            throw new PathTooLongException();
        }
        for (int i = 0; i < text.Length; i++)
        {
            buffer[i] = text[i];
        }
        buffer[text.Length] = '\0';
    }

    internal static unsafe int I4479(string text)
    {
        return int.Parse(text, NumberStyles.Integer, CultureInfo.InvariantCulture);
    }

    internal static unsafe float I4480(string text)
    {
        return float.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
    }

    internal static unsafe int rmh(std.ef* path)
    {
        return File.Exists(new string(txt(path))) ? 1 : 0;
    }

    internal static unsafe int rmi(std.ef* path)
    {
        return Directory.Exists(new string(txt(path))) ? 1 : 0;
    }
}
