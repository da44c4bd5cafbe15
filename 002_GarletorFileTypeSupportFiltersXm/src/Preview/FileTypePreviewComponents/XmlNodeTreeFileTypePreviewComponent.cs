/*
 * Preview component with a fixed id that targets the BcmPreview generator. It hands the transform
 * to the static NodeTreePreviewTransformer and annotates segments with a new
 * NodeTreePreviewBcmAnnotator. The XSLT-based components in this folder use SimpleXmlBcmAnnotator
 * instead.
 */
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.NodeTreePreview;
using Garletor.FileTypeSupport.Filters.Xml.Preview.Common;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Preview.FileTypePreviewComponents
{
	///<summary>A backup plan.</summary>
	internal class XmlNodeTreeFileTypePreviewComponent : AbstractFileTypePreviewComponentForSerializedBcm
	{
		internal const string Id = "XmlNodeTreeFileTypePreviewComponent";
		public override string FileTypePreviewComponentId => Id;
		public override GeneratorId TargetGeneratorId => new GeneratorId("BcmPreview");
		public override IPartialBcmBasedSegmentAnnotator GetAnnotator()
		{
			return new NodeTreePreviewBcmAnnotator();
		}

		public override void Transform(string inputFilePath, string outputFilePath)
		{
			NodeTreePreviewTransformer.Transform(inputFilePath, outputFilePath);
		}
	}
}
