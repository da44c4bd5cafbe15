/*
 * Holds the element names read from presentation.xml, the metadata key for section ids and that
 * part's file name.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation
{
	internal static class PresentationConstants
	{
		public const string PresentationTag = "presentation";
		public const string SlideIdTag = "sldId";
		public const string HandoutMasterIdTag = "handoutMasterId";
		public const string NotesMasterIdTag = "notesMasterId";
		public const string SlideMasterIdTag = "sldMasterId";
		public const string SlideIdList = "sldIdLst";
		public const string DefaultTextStyleTag = "defaultTextStyle";
		public const string Section = "section";
		public const string SectionIdMetaKey = "SectionId";
		/// <summary>
		/// A bare file name, not a full path inside the archive.
		/// </summary>
		public const string RelativePresentationFilePath = "presentation.xml";
	}
}
