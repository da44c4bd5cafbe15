using System.Collections.Generic;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Sniffer;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word
{
    /// <summary>
    /// Identifies Word packages from their archive entries, whatever the file extension: the
    /// content types, the package relationships and the main document part.
    /// </summary>
    internal class DocxSniffer : MicrosoftOfficeSniffer
    {
        private static readonly List<string> RequiredDocxFilePrefixes = new List<string>
        {
            "[Content_Types].xml",
            ArchiveStructureConstants.RelationshipDocument,
            Path.Combine("word", "document.xml")
        };

        public DocxSniffer(IFileService fileService) : base(fileService)
        {
        }

        protected override IEnumerable<string> RequiredFilePrefixes => RequiredDocxFilePrefixes;
    }
}
