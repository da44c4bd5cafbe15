using System;
using System.IO;
using Garletor.Platform.Interfaces.SystemIO;

namespace Garletor.Desktop.Platform.Implementation.SystemIO
{
    /// <summary>
    /// Owns the given stream: both Close and Dispose release it, and a null stream is tolerated.
    /// </summary>
    internal class FileStreamWrapper : IFileStream, IDisposable
    {
        private readonly FileStream _fileStream;

        public FileStreamWrapper(FileStream fileStream)
        {
            _fileStream = fileStream;
        }

        public Stream Content => _fileStream;

        public void Close()
        {
            _fileStream?.Close();
        }

        public void Dispose()
        {
            _fileStream?.Dispose();
        }
    }
}
