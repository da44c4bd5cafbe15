using System;
using Garletor.Core.Globalization;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Where and how a native file is to be written.
    /// </summary>
    public interface INativeOutputFileProperties : ICloneable
    {
        string OutputFilePath { get; set; }

        Codepage Encoding { get; set; }

        /// <summary>
        /// Which content is to be written (source, target, ...).
        /// </summary>
        ContentRestriction ContentRestriction { get; set; }
    }
}
