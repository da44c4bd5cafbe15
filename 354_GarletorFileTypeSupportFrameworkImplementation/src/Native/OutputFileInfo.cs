using System;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Native
{
    /// <summary>
    /// What a writer proposes for the file it writes: its name, encoding, type and content type.
    /// </summary>
    [Serializable]
    public class OutputFileInfo : IOutputFileInfo
    {
        public string Filename { get; set; }

        public Codepage Encoding { get; set; }

        public string FileTypeName { get; set; }

        public string ContentType { get; set; }

        public object Clone() => MemberwiseClone();
    }
}
