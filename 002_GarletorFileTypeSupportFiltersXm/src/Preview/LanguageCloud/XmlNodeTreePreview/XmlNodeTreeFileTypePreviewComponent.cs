/*
 * Connects the node-tree preview to the preview framework for the "BcmPreview" generator. Annotate
 * inserts the segment markers into the model, and Transform renders the XML with the built-in
 * stylesheet. Each call builds a new helper and the component keeps no settings between calls.
 */
using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Preview.LanguageCloud.XmlNodeTreePreview
{
	internal class XmlNodeTreeFileTypePreviewComponent : AbstractFileTypePreviewComponent
	{
		internal const string Id = nameof(XmlNodeTreeFileTypePreviewComponent);
		public override string FileTypePreviewComponentId => Id;

		public override GeneratorId TargetGeneratorId => new GeneratorId("BcmPreview");

		public XmlNodeTreeFileTypePreviewComponent()
		{
		}

		public override void Annotate(Document bcm)
		{
			new NodeTreePreviewBcmAnnotator().Annotate(bcm);
		}

		public override void Transform(string inputFilePath, string outputFilePath)
		{
			new NodeTreePreviewHtmlTransformer().Transform(inputFilePath, outputFilePath);
		}
	}
}
