/*
 * Unmanaged helpers that work directly on records in native memory, reading and writing fields at
 * fixed byte offsets through 32-bit pointer words. The largest group copy-assigns growable arrays
 * whose first, last and end-of-storage pointers sit at +12, +16 and +20, and sit assigns whole
 * 472-byte records by delegating to shv, sie and sis, with sis in turn using sih and sir. Other
 * members give views fixed sizes and bounds, reach images and metafiles through GCHandle words,
 * build jittered ring geometry with WPF, split a trailing page number off a string, and manage a
 * text buffer kept inline when it holds eight or fewer chars. No state is shared beyond the memory
 * each caller passes in.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Interop;
using System.Diagnostics;
using System.Resources;
using System.Diagnostics.CodeAnalysis;


internal partial class Module1
{
	/// <summary>
	/// Rounds half away from zero by adding or subtracting 0.5 before the truncating cast, so 2.5
	/// becomes 3, -2.5 becomes -3 and 2.4 becomes 2.
	/// </summary>
	private static int RoundInt(double value)
	{
		return (int)((value >= 0.0) ? (value + 0.5) : (value - 0.5));
	}

	/// <summary>
	/// Copy-assigns an array of 104-byte elements from _Right into target and returns target. It
	/// picks one of three paths: reuse the live elements when they are enough, reuse spare capacity
	/// when it is enough, or free everything and allocate anew. Self-assignment does nothing.
	/// </summary>
	internal static unsafe std.kh* shv(std.kh* target, std.kh* _Right)
	{
		if ((nint)target != (nint)_Right)
		{
			int rightLast = *(int*)((nint)_Right + 16);
			int rightFirst = *(int*)((nint)_Right + 12);
			int count = (rightLast - rightFirst) / 104;
			// An empty source clears the target through shq instead of copying anything.
			if (count == 0)
			{
				shq(target);
			}
			else
			{
				int oldLast = *(int*)((nint)target + 16);
				int oldFirst = *(int*)((nint)target + 12);
				int oldSize = (oldLast - oldFirst) / 104;
				// If the source fits in the live elements, assign over them, destroy the surplus
				// tail with nik, and set last to first plus count*104. For example, 3 source items
				// over 5 old ones destroy items 3 and 4.
				if ((uint)count <= (uint)oldSize)
				{
					I2135* newLast = shs((I2135*)rightFirst, (I2135*)rightLast, (I2135*)oldFirst);
					nik(target, newLast, (I2135*)*(int*)((nint)target + 16));
					*(int*)((nint)target + 16) = (*(int*)((nint)_Right + 16) - *(int*)((nint)_Right + 12)) / 104 * 104 + *(int*)((nint)target + 12);
				}
				else
				{
					// Capacity is measured from first to the end-of-storage word at +20, and is 0
					// when no buffer exists yet.
					int capacity = ((oldFirst != 0) ? ((*(int*)((nint)target + 20) - oldFirst) / 104) : 0);
					// When the count fits in capacity, the first oldSize source items are assigned
					// over live elements, and shu builds the rest in raw storage starting at the
					// old last.
					if ((uint)count <= (uint)capacity)
					{
						int sourceFirst = *(int*)((nint)_Right + 12);
						I2135* sourceMiddle = (I2135*)(oldSize * 104 + sourceFirst);
						shs((I2135*)sourceFirst, sourceMiddle, (I2135*)oldFirst);
						*(int*)((nint)target + 16) = (int)shu(target, sourceMiddle, (I2135*)*(int*)((nint)_Right + 16), (I2135*)*(int*)((nint)target + 16));
					}
					else
					{
						// The old elements are destroyed before their buffer is deleted. Nothing
						// is copied in if nhv returns false.
						if (oldFirst != 0)
						{
							nik(target, (I2135*)oldFirst, (I2135*)oldLast);
							delete((void*)*(int*)((nint)target + 12));
						}
						uint newCount = (uint)((*(int*)((nint)_Right + 16) - *(int*)((nint)_Right + 12)) / 104);
						if (nhv(target, newCount))
						{
							*(int*)((nint)target + 16) = (int)shu(target, (I2135*)*(int*)((nint)_Right + 12), (I2135*)*(int*)((nint)_Right + 16), (I2135*)*(int*)((nint)target + 12));
						}
					}
				}
			}
		}
		return target;
	}

	/// <summary>
	/// Inequality test for two iterator-like pairs. Word 0 names the owning container and word 4
	/// the position. _invalid_parameter_noinfo is called when the left pair has no container or the
	/// two owners differ.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool shw(std.bu* left, std.bu* _Right)
	{
		uint container = (uint)(*(int*)left);
		int hasContainer;
		if (container == 0)
		{
			hasContainer = 0;
		}
		else
		{
			hasContainer = 1;
		}
		if (hasContainer == 0 || (int)container != *(int*)_Right)
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((nint)left + 4) != *(int*)((nint)_Right + 4);
	}

	/// <summary>
	/// Assigns each 48-byte record in [_First, _Last) onto the matching slot at _Dest and returns
	/// the destination end. Each record is a 28-byte string-like field copied by txr, followed by
	/// four ints and one byte at the offsets below.
	/// </summary>
	internal static unsafe I1772* shz(I1772* _First, I1772* _Last, I1772* _Dest, std.forward_iterator_tag iteratorTag, std._Nonscalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag)
	{
		if ((nint)_First != (nint)_Last)
		{
			do
			{
				txr((std.ef*)_Dest, (std.ef*)_First);
				*(int*)((nint)_Dest + 28) = *(int*)((nint)_First + 28);
				*(int*)((nint)_Dest + 32) = *(int*)((nint)_First + 32);
				*(sbyte*)((nint)_Dest + 36) = *(sbyte*)((nint)_First + 36);
				*(int*)((nint)_Dest + 40) = *(int*)((nint)_First + 40);
				*(int*)((nint)_Dest + 44) = *(int*)((nint)_First + 44);
				_Dest = (I1772*)((nint)_Dest + 48);
				_First = (I1772*)((nint)_First + 48);
			}
			while ((nint)_First != (nint)_Last);
		}
		return _Dest;
	}
	
	/// <summary>
	/// Same three-path copy-assignment as shv, here for 48-byte elements: sib assigns, nio
	/// destroys, sid builds into raw storage and nhx allocates.
	/// </summary>
	internal static unsafe std.ki* sie(std.ki* target, std.ki* _Right)
	{
		if ((nint)target != (nint)_Right)
		{
			int rightLast = *(int*)((nint)_Right + 16);
			int rightFirst = *(int*)((nint)_Right + 12);
			int count = (rightLast - rightFirst) / 48;
			if (count == 0)
			{
				shy(target);
			}
			else
			{
				int oldLast = *(int*)((nint)target + 16);
				int oldFirst = *(int*)((nint)target + 12);
				int oldSize = (oldLast - oldFirst) / 48;
				if ((uint)count <= (uint)oldSize)
				{
					I1772* newLast = sib(rightFirst, rightLast, oldFirst);
					nio(target, newLast, (I1772*)*(int*)((nint)target + 16));
					*(int*)((nint)target + 16) = (*(int*)((nint)_Right + 16) - *(int*)((nint)_Right + 12)) / 48 * 48 + *(int*)((nint)target + 12);
				}
				else
				{
					int capacity = ((oldFirst != 0) ? ((*(int*)((nint)target + 20) - oldFirst) / 48) : 0);
					if ((uint)count <= (uint)capacity)
					{
						int sourceFirst = *(int*)((nint)_Right + 12);
						I1772* sourceMiddle = (I1772*)(oldSize * 48 + sourceFirst);
						sib(sourceFirst, sourceMiddle, oldFirst);
						*(int*)((nint)target + 16) = (int)sid(target, sourceMiddle, (I1772*)*(int*)((nint)_Right + 16), (I1772*)*(int*)((nint)target + 16));
					}
					else
					{
						if (oldFirst != 0)
						{
							nio(target, (I1772*)oldFirst, (I1772*)oldLast);
							delete((void*)*(int*)((nint)target + 12));
						}
						uint newCount = (uint)((*(int*)((nint)_Right + 16) - *(int*)((nint)_Right + 12)) / 48);
						if (nhx(target, newCount))
						{
							*(int*)((nint)target + 16) = (int)sid(target, (I1772*)*(int*)((nint)_Right + 12), (I1772*)*(int*)((nint)_Right + 16), (I1772*)*(int*)((nint)target + 12));
						}
					}
				}
			}
		}
		return target;
	}
	
	/// <summary>
	/// Same copy-assignment for 472-byte elements. Surplus and old elements are destroyed one at a
	/// time with niy, sig builds into raw storage and nht allocates.
	/// </summary>
	internal static unsafe std.kg* sih(std.kg* target, std.kg* _Right)
	{
		if ((nint)target != (nint)_Right)
		{
			int rightLast = *(int*)((nint)_Right + 16);
			int rightFirst = *(int*)((nint)_Right + 12);
			int count = (rightLast - rightFirst) / 472;
			if (count == 0)
			{
				six(target);
			}
			else
			{
				int oldLast = *(int*)((nint)target + 16);
				int oldFirst = *(int*)((nint)target + 12);
				int oldSize = (oldLast - oldFirst) / 472;
				if ((uint)count <= (uint)oldSize)
				{
					I2221* newLast = siv(rightFirst, rightLast, oldFirst);
					I2221* end = (I2221*)(*(int*)((nint)target + 16));
					I2221* item = newLast;
					if ((nint)newLast != (nint)end)
					{
						do
						{
							niy(item);
							item = (I2221*)((nint)item + 472);
						}
						while ((nint)item != (nint)end);
					}
					*(int*)((nint)target + 16) = (*(int*)((nint)_Right + 16) - *(int*)((nint)_Right + 12)) / 472 * 472 + *(int*)((nint)target + 12);
				}
				else
				{
					int capacity = ((oldFirst != 0) ? ((*(int*)((nint)target + 20) - oldFirst) / 472) : 0);
					if ((uint)count <= (uint)capacity)
					{
						int sourceFirst = *(int*)((nint)_Right + 12);
						I2221* sourceMiddle = (I2221*)(oldSize * 472 + sourceFirst);
						siv(sourceFirst, sourceMiddle, oldFirst);
						*(int*)((nint)target + 16) = (int)sig(target, sourceMiddle, (I2221*)*(int*)((nint)_Right + 16), (I2221*)*(int*)((nint)target + 16));
					}
					else
					{
						if (oldFirst != 0)
						{
							I2221* oldEnd = (I2221*)oldLast;
							I2221* oldItem = (I2221*)oldFirst;
							if ((nint)oldItem != (nint)oldEnd)
							{
								do
								{
									niy(oldItem);
									oldItem = (I2221*)((nint)oldItem + 472);
								}
								while ((nint)oldItem != (nint)oldEnd);
							}
							delete((void*)*(int*)((nint)target + 12));
						}
						uint newCount = (uint)((*(int*)((nint)_Right + 16) - *(int*)((nint)_Right + 12)) / 472);
						if (nht(target, newCount))
						{
							*(int*)((nint)target + 16) = (int)sig(target, (I2221*)*(int*)((nint)_Right + 12), (I2221*)*(int*)((nint)_Right + 16), (I2221*)*(int*)((nint)target + 12));
						}
					}
				}
			}
		}
		return target;
	}
	
	/// <summary>
	/// Same copy-assignment for 52-byte elements. No per-element destruction is done on any path:
	/// the shrink path only moves last, and the reallocation path deletes the old buffer directly.
	/// </summary>
	internal static unsafe std.ke* sin(std.ke* target, std.ke* _Right)
	{
		if ((nint)target != (nint)_Right)
		{
			int rightLast = *(int*)((nint)_Right + 16);
			int rightFirst = *(int*)((nint)_Right + 12);
			int count = (rightLast - rightFirst) / 52;
			if (count == 0)
			{
				sij(target);
			}
			else
			{
				int oldFirst = *(int*)((nint)target + 12);
				int oldSize = (*(int*)((nint)target + 16) - oldFirst) / 52;
				if ((uint)count <= (uint)oldSize)
				{
					sik(rightFirst, rightLast, oldFirst);
					*(int*)((nint)target + 16) = (*(int*)((nint)_Right + 16) - *(int*)((nint)_Right + 12)) / 52 * 52 + *(int*)((nint)target + 12);
				}
				else
				{
					int capacity = ((oldFirst != 0) ? ((*(int*)((nint)target + 20) - oldFirst) / 52) : 0);
					if ((uint)count <= (uint)capacity)
					{
						int sourceFirst = *(int*)((nint)_Right + 12);
						I2274* sourceMiddle = (I2274*)(oldSize * 52 + sourceFirst);
						sik(sourceFirst, sourceMiddle, oldFirst);
						*(int*)((nint)target + 16) = (int)sim(target, sourceMiddle, (I2274*)*(int*)((nint)_Right + 16), (I2274*)*(int*)((nint)target + 16));
					}
					else
					{
						if (oldFirst != 0)
						{
							delete((void*)oldFirst);
						}
						uint newCount = (uint)((*(int*)((nint)_Right + 16) - *(int*)((nint)_Right + 12)) / 52);
						if (nhp(target, newCount))
						{
							*(int*)((nint)target + 16) = (int)sim(target, (I2274*)*(int*)((nint)_Right + 12), (I2274*)*(int*)((nint)_Right + 16), (I2274*)*(int*)((nint)target + 12));
						}
					}
				}
			}
		}
		return target;
	}
	
	/// <summary>
	/// Same copy-assignment for 28-byte string-like elements. nvm assigns, txx destroys each
	/// surplus or old element, sip builds into raw storage and nhr allocates.
	/// </summary>
	internal static unsafe std.kf* siq(std.kf* target, std.kf* _Right)
	{
		if ((nint)target != (nint)_Right)
		{
			int rightLast = *(int*)((nint)_Right + 16);
			int rightFirst = *(int*)((nint)_Right + 12);
			int count = (rightLast - rightFirst) / 28;
			if (count == 0)
			{
				nvo(target);
			}
			else
			{
				int oldLast = *(int*)((nint)target + 16);
				int oldFirst = *(int*)((nint)target + 12);
				int oldSize = (oldLast - oldFirst) / 28;
				if ((uint)count <= (uint)oldSize)
				{
					std.ef* newLast = nvm((std.ef*)rightFirst, (std.ef*)rightLast, (std.ef*)oldFirst);
					std.ef* end = (std.ef*)(*(int*)((nint)target + 16));
					std.ef* item = newLast;
					if ((nint)newLast != (nint)end)
					{
						do
						{
							txx(item);
							item = (std.ef*)((nint)item + 28);
						}
						while ((nint)item != (nint)end);
					}
					*(int*)((nint)target + 16) = (*(int*)((nint)_Right + 16) - *(int*)((nint)_Right + 12)) / 28 * 28 + *(int*)((nint)target + 12);
				}
				else
				{
					int capacity = ((oldFirst != 0) ? ((*(int*)((nint)target + 20) - oldFirst) / 28) : 0);
					if ((uint)count <= (uint)capacity)
					{
						int sourceFirst = *(int*)((nint)_Right + 12);
						std.ef* sourceMiddle = (std.ef*)(oldSize * 28 + sourceFirst);
						nvm((std.ef*)sourceFirst, sourceMiddle, (std.ef*)oldFirst);
						*(int*)((nint)target + 16) = (int)sip(target, sourceMiddle, (std.ef*)*(int*)((nint)_Right + 16), (std.ef*)*(int*)((nint)target + 16));
					}
					else
					{
						if (oldFirst != 0)
						{
							std.ef* oldEnd = (std.ef*)oldLast;
							std.ef* oldItem = (std.ef*)oldFirst;
							if ((nint)oldItem != (nint)oldEnd)
							{
								do
								{
									txx(oldItem);
									oldItem = (std.ef*)((nint)oldItem + 28);
								}
								while ((nint)oldItem != (nint)oldEnd);
							}
							delete((void*)*(int*)((nint)target + 12));
						}
						uint newCount = (uint)((*(int*)((nint)_Right + 16) - *(int*)((nint)_Right + 12)) / 28);
						if (nhr(target, newCount))
						{
							*(int*)((nint)target + 16) = (int)sip(target, (std.ef*)*(int*)((nint)_Right + 12), (std.ef*)*(int*)((nint)_Right + 16), (std.ef*)*(int*)((nint)target + 12));
						}
					}
				}
			}
		}
		return target;
	}
	
	/// <summary>
	/// Field-by-field assignment of a 244-byte record: five string-like fields at 0, 28, 64, 92 and
	/// 120, plain ints in between, an int plus a 52-byte-element array at 192, and a string array
	/// at 220.
	/// </summary>
	internal static unsafe I1549* sir(I1549* target, I1549* source)
	{
		txr((std.ef*)target, (std.ef*)source);
		txr((std.ef*)((nint)target + 28), (std.ef*)((nint)source + 28));
		*(int*)((nint)target + 56) = *(int*)((nint)source + 56);
		*(int*)((nint)target + 60) = *(int*)((nint)source + 60);
		txr((std.ef*)((nint)target + 64), (std.ef*)((nint)source + 64));
		txr((std.ef*)((nint)target + 92), (std.ef*)((nint)source + 92));
		txr((std.ef*)((nint)target + 120), (std.ef*)((nint)source + 120));
		*(int*)((nint)target + 148) = *(int*)((nint)source + 148);
		*(int*)((nint)target + 152) = *(int*)((nint)source + 152);
		*(int*)((nint)target + 156) = *(int*)((nint)source + 156);
		*(int*)((nint)target + 160) = *(int*)((nint)source + 160);
		*(int*)((nint)target + 164) = *(int*)((nint)source + 164);
		*(int*)((nint)target + 168) = *(int*)((nint)source + 168);
		*(int*)((nint)target + 172) = *(int*)((nint)source + 172);
		*(int*)((nint)target + 176) = *(int*)((nint)source + 176);
		*(int*)((nint)target + 180) = *(int*)((nint)source + 180);
		*(int*)((nint)target + 184) = *(int*)((nint)source + 184);
		*(int*)((nint)target + 188) = *(int*)((nint)source + 188);
		// The block at 192 is an int at its start followed by an array assigned through sin at +4.
		I2273* targetColors = (I2273*)((nint)target + 192);
		I2273* sourceColors = (I2273*)((nint)source + 192);
		*(int*)targetColors = *(int*)sourceColors;
		sin((std.ke*)((nint)targetColors + 4), (std.ke*)((nint)sourceColors + 4));
		siq((std.kf*)((nint)target + 220), (std.kf*)((nint)source + 220));
		return target;
	}
	
	/// <summary>
	/// Assigns a 424-byte record. It holds two strings with ints, an array of 472-byte records at
	/// 64 (through sih), the 244-byte record at 88 (through sir), then floats and ints from 332 to
	/// 423.
	/// </summary>
	internal static unsafe I1633* sis(I1633* target, I1633* source)
	{
		txr((std.ef*)target, (std.ef*)source);
		*(int*)((nint)target + 28) = *(int*)((nint)source + 28);
		txr((std.ef*)((nint)target + 32), (std.ef*)((nint)source + 32));
		*(int*)((nint)target + 60) = *(int*)((nint)source + 60);
		sih((std.kg*)((nint)target + 64), (std.kg*)((nint)source + 64));
		sir((I1549*)((nint)target + 88), (I1549*)((nint)source + 88));
		I1633* dest = (I1633*)((nint)target + 332);
		// src starts 8 bytes past dest's offset, so dest+4 reads src-4 and the first float reads
		// source through the target-to-source offset. Every float therefore lands at the same
		// offset it came from.
		I1633* src = (I1633*)((nint)source + 340);
		// Two passes of eight floats each copy offsets 332 through 395.
		uint remaining = 2u;
		int offset = (int)((nint)source - (nint)target);
		do
		{
			*(float*)dest = *(float*)(offset + (nint)dest);
			*(float*)((nint)dest + 4) = *(float*)((nint)src - 4);
			*(float*)((nint)dest + 8) = *(float*)src;
			*(float*)((nint)dest + 12) = *(float*)((nint)src + 4);
			*(float*)((nint)dest + 16) = *(float*)((nint)src + 8);
			*(float*)((nint)dest + 20) = *(float*)((nint)src + 12);
			*(float*)((nint)dest + 24) = *(float*)((nint)src + 16);
			*(float*)((nint)dest + 28) = *(float*)((nint)src + 20);
			dest = (I1633*)((nint)dest + 32);
			src = (I1633*)((nint)src + 32);
			remaining--;
		}
		while (remaining > 0);
		*(float*)((nint)target + 396) = *(float*)((nint)source + 396);
		*(float*)((nint)target + 400) = *(float*)((nint)source + 400);
		*(float*)((nint)target + 404) = *(float*)((nint)source + 404);
		*(float*)((nint)target + 408) = *(float*)((nint)source + 408);
		*(int*)((nint)target + 412) = *(int*)((nint)source + 412);
		*(int*)((nint)target + 416) = *(int*)((nint)source + 416);
		*(int*)((nint)target + 420) = *(int*)((nint)source + 420);
		return target;
	}
	
	/// <summary>
	/// Assigns each 472-byte record in the range by its three parts: an array of 104-byte items at
	/// 0, an array of 48-byte items at 24, and the 424-byte record at 48. It returns the
	/// destination end.
	/// </summary>
	internal static unsafe I2221* sit(I2221* _First, I2221* _Last, I2221* _Dest, std.forward_iterator_tag iteratorTag, std._Nonscalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag)
	{
		if ((nint)_First != (nint)_Last)
		{
			do
			{
				shv((std.kh*)_Dest, (std.kh*)_First);
				sie((std.ki*)((nint)_Dest + 24), (std.ki*)((nint)_First + 24));
				sis((I1633*)((nint)_Dest + 48), (I1633*)((nint)_First + 48));
				_Dest = (I2221*)((nint)_Dest + 472);
				_First = (I2221*)((nint)_First + 472);
			}
			while ((nint)_First != (nint)_Last);
		}
		return _Dest;
	}
	
	/// <summary>
	/// Returns the same fixed width and height whatever the view is.
	/// </summary>
	internal static unsafe I1035* sjf(I1061* view, I1035* size)
	{
		*(double*)size = 86.69866536458333;
		*(double*)((nint)size + 8) = 65.0239990234375;
		return size;
	}
	
	/// <summary>
	/// Forwards mark to the editor that sjt finds for the view. Nothing happens when there is none.
	/// </summary>
	internal static unsafe void sjg(I1061* view, int mark)
	{
		I1127* editor = sjt(view);
		if (editor != null)
		{
			rss((I1074*)(void*)editor, mark);
		}
	}
	
	/// <summary>
	/// Handles ctrl value 4 here by returning 1, and leaves every other value to rsc.
	/// </summary>
	internal static unsafe int sjk(I1061* view, I3361 ctrl)
	{
		if ((int)ctrl == 4)
		{
			return 1;
		}
		return rsc((I1074*)(void*)view, ctrl);
	}
	
	/// <summary>
	/// Copies the two doubles at 400 into 416 before rtp runs, so rtp sees the updated pair.
	/// </summary>
	internal static unsafe void sjw(I1061* view)
	{
		*(double*)((nint)view + 416) = *(double*)((nint)view + 400);
		*(double*)((nint)view + 416 + 8) = *(double*)((nint)view + 400 + 8);
		rtp((I1074*)(void*)view);
	}
	
	/// <summary>
	/// True only when the child has a nonzero owner word at 160 and that owner is not view. A child
	/// with no owner gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool skc(I1069* child, I1112* view)
	{
		uint owner = (uint)(*(int*)((nint)child + 160));
		if (owner == 0)
		{
			return false;
		}
		int result;
		if (!((int)owner == (nint)view))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}
	
	/// <summary>
	/// Resets the size pair at 96, the string at 112 and the int at 140. The flag at 157 is set
	/// only while rwq runs, and all three flags are cleared afterwards. GC.Collect then forces a
	/// full collection on every call.
	/// </summary>
	internal static unsafe void skg(I1069* child)
	{
		*(double*)((nint)child + 96) = 0.0;
		*(double*)((nint)child + 96 + 8) = 0.0;
		tzh((std.ef*)((nint)child + 112));
		*(int*)((nint)child + 140) = 0;
		*(sbyte*)((nint)child + 157) = 1;
		rwq((I1112*)(void*)child);
		*(sbyte*)((nint)child + 157) = 0;
		*(sbyte*)((nint)child + 158) = 0;
		*(sbyte*)((nint)child + 159) = 0;
		GC.Collect();
	}
	
	/// <summary>
	/// Fills bounds as left, top, right, bottom doubles. It starts from all zeros so that any line
	/// value other than 0 to 3 returns an empty rectangle.
	/// </summary>
	internal static unsafe I1033* skj(I1069* child, I1033* bounds, I3366 line)
	{
		I1033* bottomRight = (I1033*)((nint)bounds + 16);
		I1035* corner = (I1035*)bottomRight;
		*(double*)((nint)corner + 8) = 0.0;
		*(double*)corner = 0.0;
		*(double*)((nint)bounds + 24) = 0.0;
		*(double*)bottomRight = 0.0;
		*(double*)((nint)bounds + 8) = 0.0;
		*(double*)bounds = 0.0;
		if ((int)line != 0)
		{
			switch ((int)line)
			{
			case 1:
				*(double*)bounds = 2.9633332888285318;
				*(double*)((nint)bounds + 8) = 2.9633332888285318;
				*(double*)bottomRight = 103.97066510518393;
				*(double*)((nint)bounds + 24) = 256.9633294741313;
				return bounds;
			case 2:
				*(double*)bounds = 16.00199975967407;
				*(double*)((nint)bounds + 8) = 18.457333056131997;
				*(double*)bottomRight = 77.97799882888793;
				*(double*)((nint)bounds + 24) = 225.97532993952433;
				return bounds;
			}
			if ((int)line != 3)
			{
				return bounds;
			}
			*(double*)bounds = 18.965333048502604;
			*(double*)((nint)bounds + 8) = 21.50533301035563;
			*(double*)bottomRight = 71.96666558583577;
			*(double*)((nint)bounds + 24) = 219.96399669647218;
			return bounds;
		}
		I1035* size = (I1035*)bottomRight;
		*(double*)size = *(double*)((nint)child + 96);
		*(double*)((nint)size + 8) = *(double*)((nint)child + 96 + 8);
		return bounds;
	}
	
	/// <summary>
	/// Returns null when ovh reports a match for this view and the word at 528 of I1852() is
	/// nonzero. Otherwise it returns the image from the handle at 392 if that target is set, or
	/// else the one at 388. Both handle words must be valid nonzero GCHandles, and the cast throws
	/// if a target is not an Image.
	/// </summary>
	internal static unsafe System.Drawing.Image slf(I1089* view)
	{
		if (ovh(I1852(), (I1074*)(void*)view) != 0 && *(int*)((nint)I1852() + 528) != 0)
		{
			return null;
		}
		IntPtr currentPointer = new IntPtr(*(int*)((nint)view + 392));
		GCHandle currentHandle = (GCHandle)currentPointer;
		object image;
		if (currentHandle.Target != null)
		{
			IntPtr drawingPointer = new IntPtr(*(int*)((nint)view + 392));
			GCHandle drawingHandle = (GCHandle)drawingPointer;
			image = drawingHandle.Target;
		}
		else
		{
			IntPtr fallbackPointer = new IntPtr(*(int*)((nint)view + 388));
			GCHandle fallbackHandle = (GCHandle)fallbackPointer;
			image = fallbackHandle.Target;
		}
		return (System.Drawing.Image)image;
	}
	
	/// <summary>
	/// Frees the GCHandle and zeroes its word. Freeing the same word twice without that zero would
	/// release a handle that no longer exists.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe void slp(ade* handle)
	{
		IntPtr pointer = new IntPtr(*(int*)handle);
		GCHandle gcHandle = (GCHandle)pointer;
		gcHandle.Free();
		*(int*)handle = 0;
	}
	
	/// <summary>
	/// Retargets an existing handle to t instead of allocating a new one.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe ade* slq(ade* handle, Metafile t)
	{
		IntPtr pointer = new IntPtr(*(int*)handle);
		GCHandle gcHandle = (GCHandle)pointer;
		gcHandle.Target = t;
		return handle;
	}
	
	internal static unsafe Metafile slr(ade* handle)
	{
		IntPtr pointer = new IntPtr(*(int*)handle);
		GCHandle gcHandle = (GCHandle)pointer;
		return (Metafile)gcHandle.Target;
	}
	
	/// <summary>
	/// Both checks report true when the handle's target is null, which slf and slr would return as
	/// null.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool sls(eo* handle)
	{
		IntPtr pointer = new IntPtr(*(int*)handle);
		GCHandle gcHandle = (GCHandle)pointer;
		return gcHandle.Target == null;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool slt(ade* handle)
	{
		IntPtr pointer = new IntPtr(*(int*)handle);
		GCHandle gcHandle = (GCHandle)pointer;
		return gcHandle.Target == null;
	}
	
	internal static unsafe void slv(I4222* selection)
	{
	}
	
	internal static unsafe int slz(I4222* selection, double direction)
	{
		return 1;
	}
	
	/// <summary>
	/// Scales _v by a random factor in (1 - spread/range, 1]. For example, a view value of 40 at
	/// 372 with dpi 150 gives spread 40 and range 400, so a _v of 100 becomes a value in (90, 100].
	/// </summary>
	internal static unsafe double smf(I1097* view, Random rand, double dpi, double _v)
	{
		int spread = RoundInt((double)(*(int*)((nint)view + 372)) * dpi / 150.0);
		int range = RoundInt(dpi * 400.0 / 150.0);
		return ((rand.NextDouble() - 1.0) * (double)spread / (double)range + 1.0) * _v;
	}
	
	/// <summary>
	/// The members whose signatures name PresentationCore (WPF) types. Mono will not load a class
	/// with such a signature, so they stand apart from Module1; they are not run here.
	/// </summary>
	internal static class Wpf
	{
		/// <summary>
		/// One closed figure of count points around (x, y) on the ellipse of radii radiusX and
		/// radiusY, each radius jittered by smf (two draws from rand per point).
		/// </summary>
		internal static unsafe PathFigure smg(I1097* view, Random rand, double dpi, double x, double y, int count, int radiusX, int radiusY)
		{
			PathFigure figure = new PathFigure();
			PolyLineSegment segment = new PolyLineSegment();
			for (int i = 0; i < count; i++)
			{
				double angle = 2.0 * Math.PI * i / count;
				System.Windows.Point point = new System.Windows.Point(x + smf(view, rand, dpi, radiusX) * Math.Cos(angle), y + smf(view, rand, dpi, radiusY) * Math.Sin(angle));
				if (i == 0)
				{
					figure.StartPoint = point;
				}
				else
				{
					segment.Points.Add(point);
				}
			}
			figure.Segments.Add(segment);
			figure.IsClosed = true;
			return figure;
		}

		/// <summary>
		/// Builds a jittered ring centred on x -412 and y equal to the view's double at 128 plus
		/// 1744. Xor keeps only the area covered by exactly one of the outer and inner figures.
		/// </summary>
		internal static unsafe Geometry smj(I1097* view, Random rand, double dpi)
		{
			double top = *(double*)((nint)view + 128) + 1744.0;
			CombinedGeometry combined = new CombinedGeometry();
			PathGeometry outer = new PathGeometry();
			// Point counts and radii are scaled by 16/10 in integer arithmetic before the dpi
			// factor. For example, 7 points become 7*16/10 = 11, and a radius of 100 at dpi 300
			// becomes RoundInt(160*2.0) = 320.
			PathFigure outerFigure = smg(view, rand, dpi, -412.0, top, *(int*)((nint)view + 360) * 16 / 10, RoundInt(*(int*)((nint)view + 344) * 16 / 10 * dpi / 150.0), RoundInt(*(int*)((nint)view + 348) * 16 / 10 * dpi / 150.0));
			outer.Figures = new PathFigureCollection();
			outer.Figures.Add(outerFigure);
			PathGeometry inner = new PathGeometry();
			PathFigure innerFigure = smg(view, rand, dpi, -412.0, top, *(int*)((nint)view + 364) * 16 / 10, RoundInt(*(int*)((nint)view + 352) * 16 / 10 * dpi / 150.0), RoundInt(*(int*)((nint)view + 356) * 16 / 10 * dpi / 150.0));
			inner.Figures = new PathFigureCollection();
			inner.Figures.Add(innerFigure);
			combined.Geometry1 = outer;
			combined.Geometry2 = inner;
			combined.GeometryCombineMode = GeometryCombineMode.Xor;
			return combined;
		}

		/// <summary>
		/// Byte 3 of color is alpha and bytes 0 to 2 are red, green and blue. Bytes {10, 20, 30,
		/// 255} therefore give an opaque ARGB(255, 10, 20, 30) brush.
		/// </summary>
		internal static unsafe System.Windows.Media.Brush ruv(I1088* self, I1010* color)
		{
			return (System.Windows.Media.Brush)(new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)(System.Windows.Media.Color.FromArgb((byte)(*((byte*)(((nint)color + 3)))), (byte)(*((byte*)(color))), (byte)(*((byte*)(((nint)color + 1)))), (byte)(*((byte*)(((nint)color + 2))))))));
		}
	}
	
	/// <summary>
	/// Returns a fixed square size whatever the view is.
	/// </summary>
	internal static unsafe I1035* sml(I1097* view, I1035* size)
	{
		*(double*)size = 86.69866536458333;
		*(double*)((nint)size + 8) = 86.69866536458333;
		return size;
	}
	
	/// <summary>
	/// After rsg resizes the view, oqi gets the pairs at 136 and 144 rescaled by new size over the
	/// old size at 120 and 128. For example, 50 with width 200 over an old 100 gives 100.
	/// </summary>
	internal static unsafe void smm(I1097* view, double width, double height)
	{
		rsg((I1074*)(void*)view, width, height);
		oqi((I1074*)(void*)view, 0.0, *(double*)((nint)view + 136) * width / *(double*)((nint)view + 120), *(double*)((nint)view + 144) * height / *(double*)((nint)view + 128));
	}
	
	/// <summary>
	/// Handles ctrl I192 here by returning 1, and leaves every other value to rsc.
	/// </summary>
	internal static unsafe int smt(I1097* view, I3361 ctrl)
	{
		if (ctrl == I3361.I192)
		{
			return 1;
		}
		return rsc((I1074*)(void*)view, ctrl);
	}
	
	internal static unsafe void smw(I1115* selection)
	{
	}
	
	internal static unsafe int smx(I1115* selection, double direction)
	{
		return 1;
	}
	
	internal static unsafe void snm(I1115* editor, HBITMAP__* hbmp)
	{
		// The handle's Bitmap is copied, so hbmp stays the caller's to release. Only this
		// copy is disposed after the overload returns.
		Bitmap bitmap = new Bitmap(HandleTarget<Bitmap>((int)hbmp));
		snm(editor, bitmap);
		if (bitmap != null)
		{
			bitmap.Dispose();
		}
	}
	
	/// <summary>
	/// Calls rtn with the pair's second word first and its first word second.
	/// </summary>
	internal static unsafe uint sns(void* pair)
	{
		return (uint)rtn(*(int*)((byte*)pair + 4), *(int*)pair);
	}
	
	/// <summary>
	/// Strips a trailing decimal number from str and returns it, defaulting to 1. hasSpace reports
	/// whether a single space just before the digits was dropped too. For "Page 12" the scan stops
	/// on the space, the cursor steps forward to '1', _wtoi gives 12, and the prefix length 5
	/// becomes 4 with hasSpace set.
	/// </summary>
	internal static unsafe int snw(I1115* editor, std.ef* str, bool* hasSpace)
	{
		if (hasSpace != null)
		{
			*(sbyte*)hasSpace = 0;
		}
		// An empty string returns 1 and leaves str unchanged.
		if (tzl(str) == 0)
		{
			return 1;
		}
		char* start = txt(str);
		char* end = (char*)((nint)(tzl(str) * 2) + (nint)start);
		char* cursor = (char*)((nint)end - 2);
		ushort ch = *(ushort*)cursor;
		bool reachedStart = false;
		// The scan walks backwards from the last char while it is a digit from 48 to 57. It stops
		// on the first non-digit, or at the start of the string.
		if (ch >= 48)
		{
			while (ch <= 57)
			{
				if ((nint)cursor == (nint)start)
				{
					reachedStart = true;
					break;
				}
				cursor = (char*)((nint)cursor - 2);
				ch = *(ushort*)cursor;
				if (ch < 48)
				{
					break;
				}
			}
		}
		// Unless the whole string was digits, the cursor sits on a non-digit and moves one char
		// forward onto the first digit, or onto end when there were none.
		if (!reachedStart)
		{
			cursor = (char*)((nint)cursor + 2);
		}
		if ((nuint)(nint)cursor > (nuint)(nint)end)
		{
			return 1;
		}
		int page = _wtoi(cursor);
		// Values of a billion or more are treated as page 1.
		if (page >= 1000000000)
		{
			page = 1;
		}
		int prefixLength = (int)(((nint)cursor - (nint)start) >> 1);
		if (prefixLength != 0 && *(ushort*)((nint)cursor - 2) == 32)
		{
			prefixLength--;
			if (hasSpace != null)
			{
				*(sbyte*)hasSpace = 1;
			}
		}
		// The prefix length, less the dropped space, is passed to tzm with the value at mxb. The
		// page number is returned after str has been changed this way.
		tzm(str, (uint)prefixLength, (uint)(*(int*)mxb));
		return page;
	}
	
	/// <summary>
	/// Rounds each edge of rect to the nearest whole value with RoundInt. All four are read before
	/// any write, so rect and result may be the same record. For example, left 1.5 gives 2 and top
	/// -0.5 gives -1.
	/// </summary>
	internal static unsafe I1033* sny(I1033* rect, I1033* result)
	{
		int bottom = RoundInt(*(double*)((nint)rect + 24));
		int right = RoundInt(*(double*)((nint)rect + 16));
		int top = RoundInt(*(double*)((nint)rect + 8));
		int left = RoundInt(*(double*)rect);
		I1035* corner = (I1035*)((nint)result + 16);
		*(double*)((nint)corner + 8) = 0.0;
		*(double*)corner = 0.0;
		*(double*)result = left;
		*(double*)((nint)result + 8) = top;
		*(double*)((nint)result + 16) = right;
		*(double*)((nint)result + 24) = bottom;
		return result;
	}
	
	/// <summary>
	/// Rounds both coordinates. Like sny, it reads them before writing, so point and result may
	/// coincide.
	/// </summary>
	internal static unsafe I1035* snz(I1035* point, I1035* result)
	{
		int y = RoundInt(*(double*)((nint)point + 8));
		int x = RoundInt(*(double*)point);
		*(double*)result = x;
		*(double*)((nint)result + 8) = y;
		return result;
	}
	
	/// <summary>
	/// Passes the blocks at 544 and 336 to pgd and copies the int at 536 into 704, then refreshes
	/// through rtp.
	/// </summary>
	internal static unsafe void sop(I1127* editor)
	{
		pgd((I1017*)((nint)editor + 544), (I1017*)((nint)editor + 336));
		*(int*)((nint)editor + 704) = *(int*)((nint)editor + 536);
		rtp((I1074*)(void*)editor);
	}
	
	/// <summary>
	/// Releases the text's heap buffer through txv, but only when the length at +16 exceeds 8. Up
	/// to 8 chars are stored inline in the first 16 bytes, so there is nothing to free.
	/// </summary>
	internal static unsafe void sot(boost.algorithm.detail.adq* text)
	{
		int isShort;
		if ((uint)(*(int*)((nint)text + 16)) > 8u)
		{
			isShort = 0;
		}
		else
		{
			isShort = 1;
		}
		if (isShort == 0)
		{
			uint buffer = (uint)(*(int*)text);
			if (buffer != 0)
			{
				txv(buffer);
			}
		}
	}
	
	internal static unsafe void spa(boost.algorithm.detail.adr* text)
	{
		int isShort;
		if ((uint)(*(int*)((nint)text + 16)) > 8u)
		{
			isShort = 0;
		}
		else
		{
			isShort = 1;
		}
		if (isShort == 0)
		{
			uint buffer = (uint)(*(int*)text);
			if (buffer != 0)
			{
				txv(buffer);
			}
		}
	}
	
	/// <summary>
	/// Builds a text value from a char range given as begin and end words. A length of 8 or less
	/// uses the inline bytes, and anything longer uses a txu allocation whose byte count saturates
	/// at uint.MaxValue instead of overflowing. For example, a 20-byte range gives length 10 and a
	/// 20-byte heap buffer.
	/// </summary>
	internal static unsafe boost.algorithm.detail.adq* spb(boost.algorithm.detail.adq* text, boost.adn* Range)
	{
		*(int*)((nint)text + 16) = 0;
		*(int*)text = 0;
		int length = (*(int*)((nint)Range + 4) - *(int*)Range) >> 1;
		*(int*)((nint)text + 16) = length;
		int isShort;
		if ((uint)length > 8u)
		{
			isShort = 0;
		}
		else
		{
			isShort = 1;
		}
		char* buffer;
		if (isShort != 0)
		{
			buffer = (char*)text;
		}
		else
		{
			uint count = (uint)length;
			uint byteCount = ((count <= 2147483647u) ? (count << 1) : uint.MaxValue);
			void* allocated = txu(byteCount);
			*(int*)text = (int)allocated;
			buffer = (char*)allocated;
		}
		char* source = (char*)(*(int*)Range);
		int sourceLength = (int)((*(int*)((nint)Range + 4) - (nint)source) >> 1);
		if (sourceLength > 0)
		{
			uint byteLength = (uint)(sourceLength * 2);
			memmove_s((void*)buffer, byteLength, (void*)source, byteLength);
		}
		char* bufferEnd = (char*)(*(int*)((nint)text + 16) * 2 + (nint)buffer);
		// spy runs over the copied chars only after the length and buffer are both in place.
		spy(buffer, bufferEnd, (int)(((nint)bufferEnd - (nint)buffer) >> 1));
		return text;
	}
	
	internal static unsafe void spi(boost.adt* range)
	{
		sph((boost.algorithm.ads*)(void*)range);
	}
	
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe boost.adt* spj(boost.adt* target, boost.adt* source)
	{
		spm((boost.algorithm.ads*)(void*)target, (boost.algorithm.ads*)(void*)source);
		return target;
	}
	
	/// <summary>
	/// Deletes the object the pointer word refers to, but leaves the word itself unchanged.
	/// </summary>
	internal static unsafe void sqk(std.aec* pointer)
	{
		delete((void*)*(int*)pointer);
	}
	
	internal static unsafe void sql(std.aed* pointer)
	{
		delete((void*)*(int*)pointer);
	}
}
