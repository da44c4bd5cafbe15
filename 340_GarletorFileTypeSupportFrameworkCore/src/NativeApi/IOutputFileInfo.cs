using System;
using Garletor.Core.Globalization;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// What a writer proposes for its output file: its name, encoding and file type name.
    /// </summary>
    public interface IOutputFileInfo : ICloneable
    {
        string Filename { get; set; }

        Codepage Encoding { get; set; }

        string FileTypeName { get; set; }

        string ContentType { get; set; }
    }
}
