internal unsafe partial class Module1
{
  /// <summary>
  /// Returns the address 56 bytes into a tree node: the one-byte flag that pra tests at offset 57
  /// sits right after it.
  /// </summary>
  internal static sbyte* pqd(std.ts._Node* _Pnode) {
    return (sbyte*)((long)_Pnode + 56);
  }

  /// <summary>
  /// Reads a 32-bit pointer to the head node from self+24, then returns the address of the link
  /// field 4 bytes into that head.
  /// </summary>
  internal static std.ts._Node** pqg(std.tf* self) {
    return (std.ts._Node**)(*(int*)((long)self + 24) + 4);
  }

  /// <summary>
  /// Node accessor like pqd, at offset 32; the byte that prd tests sits at offset 33.
  /// </summary>
  internal static sbyte* pqj(std.tt._Node* _Pnode) {
    return (sbyte*)((long)_Pnode + 32);
  }

  /// <summary>
  /// Same head-link lookup as pqg: head pointer at self+24, link field at +4.
  /// </summary>
  internal static std.tt._Node** pqm(std.tg* self) {
    return (std.tt._Node**)(*(int*)((long)self + 24) + 4);
  }

  /// <summary>
  /// Node accessor like pqd, at offset 192; the byte that prg tests sits at offset 193.
  /// </summary>
  internal static sbyte* pqp(std.tu._Node* _Pnode) {
    return (sbyte*)((long)_Pnode + 192);
  }

  /// <summary>
  /// Same head-link lookup as pqg for the std.th container.
  /// </summary>
  internal static std.tu._Node** pqr(std.th* self) {
    return (std.tu._Node**)(*(int*)((long)self + 24) + 4);
  }

  /// <summary>
  /// Frees a subtree. It recurses into the link at +8, then follows the link at +0 iteratively,
  /// deleting each node after its links are read. It stops on reaching a node whose byte at +57 is
  /// nonzero, so that sentinel node is never freed. If the root is already a sentinel, nothing
  /// happens.
  /// </summary>
  internal static void pra(std.tf* self, std.ts._Node* _Rootnode) {
    std.ts._Node* _Pnext = _Rootnode;

    if (*(sbyte*)((long)_Rootnode + 57) == 0)
    {
      do
      {
        pra(self, (std.ts._Node*)*(int*)((long)_Pnext + 8));
        _Pnext = (std.ts._Node*)*(int*)_Pnext;
        delete((void*)_Rootnode);
        _Rootnode = _Pnext;
      }
      while (*(sbyte*)((long)_Pnext + 57) == 0);
    }
    return;
  }

  /// <summary>
  /// Same subtree release as pra, with the sentinel byte at +33.
  /// </summary>
  internal static void prd(std.tg* self, std.tt._Node* _Rootnode) {
    std.tt._Node* _Pnext = _Rootnode;

    if (*(sbyte*)((long)_Rootnode + 33) == 0)
    {
      do
      {
        prd(self, (std.tt._Node*)*(int*)((long)_Pnext + 8));
        _Pnext = (std.tt._Node*)*(int*)_Pnext;
        delete((void*)_Rootnode);
        _Rootnode = _Pnext;
      }
      while (*(sbyte*)((long)_Pnext + 33) == 0);
    }
    return;
  }

  /// <summary>
  /// Same subtree release as pra, with the sentinel byte at +193, but each node's payload (16 + 8 =
  /// 24 bytes in) is released through txx before the node memory is deleted.
  /// </summary>
  internal static void prg(std.th* self, std.tu._Node* _Rootnode) {
    std.tu._Node* _Pnext = _Rootnode;

    if (*(sbyte*)((long)_Rootnode + 193) == 0)
    {
      do
      {
        prg(self, (std.tu._Node*)*(int*)((long)_Pnext + 8));
        _Pnext = (std.tu._Node*)*(int*)_Pnext;
        std.tq* pair = (std.tq*)((long)_Rootnode + 16);
        std.tn* value = (std.tn*)((long)pair + 8);
        txx((std.ef*)value);
        delete((void*)_Rootnode);
        _Rootnode = _Pnext;
      }
      while (*(sbyte*)((long)_Pnext + 193) == 0);
    }
    return;
  }

  /// <summary>
  /// Releases only the payload at node+24 through txx, as prg does, and leaves the node memory
  /// allocated.
  /// </summary>
  internal static void prj(std.uc* self, std.tu._Node* _Ptr) {
    std.tq* pair = (std.tq*)((long)_Ptr + 16);
    std.tn* value = (std.tn*)((long)pair + 8);
    txx((std.ef*)value);
  }

  /// <summary>
  /// Stores the two pointers into the first two 32-bit slots of self, truncating each to int, and
  /// returns self so the call can be chained.
  /// </summary>
  internal static boost.tuples.ud* pro(boost.tuples.ud* self, I1017* t1, int* t2) {
    *(int*)self = (int)t1;
    *(int*)((long)self + 4) = (int)t2;
    return self;
  }

  /// <summary>
  /// Swaps two bytes; the equality check skips the work when both pointers name the same byte.
  /// </summary>
  internal static void prq(sbyte* _Left, sbyte* _Right) {
    if (_Left != _Right)
    {
      sbyte _Tmp = *_Left;

      *_Left = *_Right;
      *_Right = _Tmp;
    }
    return;
  }

  /// <summary>
  /// Treats each argument as a pair of doubles at offsets 0 and 8 and returns 1 if either component
  /// differs. For example, (3.0, 4.0) against (3.0, 5.0) gives 1.
  /// </summary>
  internal static int prs(I1035* self, I1035* sz) {
    int tmp = *(double*)self != *(double*)sz || *(double*)((long)self + 8) != *(double*)((long)sz + 8) ? 1 : 0;
    return tmp;
  }

  /// <summary>
  /// Forwards to pfv with three flag arguments of 1 and turns any nonzero result into exactly 1.
  /// </summary>
  internal static int prx(I1099* self, HWND__* hwnd) {
    return pfv((I1082*)self, hwnd, 1, 1, 1) != 0 ? 1 : 0;
  }

  /// <summary>
  /// Returns 1 only for one fixed message code; self and the parameter are not read.
  /// </summary>
  internal static int prz(I1100* self, I3360 message, I3359 parameter) {
    return message == (I3360)1282295142 ? 1 : 0;
  }

  internal static void pse(I1100* self) {
    omd((I1072*)self);
    return;
  }

  /// <summary>
  /// psa runs before omf, and omf's result is returned unchanged.
  /// </summary>
  internal static int psg(I1100* self, int value) {
    psa(self);
    return omf((I1072*)self, value);
  }

  /// <summary>
  /// Accepts every point: x, y and self are ignored.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool psp(I1102* self, int x, int y) {
    return true;
  }

  /// <summary>
  /// Stores the width and height as adjacent ints at offsets 208 and 212.
  /// </summary>
  internal static void pti(I1102* self, int cx, int cy) {
    *(int*)((long)self + 208) = cx;
    *(int*)((long)self + 212) = cy;
    return;
  }

  /// <summary>
  /// The handle is truncated to 32 bits when stored at offset 220.
  /// </summary>
  internal static void ptj(I1102* self, HICON__* hCursor) {
    *(int*)((long)self + 220) = (int)hCursor;
    return;
  }

  /// <summary>
  /// Stores the enable flag at 228; disabling also sets the int at 232 to -1, while enabling leaves
  /// it untouched.
  /// </summary>
  internal static void ptk(I1102* self, int enabled) {
    *(int*)((long)self + 228) = enabled;
    if (enabled == 0)
    {
      *(int*)((long)self + 232) = -1;
    }
    return;
  }

  /// <summary>
  /// Returns 1 only when target is the same address as self; point and state are ignored.
  /// </summary>
  internal static int ptm(I1102* self, tagPOINT* point, I1131* target, std.iv* state) {
    return (long)target == (long)self ? 1 : 0;
  }

  /// <summary>
  /// The list at self+184 keeps 4-byte entries between a begin pointer at +12 and an end pointer at
  /// +16, so (end - begin) &gt;&gt; 2 is the entry count. With begin 0x1000 and end 0x1010 there
  /// are 4 entries, and index 4 or more is silently ignored. An in-range entry is handed to the ptt
  /// overload that takes the entry itself.
  /// </summary>
  internal static void ptt(I1102* self, uint index, int value) {
    std.ep* lines = (std.ep*)((long)self + 184);

    if ((uint)(*(int*)((long)lines + 16) - *(int*)((long)lines + 12) >> 2) > index)
    {
      I1103** entry = puo(lines, index);

      ptt(self, (I1103*)*(int*)entry, value);
    }
    return;
  }

  /// <summary>
  /// Uses the same bounds check as ptt but returns null for an out-of-range index instead of doing
  /// nothing.
  /// </summary>
  internal static I1103* ptv(I1102* self, uint index) {
    std.ep* lines = (std.ep*)((long)self + 184);

    return (uint)(*(int*)((long)lines + 16) - *(int*)((long)lines + 12) >> 2) <= index ? null : (I1103*)*(int*)puo(lines, index);
  }

  /// <summary>
  /// A null line yields uint.MaxValue; otherwise the int stored 4 bytes into the line is passed to
  /// ptz as an unsigned offset.
  /// </summary>
  internal static uint pty(I1102* self, I1103* line) {
    if (null == line)
    {
      return uint.MaxValue;
    }
    uint offset_ = (uint)(*(int*)((long)line + 4));

    return ptz(self, offset_);
  }

  /// <summary>
  /// Delegates to puc with uint.MaxValue as the third argument.
  /// </summary>
  internal static uint pua(I1102* self, I1103* line) {
    return puc(self, line, uint.MaxValue);
  }

  /// <summary>
  /// Unlike pty there is no null check, so line must be non-null before its field at +4 is read.
  /// </summary>
  internal static I1103* pud(I1102* self, I1103* line) {
    uint offset_ = (uint)(*(int*)((long)line + 4));

    return pue(self, offset_);
  }

  /// <summary>
  /// Passes the line's field at +4, read as unsigned, to puj.
  /// </summary>
  internal static void pui(I1102* self, I1103* line) {
    puj(self, (uint)(*(int*)((long)line + 4)));
    return;
  }

  /// <summary>
  /// The first int of the handle is a GCHandle value; its target is cast to Bitmap, so a target of
  /// any other type throws InvalidCastException, and a null target returns null.
  /// </summary>
  internal static System.Drawing.Bitmap pum(eo* handle) {
    System.IntPtr pointer = new System.IntPtr(*(int*)handle);
    System.Runtime.InteropServices.GCHandle g = (System.Runtime.InteropServices.GCHandle)pointer;

    return (System.Drawing.Bitmap)(g.Target);
  }

  /// <summary>
  /// Posts a quit request with exit code 0 to the calling thread's message loop; self is not used.
  /// </summary>
  internal static void pva(I1106* self) {
    PostQuitMessage(0);
    return;
  }

  /// <summary>
  /// Getter for the int at offset 444, which pvd resets to 0.
  /// </summary>
  internal static int pvc(I1077* self) {
    return *(int*)((long)self + 444);
  }

  internal static void pvd(I1077* self) {
    *(int*)((long)self + 444) = 0;
    return;
  }

  /// <summary>
  /// The comparison is unsigned, so any negative stored value also counts as at least 2 and gives
  /// 1.
  /// </summary>
  internal static int pvf(I1069* self) {
    return (uint)(*(int*)((long)self + 92)) >= 2U ? 1 : 0;
  }

  internal static void pvg(I1069* self, int bMode) {
    *(int*)((long)self + 148) = bMode;
    return;
  }

  /// <summary>
  /// Reads a 32-bit pointer stored at offset 284.
  /// </summary>
  internal static I1068* pvi(I1046* self) {
    return (I1068*)*(int*)((long)self + 284);
  }

  /// <summary>
  /// Returns an address inside self, not a copy of the value stored there.
  /// </summary>
  internal static std.ef* pvl(I1092* self) {
    return (std.ef*)((long)self + 72);
  }

  /// <summary>
  /// Only message 0x201 does anything: it sets the drag flag at 305, records the starting x at 308
  /// and captures the mouse for the window handle stored at self+16.
  /// </summary>
  internal static void pvv(I1106* self, uint message, uint keyFlags, int x, int y) {
    if (0x201U == message)
    {
      *(sbyte*)((long)self + 305) = 1;
      *(int*)((long)self + 308) = x;
      SetCapture((HWND__*)(*(int*)((long)self + 16)));
    }
    return;
  }

  /// <summary>
  /// While the drag flag at 305 is set, the new width is the base width at 316 plus the start x at
  /// 308 minus the current x, so dragging left widens. The result is clamped to 168..368. For
  /// example, base 200, start 500 and x 450 give 250, which is kept; x 200 gives 500, clamped to
  /// 368. pwf(true) runs only when the clamped width differs from the one stored at 312.
  /// </summary>
  internal static void pvx(I1106* self, uint keyFlags, int x, int y) {
    if (*(byte*)((long)self + 305) != 0)
    {
      int requested = *(int*)((long)self + 316) + *(int*)((long)self + 308) - x;
      int i_width;

      if (requested <= 168)
      {
        i_width = 168;
      }
      else if (requested >= 368)
      {
        i_width = 368;
      }
      else
      {
        i_width = requested;
      }
      if (i_width != *(int*)((long)self + 312))
      {
        *(int*)((long)self + 312) = i_width;
        pwf(self, true);
      }
    }
    return;
  }

  /// <summary>
  /// Any resize re-runs pwf with false; the type and size arguments are ignored.
  /// </summary>
  internal static void pwb(I1106* self, uint nType, int cx, int cy) {
    pwf(self, false);
    return;
  }

  /// <summary>
  /// Enforces a minimum 1024 by 680 rectangle, reading it as left, top, right, bottom ints. For a
  /// too-narrow rectangle, edge values 1, 4 and 7 move the left side and every other value moves
  /// the right side. For example, left 0, right 900 and edge 1 set left to -124.
  /// </summary>
  internal static void pwc(I1106* self, uint edge, tagRECT* rect) {
    int right = *(int*)((long)rect + 8);
    int left = *(int*)rect;

    if (right - left < 1024)
    {
      if (edge == 1 || edge == 4 || edge == 7)
      {
        *(int*)rect = right - 1024;
      }
      else
      {
        *(int*)((long)rect + 8) = left + 1024;
      }
    }
    int bottom = *(int*)((long)rect + 12);
    int top = *(int*)((long)rect + 4);

    // For a too-short rectangle, edge values 3 through 5 move the top and every other value moves
    // the bottom, keeping the height at 680.
    if (bottom - top < 680)
    {
      if (edge >= 3U && edge <= 5U)
      {
        *(int*)((long)rect + 4) = bottom - 680;
      }
      else
      {
        *(int*)((long)rect + 12) = top + 680;
      }
    }
    return;
  }

  internal static void pwi(I1027* self) {
    txx((std.ef*)self);
    return;
  }

  /// <summary>
  /// The first byte marks whether the locale at +4 is present; it is destroyed through tzd only
  /// when that byte is set, and the byte is then cleared so a second call does nothing.
  /// </summary>
  internal static void pwo(boost.uo* self) {
    if (*(byte*)self != 0)
    {
      tzd((std.locale*)((long)self + 4));
      *(sbyte*)self = (sbyte)0;
    }
    return;
  }

  [System.Diagnostics.DebuggerStepThrough]
  internal static void pwq(en* handle) {
    System.IntPtr pointer = new System.IntPtr(*(int*)handle);
    System.Runtime.InteropServices.GCHandle gcHandle_ = (System.Runtime.InteropServices.GCHandle)pointer;

    gcHandle_.Free();
    *(int*)handle = 0;
    return;
  }

  [System.Diagnostics.DebuggerStepThrough]
  internal static en* pwr(en* handle, System.Drawing.Font t) {
    System.IntPtr pointer = new System.IntPtr(*(int*)handle);
    System.Runtime.InteropServices.GCHandle gcHandle_ = (System.Runtime.InteropServices.GCHandle)pointer;

    gcHandle_.Target = (object)t;
    return handle;
  }

  /// <summary>
  /// Fills b with self's first int as the container and the node pointer at self+24 as the
  /// position.
  /// </summary>
  internal static std.ug.iterator* pwu(std.ug* self, std.ug.iterator* b) {
    *(int*)((long)b + 4) = *(int*)((long)self + 24);
    *(int*)b = *(int*)self;
    return b;
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool pwx(std.ug.const_iterator* self, std.ug.const_iterator* _Right) {
    uint container = (uint)(*(int*)self);
    int valid;

    if (container == 0U)
    {
      valid = 0;
    }
    else
    {
      valid = 1;
    }
    if (valid == 0 || (int)container != *(int*)_Right)
    {
      _invalid_parameter_noinfo();
    }
    return *(int*)((long)self + 4) != *(int*)((long)_Right + 4);
  }

  /// <summary>
  /// Deletes the pointer held in the first field; pxb and pxd do the same for their types.
  /// </summary>
  internal static void pxa(std.uu* self) {
    delete((void*)(*(int*)self));
    return;
  }

  internal static void pxb(std.uv* self) {
    delete((void*)(*(int*)self));
    return;
  }

  internal static void pxd(std.uy* self) {
    delete((void*)(*(int*)self));
    return;
  }

  internal static int* pxe(std.uw._Node* _Pnode) {
    return (int*)((long)_Pnode + 12);
  }

  /// <summary>
  /// Plain less-than on two ints; self is unused.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool pxg(std.uh* self, int* _Left, int* _Right) {
    return *_Left < *_Right;
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool pxh(std.ug.const_iterator* self, std.ug.const_iterator* _Right) {
    uint container = (uint)(*(int*)self);
    int valid;

    if (container == 0U)
    {
      valid = 0;
    }
    else
    {
      valid = 1;
    }
    if (valid == 0 || (int)container != *(int*)_Right)
    {
      _invalid_parameter_noinfo();
    }
    return *(int*)((long)self + 4) == *(int*)((long)_Right + 4);
  }

  internal static std.uw._Node* pxi(std.ug.const_iterator* self) {
    return (std.uw._Node*)*(int*)((long)self + 4);
  }

  /// <summary>
  /// Walks the 100-byte elements between begin (+12) and end (+16), releasing each through pzg
  /// before freeing the block. The three pointers at +12, +16 and +20 are then zeroed even when no
  /// block was allocated.
  /// </summary>
  internal static void pxj(std.ur* self) {
    uint start = (uint)(*(int*)((long)self + 12));

    if (start != 0U)
    {
      boost.io.detail.vb* _Last = (boost.io.detail.vb*)*(int*)((long)self + 16);
      boost.io.detail.vb* _First = (boost.io.detail.vb*)start;

      if (_First != _Last)
      {
        do
        {
          pzg(_First);
          _First = (boost.io.detail.vb*)((long)_First + 100);
        }
        while (_First != _Last);
      }
      delete((void*)(*(int*)((long)self + 12)));
    }
    *(int*)((long)self + 12) = 0;
    *(int*)((long)self + 16) = 0;
    *(int*)((long)self + 20) = 0;
    return;
  }

  internal static sbyte* pxk(std.uw._Node* _Pnode) {
    return (sbyte*)((long)_Pnode + 21);
  }

  /// <summary>
  /// Node link accessors: pxl, pxm and pxn return the links at offsets 0, 4 and 8. Offsets 0 and 8
  /// are the ones pyg follows.
  /// </summary>
  internal static std.uw._Node** pxl(std.uw._Node* _Pnode) {
    return (std.uw._Node**)_Pnode;
  }

  internal static std.uw._Node** pxm(std.uw._Node* _Pnode) {
    return (std.uw._Node**)((long)_Pnode + 4);
  }

  internal static std.uw._Node** pxn(std.uw._Node* _Pnode) {
    return (std.uw._Node**)((long)_Pnode + 8);
  }

  internal static std.uw._Node** pxr(std.ug* self) {
    return (std.uw._Node**)(*(int*)((long)self + 24) + 8);
  }

  internal static int* pxs(std.uq* _Val) {
    return (int*)_Val;
  }

  /// <summary>
  /// Frees the node memory; count is not used.
  /// </summary>
  internal static void pxt(std.va* self, std.uw._Node* _Ptr, uint count) {
    delete((void*)_Ptr);
    return;
  }

  /// <summary>
  /// Steps the iterator through pyf and returns the same iterator; pxv does the same with pye.
  /// </summary>
  internal static std.ug.const_iterator* pxu(std.ug.const_iterator* self) {
    pyf(self);
    return self;
  }

  internal static std.ug.const_iterator* pxv(std.ug.const_iterator* self) {
    pye(self);
    return self;
  }

  /// <summary>
  /// Releases each 100-byte element in [_First, _Last) through pzg without freeing the storage; an
  /// empty range does nothing.
  /// </summary>
  internal static void pxw(std.ur* self, boost.io.detail.vb* _First, boost.io.detail.vb* _Last) {
    boost.io.detail.vb* i = _First;

    if (_First != _Last)
    {
      do
      {
        pzg(i);
        i = (boost.io.detail.vb*)((long)i + 100);
      }
      while (i != _Last);
    }
    return;
  }

  internal static void pxx(std.vc* self, boost.io.detail.vb* _Ptr, uint count) {
    delete((void*)_Ptr);
    return;
  }

  internal static sbyte* pxy(std.uw._Node* _Pnode) {
    return (sbyte*)((long)_Pnode + 20);
  }

  internal static std.uw._Node** pyb(std.ug* self) {
    return (std.uw._Node**)(*(int*)((long)self + 24) + 4);
  }

  /// <summary>
  /// Same subtree release as pra, with the sentinel byte at +21.
  /// </summary>
  internal static void pyg(std.ug* self, std.uw._Node* _Rootnode) {
    std.uw._Node* _Pnext = _Rootnode;

    if (*(sbyte*)((long)_Rootnode + 21) == 0)
    {
      do
      {
        pyg(self, (std.uw._Node*)*(int*)((long)_Pnext + 8));
        _Pnext = (std.uw._Node*)*(int*)_Pnext;
        delete((void*)_Rootnode);
        _Rootnode = _Pnext;
      }
      while (*(sbyte*)((long)_Pnext + 21) == 0);
    }
    return;
  }

  /// <summary>
  /// If the flag at +64 is set, the buffer's live end is chosen first: uba's result when ubg is
  /// non-null, otherwise ubc's. The 2-byte characters from ube up to that end are then passed to
  /// ubl for the object at +72, with the count given by the byte distance &gt;&gt; 1. For example,
  /// ube at 0x2000 and an end at 0x200A give 5 characters. The flag, the buffer pointers and the
  /// int at +60 are reset either way.
  /// </summary>
  internal static void pyk(boost.io.us* self) {
    if (*(byte*)((long)self + 64) != 0)
    {
      char* buffer_end_bak_;

      if (ubg((std.gb*)self) != null)
      {
        buffer_end_bak_ = uba((std.gb*)self);
      }
      else
      {
        buffer_end_bak_ = ubc((std.gb*)self);
      }
      ubl((std.iw*)((long)self + 72), ube((std.gb*)self), (uint)(int)(((long)buffer_end_bak_ - (long)ube((std.gb*)self)) >> 1));
    }
    *(sbyte*)((long)self + 64) = (sbyte)0;
    txi((std.gb*)self, null, null, null);
    uay((std.gb*)self, null, null);
    *(int*)((long)self + 60) = 0;
    return;
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool pyn(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.ve* tag) {
    return *(int*)cur == *(int*)end;
  }

  /// <summary>
  /// Advances the stored pointer by one 4-byte element.
  /// </summary>
  internal static void pyo(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.ve* tag) {
    *(int*)cur = *(int*)cur + 4;
    return;
  }

  internal static int* pyp(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.ve* tag) {
    return (int*)(*(int*)cur);
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool pyt(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.vi* tag) {
    uint container = (uint)(*(int*)cur);
    int valid;

    if (container == 0U)
    {
      valid = 0;
    }
    else
    {
      valid = 1;
    }
    if (valid == 0 || (int)container != *(int*)end)
    {
      _invalid_parameter_noinfo();
    }
    return *(int*)((long)cur + 4) == *(int*)((long)end + 4);
  }

  /// <summary>
  /// Same conditional locale release as pwo, applied to the optional at self+24.
  /// </summary>
  internal static void pzi(boost.io.detail.vm* self) {
    boost.uo* optional = (boost.uo*)((long)self + 24);

    if (*(byte*)optional != 0)
    {
      tzd((std.locale*)((long)optional + 4));
      *(sbyte*)optional = (sbyte)0;
    }
    return;
  }

  [System.Runtime.CompilerServices.SpecialName]
  internal static boost.io.detail.vm* pzm(boost.io.detail.vm* self, boost.io.detail.vm* b) {
    *(int*)self = *(int*)b;
    *(int*)((long)self + 4) = *(int*)((long)b + 4);
    *(ushort*)((long)self + 8) = *(ushort*)((long)b + 8);
    *(int*)((long)self + 12) = *(int*)((long)b + 12);
    *(int*)((long)self + 16) = *(int*)((long)b + 16);
    *(int*)((long)self + 20) = *(int*)((long)b + 20);
    boost.uo* source = (boost.uo*)((long)b + 24);
    boost.uo* tmp = (boost.uo*)((long)self + 24);

    *(sbyte*)tmp = (sbyte)0;
    byte init = *(byte*)source;

    if (init != 0)
    {
      std.locale* p = (std.locale*)((long)tmp + 4);

      if (p != null)
      {
        tyz(p, (std.locale*)((long)source + 4));
      }
      *(sbyte*)tmp = (sbyte)1;
    }
    return self;
  }

  /// <summary>
  /// The 100-byte elements start at +12. An index at or past (end - begin) / 100 calls
  /// _invalid_parameter_noinfo, and the address is still computed afterwards. Index 2 gives begin +
  /// 200.
  /// </summary>
  internal static boost.io.detail.vb* pzp(std.ur* self, uint _Pos) {
    if (_Pos >= (uint)((*(int*)((long)self + 16) - *(int*)((long)self + 12)) / 100))
    {
      _invalid_parameter_noinfo();
    }
    return (boost.io.detail.vb*)((int)(_Pos * 100U) + *(int*)((long)self + 12));
  }

  /// <summary>
  /// Checks that the size at +24 does not exceed the value at +28. It then fills b as {self's first
  /// int, size, 0}.
  /// </summary>
  internal static std.uk* pzs(std.up* self, std.uk* b) {
    uint size = (uint)(*(int*)((long)self + 24));

    if (!(size <= (uint)(*(int*)((long)self + 28))))
    {
      _invalid_parameter_noinfo();
    }
    *(int*)b = 0;
    *(int*)((long)b + 4) = (int)size;
    *(int*)((long)b + 8) = 0;
    if (self == null)
    {
      _invalid_parameter_noinfo();
    }
    *(int*)b = *(int*)self;
    return b;
  }

  internal static void qag(boost.io.detail.vb* self) {
    // The bits of the int at +96 interact with the flag word at +72. If bit 1 is set and flag 64
    // is present, bit 1 is cleared. If bit 1 is set and flag 64 is absent, bit 2 is cleared, the
    // short at +68 is set to 48, and the flags lose 64 and 128 and gain 256: flags 130 become 258.
    uint padScheme = (uint)(*(int*)((long)self + 96));

    if ((padScheme & 1U) != 0U)
    {
      int flags = *(int*)((long)self + 72);

      if ((flags & 64) != 0)
      {
        *(int*)((long)self + 96) = (int)padScheme & ~1;
      }
      else
      {
        *(int*)((long)self + 96) = (int)padScheme & ~2;
        *(short*)((long)self + 68) = 48;
        *(int*)((long)self + 72) = flags & -193 | 256;
      }
    }
    // The value at +96 is re-read because the block above may have changed it; bit 2 is cleared
    // when flag 32 is set.
    uint current = (uint)(*(int*)((long)self + 96));

    if ((current & 2U) != 0U && (*(int*)((long)self + 72) & 32) != 0)
    {
      *(int*)((long)self + 96) = (int)current & ~2;
    }
    return;
  }

  /// <summary>
  /// Partitions 28-byte elements around a pivot chosen by qbi, using uau as the less-than test.
  /// Elements equivalent to the pivot end up in [_Pfirst, _Plast), smaller ones before it and
  /// greater ones after it. That pair of pointers is written into result.
  /// </summary>
  internal static std.vq* qak(std.vq* result, std.ef* _First, std.ef* _Last) {
    std.ef* _Mid = (std.ef*)(((long)_Last - (long)_First) / 28 / 2 * 28 + (long)_First);

    qbi(_First, _Mid, (std.ef*)((long)_Last - 28));
    std.ef* _Pfirst = _Mid;
    std.ef* _Plast = (std.ef*)((long)_Mid + 28);

    // Grows the equal range leftward over neighbours that are neither less nor greater than the
    // pivot, stopping at _First.
    if (_First < _Pfirst)
    {
      while (!uau((std.ef*)((long)_Pfirst - 28), _Pfirst) && !uau(_Pfirst, (std.ef*)((long)_Pfirst - 28)))
      {
        _Pfirst = (std.ef*)((long)_Pfirst - 28);
        if (_First >= _Pfirst)
        {
          break;
        }
      }
    }
    if (_Plast < _Last)
    {
      while (!uau(_Plast, _Pfirst) && !uau(_Pfirst, _Plast))
      {
        _Plast = (std.ef*)((long)_Plast + 28);
        if (_Plast >= _Last)
        {
          break;
        }
      }
    }
    std.ef* _Gfirst = _Plast;
    std.ef* _Glast = _Pfirst;

    // _Gfirst scans right and _Glast scans left, both skipping elements already on their correct
    // side. Any element equal to the pivot is swapped into the growing equal range through tyh.
    while (true)
    {
      if (_Gfirst < _Last)
      {
        do
        {
          if (!uau(_Pfirst, _Gfirst))
          {
            if (uau(_Gfirst, _Pfirst))
            {
              break;
            }
            std.ef* target = _Plast;

            _Plast = (std.ef*)((long)_Plast + 28);
            tyh(target, _Gfirst);
          }
          _Gfirst = (std.ef*)((long)_Gfirst + 28);
        }
        while (_Gfirst < _Last);
      }
      if (_First < _Glast)
      {
        std.ef* p = (std.ef*)((long)_Glast - 28);

        do
        {
          if (!uau(p, _Pfirst))
          {
            if (uau(_Pfirst, p))
            {
              break;
            }
            _Pfirst = (std.ef*)((long)_Pfirst - 28);
            tyh(_Pfirst, p);
          }
          _Glast = (std.ef*)((long)_Glast - 28);
          p = (std.ef*)((long)p - 28);
        }
        while (_First < _Glast);
      }
      // When the left scan is exhausted, an element greater than the pivot is rotated past the
      // equal block, shifting that block one place right. The loop ends once both scans are
      // exhausted.
      if (_Glast == _First)
      {
        if (_Gfirst == _Last)
        {
          break;
        }
        if (_Plast != _Gfirst)
        {
          tyh(_Pfirst, _Plast);
        }
        _Plast = (std.ef*)((long)_Plast + 28);
        std.ef* source = _Gfirst;
        std.ef* target = _Pfirst;

        _Pfirst = (std.ef*)((long)_Pfirst + 28);
        _Gfirst = (std.ef*)((long)_Gfirst + 28);
        tyh(target, source);
      }
      else if (_Gfirst == _Last)
      {
        _Glast = (std.ef*)((long)_Glast - 28);
        _Pfirst = (std.ef*)((long)_Pfirst - 28);
        if (_Glast != _Pfirst)
        {
          tyh(_Glast, _Pfirst);
        }
        _Plast = (std.ef*)((long)_Plast - 28);
        tyh(_Pfirst, _Plast);
      }
      else
      {
        _Glast = (std.ef*)((long)_Glast - 28);
        tyh(_Gfirst, _Glast);
        _Gfirst = (std.ef*)((long)_Gfirst + 28);
      }
    }
    *(int*)result = (int)_Pfirst;
    *(int*)((long)result + 4) = (int)_Plast;
    return result;
  }

  /// <summary>
  /// Copies 100-byte elements forward with qbr and returns _Dest plus the element count times 100.
  /// Forward order is only suitable when the destination does not overlap the source from behind.
  /// </summary>
  internal static boost.io.detail.vb* qal(boost.io.detail.vb* _First, boost.io.detail.vb* _Last, boost.io.detail.vb* _Dest) {
    boost.io.detail.vb* result = (boost.io.detail.vb*)(((long)_Last - (long)_First) / 100 * 100 + (long)_Dest);
    boost.io.detail.vb* f = _First;

    if (_First != _Last)
    {
      long p = (long)_Dest - (long)_First;

      do
      {
        qbr((boost.io.detail.vb*)(p + (long)f), f);
        f = (boost.io.detail.vb*)((long)f + 100);
      }
      while (f != _Last);
    }
    return result;
  }

  /// <summary>
  /// Copies 100-byte elements from the last one backward, so a destination that overlaps the source
  /// at a higher address is filled without overwriting unread elements. It returns the start of the
  /// destination range.
  /// </summary>
  internal static boost.io.detail.vb* qan(boost.io.detail.vb* _First, boost.io.detail.vb* _Last, boost.io.detail.vb* _Dest) {
    boost.io.detail.vb* _Orig = (boost.io.detail.vb*)((long)_Dest - ((long)_Last - (long)_First) / 100 * 100);
    boost.io.detail.vb* f = _Last;

    if (_First != _Last)
    {
      long p = (long)_Dest - (long)_Last;

      do
      {
        f = (boost.io.detail.vb*)((long)f - 100);
        qbr((boost.io.detail.vb*)(p + (long)f), f);
      }
      while (f != _First);
    }
    return _Orig;
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool qap(std.bx* self, std.bx* _Right) {
    uint a_Mycont = (uint)(*(int*)self);

    if (a_Mycont != 0xfffffffc)
    {
      int valid;

      if (a_Mycont == 0U)
      {
        valid = 0;
      }
      else
      {
        valid = 1;
      }
      if (valid == 0 || (int)a_Mycont != *(int*)_Right)
      {
        _invalid_parameter_noinfo();
      }
    }
    return !((uint)(*(int*)((long)self + 4)) < (uint)(*(int*)((long)_Right + 4)));
  }

  /// <summary>
  /// Builds b the same way pzs does. When the count at +8 is positive it then advances b through
  /// pzy by that count.
  /// </summary>
  internal static std.uk* qar(std.up* self, std.uk* b) {
    uint count;
    uint size = (uint)(*(int*)((long)self + 24));

    if (!(size <= (uint)(*(int*)((long)self + 28))))
    {
      _invalid_parameter_noinfo();
    }
    *(int*)b = 0;
    *(int*)((long)b + 4) = (int)size;
    *(int*)((long)b + 8) = 0;
    if (self == null)
    {
      _invalid_parameter_noinfo();
    }
    *(int*)b = *(int*)self;
    count = (uint)(*(int*)((long)self + 8));
    if (0U < count)
    {
      pzy((std.uj*)b, (int)count);
    }
    return b;
  }

  /// <summary>
  /// The int at +92 comes from uaw, and both text fields at +4 and +32 are reset through uav. The
  /// block at +60 gets the fill character and fixed defaults.
  /// </summary>
  internal static void qba(boost.io.detail.vb* self, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char fill) {
    *(int*)self = -1;
    *(int*)((long)self + 92) = uaw();
    *(int*)((long)self + 96) = 0;
    uav((std.ef*)((long)self + 4), 0U);
    uav((std.ef*)((long)self + 32), 0U);
    *(int*)((long)self + 60) = 0;
    *(int*)((long)self + 60 + 4) = 6;
    *(char*)((long)self + 60 + 8) = fill;
    *(int*)((long)self + 60 + 12) = 513;
    *(int*)((long)self + 60 + 20) = 0;
    *(int*)((long)self + 60 + 16) = 0;
    return;
  }

  /// <summary>
  /// Forwards to tyy with a class argument of 4.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool qbc(std.hm* fac, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char c) {
    return tyy(fac, 4, c);
  }

  /// <summary>
  /// Returns uat's byte for c, or deflt as uat decides.
  /// </summary>
  internal static sbyte qbe(std.hm* fac, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char c, sbyte deflt) {
    return uat(fac, c, deflt);
  }

  /// <summary>
  /// _Last here points at the last element, not past it. Up to 40 elements use one median-of-three
  /// through qck. Above 40, three spaced triples each get a median, and a final qck orders those
  /// medians. For n = 47, step is (47 + 1) / 8 = 6 elements.
  /// </summary>
  internal static void qbi(std.ef* _First, std.ef* _Mid, std.ef* _Last) {
    int n = (int)(((long)_Last - (long)_First) / 28);

    if (40 < n)
    {
      uint step = (uint)((n + 1) / 8);
      int twoSteps = (int)step * 56;
      int oneStep = (int)step * 28;

      qck(_First, (std.ef*)((long)_First + oneStep), (std.ef*)(twoSteps + (long)_First));
      qck((std.ef*)((long)_Mid - oneStep), _Mid, (std.ef*)(oneStep + (long)_Mid));
      std.ef* b = (std.ef*)((long)_Last - oneStep);

      qck((std.ef*)((long)_Last - twoSteps), b, _Last);
      qck((std.ef*)((long)_First + oneStep), _Mid, b);
    }
    else
    {
      qck(_First, _Mid, _Last);
    }
    return;
  }

  /// <summary>
  /// Calls qct on [_First, _Last) and then drops the last element, repeating while at least two
  /// elements remain. Five elements lead to calls on 5, 4, 3 and 2 elements.
  /// </summary>
  internal static void qbk(std.ef* _First, std.ef* _Last) {
    long span = (long)_Last - (long)_First;
    int n = (int)(span / 28);

    if (1 < n)
    {
      long remaining = span;
      int next;

      do
      {
        if (1 < n)
        {
          qct(_First, _Last, 0);
        }
        _Last = (std.ef*)((long)_Last - 28);
        remaining = remaining - 28;
        next = (int)(remaining / 28);
        n = next;
      }
      while (1 < next);
    }
    return;
  }

  /// <summary>
  /// Copies a 100-byte element member by member: the strings through txr, the nested block field by
  /// field, and its optional locale through qcp.
  /// </summary>
  internal static boost.io.detail.vb* qbr(boost.io.detail.vb* self, boost.io.detail.vb* b) {
    *(int*)self = *(int*)b;
    txr((std.ef*)((long)self + 4), (std.ef*)((long)b + 4));
    txr((std.ef*)((long)self + 32), (std.ef*)((long)b + 32));
    boost.io.detail.vm* b_m = (boost.io.detail.vm*)((long)b + 60);
    boost.io.detail.vm* a_m = (boost.io.detail.vm*)((long)self + 60);

    *(int*)a_m = *(int*)b_m;
    *(int*)((long)a_m + 4) = *(int*)((long)b_m + 4);
    *(ushort*)((long)a_m + 8) = *(ushort*)((long)b_m + 8);
    *(int*)((long)a_m + 12) = *(int*)((long)b_m + 12);
    *(int*)((long)a_m + 16) = *(int*)((long)b_m + 16);
    *(int*)((long)a_m + 20) = *(int*)((long)b_m + 20);
    qcp((boost.optional_detail.ux*)((long)a_m + 24), (boost.uo*)((long)b_m + 24));
    *(int*)((long)self + 92) = *(int*)((long)b + 92);
    *(int*)((long)self + 96) = *(int*)((long)b + 96);
    return self;
  }

  internal static void qbu(boost.vu* self) {
    qbv((boost.vv*)self);
    return;
  }

  /// <summary>
  /// Constructs a copy at _Ptr through pzj; a null _Ptr skips construction. If pzj throws, commit
  /// is still false, so the finally block releases the memory before the exception propagates.
  /// </summary>
  internal static void qbw(std.vc* self, boost.io.detail.vb* _Ptr, boost.io.detail.vb* _Val) {
    void* _Ptr0 = (void*)_Ptr;
    boost.io.detail.vb* p = _Ptr;
    bool commit = false;

    try
    {
      if (_Ptr != null)
      {
        pzj(_Ptr, _Val);
      }
      commit = true;
    }
    finally
    {
      if (!commit)
      {
        delete((void*)p, _Ptr0);
      }
    }
    return;
  }

  /// <summary>
  /// The distance between the ubd and ubg pointers in bytes, shifted right by 1 to count 2-byte
  /// characters.
  /// </summary>
  internal static uint qbx(boost.io.us* self) {
    return (uint)(int)(((long)ubg((std.gb*)self) - (long)ubd((std.gb*)self)) >> 1);
  }

  /// <summary>
  /// Passes x reinterpreted as a character pointer to qcj.
  /// </summary>
  internal static void qcf(std.hq* os, j.db* x) {
    qcj(os, (char*)x);
    return;
  }

  /// <summary>
  /// Returns a pointer to the smaller value; on a tie, _Left is returned.
  /// </summary>
  internal static uint* qch(uint* _Left, uint* _Right) {
    uint* _Pval;

    if (*_Right < *_Left)
    {
      _Pval = _Right;
    }
    else
    {
      _Pval = _Left;
    }
    return _Pval;
  }
}
