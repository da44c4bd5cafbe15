using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.DocumentControllerFramework
{
    /// <summary>
    /// Access to one entry of an open IDML package, from which an object of the document model is read without
    /// unpacking the package (<see cref="Factories.IFilterFactory.CreatePhysicalInstance(string, CResourceProcessor)"/>).
    /// </summary>
    public class CResourceProcessor
    {
        public CResourceProcessor(ZipFile archive, string entryName)
        {
            Archive = archive ?? throw new ArgumentNullException(nameof(archive));
            EntryName = entryName;
        }

        public ZipFile Archive { get; }

        /// <summary>The entry's path in the package (designmap.xml, Stories/Story_u1.xml, ...).</summary>
        public string EntryName { get; }

        /// <summary>
        /// A stream of the entry's content, or null where the package has no such entry.
        /// </summary>
        public Stream OpenInputStream()
        {
            var entry = Archive.GetEntry(EntryName);
            return entry == null || !entry.IsFile ? null : Archive.GetInputStream(entry);
        }
    }
}
