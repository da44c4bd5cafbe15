using System;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Native
{
    /// <summary>
    /// Where and how a native file is written: its path, its encoding and which side of the content it holds.
    /// </summary>
    [Serializable]
    public class NativeOutputFileProperties : INativeOutputFileProperties
    {
        public string OutputFilePath { get; set; }

        public Codepage Encoding { get; set; }

        public ContentRestriction ContentRestriction { get; set; }

        public object Clone() => MemberwiseClone();
    }
}
