using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Properties of locked content.
    /// </summary>
    public interface ILockedContentProperties : ICloneable
    {
        LockTypeFlags LockType { get; set; }
    }
}
