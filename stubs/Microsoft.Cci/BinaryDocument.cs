// Stand-in for Microsoft.Cci.BinaryDocument: a file on disk for the CCI reader.
using System.IO;

namespace Microsoft.Cci
{
    public sealed class BinaryDocument : IBinaryDocument
    {
        private BinaryDocument(string location)
        {
            Location = location;
        }

        public string Location { get; private set; }

        public static BinaryDocument GetBinaryDocumentForFile(string location, MetadataReaderHost host)
        {
            return new BinaryDocument(Path.GetFullPath(location));
        }
    }
}
