// Stand-in for the BAML decompiler's BamlReader: it recognises a BAML stream by its header and cannot read one, as
// without the library.
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.IlSpyBamlDecompiler.Baml
{
    public static class BamlReader
    {
        private const string Signature = "MSBAML";

        /// <summary>
        /// True when the stream starts with the BAML header: the length of the feature id, then "MSBAML" in UTF-16.
        /// The stream is put back where it was.
        /// </summary>
        public static bool IsBamlHeader(Stream stream)
        {
            var position = stream.Position;
            try
            {
                var header = new byte[4 + Signature.Length * 2];
                if (stream.Read(header, 0, header.Length) != header.Length)
                {
                    return false;
                }

                return BitConverter.ToInt32(header, 0) == Signature.Length * 2 &&
                       Encoding.Unicode.GetString(header, 4, Signature.Length * 2) == Signature;
            }
            finally
            {
                stream.Position = position;
            }
        }

        public static BamlDocument ReadDocument(Stream stream, CancellationToken token)
        {
            throw new NotSupportedException("The BAML decompiler is not available: compiled WPF pages can't be read.");
        }
    }
}
