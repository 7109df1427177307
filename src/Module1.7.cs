internal partial class Module1
{
    /// <summary>
    /// Returns the address of the right-child link, which sits 8 bytes into the node after the left
    /// link at 0 and the parent link at 4, as the ZpNode and ZqNode accessors below also show.
    /// </summary>
    internal static unsafe std.ym._Node** YmNodeRight(std.ym._Node* _Pnode)
    {
        return (std.ym._Node**)((nint)_Pnode + 8);
    }

    internal static unsafe std.ym._Node** XzRightmost(std.xz* a)
    {
        // Reads the head-node pointer kept at offset 24 of the container and returns the head's
        // right-link slot (offset 8), so the caller can read or update it in place.
        return (std.ym._Node**)(*(int*)((nint)a + 24) + 8);
    }

    internal static unsafe std.ym._Node** XzRoot(std.xz* a)
    {
        // Same head node as XzRightmost, but returns its parent-link slot at offset 4, so a caller
        // can replace the root by writing through it.
        return (std.ym._Node**)(*(int*)((nint)a + 24) + 4);
    }

    /// <summary>
    /// The key is the first member of the stored value, so the value's address doubles as the key's
    /// address with no offset.
    /// </summary>
    internal static unsafe std.ho* YhKey(std.yh* _Val)
    {
        return (std.ho*)_Val;
    }

    /// <summary>
    /// Frees a single node with delete; the count argument is not read.
    /// </summary>
    internal static unsafe void YnDeallocate(std.yn* a, std.ym._Node* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// The nil flag byte sits after the stored value, so its offset depends on the node type: 65
    /// here, and 49 and 45 for the two node types further down.
    /// </summary>
    internal static unsafe sbyte* YmNodeIsNil(std.ym._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 65);
    }

    /// <summary>
    /// Advances the iterator in place through qtc and returns the same pointer, so calls can be
    /// chained like a prefix increment.
    /// </summary>
    internal static unsafe std.xz.const_iterator* XzIteratorIncrement(std.xz.const_iterator* a)
    {
        qtc(a);
        return a;
    }

    /// <summary>
    /// Makes *ppBuff point to storage for nLength wide characters, switching between the caller's
    /// fixed buffer and a heap block. A heap block is grown with _recalloc or freed in favour of
    /// the fixed buffer; a fixed buffer is kept or replaced by a new calloc block. Example: fixed
    /// length 128 and nLength 200 while *ppBuff holds the fixed buffer gives a zeroed 200-character
    /// heap block. Bad arguments and a null result raise different error codes through nep.
    /// Pointers are stored as 32-bit ints.
    /// </summary>
    internal static unsafe void ConvAllocMemoryW(char** ppBuff, int nLength, char* pszFixedBuffer, int nFixedBufferLength)
    {
        if (ppBuff == null)
        {
            nep(-2147024809);
        }

        if (nLength < 0)
        {
            nep(-2147024809);
        }

        if (pszFixedBuffer == null)
        {
            nep(-2147024809);
        }

        // A null *ppBuff also differs from the fixed buffer, so it takes the heap branch:
        // _recalloc of null allocates fresh and free of null does nothing.
        uint a = (uint)(*(int*)ppBuff);
        if ((int)a != (nint)pszFixedBuffer)
        {
            if (nLength > nFixedBufferLength)
            {
                char* buffer = (char*)_recalloc(a, (uint)nLength, 2u);
                if (buffer == null)
                {
                    nep(-2147024882);
                }

                *(int*)ppBuff = (int)buffer;
            }
            else
            {
                // The heap block is released before the fixed buffer is handed back, so a later
                // call takes the else-if branch and never frees the fixed buffer.
                free(a);
                *(int*)ppBuff = (int)pszFixedBuffer;
            }
        }
        else if (nLength > nFixedBufferLength)
        {
            *(int*)ppBuff = (int)calloc((uint)nLength, 2u);
        }
        else
        {
            *(int*)ppBuff = (int)pszFixedBuffer;
        }

        // Catches a failed calloc from the middle branch, which is not checked where it is made.
        if (*(int*)ppBuff == 0)
        {
            nep(-2147024882);
        }
    }

    /// <summary>
    /// Byte-sized twin of ConvAllocMemoryW: the same branches, with an element size of 1 passed to
    /// _recalloc and calloc.
    /// </summary>
    internal static unsafe void ConvAllocMemoryA(sbyte** ppBuff, int nLength, sbyte* pszFixedBuffer, int nFixedBufferLength)
    {
        if (ppBuff == null)
        {
            nep(-2147024809);
        }

        if (nLength < 0)
        {
            nep(-2147024809);
        }

        if (pszFixedBuffer == null)
        {
            nep(-2147024809);
        }

        uint a = (uint)(*(int*)ppBuff);
        if ((int)a != (nint)pszFixedBuffer)
        {
            if (nLength > nFixedBufferLength)
            {
                sbyte* buffer = (sbyte*)_recalloc(a, (uint)nLength, 1u);
                if (buffer == null)
                {
                    nep(-2147024882);
                }

                *(int*)ppBuff = (int)buffer;
            }
            else
            {
                free(a);
                *(int*)ppBuff = (int)pszFixedBuffer;
            }
        }
        else if (nLength > nFixedBufferLength)
        {
            *(int*)ppBuff = (int)calloc((uint)nLength, 1u);
        }
        else
        {
            *(int*)ppBuff = (int)pszFixedBuffer;
        }

        if (*(int*)ppBuff == 0)
        {
            nep(-2147024882);
        }
    }

    /// <summary>
    /// Constructs a copy of _Val in place at _Ptr through qqd. A null _Ptr leaves nothing to build
    /// and counts as success. The finally block passes the storage to delete only when qqd did not
    /// return normally, that is, when it threw.
    /// </summary>
    internal static unsafe void ValueConstruct(std.yj* a, picojson.value* _Ptr, picojson.value* _Val)
    {
        picojson.value* obj = _Ptr;
        void* ptr = (void*)_Ptr;
        bool flag = false;
        try
        {
            if (_Ptr == null)
            {
                flag = true;
            }
            else
            {
                qqd(_Ptr, _Val);
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                delete((void*)obj, ptr);
            }
        }
    }

    /// <summary>
    /// Skips spaces, tabs, line feeds and carriage returns, then checks that the next character
    /// equals expect. Returns 1 on a match and 0 otherwise.
    /// </summary>
    internal static unsafe int JsonExpect(picojson.yq* a, int expect)
    {
        int num;
        do
        {
            num = qtk(a);
        }
        while (num == 32 || num == 9 || num == 10 || num == 13);

        // Setting the byte at +20 whenever the int at +16 is not -1 is the inlined picojson
        // push-back step. It hands the first non-blank character back so the following qtk call
        // reads it again for the comparison.
        if (*(int*)((nint)a + 16) != -1)
        {
            *(sbyte*)((nint)a + 20) = 1;
        }

        if (qtk(a) != expect)
        {
            // On a mismatch the wrong character is pushed back the same way, so the caller's next
            // read sees it.
            if (*(int*)((nint)a + 16) != -1)
            {
                *(sbyte*)((nint)a + 20) = 1;
            }

            return 0;
        }

        return 1;
    }

    /// <summary>
    /// Steps the iterator back in place through qud and returns the same pointer.
    /// </summary>
    internal static unsafe std.xz.const_iterator* XzIteratorDecrement(std.xz.const_iterator* a)
    {
        qud(a);
        return a;
    }

    internal static unsafe bool JsonParseCodepoint(std.ho* @out, picojson.yq* @in)
    {
        int num = JsonParseQuadHex(@in);
        if (num == -1)
        {
            return false;
        }

        // True for 0xD800..0xDFFF, the surrogate range, since values below 55296 wrap to large
        // unsigned numbers.
        if ((uint)(num - 55296) <= 2047u)
        {
            if ((uint)num >= 56320u)
            {
                return false;
            }

            if (qtk(@in) == 92 && qtk(@in) == 117)
            {
                int num2 = JsonParseQuadHex(@in);
                if ((uint)(num2 - 56320) <= 1023u)
                {
                    num = ((num - 55296) * 1024 | (num2 & 1023)) + 65536;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                if (*(int*)((nint)@in + 16) != -1)
                {
                    *(sbyte*)((nint)@in + 20) = 1;
                }

                return false;
            }
        }

        if (num < 128)
        {
            ubs(@out, (sbyte)num);
            return true;
        }

        // UTF-8 lead bytes: 110xxxxx for up to 11 bits, 1110xxxx for up to 16 and 11110xxx above.
        // Each continuation byte is 10xxxxxx. Example 233 becomes 0xC3 0xA9, and 128512 becomes
        // 0xF0 0x9F 0x98 0x80.
        if (num < 2048)
        {
            ubs(@out, (sbyte)(num >> 6 | -64));
        }
        else
        {
            if (num < 65536)
            {
                ubs(@out, (sbyte)(num >> 12 | -32));
            }
            else
            {
                ubs(@out, (sbyte)(num >> 18 | -16));
                ubs(@out, (sbyte)(((num >> 12) & 63) | -128));
            }

            ubs(@out, (sbyte)(((num >> 6) & 63) | -128));
        }

        ubs(@out, (sbyte)(num & 63 | -128));
        return true;
    }

    /// <summary>
    /// Copies the 16-byte values in [_First, _Last) so they end just before _Dest, working from the
    /// last element back, so overlapping ranges where the destination lies higher stay correct.
    /// Returns the start of the destination range. Example: three elements give a span of 48 bytes,
    /// 48 &gt;&gt; 4 = 3, and the result is _Dest - 48.
    /// </summary>
    internal static unsafe picojson.value* ValueMoveBackward(picojson.value* _First, picojson.value* _Last, picojson.value* _Dest)
    {
        picojson.value* ptr = (picojson.value*)((nint)_Dest - ((nint)_Last - (nint)_First >> 4) * 16);
        picojson.value* ptr2 = _Last;
        if ((nint)_First != (nint)_Last)
        {
            // The fixed byte distance between source and destination; adding it to each source
            // element gives that element's target slot.
            picojson.value* ptr3 = (picojson.value*)((nint)_Dest - (nint)_Last);
            do
            {
                ptr2 = (picojson.value*)((nint)ptr2 - 16);
                qqg((picojson.value*)((nint)ptr3 + (nint)ptr2), ptr2);
            }
            while ((nint)ptr2 != (nint)_First);
        }

        return ptr;
    }

    /// <summary>
    /// Reads exactly four hex digits, accepting both cases, and returns their value 0..65535, or -1
    /// at end of input or on a non-hex character. Example "00e9" gives digits 0, 0, 14 and 9, which
    /// accumulate to 233.
    /// </summary>
    internal static unsafe int JsonParseQuadHex(picojson.yq* @in)
    {
        int result = 0;
        for (int i = 0; i < 4; i++)
        {
            int num = qtk(@in);
            if (num == -1)
            {
                return -1;
            }

            int num2 = num - 48;
            if ((uint)num2 <= 9u)
            {
                num = num2;
            }
            else if ((uint)(num - 65) <= 5u)
            {
                num -= 55;
            }
            else
            {
                if ((uint)(num - 97) > 5u)
                {
                    // Only a non-hex character is pushed back; at end of input the function
                    // returns -1 at once without the push-back step.
                    if (*(int*)((nint)@in + 16) != -1)
                    {
                        *(sbyte*)((nint)@in + 20) = 1;
                    }

                    return -1;
                }

                num -= 87;
            }

            result = result * 16 + num;
        }

        return result;
    }

    /// <summary>
    /// Compares the node pointers at +4. Unless the first word holds 4294967292, both iterators
    /// must first share the same non-zero first word, or the CRT invalid-parameter handler is
    /// called.
    /// </summary>
    internal static unsafe bool BwIteratorEquals(std.bw* a, std.bw* _Right)
    {
        uint num = (uint)(*(int*)a);
        if (num != 4294967292u)
        {
            int num2;
            if (num == 0)
            {
                num2 = 0;
            }
            else
            {
                num2 = 1;
            }

            if ((byte)num2 == 0 || (byte)((num == *(int*)_Right) ? 1u : 0u) == 0)
            {
                _invalid_parameter_noinfo();
            }
        }

        return (byte)((*(int*)((nint)a + 4) == *(int*)((nint)_Right + 4)) ? 1u : 0u) != 0;
    }

    /// <summary>
    /// Turns GetLastError into an HRESULT and raises it through nep. Positive codes get the Win32
    /// facility: error 5 becomes 0x80070005. Zero or values that are negative as int pass through
    /// unchanged.
    /// </summary>
    internal static void ThrowLastWin32()
    {
        uint lastError = GetLastError();
        uint num;
        if ((int)lastError > 0)
        {
            num = ((lastError & 0xFFFFu) | 0x80070000u);
        }
        else
        {
            num = lastError;
        }

        nep((int)num);
    }

    internal static unsafe I1103* CreateItemFromPath(I1129* a, std.ef* path)
    {
        return null;
    }

    /// <summary>
    /// Runs the base creation step first so the window handle at +16 exists, then lets the window
    /// accept dropped files.
    /// </summary>
    internal static unsafe void OnCreateAcceptFiles(I1129* a)
    {
        pfl((I1082*)a);
        DragAcceptFiles(*(int*)((nint)a + 16), 1);
    }

    /// <summary>
    /// Only acts when the int at +184 is non-zero. Command 100 shows the trial message box and 102
    /// is swallowed; both return 1 as handled. Any other command, such as 101, falls to default and
    /// returns 0 so normal handling continues.
    /// </summary>
    internal static unsafe int OnTrialCommand(I1129* a, int command)
    {
        if (*(int*)((nint)a + 184) != 0)
        {
            switch (command - 100)
            {
                case 0:
                    ShowTrialDisableMessageBox(*(int*)((nint)a + 16));
                    return 1;
                case 2:
                    return 1;
                default:
                    return 0;
            }
        }

        return 0;
    }

    internal static unsafe void OnCreateAcceptFilesPanel(I1130* a)
    {
        pfl((I1082*)a);
        DragAcceptFiles(*(int*)((nint)a + 16), 1);
    }

    /// <summary>
    /// Saves the current window procedure (GWL_WNDPROC, index -4) at +20 and installs ibt in its
    /// place. It does not swap when no procedure was read. CallDefaultWindowProc relies on the
    /// saved value.
    /// </summary>
    internal static unsafe void SubclassWindow(I1131* a)
    {
        int num = GetWindowLongW(*(int*)((nint)a + 16), -4);
        *(int*)((nint)a + 20) = num;
        if (num != 0)
        {
            SetWindowLongW(*(int*)((nint)a + 16), -4, ibt);
        }
    }

    internal static unsafe void IgnoreText(char* text)
    {
    }

    /// <summary>
    /// The HDC from GetHdc locks the Graphics object until ReleaseHdc, so the measurement through
    /// qwk must finish before the Graphics is used again.
    /// </summary>
    internal static unsafe int MeasureText(char* text, System.Drawing.Graphics graphics, I1033* size)
    {
        HDC__* dC = (HDC__*)(void*)graphics.GetHdc();
        int result = qwk(text, dC, size);
        graphics.ReleaseHdc();
        return result;
    }

    internal static unsafe int MeasureText(char* text, System.Drawing.Graphics graphics, I1031* point)
    {
        HDC__* dC = (HDC__*)(void*)graphics.GetHdc();
        int result = qwk(text, dC, point);
        graphics.ReleaseHdc();
        return result;
    }

    /// <summary>
    /// Pops one 4-byte element from the vector whose begin sits at +80 and end at +84. The &amp; -4
    /// test finds whether at least one whole element remains, so an empty stack is left alone.
    /// Example: begin 1000, end 1008 gives a new end of 1004.
    /// </summary>
    internal static unsafe void PopState(I1131* a)
    {
        int num = *(int*)((nint)a + 68 + 16);
        if ((num - *(int*)((nint)a + 68 + 12) & -4) != 0)
        {
            *(int*)((nint)a + 68 + 16) = num - 4;
        }
    }

    /// <summary>
    /// Clears the stored handle after destroying it, so a second call or OnDestroy does not destroy
    /// the same window twice.
    /// </summary>
    internal static unsafe void DestroyChildWindow(I1131* a)
    {
        uint num = (uint)(*(int*)((nint)a + 104));
        if (num != 0)
        {
            DestroyWindow(num);
            *(int*)((nint)a + 104) = 0;
        }
    }

    /// <summary>
    /// Forwards to the procedure saved by SubclassWindow when there is one, else to the system
    /// default procedure.
    /// </summary>
    internal static unsafe int CallDefaultWindowProc(I1131* a, uint message, uint wParam, int lParam)
    {
        uint num = (uint)(*(int*)((nint)a + 20));
        if (num != 0)
        {
            return CallWindowProcW(num, *(int*)((nint)a + 16), message, wParam, lParam);
        }

        return DefWindowProcW(*(int*)((nint)a + 16), message, wParam, lParam);
    }

    /// <summary>
    /// Loads the shared system arrow cursor (IDC_ARROW) at +168 and the "no" cursor (IDC_NO) at
    /// +172; shared cursors need no later destroy.
    /// </summary>
    internal static unsafe void LoadCursors(I1131* a)
    {
        *(int*)((nint)a + 168) = LoadCursorW(0, 32512);
        *(int*)((nint)a + 172) = LoadCursorW(0, 32648);
    }

    /// <summary>
    /// Reads the window's font with WM_GETFONT, detaches it with WM_SETFONT (null font, redraw flag
    /// 1) and only then deletes it, so the window never holds a deleted font. Then it destroys the
    /// child window at +104 as DestroyChildWindow does.
    /// </summary>
    internal static unsafe void OnDestroy(I1131* a)
    {
        HFONT__* ptr = (HFONT__*)SendMessageW(*(int*)((nint)a + 16), 49u, 0u, 0);
        if (ptr != null)
        {
            SendMessageW(*(int*)((nint)a + 16), 48u, 0u, 1);
            DeleteObject(ptr);
        }

        uint num = (uint)(*(int*)((nint)a + 104));
        if (num != 0)
        {
            DestroyWindow(num);
            *(int*)((nint)a + 104) = 0;
        }
    }

    /// <summary>
    /// Sends WM_COMMAND to the parent with the id in the low word and the code in the high word of
    /// wParam. Example: id 5 and code 1 give 0x00010005. Only the low 16 bits of each are kept.
    /// </summary>
    internal static unsafe void NotifyParentCommand(I1131* a, int wmId, int notifyCode, int lParam)
    {
        HWND__* parent = GetParent(*(int*)((nint)a + 16));
        if (parent != null)
        {
            SendMessageW(parent, 273u, (uint)((ushort)notifyCode << 16) | (ushort)wmId, lParam);
        }
    }

    internal static unsafe void OnScroll(I1131* a, uint scrollCode, uint nPos, HWND__* hWNd)
    {
    }

    internal static unsafe void OnSize(I1131* a, uint nType, int cx, int cy)
    {
    }

    internal static unsafe I1131* GetParentWindow(I1131* a)
    {
        return qxt(GetParent(*(int*)((nint)a + 16)));
    }

    internal static unsafe void ForwardNotify(I1131* a, I3375 code, void* pData)
    {
        qxl(a, code, (void*)pData);
    }

    internal static unsafe void ForwardChildNotify(I1131* a, I1112* child, I3358 code, void* pData)
    {
        qxm(child, code, (void*)pData);
    }

    /// <summary>
    /// Invalidates the whole client area without erasing the background. Returns 0 when there is no
    /// handle or InvalidateRect fails. Otherwise, when update is non-zero, it paints at once and
    /// returns UpdateWindow's result, else it returns 1.
    /// </summary>
    internal static unsafe int Invalidate(I1131* a, int update)
    {
        uint num = (uint)(*(int*)((nint)a + 16));
        if (num != 0 && InvalidateRect(num, 0, 0) != 0)
        {
            if (update != 0)
            {
                return UpdateWindow(*(int*)((nint)a + 16));
            }

            return 1;
        }

        return 0;
    }

    internal static unsafe int Update(I1131* a)
    {
        uint num = (uint)(*(int*)((nint)a + 16));
        if (num != 0)
        {
            return UpdateWindow(num);
        }

        return 0;
    }

    internal static unsafe double GetDefaultZoom(I1131* a)
    {
        return 150.0;
    }

    /// <summary>
    /// Stores the size already multiplied by scale, such as width 100 at scale 1.5 becoming 150, at
    /// +40 and +48, then calls qwd.
    /// </summary>
    internal static unsafe int SetSize(I1131* a, double width, double height, double scale)
    {
        *(double*)((nint)a + 40) = width * scale;
        *(double*)((nint)a + 48) = height * scale;
        qwd(a);
        return 1;
    }

    /// <summary>
    /// Stores the scaled size like SetSize, then leaves the position to qyg with the unscaled x and
    /// y and the scale.
    /// </summary>
    internal static unsafe int SetBounds(I1131* a, double x, double y, double width, double height, double scale)
    {
        *(double*)((nint)a + 40) = width * scale;
        *(double*)((nint)a + 48) = height * scale;
        return qyg(a, x, y, scale);
    }

    /// <summary>
    /// Flags 21 are SWP_NOSIZE, SWP_NOZORDER and SWP_NOACTIVATE, so the zero width and height are
    /// ignored and only the position changes.
    /// </summary>
    internal static unsafe int MoveTo(I1131* a, int x, int y)
    {
        return SetWindowPos(*(int*)((nint)a + 16), 0, x, y, 0, 0, 21u);
    }

    /// <summary>
    /// Flags 22 are SWP_NOMOVE, SWP_NOZORDER and SWP_NOACTIVATE, so only cx and cy from the SIZE
    /// (offsets 0 and 4) apply.
    /// </summary>
    internal static unsafe int Resize(I1131* a, tagSIZE* size)
    {
        return SetWindowPos(*(int*)((nint)a + 16), 0, 0, 0, *(int*)size, *(int*)((nint)size + 4), 22u);
    }

    /// <summary>
    /// Turns the left/top/right/bottom RECT into position and size. Example (10, 20, 110, 70) moves
    /// the window to (10, 20) at 100 by 50.
    /// </summary>
    internal static unsafe int SetRect(I1131* a, tagRECT* rect)
    {
        int num = *(int*)((nint)rect + 4);
        int num2 = *(int*)rect;
        return SetWindowPos(*(int*)((nint)a + 16), 0, num2, num, *(int*)((nint)rect + 8) - num2, *(int*)((nint)rect + 12) - num, 20u);
    }

    /// <summary>
    /// Fills b with the vertical scroll bar width (SM_CXVSCROLL) and the horizontal scroll bar
    /// height (SM_CYHSCROLL).
    /// </summary>
    internal static unsafe tagSIZE* GetScrollBarSize(I1131* a, tagSIZE* b)
    {
        *(int*)b = GetSystemMetrics(2);
        *(int*)((nint)b + 4) = GetSystemMetrics(3);
        return b;
    }

    /// <summary>
    /// Calls qwd only on a real change, so setting the same value again costs nothing.
    /// </summary>
    internal static unsafe void SetStyleValue(I1131* a, int value)
    {
        if (*(int*)((nint)a + 96) != value)
        {
            *(int*)((nint)a + 96) = value;
            qwd(a);
        }
    }

    internal static unsafe void SetOption(I1131* a, int value)
    {
    }

    /// <summary>
    /// Builds the end iterator: the container's first word goes into the iterator's first word, and
    /// the head node at +24 becomes the current node.
    /// </summary>
    internal static unsafe std.yy.iterator* YyEnd(std.yy* a, std.yy.iterator* b)
    {
        *(int*)((nint)b + 4) = *(int*)((nint)a + 24);
        *(int*)b = *(int*)a;
        return b;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ze* SetBufferedContext(ze* a, System.Drawing.BufferedGraphicsContext t)
    {
        // The first word holds a GCHandle as a 32-bit int; it must have been allocated before this
        // call, since converting a zero value to GCHandle throws.
        nint num = new System.IntPtr(*(int*)a);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)num;
        gCHandle.Target = (object)t;
        return a;
    }

    /// <summary>
    /// Returns whatever the handle targets, which is null until SetBufferedContext stores one; a
    /// target of another type makes the cast throw.
    /// </summary>
    internal static unsafe System.Drawing.BufferedGraphicsContext GetBufferedContext(ze* a)
    {
        nint num = new System.IntPtr(*(int*)a);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)num;
        return (System.Drawing.BufferedGraphicsContext)gCHandle.Target;
    }

    internal static unsafe System.Drawing.BufferedGraphicsContext GetBufferedContextConst(ze* a)
    {
        nint num = new System.IntPtr(*(int*)a);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)num;
        return (System.Drawing.BufferedGraphicsContext)gCHandle.Target;
    }

    /// <summary>
    /// Same checks as BwIteratorEquals but with no exempt value: both iterators must share a
    /// non-zero first word before their node pointers at +4 are compared.
    /// </summary>
    internal static unsafe bool YyIteratorEquals(std.yy.const_iterator* a, std.yy.const_iterator* _Right)
    {
        uint num = (uint)(*(int*)a);
        int num2;
        if (num == 0)
        {
            num2 = 0;
        }
        else
        {
            num2 = 1;
        }

        if ((byte)num2 == 0 || (byte)((num == *(int*)_Right) ? 1u : 0u) == 0)
        {
            _invalid_parameter_noinfo();
        }

        return (byte)((*(int*)((nint)a + 4) == *(int*)((nint)_Right + 4)) ? 1u : 0u) != 0;
    }

    internal static unsafe std.yz.iterator* YzEnd(std.yz* a, std.yz.iterator* b)
    {
        *(int*)((nint)b + 4) = *(int*)((nint)a + 24);
        *(int*)b = *(int*)a;
        return b;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe zh* SetImage(zh* a, System.Drawing.Image t)
    {
        nint num = new System.IntPtr(*(int*)a);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)num;
        gCHandle.Target = (object)t;
        return a;
    }

    internal static unsafe void DeleteZj(std.zj* a)
    {
        delete((void*)*(int*)a);
    }

    internal static unsafe void DeleteZk(std.zk* a)
    {
        delete((void*)*(int*)a);
    }

    internal static unsafe void DeleteZl(std.zl* a)
    {
        delete((void*)*(int*)a);
    }

    internal static unsafe void DeleteZm(std.zm* a)
    {
        delete((void*)*(int*)a);
    }

    internal static unsafe void ZrDeallocate(std.zr* a, std.zn._Node* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// The key begins at +12, right after the left, parent and right links.
    /// </summary>
    internal static unsafe std.ef* ZpNodeKey(std.zp._Node* _Pnode)
    {
        return (std.ef*)((nint)_Pnode + 12);
    }

    internal static unsafe bool KeyLess(std.dz* a, std.ef* _Left, std.ef* _Right)
    {
        return uau(_Left, _Right);
    }

    /// <summary>
    /// Returns the node pointer at +4 of the iterator.
    /// </summary>
    internal static unsafe std.zp._Node* YyIteratorNode(std.yy.const_iterator* a)
    {
        return (std.zp._Node*)*(int*)((nint)a + 4);
    }

    internal static unsafe std.ef* ZqNodeKey(std.zq._Node* _Pnode)
    {
        return (std.ef*)((nint)_Pnode + 12);
    }

    internal static unsafe bool YzIteratorEquals(std.yz.const_iterator* a, std.yz.const_iterator* _Right)
    {
        uint num = (uint)(*(int*)a);
        int num2;
        if (num == 0)
        {
            num2 = 0;
        }
        else
        {
            num2 = 1;
        }

        if ((byte)num2 == 0 || (byte)((num == *(int*)_Right) ? 1u : 0u) == 0)
        {
            _invalid_parameter_noinfo();
        }

        return (byte)((*(int*)((nint)a + 4) == *(int*)((nint)_Right + 4)) ? 1u : 0u) != 0;
    }

    internal static unsafe std.zq._Node* YzIteratorNode(std.yz.const_iterator* a)
    {
        return (std.zq._Node*)*(int*)((nint)a + 4);
    }

    /// <summary>
    /// Frees the handle and zeroes the stored word, so the object can no longer reach the released
    /// handle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeImageHandle(zh* a)
    {
        nint num = new System.IntPtr(*(int*)a);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)num;
        gCHandle.Free();
        *(int*)a = 0;
    }

    internal static unsafe void ZsDeallocate(std.zs* a, std.zo._Node* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe sbyte* ZpNodeIsNil(std.zp._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 49);
    }

    internal static unsafe std.zp._Node** ZpNodeLeft(std.zp._Node* _Pnode)
    {
        return (std.zp._Node**)_Pnode;
    }

    internal static unsafe std.zp._Node** ZpNodeParent(std.zp._Node* _Pnode)
    {
        return (std.zp._Node**)((nint)_Pnode + 4);
    }

    internal static unsafe std.zp._Node** ZpNodeRight(std.zp._Node* _Pnode)
    {
        return (std.zp._Node**)((nint)_Pnode + 8);
    }

    internal static unsafe std.zp._Node** YyRightmost(std.yy* a)
    {
        return (std.zp._Node**)(*(int*)((nint)a + 24) + 8);
    }

    internal static unsafe std.ef* ZgKey(std.zg* _Val)
    {
        return (std.ef*)_Val;
    }

    internal static unsafe void ZuDeallocate(std.zu* a, std.zp._Node* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe std.yy.const_iterator* YyIteratorIncrement(std.yy.const_iterator* a)
    {
        rbs(a);
        return a;
    }

    internal static unsafe std.yy.const_iterator* YyIteratorDecrement(std.yy.const_iterator* a)
    {
        rbr(a);
        return a;
    }

    internal static unsafe sbyte* ZqNodeIsNil(std.zq._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 45);
    }

    internal static unsafe std.zq._Node** ZqNodeLeft(std.zq._Node* _Pnode)
    {
        return (std.zq._Node**)_Pnode;
    }

    internal static unsafe std.zq._Node** ZqNodeParent(std.zq._Node* _Pnode)
    {
        return (std.zq._Node**)((nint)_Pnode + 4);
    }

    internal static unsafe std.zq._Node** ZqNodeRight(std.zq._Node* _Pnode)
    {
        return (std.zq._Node**)((nint)_Pnode + 8);
    }

    internal static unsafe std.zq._Node** YzRightmost(std.yz* a)
    {
        return (std.zq._Node**)(*(int*)((nint)a + 24) + 8);
    }

    internal static unsafe std.ef* ZiKey(std.zi* _Val)
    {
        return (std.ef*)_Val;
    }

    internal static unsafe void ZwDeallocate(std.zw* a, std.zq._Node* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe std.yz.const_iterator* YzIteratorIncrement(std.yz.const_iterator* a)
    {
        rbz(a);
        return a;
    }

    internal static unsafe std.yz.const_iterator* YzIteratorDecrement(std.yz.const_iterator* a)
    {
        rby(a);
        return a;
    }

    internal static unsafe sbyte* ZpNodeColor(std.zp._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 48);
    }

    internal static unsafe std.zp._Node** YyRoot(std.yy* a)
    {
        return (std.zp._Node**)(*(int*)((nint)a + 24) + 4);
    }

    internal static unsafe sbyte* ZqNodeColor(std.zq._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 44);
    }

    internal static unsafe std.zq._Node** YzRoot(std.yz* a)
    {
        return (std.zq._Node**)(*(int*)((nint)a + 24) + 4);
    }

    internal static unsafe void ZwDestroy(std.zw* a, std.zq._Node* _Ptr)
    {
        rcm(_Ptr);
    }

    /// <summary>
    /// Rounds both coordinates half away from zero: adding or subtracting 0.5 before the int cast,
    /// which truncates toward zero, turns 2.5 into 3 and -2.5 into -3. Both values are read before
    /// either is written, so a and b may be the same point.
    /// </summary>
    internal static unsafe I1031* RoundPoint(I1031* a, I1031* b)
    {
        double num = ((*(double*)((nint)a + 8) < 0.0) ? (*(double*)((nint)a + 8) - 0.5) : (*(double*)((nint)a + 8) + 0.5));
        double num2 = ((*(double*)a < 0.0) ? (*(double*)a - 0.5) : (*(double*)a + 0.5));
        *(double*)b = (int)num2;
        *(double*)((nint)b + 8) = (int)num;
        return b;
    }

    internal static unsafe void ReleaseHandlerA(I3952* a)
    {
        qkb((I3949*)a);
    }

    internal static unsafe void ReleaseHandlerB(I3953* a)
    {
        qkb((I3949*)a);
    }

    internal static unsafe void ReleaseHandlerC(I3954* a)
    {
        qkb((I3949*)a);
    }

    internal static unsafe void ReleaseHandlerD(I4324* a)
    {
        qkb((I3949*)a);
    }

    internal static unsafe int CompareItems(I1103* a, I1103* first, I1103* second)
    {
        return 0;
    }

    internal static unsafe void OnItemMessage(I1103* a, I1031 point, uint uMessage)
    {
    }

    internal static unsafe System.Drawing.Color GetTextColor(I1103* a)
    {
        return System.Drawing.Color.Black;
    }

    internal static unsafe System.Drawing.Color GetDisabledTextColor(I1103* a)
    {
        return System.Drawing.Color.Gray;
    }

    /// <summary>
    /// Returns 1 only when tyb reports false for the string at +28 and the int at +60 is non-zero.
    /// </summary>
    internal static unsafe int HasContent(I1103* a)
    {
        if (!tyb((std.ef*)((nint)a + 28)) && *(int*)((nint)a + 60) != 0)
        {
            return 1;
        }

        return 0;
    }

    internal static unsafe int HitTest(I1103* a, tagPOINT* point, I1131* window, std.iv* list)
    {
        return 0;
    }

    internal static unsafe int HitTestHandle(I1103* a, tagPOINT* point, I1131* window, std.iv* list)
    {
        return 0;
    }

    internal static unsafe uint GetKindCount(I1052* a)
    {
        return 1u;
    }

    internal static unsafe I3352 GetKind(I1052* a, uint index)
    {
        return (I3352)(*(int*)((nint)a + 100));
    }

    internal static unsafe I3360 GetKindFlags(I1052* a, uint index)
    {
        return (I3360)0u;
    }

    /// <summary>
    /// Fetches the object at +184 of what I1892 returns. It posts command 33006 as WM_COMMAND to
    /// that same object's window only when qos with argument 2 reports non-zero.
    /// </summary>
    internal static unsafe void RequestCommand(I1052* a, I1031 point)
    {
        I1126* ptr = (I1126*)*(int*)((nint)I1892() + 184);
        if (ptr != null && qos(ptr, (I3377)2u) != 0)
        {
            SendMessageW(*(int*)((nint)I1892() + 16), 273u, 33006u, 0);
        }
    }

    /// <summary>
    /// Allocates a GCHandle with no target and stores it in the first word; SetBitmap, GetBitmap
    /// and FreeBitmapHandle all need this step first.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe eo* CreateBitmapHandle(eo* a)
    {
        System.IntPtr num = (nint)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(int*)a = (int)num;
        return a;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeBitmapHandle(eo* a)
    {
        nint num = new System.IntPtr(*(int*)a);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)num;
        gCHandle.Free();
        *(int*)a = 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe eo* SetBitmap(eo* a, System.Drawing.Bitmap t)
    {
        nint num = new System.IntPtr(*(int*)a);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)num;
        gCHandle.Target = (object)t;
        return a;
    }

    internal static unsafe System.Drawing.Bitmap GetBitmap(eo* a)
    {
        nint num = new System.IntPtr(*(int*)a);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)num;
        return (System.Drawing.Bitmap)gCHandle.Target;
    }

    internal static unsafe void OnItemPoint(I1103* a, I1031 point)
    {
    }

    internal static unsafe uint GetKindCountB(I1062* a)
    {
        return 1u;
    }

    /// <summary>
    /// A single fixed kind is reported; index is not read, so every index gives the same value.
    /// </summary>
    internal static unsafe I3352 GetKindB(I1062* a, uint index)
    {
        return (I3352)1598188630u;
    }

    internal static unsafe I3360 GetKindFlagsB(I1062* a, uint index)
    {
        return (I3360)0u;
    }

    internal static unsafe void OnDialogDestroy(I4221* a)
    {
    }

    /// <summary>
    /// Stops with 0 when the base initialisation omy fails. Otherwise it puts the system
    /// information icon on control 5951 via STM_SETICON and caps edit control 5981 at 259
    /// characters via EM_LIMITTEXT.
    /// </summary>
    internal static unsafe int OnInitDialog(I4221* a)
    {
        if (omy((I1073*)a) == 0)
        {
            return 0;
        }

        SendDlgItemMessageW(*(int*)((nint)a + 16), 5951, 368u, LoadIconW(0, 32516), 0);
        SendMessageW(GetDlgItem(*(int*)((nint)a + 16), 5981), 197u, 259u, 0);
        return 1;
    }

    /// <summary>
    /// On EN_CHANGE from edit 5981 the OK button (id 1) is enabled only while the edit holds text,
    /// and the message counts as handled. Everything else goes to the base handler omx.
    /// </summary>
    internal static unsafe int OnDialogCommand(I4221* a, int wmId, int notifyCode, int lParam)
    {
        if (wmId == 5981)
        {
            if (notifyCode == 768)
            {
                HWND__* dlgItem = GetDlgItem(*(int*)((nint)a + 16), 5981);
                int enabled = 0;
                if (GetWindowTextLengthW(dlgItem) != 0)
                {
                    enabled = 1;
                }

                EnableWindow(GetDlgItem(*(int*)((nint)a + 16), 1), enabled);
                return 1;
            }
        }

        return omx((I1073*)a, wmId, notifyCode, lParam);
    }

    internal static unsafe void OnImageItemDestroy(I1092* a)
    {
    }

    internal static unsafe uint GetKindCountC(I1085* a)
    {
        return 1u;
    }

    internal static unsafe I3352 GetKindC(I1085* a, uint index)
    {
        return (I3352)1598443588u;
    }

    internal static unsafe I3360 GetKindFlagsC(I1085* a, uint index)
    {
        return (I3360)0u;
    }

    internal static unsafe uint GetImageKindCount(I1092* a)
    {
        return 1u;
    }

    internal static unsafe I3352 GetImageKind(I1092* a, uint index)
    {
        return (I3352)1229351276u;
    }

    internal static unsafe I3360 GetImageKindFlags(I1092* a, uint index)
    {
        return (I3360)0u;
    }

    internal static unsafe I1035* GetImageSize(I1092* a, I1035* b)
    {
        *(double*)((nint)b + 8) = 0.0;
        *(double*)b = 0.0;
        // The in-memory bitmap gives the size when one is set; else the image at the path is loaded
        // only to read its size and is disposed straight away. The result stays 0 by 0 when
        // neither is there.
        System.Drawing.Bitmap stored = GetBitmap((eo*)((nint)a + 104));
        string path = new string(txt((std.ef*)((nint)a + 72)));
        // File.Exists is false for an empty path, so an item with neither bitmap nor path keeps
        // the 0 by 0 result.
        System.Drawing.Image image = stored ?? (System.IO.File.Exists(path) ? System.Drawing.Image.FromFile(path) : null);
        if (image != null)
        {
            *(double*)b = image.Width;
            *(double*)((nint)b + 8) = image.Height;
            if (image != stored)
            {
                image.Dispose();
            }
        }

        return b;
    }

    /// <summary>
    /// Disposes and clears any stored bitmap, then records the new path and writes kind at +100.
    /// After this, GetImageSize reads the size from the file.
    /// </summary>
    internal static unsafe int SetImagePath(I1092* a, char* path, int kind)
    {
        nint num = new System.IntPtr(*(int*)((nint)a + 104));
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)num;
        (gCHandle.Target as System.IDisposable)?.Dispose();
        nint num2 = new System.IntPtr(*(int*)((nint)a + 104));
        System.Runtime.InteropServices.GCHandle gCHandle2 = (System.Runtime.InteropServices.GCHandle)num2;
        gCHandle2.Target = (object)null;
        txr((std.ef*)((nint)a + 72), path);
        *(int*)((nint)a + 100) = kind;
        return 1;
    }

    /// <summary>
    /// Stores a copy made with new Bitmap, so the caller keeps ownership of the bitmap it passed
    /// in. Any previous bitmap is disposed before the handle is pointed at the copy; a null bitmap
    /// changes nothing.
    /// </summary>
    internal static unsafe void SetImageBitmap(I1092* a, System.Drawing.Bitmap bitmap)
    {
        if (bitmap != null)
        {
            System.Drawing.Bitmap bitmap2 = new System.Drawing.Bitmap((System.Drawing.Image)bitmap);
            if (bitmap2 != null)
            {
                nint num = new System.IntPtr(*(int*)((nint)a + 104));
                System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)num;
                if (gCHandle.Target != null)
                {
                    nint num2 = new System.IntPtr(*(int*)((nint)a + 104));
                    System.Runtime.InteropServices.GCHandle gCHandle2 = (System.Runtime.InteropServices.GCHandle)num2;
                    (gCHandle2.Target as System.IDisposable)?.Dispose();
                }

                nint num3 = new System.IntPtr(*(int*)((nint)a + 104));
                System.Runtime.InteropServices.GCHandle gCHandle3 = (System.Runtime.InteropServices.GCHandle)num3;
                gCHandle3.Target = (object)bitmap2;
                tzh((std.ef*)((nint)a + 72));
            }
        }
    }

    internal static unsafe void SetImageBytes(I1092* a, byte[] buffer)
    {
        if (buffer != null)
        {
            // GDI+ needs the stream alive for the decoded image's lifetime, so the item keeps a
            // Bitmap copy and the decoded image and the stream are disposed.
            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
            if (memoryStream != null)
            {
                memoryStream.Write(buffer, 0, buffer.Length);
                // Write leaves the position at the end of the data; without rewinding, FromStream
                // would find no image bytes to read.
                memoryStream.Seek(0L, System.IO.SeekOrigin.Begin);
                System.Drawing.Image decoded = System.Drawing.Image.FromStream((System.IO.Stream)memoryStream);
                System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(decoded);
                decoded.Dispose();
                if (bitmap != null)
                {
                    nint num = new System.IntPtr(*(int*)((nint)a + 104));
                    System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)num;
                    if (gCHandle.Target != null)
                    {
                        nint num2 = new System.IntPtr(*(int*)((nint)a + 104));
                        System.Runtime.InteropServices.GCHandle gCHandle2 = (System.Runtime.InteropServices.GCHandle)num2;
                        (gCHandle2.Target as System.IDisposable)?.Dispose();
                    }

                    nint num3 = new System.IntPtr(*(int*)((nint)a + 104));
                    System.Runtime.InteropServices.GCHandle gCHandle3 = (System.Runtime.InteropServices.GCHandle)num3;
                    gCHandle3.Target = (object)bitmap;
                    tzh((std.ef*)((nint)a + 72));
                }

                memoryStream.Dispose();
            }
        }
    }

    internal static unsafe int GetInnerValue(I1095* a)
    {
        return pjz(*(int*)((nint)a + 8));
    }

    internal static int GetFirstValue()
    {
        return iqt;
    }

    internal static int GetSecondValue()
    {
        return iqs;
    }

    internal static int GetThirdValue()
    {
        return iqr;
    }

    /// <summary>
    /// Draws through rjw as an I1103, passing true as the last argument.
    /// </summary>
    internal static unsafe int DrawItem(I1095* a, System.Drawing.Graphics graphics, I1033 rect, bool selected)
    {
        return rjw((I1103*)a, graphics, rect, true);
    }
}
