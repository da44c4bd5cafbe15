/*
 * Copies a stream once into a store that can be opened for reading many times. The bytes stay in a
 * memory buffer until the next chunk would pass the limit. From then on, they and every later
 * chunk go to a temporary file. Read is the only way to make an instance, and Open gives a new
 * read-only stream on each call. Dispose drops the bytes and deletes the file, and Open throws
 * after that.
 */
using System;
using System.IO;

namespace Garletor.Core.Bcm.BcmModel.PartialSerialization
{
    /// <summary>
    /// The serialized document as read: bytes in memory or a temporary file, deleted on dispose.
    /// </summary>
    internal sealed class PartialBcmContent : IDisposable
    {
        /// <summary>
        /// Set only when the whole content stayed under the limit; null otherwise and after
        /// dispose.
        /// </summary>
        private byte[] _bytes;
        private string _tempFilePath;

        private PartialBcmContent()
        {
        }

        public static PartialBcmContent Read(Stream stream, long inMemoryLimit)
        {
            var content = new PartialBcmContent();
            var buffer = new MemoryStream();
            var chunk = new byte[81920];
            int read;
            FileStream file = null;
            try
            {
                while ((read = stream.Read(chunk, 0, chunk.Length)) > 0)
                {
                    // The switch to a file happens at most once. With a limit of 100 and chunks of
                    // 60, the second chunk (60 + 60 > 100) moves the 60 buffered bytes to the file
                    // and is then written after them.
                    if (file == null && buffer.Length + read > inMemoryLimit)
                    {
                        content._tempFilePath = Path.GetTempFileName();
                        file = new FileStream(content._tempFilePath, FileMode.Create, FileAccess.Write);
                        buffer.Position = 0;
                        buffer.CopyTo(file);
                        buffer = null;
                    }
                    if (file != null)
                    {
                        file.Write(chunk, 0, read);
                    }
                    else
                    {
                        buffer.Write(chunk, 0, read);
                    }
                }
            }
            catch
            {
                file?.Dispose();
                // On a failed read, any temporary file already made is deleted before the
                // exception goes on.
                content.Dispose();
                throw;
            }
            if (file != null)
            {
                file.Dispose();
            }
            else
            {
                content._bytes = buffer.ToArray();
            }
            return content;
        }

        public bool IsInMemory => _bytes != null;

        public Stream Open()
        {
            if (_bytes != null)
            {
                return new MemoryStream(_bytes, false);
            }
            if (_tempFilePath == null)
            {
                throw new ObjectDisposedException(nameof(PartialBcmContent));
            }
            return new FileStream(_tempFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
        }

        public void Dispose()
        {
            _bytes = null;
            if (_tempFilePath != null && System.IO.File.Exists(_tempFilePath))
            {
                System.IO.File.Delete(_tempFilePath);
            }
            _tempFilePath = null;
        }
    }
}
