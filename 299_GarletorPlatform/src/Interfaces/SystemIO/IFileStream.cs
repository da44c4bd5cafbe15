using System;
using System.IO;

namespace Garletor.Platform.Interfaces.SystemIO
{
    /// <summary>
    /// An open file; disposing it closes the file.
    /// </summary>
    public interface IFileStream : IDisposable
    {
        Stream Content { get; }

        void Close();
    }
}
