/*
 * Identifiers for the preview component, the file type definition and the dependency files.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants
{
	internal static class DocxFilterConstants
	{
		public const string FileTypePreviewComponentId = "DocxFileTypePreviewComponent";
		public const string FileTypeDefinitionId = "WordprocessingML v. 2";
		public const string DependencyFileId = "Docx.DependencyFileId";
		/// <summary>
		/// This is the dependency file id with a "PreTweak." prefix.
		/// </summary>
		public const string PreTweakedDependencyFileId = "PreTweak.Docx.DependencyFileId";
	}
}
