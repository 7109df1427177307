// Stand-in for the handles of Windows: small integers that name .NET objects (windows, DCs, GDI
// objects, cursors, icons, menus, FILE streams, file handles), never real addresses.
using System.Collections.Generic;

internal unsafe partial class Module1 {
    static readonly List<object> handleTargets = new List<object>();

    /// <summary>Handles start at 0x1000 and step by 4, so they never look like 0, 1 or -1.</summary>
    internal static int NewHandle(object target) {
        lock (handleTargets) {
            handleTargets.Add(target);
            return 0x1000 + (handleTargets.Count - 1) * 4;
        }
    }

    /// <summary>The object a handle names, or null for 0, a closed handle or one of another kind.</summary>
    internal static T HandleTarget<T>(int handle) where T : class {
        int index = (handle - 0x1000) / 4;
        lock (handleTargets) {
            return handle >= 0x1000 && (handle & 3) == 0 && index < handleTargets.Count ? handleTargets[index] as T : null;
        }
    }

    internal static void ReleaseHandle(int handle) {
        int index = (handle - 0x1000) / 4;
        lock (handleTargets) {
            if (handle >= 0x1000 && (handle & 3) == 0 && index < handleTargets.Count) {
                handleTargets[index] = null;
            }
        }
    }
}
