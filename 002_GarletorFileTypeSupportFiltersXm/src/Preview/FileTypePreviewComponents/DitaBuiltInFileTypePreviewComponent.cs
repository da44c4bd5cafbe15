/*
 * Preview component with a fixed id that targets the BcmPreview generator. It returns a new
 * SimpleXmlBcmAnnotator on each call and hands the file-to-file transform to
 * DitaBuiltInPreviewTransformer.
 */
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.Xml.Preview.Common;
using Garletor.FileTypeSupport.Filters.Xml.Preview.SpecificBuiltInPreviews;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Preview.FileTypePreviewComponents
{
	internal class DitaBuiltInFileTypePreviewComponent : AbstractFileTypePreviewComponentForSerializedBcm
	{
		internal const string Id = "DitaBuiltInFileTypePreviewComponent";
		public override string FileTypePreviewComponentId => Id;
		/// <summary>
		/// A new GeneratorId is constructed on every read of this property.
		/// </summary>
		public override GeneratorId TargetGeneratorId => new GeneratorId("BcmPreview");
		public override IPartialBcmBasedSegmentAnnotator GetAnnotator()
		{
			return new SimpleXmlBcmAnnotator();
		}

		public override void Transform(string inputFilePath, string outputFilePath)
		{
			new DitaBuiltInPreviewTransformer().Transform(inputFilePath, outputFilePath);
		}
	}
}
