/*
 * Reads one package part as text, in blocks of up to 64K characters, for the tag parser. It opens
 * the file lazily on first use and reports progress as a percentage of the bytes read.
 */
using System;
using System.IO;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Odf.Parser.Feeder
{
    /// <summary>
    /// Feeds an XML part of the package (always UTF-8) in blocks of characters.
    /// </summary>
    public class StreamFeeder : IStringFeeder
    {
        private const int BlockSize = 64 * 1024;

        private readonly string filePath;
        private StreamReader reader;
        private readonly char[] block = new char[BlockSize];

        public StreamFeeder(string filePath)
        {
            this.filePath = filePath;
        }

        public void Initialize()
        {
            if (reader == null)
            {
                // UTF-8 without a BOM is the default, but a byte order mark in the file selects
                // the encoding instead.
                reader = new StreamReader(filePath, new UTF8Encoding(false), true);
            }
        }

        public string FeedString()
        {
            Initialize();
            int read = reader.Read(block, 0, block.Length);
            // Returns an empty string once the file is exhausted, which is also when EOF reports
            // true.
            return read > 0 ? new string(block, 0, read) : string.Empty;
        }

        public bool EOF()
        {
            Initialize();
            return reader.EndOfStream;
        }

        public byte Progress()
        {
            if (reader == null || reader.BaseStream.Length == 0)
            {
                return 0;
            }
            // The base stream position runs ahead of the characters handed out, because of the
            // reader's buffer. For example, 3 MB read of 4 MB gives 75, and the result is capped
            // at 100.
            return (byte)Math.Min(100, reader.BaseStream.Position * 100 / reader.BaseStream.Length);
        }

        public void Dispose()
        {
            reader?.Dispose();
            reader = null;
        }
    }
}
