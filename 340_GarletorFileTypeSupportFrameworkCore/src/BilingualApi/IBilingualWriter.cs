using System;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// Writes bilingual content to an output file.
    /// </summary>
    public interface IBilingualWriter : IBilingualContentHandler, INativeOutputSettingsAware, IDisposable
    {
    }
}
