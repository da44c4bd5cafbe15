/*
 * Adapts a PoFileTypePreviewComponent to the preview interface by forwarding builder id, target
 * generator, annotation and transformation to it, but reports this class's full type name as its
 * processor ids.
 */
namespace Garletor.FileTypeSupport.Filters.PO
{
	/// <summary>
	/// Provide preview component functionality. Most of this code is boilerplate.
	/// </summary>
	public class POPreviewTransformationComponent : PreviewCommon.IPreviewTransformationComponent
	{
		/// <summary>
		/// Created with the adapter, so each adapter forwards to its own instance.
		/// </summary>
		private readonly PoFileTypePreviewComponent _implementation = new PoFileTypePreviewComponent();

		public string ComponentBuilderId => _implementation.ComponentBuilderId;

		/// <summary>
		/// Yields the same string as TransformationProcessorId.
		/// </summary>
		public string AnnotationProcessorId => $"{typeof(POPreviewTransformationComponent).FullName}";

		public string TransformationProcessorId => $"{typeof(POPreviewTransformationComponent).FullName}";

		public Framework.IntegrationApi.GeneratorId TargetGeneratorId => _implementation.TargetGeneratorId;

		public void Annotate(Garletor.Core.Bcm.BcmModel.Document bcmDocument) => _implementation.Annotate(bcmDocument);

		public void Transform(string inputFilePath, string targetFilePath) => _implementation.Transform(inputFilePath, targetFilePath);
	}
}
