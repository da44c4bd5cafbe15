/*
 * Hands out a string in consecutive chunks and reports how far through it the position is.
 */
namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser.Feeder
{
    /// <summary>
    /// Gives a string in chunks of the given length.
    /// </summary>
    internal sealed class StringFeeder : IStringFeeder
    {
        private readonly string source;
        private readonly int chunkLength;
        private int position;

        public StringFeeder(string source, int chunkLength)
        {
            // A null source acts as an empty one, for which EOF is true and Progress is 100 at
            // once.
            this.source = source ?? string.Empty;
            this.chunkLength = chunkLength;
        }

        public void Initialize()
        {
            position = 0;
        }

        public string FeedString()
        {
            if (position >= source.Length)
            {
                return string.Empty;
            }

            // The last chunk can be shorter: a 10-character source with a chunk length of 4 yields
            // 4, 4 and 2 characters, then empty strings.
            int length = (int)System.Math.Min((long)chunkLength, source.Length - position);
            string chunk = source.Substring(position, length);
            position += length;
            return chunk;
        }

        public bool EOF()
        {
            // EOF turns true right after the last chunk is handed out, without an extra empty
            // call.
            return position >= source.Length;
        }

        public byte Progress()
        {
            // The product is computed as a long, so 100 times the position cannot overflow an int.
            return source.Length == 0 ? (byte)100 : (byte)(100L * position / source.Length);
        }

        public void Dispose()
        {
        }
    }
}
