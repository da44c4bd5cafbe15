using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.Xml.Preview.Common;
using Garletor.FileTypeSupport.Filters.Xml.Preview.SpecificBuiltInPreviews;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Preview.FileTypePreviewComponents
{
	///<summary>
	/// Originally specific to File Type SDLXLIFF,
	/// but it is just an xml parsed to inline-text node tree, so apparently usable for the others too.
	///</summary>
	internal class AuthorItBuiltInFileTypePreviewComponent : AbstractFileTypePreviewComponentForSerializedBcm
	{
		/// <summary>
		/// This identifier is the value stored in settings to select this component, so renaming it
		/// orphans saved choices.
		/// </summary>
		internal const string Id = "AuthorItBuiltInFileTypePreviewComponent";
		public override string FileTypePreviewComponentId => Id;
		public override GeneratorId TargetGeneratorId => new GeneratorId("BcmPreview");
		public override IPartialBcmBasedSegmentAnnotator GetAnnotator()
		{
			return new SimpleXmlBcmAnnotator();
		}

		/// <summary>
		/// Uses the embedded style sheet and ignores any user settings.
		/// </summary>
		public override void Transform(string inputFilePath, string outputFilePath)
		{
			new AuthorItBuiltInPreviewTransformer().Transform(inputFilePath, outputFilePath);
		}
	}
}
