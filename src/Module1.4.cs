/*
 * Provides unmanaged helpers for geometry, dialogs and containers. Rectangles, points and sizes
 * are raw blocks of doubles that are scaled, initialised or converted from pixels to millimetres
 * in place or into a caller-supplied result block. Window, dialog, button and panel handlers route
 * Win32 messages and command ids to other routines, and the panel handlers act on the object
 * returned by I1852(). Small wrappers guard C runtime file calls against a zero handle. The rest
 * reads and copies the fields of vectors, trees and foreach iterators that hold 4-byte pointers,
 * raising _invalid_parameter_noinfo when two iterators do not share a container.
 */
using boost;
using Microsoft.VisualC;
using System;
using System.Windows;
using System.Windows.Forms;

internal partial class Module1
{
  /// <summary>
  /// A rectangle is four doubles: x at offset 0, y at 8, width at 16 and height at 24. All four are
  /// multiplied in place, so position and size scale together, and the same pointer is returned so
  /// calls can be chained.
  /// </summary>
  internal static unsafe I1033* ScaleRect(I1033* rect, double mag)
  {
    *(double*)rect = *(double*)rect * mag;
    *(double*)((nint)rect + 8) = *(double*)((nint)rect + 8) * mag;
    *(double*)((nint)rect + 16) = *(double*)((nint)rect + 16) * mag;
    *(double*)((nint)rect + 16 + 8) = *(double*)((nint)rect + 16 + 8) * mag;
    return rect;
  }

  /// <summary>
  /// Size is two doubles, width at 0 and height at 8. Each pixel value is divided by dpi, giving
  /// inches, and multiplied by about 25.4 to give millimetres. The input block is only read and the
  /// result is written to result.
  /// </summary>
  internal static unsafe I1035* PixelSizeToMm(I1035* size, I1035* result, double dpi)
  {
    double width, height;
    // A zero or negative dpi does not divide; it yields 0 for that component.
    if (dpi > 0d)
    {
      // Example: 192 pixels at 96 dpi is 2 inches, so about 50.8.
      height = *(double*)((nint)size + 8) * 25.399999618530273 / dpi;
    }
    else
    {
      height = 0d;
    }
    if (dpi > 0d)
    {
      width = *(double*)size * 25.399999618530273 / dpi;
    }
    else
    {
      width = 0d;
    }
    *(double*)result = width;
    *(double*)((nint)result + 8) = height;
    return result;
  }

  /// <summary>
  /// Same conversion as PixelSizeToMm, applied to a point's x at offset 0 and y at offset 8.
  /// </summary>
  internal static unsafe I1031* PixelPointToMm(I1031* point, I1031* result, double dpi)
  {
    double x, y;
    if (dpi > 0d)
    {
      y = *(double*)((nint)point + 8) * 25.399999618530273 / dpi;
    }
    else
    {
      y = 0d;
    }
    if (dpi > 0d)
    {
      x = *(double*)point * 25.399999618530273 / dpi;
    }
    else
    {
      x = 0d;
    }
    *(double*)result = x;
    *(double*)((nint)result + 8) = y;
    return result;
  }

  /// <summary>
  /// Converts all four rectangle fields with the same pixels-to-millimetres rule. Every value is
  /// computed before result is written, so rect and result may be the same block.
  /// </summary>
  internal static unsafe I1033* PixelRectToMm(I1033* rect, I1033* result, double dpi)
  {
    I1035* sizeTarget, sizeInit;
    I1033* sizePart;
    double left, top, width, height;
    if (dpi > 0d)
    {
      height = *(double*)((nint)rect + 16 + 8) * 25.399999618530273 / dpi;
    }
    else
    {
      height = 0d;
    }
    if (dpi > 0d)
    {
      width = *(double*)((nint)rect + 16) * 25.399999618530273 / dpi;
    }
    else
    {
      width = 0d;
    }
    if (dpi > 0d)
    {
      top = *(double*)((nint)rect + 8) * 25.399999618530273 / dpi;
    }
    else
    {
      top = 0d;
    }
    if (dpi > 0d)
    {
      left = *(double*)rect * 25.399999618530273 / dpi;
    }
    else
    {
      left = 0d;
    }
    // The size half of result starts 16 bytes in. It is zeroed and then overwritten with the
    // converted width and height.
    sizePart = (I1033*)((nint)result + 16);
    sizeInit = (I1035*)sizePart;
    *(double*)((nint)sizeInit + 8) = 0d;
    *(double*)sizeInit = 0d;
    *(double*)result = left;
    *(double*)((nint)result + 8) = top;
    sizeTarget = (I1035*)sizePart;
    *(double*)sizeTarget = width;
    *(double*)((nint)sizeTarget + 8) = height;
    return result;
  }

  /// <summary>
  /// Divides both point coordinates in place by mag. No check is made on mag, so a zero mag follows
  /// IEEE division and gives infinity or NaN.
  /// </summary>
  internal static unsafe I1031* DividePoint(I1031* point, double mag)
  {
    *(double*)point = *(double*)point / mag;
    *(double*)((nint)point + 8) = *(double*)((nint)point + 8) / mag;
    return point;
  }

  internal static unsafe I1035* ScaleSize(I1035* size, double mag)
  {
    *(double*)size = *(double*)size * mag;
    *(double*)((nint)size + 8) = *(double*)((nint)size + 8) * mag;
    return size;
  }

  /// <summary>
  /// Zeroes all four doubles of the rectangle: the size half at 16 and 24, then y and x. Some of
  /// these fields are written twice.
  /// </summary>
  internal static unsafe I1033* InitRect(I1033* rect)
  {
    I1035* size;
    I1033* sizePart = (I1033*)((nint)rect + 16);
    size = (I1035*)sizePart;
    *(double*)((nint)size + 8) = 0d;
    *(double*)size = 0d;
    *(double*)((nint)rect + 24) = 0d;
    *(double*)sizePart = 0d;
    *(double*)((nint)rect + 8) = 0d;
    *(double*)rect = 0d;
    return rect;
  }

  /// <summary>
  /// Builds a rectangle from a point, copied into offsets 0 and 8, and a size, copied into 16 and
  /// 24. Every field is cleared first, so the result depends only on pt and sz.
  /// </summary>
  internal static unsafe I1033* InitRect(I1033* rect, I1031* pt, I1035* sz)
  {
    *(double*)((nint)rect + 8) = 0d;
    *(double*)rect = 0d;
    I1035* sizeTarget, sizeInit;
    I1033* sizePart = (I1033*)((nint)rect + 16);
    sizeInit = (I1035*)sizePart;
    *(double*)((nint)sizeInit + 8) = 0d;
    *(double*)sizeInit = 0d;
    *(double*)rect = *(double*)pt;
    *(double*)((nint)rect + 8) = *(double*)((nint)pt + 8);
    sizeTarget = (I1035*)sizePart;
    *(double*)sizeTarget = *(double*)sz;
    *(double*)((nint)sizeTarget + 8) = *(double*)((nint)sz + 8);
    return rect;
  }

  /// <summary>
  /// The centre is origin plus half the extent. Example: x 10, width 40 gives 30; y 5, height 20
  /// gives 15.
  /// </summary>
  internal static unsafe I1031* GetRectCenter(I1033* rect, I1031* center)
  {
    *(double*)center = *(double*)((nint)rect + 16) * 0.5 + *(double*)rect;
    *(double*)((nint)center + 8) = *(double*)((nint)rect + 24) * 0.5 + *(double*)((nint)rect + 8);
    return center;
  }

  internal static unsafe I1035* InitSize(I1035* size, double dw, double dh)
  {
    *(double*)size = dw;
    *(double*)((nint)size + 8) = dh;
    return size;
  }

  /// <summary>
  /// For the listed command ids, pff(view) runs before the command reaches omx. Every id, listed or
  /// not, still goes to omx, and omx's return value is the result.
  /// </summary>
  internal static unsafe int OnViewCommand(I1081* view, int wmId, int wmEvent, int lParam)
  {
    if (wmId == 6002 || wmId == 6008 || wmId == 6082 || wmId == 1061 || (wmId >= 5981 && wmId <= 5983) || (wmId >= 5991 && wmId <= 5993))
    {
      pff(view);
    }
    return omx((I1073*)view, wmId, wmEvent, lParam);
  }

  /// <summary>
  /// Returns 1 when the command was handled here and 0 otherwise, so the caller can fall back to
  /// other handling. Ids 1062 to 1064 go to pff, and 1220 goes to pfe with true.
  /// </summary>
  internal static unsafe int HandleViewCommand(I1081* view, int commandId)
  {
    if (commandId >= 1062 && commandId <= 1064)
    {
      pff(view);
      return 1;
    }
    if (commandId == 1220)
    {
      pfe(view, true);
      return 1;
    }
    return 0;
  }

  /// <summary>
  /// Reads the field that mask selects and moves it down to bit 0. Example: value 0x1234, mask
  /// 0x0F0: masking gives 0x030, four shifts right give 3.
  /// </summary>
  internal static int ExtractBits(int value, int mask)
  {
    if (mask == 0)
    {
      return 0;
    }
    int result = value & mask;
    // The loop ends at the lowest set bit of mask. The zero check above is needed, because a zero
    // mask would never reach a set bit.
    if ((mask & 1) == 0)
    {
      do
      {
        result = result >> 1;
        mask = mask >> 1;
      }
      while ((mask & 1) == 0);
    }
    return result;
  }

  /// <summary>
  /// Reverses ExtractBits: value is shifted left until it lines up with the lowest set bit of mask,
  /// then masked. Example: value 3, mask 0xF0 gives 0x30.
  /// </summary>
  internal static int InsertBits(int value, int mask)
  {
    if (mask == 0)
    {
      return 0;
    }
    int shiftMask;
    int result = value;
    shiftMask = mask;
    if ((mask & 1) == 0)
    {
      do
      {
        result = result * 2;
        shiftMask = shiftMask >> 1;
      }
      while ((shiftMask & 1) == 0);
    }
    // Masking drops any bits of value that fall outside the field after the shift.
    return result & mask;
  }

  internal static unsafe void ReleaseDialogBase(I1082* dialog)
  {
    qwt((I1131*)dialog);
  }

  internal static unsafe int DrawText(HDC__* hdc, char* lpchText, int cchText, tagRECT* lprc, uint format)
  {
    return DrawTextW(hdc, lpchText, cchText, lprc, format);
  }

  /// <summary>
  /// Message 272 is WM_INITDIALOG. Only that message triggers I3947 with the dialog and its parent
  /// window, and 0 is returned for all messages.
  /// </summary>
  internal static unsafe uint CenterDialogProc(HWND__* hWnd, uint uMsg, uint wParam, int lParam)
  {
    if (uMsg == 272u)
    {
      I3947(hWnd, GetParent(hWnd));
    }
    return 0u;
  }

  /// <summary>
  /// The destination is treated as 32 wide characters, terminator included. The wcscpy_s status is
  /// returned, where zero means the copy succeeded.
  /// </summary>
  internal static unsafe int CopyFaceName(j.ln* _Dest, char* _Source)
  {
    return wcscpy_s((char*)_Dest, 32u, _Source);
  }

  /// <summary>
  /// Returns 1 only when every compared field matches, otherwise 0.
  /// </summary>
  internal static unsafe int IsSameData(I1017* item, I1017* data)
  {
    I1017* cursor;
    byte other, own;
    uint remaining;
    int result = 0;
    // The first test requires tye on the leading parts to return 0. Then the double at 32 must be
    // equal, as must the ints from 40 to 56 and the byte at 60, before any byte comparison starts.
    if (tye((std.ef*)item, (std.ef*)data) == 0 && *(double*)((nint)item + 32) == *(double*)((nint)data + 32) && *(int*)((nint)item + 40) == *(int*)((nint)data + 40) && *(int*)((nint)item + 44) == *(int*)((nint)data + 44) && *(int*)((nint)item + 48) == *(int*)((nint)data + 48) && *(int*)((nint)item + 52) == *(int*)((nint)data + 52) && *(int*)((nint)item + 56) == *(int*)((nint)data + 56) && *(byte*)((nint)item + 60) == *(byte*)((nint)data + 60))
    {
      // Exactly 92 bytes from offset 64 are compared one by one. The first pair is read before the
      // loop, and the loop stops with success when the count reaches 1 on an equal byte.
      remaining = 92u;
      I1017* ownStart;
      I1017* otherStart = (I1017*)((nint)data + 64);
      cursor = otherStart;
      ownStart = (I1017*)((nint)item + 64);
      own = *(byte*)ownStart;
      other = *(byte*)cursor;
      // The loop advances only one cursor, inside data. Adding the fixed distance between the two
      // blocks gives the matching byte in item.
      int offset = (int)((nint)ownStart - (nint)otherStart);
      while (own == other)
      {
        if (remaining == 1u)
        {
          result = 1;
          break;
        }
        remaining = remaining - 1u;
        cursor = (I1017*)((nint)cursor + 1);
        own = *(byte*)(offset + (nint)cursor);
        other = *(byte*)cursor;
      }
    }
    return result;
  }

  internal static unsafe void ReleaseSettingsDialog(I1086* dialog)
  {
    ReleaseDialogBase((I1082*)dialog);
  }

  internal static unsafe I1103* OpenDocument(I1086* dialog, std.ef* path)
  {
    return null;
  }

  /// <summary>
  /// Creates the dialog through pfv with all three options set to 1, and turns any nonzero result
  /// into 1.
  /// </summary>
  internal static unsafe int CreateSettingsDialog(I1086* dialog, HWND__* hWndParent)
  {
    int result;
    if (pfv((I1082*)dialog, hWndParent, 1, 1, 1) != 0)
    {
      result = 1;
    }
    else
    {
      result = 0;
    }
    return result;
  }

  /// <summary>
  /// Reads the value the control keeps at offset 176.
  /// </summary>
  internal static unsafe int GetCurrentValue(I1074* control)
  {
    return *(int*)((nint)control + 176);
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool CanResize(I1087* dialog)
  {
    return false;
  }

  /// <summary>
  /// Returns 1 only for this one kind value; subKind does not affect the result.
  /// </summary>
  internal static unsafe int IsColorDialogKind(I1087* dialog, I3360 kind, I3359 subKind)
  {
    return kind == (I3360)1181904223 ? 1 : 0;
  }

  internal static unsafe void ReleaseColorDialog(I1087* dialog)
  {
    omd((I1072*)dialog);
  }

  /// <summary>
  /// Only the control with id 301 is handled. Its background is made transparent (SetBkMode mode
  /// 1), and the brush stored at dialog offset 316 is handed back through hBrush. Returning true
  /// tells the caller that a brush was supplied. Any other control returns false and leaves hBrush
  /// untouched.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool OnCtlColor(I1087* dialog, HDC__* hDC, HWND__* hCtrl, HBRUSH__** hBrush)
  {
    if (301 != GetDlgCtrlID(hCtrl))
    {
      return false;
    }
    SetBkMode(hDC, 1);
    *(int*)hBrush = *(int*)((nint)dialog + 316);
    return true;
  }

  /// <summary>
  /// WM_KILLFOCUS (8) is swallowed here; all other messages go through CallDefaultWindowProc.
  /// </summary>
  internal static unsafe int ButtonWindowProc(I1090* button, uint message, uint wParam, int lParam)
  {
    if (message != 8u)
    {
      return CallDefaultWindowProc((I1131*)button, message, wParam, lParam);
    }
    return 0;
  }

  /// <summary>
  /// The button holds four string slots 28 bytes apart, at 192, 220, 248 and 276. Each is handled
  /// on its own, so an empty slot does not stop the others.
  /// </summary>
  internal static unsafe void ReleaseImagePaths(I1090* button)
  {
    I1090* fourthPath, thirdPath, secondPath;
    I1090* firstPath = (I1090*)((nint)button + 192);
    // txt and tzh run on a slot only when tyb returns false for it.
    if (!tyb((std.ef*)firstPath))
    {
      IgnoreText(txt((std.ef*)firstPath));
      tzh((std.ef*)firstPath);
    }
    secondPath = (I1090*)((nint)button + 220);
    if (!tyb((std.ef*)secondPath))
    {
      IgnoreText(txt((std.ef*)secondPath));
      tzh((std.ef*)secondPath);
    }
    thirdPath = (I1090*)((nint)button + 248);
    if (!tyb((std.ef*)thirdPath))
    {
      IgnoreText(txt((std.ef*)thirdPath));
      tzh((std.ef*)thirdPath);
    }
    fourthPath = (I1090*)((nint)button + 276);
    if (!tyb((std.ef*)fourthPath))
    {
      IgnoreText(txt((std.ef*)fourthPath));
      tzh((std.ef*)fourthPath);
    }
  }

  internal static unsafe int GetButtonState(I1090* button)
  {
    return *(int*)((nint)button + 184);
  }

  /// <summary>
  /// Message 243 is BM_SETSTATE and goes to the window whose handle is at offset 16. The state is
  /// then cached at offset 184, which is where GetButtonState reads it.
  /// </summary>
  internal static unsafe void SetButtonState(I1090* button, int state)
  {
    SendMessageW((HWND__*)*(int*)((nint)button + 16), 243u, (uint)state, 0);
    *(int*)((nint)button + 184) = state;
  }

  /// <summary>
  /// Passes the three options unchanged to pfv and returns its raw result. CreateSettingsDialog
  /// instead fixes the options at 1 and reduces the result to 0 or 1.
  /// </summary>
  internal static unsafe int CreateChildDialog(I1093* dialog, HWND__* hWndParent, int option1, int option2, int option3)
  {
    return pfv((I1082*)dialog, hWndParent, option1, option2, option3);
  }

  internal static unsafe int IsToolDialogKind(I1094* dialog, I3360 kind, I3359 subKind)
  {
    return kind == (I3360)1231906655 ? 1 : 0;
  }

  /// <summary>
  /// Creates the window with omn using option 0, and reduces the result to 0 or 1.
  /// </summary>
  internal static unsafe int CreateToolDialog(I1094* dialog, HWND__* hWndParent)
  {
    int result;
    if (omn((I1072*)dialog, hWndParent, (I3387)0) != 0)
    {
      result = 1;
    }
    else
    {
      result = 0;
    }
    return result;
  }

  /// <summary>
  /// The file's first int holds the C runtime stream handle, and zero means no file is open. The
  /// read, seek and tell wrappers below use the same guard.
  /// </summary>
  internal static unsafe void CloseFile(I4386* file)
  {
    uint handle = (uint)(*(int*)file);
    if (handle != 0u)
    {
      fclose(handle);
    }
  }

  /// <summary>
  /// With no open file it returns 0 items read. Otherwise it returns fread's item count.
  /// </summary>
  internal static unsafe uint ReadFromFile(I4386* file, void* buffer, uint size, uint count)
  {
    uint handle = (uint)(*(int*)file);
    if (handle == 0u)
    {
      return 0u;
    }
    return fread(buffer, size, count, handle);
  }

  /// <summary>
  /// With no open file it returns 0 without seeking. Otherwise it returns fseek's status.
  /// </summary>
  internal static unsafe int SeekFile(I4386* file, int offset, int origin)
  {
    uint handle = (uint)(*(int*)file);
    if (handle == 0u)
    {
      return 0;
    }
    return fseek(handle, offset, origin);
  }

  /// <summary>
  /// With no open file it returns 0. Otherwise it returns ftell's position.
  /// </summary>
  internal static unsafe int TellFile(I4386* file)
  {
    uint handle = (uint)(*(int*)file);
    if (handle == 0u)
    {
      return 0;
    }
    return ftell(handle);
  }

  internal static unsafe void ReleaseSharedResource(boost.detail.sa* holder)
  {
    txv(*(int*)((nint)holder + 12));
  }

  internal static unsafe int MoveFile(char* lpExistingFileName, char* lpNewFileName)
  {
    return MoveFileW(lpExistingFileName, lpNewFileName);
  }

  internal static unsafe I1103* OpenDocumentFile(I4404* loader, std.ef* path)
  {
    return null;
  }

  /// <summary>
  /// The document's item count is the int at offset 4. GetItemData reads the array pointer at
  /// offset 16.
  /// </summary>
  internal static unsafe uint GetItemCount(I1103* document)
  {
    return (uint)(*(int*)((nint)document + 4));
  }

  internal static unsafe I1112* GetItemData(I1103* document)
  {
    return (I1112*)*(int*)((nint)document + 16);
  }

  /// <summary>
  /// The width is the value at offset 312 of the I1892() result, minus the width of a vertical
  /// scroll bar (system metric 2), minus 8. Example: 300 - 17 - 8 = 275.
  /// </summary>
  internal static unsafe int GetAvailableWidth(I4473* toolWindow)
  {
    return *(int*)((nint)I1892() + 312) - GetSystemMetrics(2) - 8;
  }

  /// <summary>
  /// Copies _Right into vec. Elements are 4-byte pointers, with first at offset 12, last at 16 and
  /// end of capacity at 20. The method reuses the existing buffer where it can and returns vec.
  /// </summary>
  internal static unsafe std.ep* AssignVector(std.ep* vec, std.ep* _Right)
  {
    // When vec and _Right are the same object, nothing is changed.
    if ((nint)vec != (nint)_Right)
    {
      int first, count;
      I1103** middle;
      int sourceFirst, capacity, size, rightFirst;
      int rightLast = *(int*)((nint)_Right + 16);
      rightFirst = *(int*)((nint)_Right + 12);
      // The element count is the byte distance divided by 4.
      count = rightLast - rightFirst >> 2;
      // An empty source is handled by noy(vec).
      if (count == 0)
      {
        noy(vec);
      }
      else
      {
        first = *(int*)((nint)vec + 12);
        size = *(int*)((nint)vec + 16) - first >> 2;
        // When the source fits in vec's current size, all of it is copied over the front by nro,
        // and last is moved to first + count*4. Elements beyond that point are dropped.
        if ((uint)count <= (uint)size)
        {
          nro(rightFirst, rightLast, first);
          *(int*)((nint)vec + 16) = (*(int*)((nint)_Right + 16) - *(int*)((nint)_Right + 12) >> 2) * 4 + *(int*)((nint)vec + 12);
        }
        else
        {
          // A vector with no buffer has capacity 0.
          if (first == 0)
          {
            capacity = 0;
          }
          else
          {
            capacity = *(int*)((nint)vec + 20) - first >> 2;
          }
          // When the source fits in capacity but not in size, the first size elements overwrite
          // the existing ones and the rest are appended at last. Example: size 3, capacity 8,
          // source 5 copies 3, appends 2, and last ends at first + 20.
          if ((uint)count <= (uint)capacity)
          {
            sourceFirst = *(int*)((nint)_Right + 12);
            // middle is the source element that lines up with vec's current end.
            middle = (I1103**)(size * 4 + sourceFirst);
            nro(sourceFirst, (int)middle, first);
            *(int*)((nint)vec + 16) = (int)CopyRange(vec, middle, (I1103**)*(int*)((nint)_Right + 16), (I1103**)*(int*)((nint)vec + 16));
          }
          else
          {
            // When the source is larger than capacity, the old buffer is deleted before a new one
            // is requested.
            if (first != 0)
            {
              delete((void*)first);
            }
            uint newCount = (uint)(*(int*)((nint)_Right + 16) - *(int*)((nint)_Right + 12) >> 2);
            // Elements are copied only if nqf reports that the new buffer was allocated.
            if (nqf(vec, newCount))
            {
              *(int*)((nint)vec + 16) = (int)CopyRange(vec, (I1103**)*(int*)((nint)_Right + 12), (I1103**)*(int*)((nint)_Right + 16), (I1103**)*(int*)((nint)vec + 12));
            }
          }
        }
      }
    }
    return vec;
  }

  /// <summary>
  /// Returns the address of element _Pos, which is first + _Pos*4. An index at or past the size
  /// triggers _invalid_parameter_noinfo.
  /// </summary>
  internal static unsafe I1103** VectorAt(std.ep* vec, uint _Pos)
  {
    if (_Pos >= (uint)(*(int*)((nint)vec + 16) - *(int*)((nint)vec + 12) >> 2))
    {
      _invalid_parameter_noinfo();
    }
    return (I1103**)((int)(_Pos * 4u) + *(int*)((nint)vec + 12));
  }

  internal static unsafe I1011* GetSharedPointer(std.qq* pointer)
  {
    return pac((std.qh*)pointer);
  }

  internal static unsafe void FreeVectorBuffer(std.sg* buffer)
  {
    delete((void*)*(int*)buffer);
  }

  /// <summary>
  /// The iterator is two ints: a container pointer copied from vec's first int, then the element
  /// pointer. This one takes first, and VectorEnd takes last.
  /// </summary>
  internal static unsafe std.mf* VectorBegin(std.ep* vec, std.mf* result)
  {
    I1103** pointer = (I1103**)*(int*)((nint)vec + 12);
    *(int*)result = 0;
    // first must not lie above last, or _invalid_parameter_noinfo is raised.
    if (!((nuint)(nint)pointer <= (uint)(*(int*)((nint)vec + 16))))
    {
      _invalid_parameter_noinfo();
    }
    *(int*)result = *(int*)vec;
    *(int*)((nint)result + 4) = (int)pointer;
    return result;
  }

  internal static unsafe std.mf* VectorEnd(std.ep* vec, std.mf* result)
  {
    I1103** pointer = (I1103**)*(int*)((nint)vec + 16);
    *(int*)result = 0;
    if (!((uint)(*(int*)((nint)vec + 12)) <= (nuint)(nint)pointer))
    {
      _invalid_parameter_noinfo();
    }
    *(int*)result = *(int*)vec;
    *(int*)((nint)result + 4) = (int)pointer;
    return result;
  }

  /// <summary>
  /// Reports whether the foreach loop has reached its end. Both iterators must carry the same
  /// non-null container, and then the loop is done when their element pointers at offset 4 are
  /// equal.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool ForeachDoneVector(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.sj* tag)
  {
    uint container = (uint)(*(int*)cur);
    int hasContainer;
    if (container == 0u)
    {
      hasContainer = 0;
    }
    else
    {
      hasContainer = 1;
    }
    // A null container, or iterators from different containers, triggers _invalid_parameter_noinfo
    // before the positions are compared.
    if ((byte)hasContainer == 0 || (byte)((int)container == *(int*)end ? 1 : 0) == 0)
    {
      _invalid_parameter_noinfo();
    }
    return (byte)(*(int*)((nint)cur + 4) == *(int*)((nint)end + 4) ? 1 : 0) != 0;
  }

  /// <summary>
  /// Stores the address of t in the holder's first int and returns the holder.
  /// </summary>
  internal static unsafe boost.foreach_detail_.sm* ForeachContain(boost.foreach_detail_.sm* holder, std.se* t, boost.mpl.fj* tag)
  {
    *(int*)holder = (int)t;
    return holder;
  }

  /// <summary>
  /// Uses the same container check and position test as ForeachDoneVector.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool ForeachDoneRange(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.sn* tag)
  {
    uint container = (uint)(*(int*)cur);
    int hasContainer;
    if (container == 0u)
    {
      hasContainer = 0;
    }
    else
    {
      hasContainer = 1;
    }
    if ((byte)hasContainer == 0 || (byte)((int)container == *(int*)end ? 1 : 0) == 0)
    {
      _invalid_parameter_noinfo();
    }
    return (byte)(*(int*)((nint)cur + 4) == *(int*)((nint)end + 4) ? 1 : 0) != 0;
  }

  internal static unsafe I1112** ForeachDerefRange(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.sn* tag)
  {
    return plf((boost.sq*)cur);
  }

  /// <summary>
  /// Uses the same container check and position test as ForeachDoneVector, for list iterators.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool ForeachDoneList(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.sn* tag)
  {
    uint container = (uint)(*(int*)cur);
    int hasContainer;
    if (container == 0u)
    {
      hasContainer = 0;
    }
    else
    {
      hasContainer = 1;
    }
    if ((byte)hasContainer == 0 || (byte)((int)container == *(int*)end ? 1 : 0) == 0)
    {
      _invalid_parameter_noinfo();
    }
    return (byte)(*(int*)((nint)cur + 4) == *(int*)((nint)end + 4) ? 1 : 0) != 0;
  }

  internal static unsafe void ForeachNextList(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.sn* tag)
  {
    ple((std.sr*)cur);
  }

  internal static unsafe I1112** ForeachDerefList(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.sn* tag)
  {
    return pld((std.sr*)cur);
  }

  /// <summary>
  /// Copies the 4-byte pointers in [_First, _Last) to _Ptr and returns the position just past the
  /// last one written. memmove_s is used, so the source and destination ranges may overlap.
  /// </summary>
  internal static unsafe I1103** CopyRange(std.ep* vec, I1103** _First, I1103** _Last, I1103** _Ptr)
  {
    int byteCount;
    uint count = (uint)(int)((nint)_Last - (nint)_First >> 2);
    byteCount = (int)count * 4;
    nint end = byteCount + (nint)_Ptr;
    // An empty range skips the copy, and _Ptr itself is returned.
    if (count > 0u)
    {
      memmove_s((void*)_Ptr, (uint)byteCount, (void*)_First, (uint)byteCount);
    }
    return (I1103**)end;
  }

  /// <summary>
  /// Same copy as CopyRange, for arrays of item pointers.
  /// </summary>
  internal static unsafe I1112*** CopyItemPointers(I1112*** _First, I1112*** _Last, I1112*** _Dest, std.sh* _Al)
  {
    int byteCount;
    uint count = (uint)(int)((nint)_Last - (nint)_First >> 2);
    byteCount = (int)count * 4;
    nint end = byteCount + (nint)_Dest;
    if (count > 0u)
    {
      memmove_s((void*)_Dest, (uint)byteCount, (void*)_First, (uint)byteCount);
    }
    return (I1112***)end;
  }

  /// <summary>
  /// Byte 3 becomes alpha, and bytes 0, 1 and 2 become red, green and blue. Example: bytes {10, 20,
  /// 30, 255} give an opaque colour with R 10, G 20, B 30.
  /// </summary>
  internal static unsafe System.Drawing.Color ToColor(I1010* color)
  {
    return System.Drawing.Color.FromArgb((int)(*(byte*)((nint)color + 3)), (int)(*(byte*)color), (int)(*(byte*)((nint)color + 1)), (int)(*(byte*)((nint)color + 2)));
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool CanClose(I1102* window)
  {
    return true;
  }

  /// <summary>
  /// Does nothing when I1852() returns null. Otherwise three flags are read from the document and
  /// each is applied to its own handles.
  /// </summary>
  internal static unsafe void UpdatePanelButtons(I1096* panel)
  {
    I1077* document = I1852();
    if (document != null)
    {
      int thirdFlag, secondFlag;
      int firstFlag = ovq(document);
      secondFlag = ovr(document);
      thirdFlag = ovs(document);
      // Handles 192 and 196 share the second flag, 200 and 204 share the third, and 208 takes the
      // first.
      qym(*(int*)((nint)panel + 192), secondFlag);
      qym(*(int*)((nint)panel + 196), secondFlag);
      qym(*(int*)((nint)panel + 200), thirdFlag);
      qym(*(int*)((nint)panel + 204), thirdFlag);
      qym(*(int*)((nint)panel + 208), firstFlag);
    }
  }

  internal static unsafe void ReleasePanel(I1096* panel)
  {
    qwt((I1131*)panel);
  }

  /// <summary>
  /// Returns 0 when there is no document or the id is not handled. Otherwise it runs the action and
  /// returns 1.
  /// </summary>
  internal static unsafe int OnPanelCommand(I1096* panel, int commandId)
  {
    if (I1852() == null)
    {
      return 0;
    }
    // Ids 100 to 104 map to cases 0 to 4; any other id takes the default branch and returns 0
    // before pmf runs.
    switch (commandId - 100)
    {
    case 0:
      ovx(I1852());
      break;
    case 1:
      ovt(I1852());
      break;
    case 2:
      ovv(I1852());
      break;
    case 3:
      ovz(I1852());
      break;
    case 4:
      ovp(I1852(), 1, 1);
      break;
    default:
      return 0;
    }
    // After any handled command, the panel is updated with the result of ovd(..., 0u).
    pmf(panel, (I1112*)ovd(I1852(), 0u));
    return 1;
  }

  /// <summary>
  /// Returns the pointer at offset 184 of the I1852() object, or null when there is no such object.
  /// </summary>
  internal static unsafe I1115* GetCurrentSelection(I1096* panel)
  {
    if (I1852() != null)
    {
      return (I1115*)*(int*)((nint)I1852() + 184);
    }
    return null;
  }

  /// <summary>
  /// Messages 256 and 257, key down and key up, go first to the edit control's original procedure
  /// fdv.
  /// </summary>
  internal static unsafe int EditSubclassProc(HWND__* hWnd, uint uMsg, uint wParam, int lParam)
  {
    if (uMsg >= 256u && uMsg <= 257u)
    {
      // A nonzero result from fdv is returned as it is, and the parent is not told.
      int result = CallWindowProcW(fdv, hWnd, uMsg, wParam, lParam);
      if (result != 0)
      {
        return result;
      }
      // When fdv returns zero, the key message is forwarded to the parent and 1 is returned.
      SendMessageW(GetParent(hWnd), uMsg, wParam, lParam);
      return 1;
    }
    return CallWindowProcW(fdv, hWnd, uMsg, wParam, lParam);
  }

  internal static unsafe void ReleaseToolWindow(I4473* toolWindow)
  {
    pss((I1102*)toolWindow);
  }

  /// <summary>
  /// pln finds the panel entry for item. Nothing happens unless that entry exists and rgr() is
  /// nonzero.
  /// </summary>
  internal static unsafe void SelectItem(I1096* panel, I1112* item)
  {
    I1095* entry = pln(panel, item);
    if (entry != null && rgr() != 0)
    {
      rho(entry, 0);
      pmf(panel, item);
    }
  }

  /// <summary>
  /// Key down and up go to the parent of the panel's window, whose handle is at offset 16, instead
  /// of CallDefaultWindowProc.
  /// </summary>
  internal static unsafe int PanelWindowProc(I1096* panel, uint message, uint wParam, int lParam)
  {
    if (message >= 256u && message <= 257u)
    {
      SendMessageW(GetParent((HWND__*)*(int*)((nint)panel + 16)), message, wParam, lParam);
      return 1;
    }
    return CallDefaultWindowProc((I1131*)panel, message, wParam, lParam);
  }

  internal static unsafe void FreeListBuffer(std.ss* buffer)
  {
    delete((void*)*(int*)buffer);
  }

  /// <summary>
  /// Uses the same container check and position test as ForeachDoneVector, for map iterators.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool ForeachDoneMap(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.sv* tag)
  {
    uint container = (uint)(*(int*)cur);
    int hasContainer;
    if (container == 0u)
    {
      hasContainer = 0;
    }
    else
    {
      hasContainer = 1;
    }
    if ((byte)hasContainer == 0 || (byte)((int)container == *(int*)end ? 1 : 0) == 0)
    {
      _invalid_parameter_noinfo();
    }
    return (byte)(*(int*)((nint)cur + 4) == *(int*)((nint)end + 4) ? 1 : 0) != 0;
  }

  /// <summary>
  /// Same copy as CopyRange, for arrays of handle pointers.
  /// </summary>
  internal static unsafe uint** CopyHandles(uint** _First, uint** _Last, uint** _Dest, std.st* _Al)
  {
    int byteCount;
    uint count = (uint)(int)((nint)_Last - (nint)_First >> 2);
    byteCount = (int)count * 4;
    nint end = byteCount + (nint)_Dest;
    if (count > 0u)
    {
      memmove_s((void*)_Dest, (uint)byteCount, (void*)_First, (uint)byteCount);
    }
    return (uint**)end;
  }

  internal static unsafe int GetSelectedId(I1127* view)
  {
    return *(int*)((nint)view + 536);
  }

  internal static unsafe void ReleaseSettings(I4304* settings)
  {
  }

  internal static unsafe void DestroyFontEntry(std.tn* entry)
  {
    txx((std.ef*)entry);
  }

  /// <summary>
  /// pgd copies the leading part, and then the int at offset 160 is copied separately. target is
  /// returned.
  /// </summary>
  internal static unsafe std.tn* CopyFontEntry(std.tn* target, std.tn* source)
  {
    pgd((I1017*)target, (I1017*)source);
    *(int*)((nint)target + 160) = *(int*)((nint)source + 160);
    return target;
  }

  internal static unsafe void FreeItemSetStorage(std.to* storage)
  {
    delete((void*)*(int*)storage);
  }

  internal static unsafe void FreePageSetStorage(std.tp* storage)
  {
    delete((void*)*(int*)storage);
  }

  /// <summary>
  /// The entry starts 8 bytes into the pair, after the key, and txx runs on it.
  /// </summary>
  internal static unsafe void DestroyFontPair(std.tq* pair)
  {
    std.tn* entry = (std.tn*)((nint)pair + 8);
    txx((std.ef*)entry);
  }

  internal static unsafe void FreeFontMapStorage(std.tr* storage)
  {
    delete((void*)*(int*)storage);
  }

  /// <summary>
  /// Tree nodes hold left at 0, parent at 4 and right at 8; the value begins at offset 16.
  /// </summary>
  internal static unsafe I1112** ItemSetNodeValue(std.ts._Node* _Pnode)
  {
    return (I1112**)((nint)_Pnode + 16);
  }

  /// <summary>
  /// The end iterator points at the head node, whose pointer is at offset 24, and takes its
  /// container from the set's first int.
  /// </summary>
  internal static unsafe std.tf.iterator* ItemSetEnd(std.tf* set, std.tf.iterator* result)
  {
    *(int*)((nint)result + 4) = *(int*)((nint)set + 24);
    *(int*)result = *(int*)set;
    return result;
  }

  /// <summary>
  /// Orders item pointers by their unsigned address value, so the set is sorted by address.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool ComparePointers(std.tj* comparer, I1112** _Left, I1112** _Right)
  {
    return (byte)((uint)(*(int*)_Left) < (uint)(*(int*)_Right) ? 1 : 0) != 0;
  }

  internal static unsafe I1112** PageSetNodeValue(std.tt._Node* _Pnode)
  {
    return (I1112**)((nint)_Pnode + 16);
  }

  internal static unsafe std.tg.iterator* PageSetEnd(std.tg* set, std.tg.iterator* result)
  {
    *(int*)((nint)result + 4) = *(int*)((nint)set + 24);
    *(int*)result = *(int*)set;
    return result;
  }

  internal static unsafe I1112** FontMapNodeValue(std.tu._Node* _Pnode)
  {
    return (I1112**)((nint)_Pnode + 16);
  }

  internal static unsafe std.th.iterator* FontMapEnd(std.th* map, std.th.iterator* result)
  {
    *(int*)((nint)result + 4) = *(int*)((nint)map + 24);
    *(int*)result = *(int*)map;
    return result;
  }

  /// <summary>
  /// Iterators of two different sets, or one with no container, trigger _invalid_parameter_noinfo.
  /// Otherwise they are equal when they point at the same node.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool ItemSetIteratorEquals(std.tf.const_iterator* iter, std.tf.const_iterator* _Right)
  {
    uint container = (uint)(*(int*)iter);
    int hasContainer;
    if (container == 0u)
    {
      hasContainer = 0;
    }
    else
    {
      hasContainer = 1;
    }
    if ((byte)hasContainer == 0 || (byte)((int)container == *(int*)_Right ? 1 : 0) == 0)
    {
      _invalid_parameter_noinfo();
    }
    return (byte)(*(int*)((nint)iter + 4) == *(int*)((nint)_Right + 4) ? 1 : 0) != 0;
  }

  internal static unsafe std.ts._Node* ItemSetIteratorNode(std.tf.const_iterator* iter)
  {
    return (std.ts._Node*)*(int*)((nint)iter + 4);
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool PageSetIteratorEquals(std.tg.const_iterator* iter, std.tg.const_iterator* _Right)
  {
    uint container = (uint)(*(int*)iter);
    int hasContainer;
    if (container == 0u)
    {
      hasContainer = 0;
    }
    else
    {
      hasContainer = 1;
    }
    if ((byte)hasContainer == 0 || (byte)((int)container == *(int*)_Right ? 1 : 0) == 0)
    {
      _invalid_parameter_noinfo();
    }
    return (byte)(*(int*)((nint)iter + 4) == *(int*)((nint)_Right + 4) ? 1 : 0) != 0;
  }

  internal static unsafe std.tt._Node* PageSetIteratorNode(std.tg.const_iterator* iter)
  {
    return (std.tt._Node*)*(int*)((nint)iter + 4);
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool FontMapIteratorEquals(std.th.const_iterator* iter, std.th.const_iterator* _Right)
  {
    uint container = (uint)(*(int*)iter);
    int hasContainer;
    if (container == 0u)
    {
      hasContainer = 0;
    }
    else
    {
      hasContainer = 1;
    }
    if ((byte)hasContainer == 0 || (byte)((int)container == *(int*)_Right ? 1 : 0) == 0)
    {
      _invalid_parameter_noinfo();
    }
    return (byte)(*(int*)((nint)iter + 4) == *(int*)((nint)_Right + 4) ? 1 : 0) != 0;
  }

  internal static unsafe std.tu._Node* FontMapIteratorNode(std.th.const_iterator* iter)
  {
    return (std.tu._Node*)*(int*)((nint)iter + 4);
  }

  /// <summary>
  /// The flag byte at offset 57 marks the tree's head, or nil, node. Page set nodes keep this flag
  /// at 33 and font map nodes at 193.
  /// </summary>
  internal static unsafe sbyte* ItemSetNodeIsNil(std.ts._Node* _Pnode)
  {
    return (sbyte*)((nint)_Pnode + 57);
  }

  internal static unsafe std.ts._Node** ItemSetNodeLeft(std.ts._Node* _Pnode)
  {
    return (std.ts._Node**)_Pnode;
  }

  internal static unsafe std.ts._Node** ItemSetNodeParent(std.ts._Node* _Pnode)
  {
    return (std.ts._Node**)((nint)_Pnode + 4);
  }

  internal static unsafe std.ts._Node** ItemSetNodeRight(std.ts._Node* _Pnode)
  {
    return (std.ts._Node**)((nint)_Pnode + 8);
  }

  /// <summary>
  /// The head pointer is at offset 24, and the head's right link at +8 holds the rightmost node.
  /// </summary>
  internal static unsafe std.ts._Node** ItemSetRightmost(std.tf* set)
  {
    return (std.ts._Node**)(*(int*)((nint)set + 24) + 8);
  }

  internal static unsafe I1112** ItemSetKey(std.tv* _Val)
  {
    return (I1112**)_Val;
  }

  internal static unsafe void ItemSetFreeNode(std.ty* allocator, std.ts._Node* _Ptr, uint count)
  {
    delete((void*)_Ptr);
  }

  /// <summary>
  /// In page set nodes the nil flag byte is at offset 33.
  /// </summary>
  internal static unsafe sbyte* PageSetNodeIsNil(std.tt._Node* _Pnode)
  {
    return (sbyte*)((nint)_Pnode + 33);
  }

  internal static unsafe std.tt._Node** PageSetNodeLeft(std.tt._Node* _Pnode)
  {
    return (std.tt._Node**)_Pnode;
  }

  internal static unsafe std.tt._Node** PageSetNodeParent(std.tt._Node* _Pnode)
  {
    return (std.tt._Node**)((nint)_Pnode + 4);
  }

  internal static unsafe std.tt._Node** PageSetNodeRight(std.tt._Node* _Pnode)
  {
    return (std.tt._Node**)((nint)_Pnode + 8);
  }

  internal static unsafe std.tt._Node** PageSetRightmost(std.tg* set)
  {
    return (std.tt._Node**)(*(int*)((nint)set + 24) + 8);
  }

  internal static unsafe I1112** PageSetKey(std.tw* _Val)
  {
    return (I1112**)_Val;
  }

  internal static unsafe void PageSetFreeNode(std.ua* allocator, std.tt._Node* _Ptr, uint count)
  {
    delete((void*)_Ptr);
  }

  /// <summary>
  /// In font map nodes the nil flag byte is at offset 193.
  /// </summary>
  internal static unsafe sbyte* FontMapNodeIsNil(std.tu._Node* _Pnode)
  {
    return (sbyte*)((nint)_Pnode + 193);
  }

  internal static unsafe std.tu._Node** FontMapNodeLeft(std.tu._Node* _Pnode)
  {
    return (std.tu._Node**)_Pnode;
  }

  internal static unsafe std.tu._Node** FontMapNodeParent(std.tu._Node* _Pnode)
  {
    return (std.tu._Node**)((nint)_Pnode + 4);
  }

  internal static unsafe std.tu._Node** FontMapNodeRight(std.tu._Node* _Pnode)
  {
    return (std.tu._Node**)((nint)_Pnode + 8);
  }

  internal static unsafe std.tu._Node** FontMapRightmost(std.th* map)
  {
    return (std.tu._Node**)(*(int*)((nint)map + 24) + 8);
  }

  internal static unsafe I1112** FontMapKey(std.tq* _Val)
  {
    return (I1112**)_Val;
  }

  internal static unsafe void FontMapFreeNode(std.uc* allocator, std.tu._Node* _Ptr, uint count)
  {
    delete((void*)_Ptr);
  }

  /// <summary>
  /// Advances the iterator in place through pqv and returns the same iterator so calls can be
  /// chained. The move-previous and page and font map versions follow the same pattern.
  /// </summary>
  internal static unsafe std.tf.const_iterator* ItemSetIteratorMoveNext(std.tf.const_iterator* iter)
  {
    pqv(iter);
    return iter;
  }

  internal static unsafe std.tf.const_iterator* ItemSetIteratorMovePrevious(std.tf.const_iterator* iter)
  {
    pqu(iter);
    return iter;
  }

  internal static unsafe std.tg.const_iterator* PageSetIteratorMoveNext(std.tg.const_iterator* iter)
  {
    pqx(iter);
    return iter;
  }

  internal static unsafe std.tg.const_iterator* PageSetIteratorMovePrevious(std.tg.const_iterator* iter)
  {
    pqw(iter);
    return iter;
  }

  internal static unsafe std.th.const_iterator* FontMapIteratorMoveNext(std.th.const_iterator* iter)
  {
    pqz(iter);
    return iter;
  }

  internal static unsafe std.th.const_iterator* FontMapIteratorMovePrevious(std.th.const_iterator* iter)
  {
    pqy(iter);
    return iter;
  }
}
