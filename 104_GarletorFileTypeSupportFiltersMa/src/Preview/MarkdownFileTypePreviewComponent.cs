using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Preview
{
	/// <summary>
	/// The preview of a Markdown file from its serialized content model: the segments are annotated with markers,
	/// the file written by the "BcmBasedPreview" generator, and the Markdown rendered as HTML with the markers as the
	/// elements the preview navigates by.
	/// </summary>
	internal class MarkdownFileTypePreviewComponent : AbstractFileTypePreviewComponentForSerializedBcm
	{
		public const string Id = nameof(MarkdownFileTypePreviewComponent);

		public override string FileTypePreviewComponentId => Id;

		public override string ComponentBuilderId => MarkdownFileTypeComponentBuilder.FileTypeDefinitionId;

		public override GeneratorId TargetGeneratorId => new GeneratorId("BcmBasedPreview");

		public override IPartialBcmBasedSegmentAnnotator GetAnnotator()
		{
			return new BcmAnnotator();
		}

		public override void Transform(string inputFilePath, string outputFilePath)
		{
			new MarkdownToHtmlConverter().ConvertToHtml(inputFilePath, outputFilePath, true);
		}
	}
}
