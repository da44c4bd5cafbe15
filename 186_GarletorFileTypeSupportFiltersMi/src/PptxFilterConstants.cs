/*
 * Holds the pptx filter's identifiers. The pre-tweak id is built from the dependency id, giving
 * PreTweak.Pptx.DependencyFileId.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint
{
	internal static class PptxFilterConstants
	{
		public const string FileTypePreviewComponentId = "PptxFileTypePreviewComponent";
		public const string FileTypeDefinitionId = "PresentationML v. 1";
		public const string DependencyFileId = "Pptx.DependencyFileId";
		public const string PreTweakedDependencyFileId = "PreTweak." + DependencyFileId;
	}
}
