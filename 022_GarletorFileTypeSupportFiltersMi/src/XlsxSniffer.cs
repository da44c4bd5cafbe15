/*
 * Lets the shared Office sniffer base class recognise XLSX packages by giving it the archive entry
 * names an XLSX file must contain.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Sniffer;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel
{
    internal class XlsxSniffer : MicrosoftOfficeSniffer
	{
        /// <summary>
        /// Static and shared by every instance; the property returns this same list object rather
        /// than a copy.
        /// </summary>
        private static readonly List<string> RequiredXlsxFilePrefixes = new List<string>
		{
            "[Content_Types].xml",
            ArchiveStructureConstants.RelationshipDocument,
		};

		public XlsxSniffer(IFileService fileService) : base(fileService)
		{
		}

		/// <summary>
		/// Lists the required entries: the content-types part and the relationship document.
		/// </summary>
		protected override IEnumerable<string> RequiredFilePrefixes
		{
			get { return RequiredXlsxFilePrefixes; }
		}
	}
}
