/*
 * Adapts a Visio preview implementation to the preview transformation interface by reporting fixed
 * identifiers and a target generator, then forwarding annotation and transformation to one private
 * instance.
 */
using Autofac;
using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Visio
{
	public class VisioPreviewTransformationComponent : IPreviewTransformationComponent
	{
		public string ComponentBuilderId => "Visio v 1.0.0.0";
		public string AnnotationProcessorId => "Garletor.FileTypeSupport.Filters.Visio.VisioPreviewTransformationComponent";
		public string TransformationProcessorId => "Garletor.FileTypeSupport.Filters.Visio.VisioPreviewTransformationComponent";
		public GeneratorId TargetGeneratorId => new GeneratorId("BcmBasedPreview");

		private readonly VisioFileTypePreviewComponent _implementation = new VisioFileTypePreviewComponent();

		public void Annotate(Document bcmDocument)
		{
			_implementation.Annotate(bcmDocument);
		}

		public void Transform(string inputFilePath, string targetFilePath)
		{
			// The input path is not transformed directly; ".out.htm" is appended, so "a.vsdx"
			// becomes "a.vsdx.out.htm", the same name the internal preview controller returns.
			var htmlFilePath = inputFilePath + ".out.htm";
			_implementation.Transform(htmlFilePath, targetFilePath);
		}
	}
}
