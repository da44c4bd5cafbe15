using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Odf
{
	/// <summary>
	/// OpenDocument text preview transformation.
	/// </summary>
	internal class OdtPreviewTransformationComponent : IPreviewTransformationComponent
	{
		#region Fields

		/// <summary>
		/// All ids, annotation and transformation are delegated to this single internal component.
		/// </summary>
		private readonly OdtFileTypePreviewComponent _implementation = new OdtFileTypePreviewComponent();

		#endregion

		#region IPreviewTransformationComponent Implementation

		/// <summary>
		/// Gets the id of the Component Builder that built this component.
		/// </summary>
		/// <value>The built component id.</value>
		public string ComponentBuilderId {
			get { return _implementation.ComponentBuilderId; }
		}

		/// <summary>
		/// Gets the id of the Annotation Processor component builder that this component is derived from.
		/// </summary>
		/// <value>The annotation processor builder id.</value>
		public string AnnotationProcessorId {
			// Annotation and transformation report the same id, this class's full name, because
			// one object does both steps.
			get { return "Garletor.FileTypeSupport.Filters.Odf.OdtPreviewTransformationComponent"; }
		}

		/// <summary>
		/// Gets the id of the Transformation Processor component builder that this component is derived from.
		/// </summary>
		/// <value>The transformation processor builder id.</value>
		public string TransformationProcessorId {
			// Must stay equal to AnnotationProcessorId; both name this wrapper class.
			get { return "Garletor.FileTypeSupport.Filters.Odf.OdtPreviewTransformationComponent"; }
		}

		/// <summary>
		/// Gets a value indicating which Translation Memory ( TM ) building process or generator this component will produce segment information for.
		/// </summary>
		/// <value>The target translation memory generator ().</value>
		public GeneratorId TargetGeneratorId {
			get { return _implementation.TargetGeneratorId; }
		}

		/// <summary>
		/// Adds segment annotations to the <see cref="T:Garletor.Core.Bcm.BcmModel.Document"/>.
		/// </summary>
		/// <param name="bcmDocument">The document to which segments need to be adde.</param>
		public void Annotate(Document bcmDocument)
		{
			// A fresh ODT annotator is created for each call, so no segment state carries over
			// between documents.
			_implementation.Annotate(bcmDocument);
		}

		/// <summary>
		/// Creates the preview files needed to display the document.
		/// </summary>
		/// <param name="inputFilePath">full path to the source file</param>
		/// <param name="targetFilePath">full path where the preview generator should place the preview file</param>
		public void Transform(string inputFilePath, string targetFilePath)
		{
			// The target path is forwarded unchanged as the output path of the ODT
			// transform.
			_implementation.Transform(inputFilePath, targetFilePath);
		}

		#endregion
	}
}
