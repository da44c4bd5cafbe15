/*
 * Reads a text file through a StreamReader in chunks of BytesToRead characters and raises
 * OnProgress after each non-empty chunk. Initialize must run before FeedString; running it again
 * starts over from the beginning of the file.
 */
using System;
using System.IO;

namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser.Feeder
{
    /// <summary>
    /// Reads a file in chunks of <see cref="BytesToRead"/> characters; <see cref="StreamFeederShuffled"/> reads the same
    /// file again from where this one stands.
    /// </summary>
    internal sealed class StreamFeeder : IStringFeeder
    {
        private StreamReader reader;
        private char[] buffer;
        private bool eof;
        /// <summary>
        /// The file length in bytes, which Progress divides by.
        /// </summary>
        private long sourceSize;

        public StreamFeeder(string filePath)
            : this(filePath, 4096)
        {
        }

        public StreamFeeder(string filePath, int bytesToRead)
        {
            FilePath = filePath;
            BytesToRead = bytesToRead;
        }

        public event OnProgressDelegate OnProgress;

        public string FilePath { get; private set; }

        public int BytesToRead { get; private set; }

        /// <summary>
        /// The characters read so far, counted in whole chunks.
        /// </summary>
        public long ReadCount { get; private set; }

        public void Initialize()
        {
            reader = new StreamReader(FilePath);
            buffer = new char[BytesToRead];
            eof = false;
            ReadCount = 0;
            sourceSize = new FileInfo(FilePath).Length;
        }

        public string FeedString()
        {
            if (eof)
            {
                return string.Empty;
            }

            int read = reader.Read(buffer, 0, BytesToRead);
            // Only an empty read sets eof, so EOF turns true on the call after the last text, and
            // that call returns an empty string.
            if (read == 0)
            {
                eof = true;
                return string.Empty;
            }

            // Adds a full chunk even when fewer characters came back, so ReadCount can pass the
            // file size.
            ReadCount += BytesToRead;
            OnProgress?.Invoke(Progress());
            return new string(buffer, 0, read);
        }

        public bool EOF()
        {
            return eof;
        }

        public byte Progress()
        {
            if (sourceSize == 0)
            {
                return 100;
            }

            double progress = Convert.ToDouble(ReadCount) / Convert.ToDouble(sourceSize) * 100;
            // Clamped to 0 to 100. A 10000-byte file read in 4096-character chunks reaches a
            // ReadCount of 12288 after three reads, which is 122.88 percent and gives 100.
            return (byte)Math.Max(0, Math.Min(100, progress));
        }

        public void Dispose()
        {
            // Allows Dispose before Initialize, when no reader exists yet.
            reader?.Dispose();
        }
    }
}
