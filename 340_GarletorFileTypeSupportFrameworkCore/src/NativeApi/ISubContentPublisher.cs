using System;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Publishes embedded content for another file type to process.
    /// </summary>
    public interface ISubContentPublisher
    {
        event EventHandler<ProcessSubContentEventArgs> ProcessSubContent;
    }
}
