/*
 * Reads a text file in fixed-size character chunks, starting a given number of chunks into the
 * file, and reports progress. The constructor takes the path and chunk size from an existing
 * StreamFeeder and derives how many chunks to skip from how far that feeder had read. Initialize
 * must run before any other call: it opens the file and scrolls past those chunks. FeedString then
 * returns one chunk per call until the stream ends.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.Icml.Datacontainers;


namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser.Feeder
{
    internal sealed class StreamFeederShuffled : IStringFeeder
    {
        #region Private members
     
        private readonly int bytesToRead = 4096;
        private readonly String filePath;
        private StreamReader reader;
        private bool eof;
        private char[] buffer;
        private long sourceSize = 0;
        private long position = 0;

        #endregion


        #region Constructors
        
        public StreamFeederShuffled(StreamFeeder feeder)
        {
            filePath = feeder.FilePath;
            eof = false;
            // Number of chunks to skip, one fewer than the feeder had read; for example, ReadCount
            // 12288 with BytesToRead 4096 gives 2.
            position = (int)feeder.ReadCount / feeder.BytesToRead - 1;
            bytesToRead = feeder.BytesToRead;
        }
        
        #endregion

        #region Public members

        public event OnProgressDelegate OnProgress;
        
        public long ReadCount { get; private set; }
        
        public void Initialize()
        {
            reader = new StreamReader(filePath);
            eof = false;
            buffer = new char[bytesToRead];
            ReadCount = 0;
            FileInfo mainFile = new FileInfo(filePath);
            sourceSize = mainFile.Length;
            // Each skipped chunk adds to ReadCount and raises OnProgress.
            for (int i = 0; i < position; i++)
            {
                Scroll();
            }
           
        }
        
        /// <summary>
        /// Reads and discards one chunk; at end of stream it only sets eof.
        /// </summary>
        public void Scroll()
        {
            if (eof) return;
            if (!reader.EndOfStream)
            {
                reader.Read(buffer, 0, bytesToRead);
                ReadCount += bytesToRead;
                if (OnProgress != null)
                {
                    OnProgress(Progress());
                }
            }
            else
            {
                eof = true;
            }
        }

        public string FeedString()
        {
            // eof is set only by a call made after the stream is exhausted, so the last data chunk
            // is followed by one call that returns an empty string.
            if (eof) return string.Empty;
            if (!reader.EndOfStream)
            {
                // Clears the buffer; only the chars actually read are returned below.
                for (int i = 0; i < bytesToRead; i++)
                {
                    buffer[i] = '\0';
                }
                int charsRead = reader.Read(buffer, 0, bytesToRead);
                // ReadCount grows by the full chunk size even when fewer characters were read.
                ReadCount += bytesToRead;
                if (OnProgress != null)
                {
                    OnProgress(Progress());
                }
                // Returns only the chars actually read in this chunk.
                return new string(buffer, 0, charsRead);
            }
            eof = true;
            return string.Empty;
        }

        public bool EOF()
        {
            return eof;
        }
        
        /// <summary>
        /// Needs Initialize to have opened the reader first.
        /// </summary>
        public void Dispose()
        {
            
            reader.Close();
            reader.Dispose();
            
        }
        
        /// <summary>
        /// Percentage of ReadCount over the file length in bytes, clamped to 0..100; for example,
        /// 2048 of 8192 gives 25. The clamp matters because ReadCount advances by whole chunks and
        /// can pass the file length.
        /// </summary>
        public byte Progress()
        {
            double progress = ((Convert.ToDouble(ReadCount) / Convert.ToDouble(sourceSize)) * 100);
            if (progress > 100)
            {
                return 100;
            }
            if (progress < 0)
            {
                return 0;
            }
            return (byte)progress;
        }

        #endregion
    }
}
