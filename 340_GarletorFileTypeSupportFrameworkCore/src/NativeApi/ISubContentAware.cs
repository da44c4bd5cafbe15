using System.IO;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// A writer that takes back embedded content once another file type has processed it.
    /// </summary>
    public interface ISubContentAware
    {
        void AddSubContent(Stream subContentStream);
    }
}
