using System;
using System.IO;

namespace Garletor.FileTypeSupport.Filters.Inx.TagParser
{
	/// <summary>
	/// Feeds a file to the tag parser in chunks. It reports the end as soon as the last chunk has been
	/// handed out, so that a search for a tag's end fails only when the file really ends.
	/// </summary>
	internal sealed class StreamFeeder : IStringFeeder
	{
		private const int ChunkSize = 4096;

		private readonly string filePath;
		private StreamReader reader;
		private char[] buffer;
		private bool eof;
		private long fileSize;
		private long charactersRead;

		public StreamFeeder(string filePath)
		{
			this.filePath = filePath;
		}

		public void Initialize()
		{
			reader = new StreamReader(filePath, true);
			buffer = new char[ChunkSize];
			fileSize = new FileInfo(filePath).Length;
			charactersRead = 0;
			eof = reader.EndOfStream;
		}

		public string FeedString()
		{
			if (eof)
			{
				return string.Empty;
			}

			int read = reader.Read(buffer, 0, buffer.Length);
			charactersRead += read;
			eof = read == 0 || reader.EndOfStream;
			return new string(buffer, 0, read);
		}

		public bool EOF()
		{
			return eof;
		}

		public byte Progress()
		{
			if (eof || fileSize == 0)
			{
				return 100;
			}

			return (byte)Math.Min(100, charactersRead * 100 / fileSize);
		}

		public void Dispose()
		{
			if (reader != null)
			{
				reader.Dispose();
				reader = null;
			}
		}
	}
}
