/*
 * Holds the lock type flags of locked content; equality, hashing and cloning all depend on those
 * flags alone.
 */
using System;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Native
{
    /// <summary>
    /// Why content is locked.
    /// </summary>
    [Serializable]
    public class LockedContentProperties : ILockedContentProperties
    {
        public LockedContentProperties(LockTypeFlags lockType)
        {
            LockType = lockType;
        }

        public LockTypeFlags LockType { get; set; }

        public object Clone() => new LockedContentProperties(LockType);

        public override bool Equals(object obj) => obj is LockedContentProperties other && other.LockType == LockType;

        /// <summary>
        /// Uses the flags' integer value as the hash, so equal objects hash alike.
        /// </summary>
        public override int GetHashCode() => (int)LockType;
    }
}
