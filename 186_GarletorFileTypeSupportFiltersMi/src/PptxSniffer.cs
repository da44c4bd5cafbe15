/*
 * Identifies PowerPoint packages by giving the shared Office sniffer its own list of required
 * archive entry prefixes; the base class reads that list through the overridden property and runs
 * the detection itself.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Sniffer;
using Constants = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint
{
	internal class PptxSniffer : MicrosoftOfficeSniffer
	{
		protected override IEnumerable<string> RequiredFilePrefixes => RequiredPptxFilePrefixes;

		/// <summary>
		/// Static and shared by every instance: the content-types part name and the core
		/// relationship document constant.
		/// </summary>
		private static readonly List<string> RequiredPptxFilePrefixes = new List<string>
		{
			"[Content_Types].xml",
			Constants.ArchiveStructureConstants.RelationshipDocument,
		};

		public PptxSniffer(IFileService fileService) : base(fileService) { }
	}
}
