using System;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// What a dependency file is needed for.
    /// </summary>
    [Flags]
    public enum DependencyFileUsage
    {
        None = 0,
        Extraction = 1,
        Generation = 2,
        Final = 4,
        Source = 8
    }
}
