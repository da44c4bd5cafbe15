/*
 * Adapts an OdtFileTypePreviewComponent to IPreviewTransformationComponent by forwarding the
 * builder id, target generator, Annotate and Transform to one private instance.
 */
using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Odf
{
	/// <summary>
	/// OpenDocument text preview transformation: the ODT preview component behind the older
	/// transformation interface, as its bilingual post-tweaker runs it.
	/// </summary>
	internal class OdtPreviewTransformationComponent : IPreviewTransformationComponent
	{
		/// <summary>
		/// One instance per wrapper, so Annotate and Transform act on the same component.
		/// </summary>
		private readonly OdtFileTypePreviewComponent _implementation = new OdtFileTypePreviewComponent();

		public string ComponentBuilderId => _implementation.ComponentBuilderId;

		/// <summary>
		/// The annotation and transformation processors share one fixed id, which is the full name
		/// of this class.
		/// </summary>
		public string AnnotationProcessorId => "Garletor.FileTypeSupport.Filters.Odf.OdtPreviewTransformationComponent";

		public string TransformationProcessorId => "Garletor.FileTypeSupport.Filters.Odf.OdtPreviewTransformationComponent";

		public GeneratorId TargetGeneratorId => _implementation.TargetGeneratorId;

		public void Annotate(Document bcmDocument)
		{
			_implementation.Annotate(bcmDocument);
		}

		public void Transform(string inputFilePath, string targetFilePath)
		{
			_implementation.Transform(inputFilePath, targetFilePath);
		}
	}
}
