using System;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Why content is locked.
    /// </summary>
    [Flags]
    public enum LockTypeFlags
    {
        Unlocked = 0,
        Structure = 1,
        Externalized = 2,
        Manual = 4
    }
}
