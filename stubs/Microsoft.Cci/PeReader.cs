// Stand-in for Microsoft.Cci.PeReader: reads the metadata of a PE file for a CCI host.
using System;
using System.IO;

namespace Microsoft.Cci
{
    public sealed class PeReader
    {
        private readonly MetadataReaderHost _host;

        public PeReader(MetadataReaderHost host)
        {
            _host = host;
        }

        /// <summary>
        /// Reads the assembly of a file; null when the file is no readable assembly.
        /// </summary>
        public IUnit OpenModule(IBinaryDocument binaryDocument)
        {
            try
            {
                return _host.ReadAssembly(binaryDocument.Location);
            }
            catch (Exception ex) when (ex is BadImageFormatException || ex is IOException || ex is UnauthorizedAccessException)
            {
                return null;
            }
        }
    }
}
