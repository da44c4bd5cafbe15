using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Skeleton;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon
{
	/// <summary>
	/// Older contract kept for existing previews; identifiers must match entries in the file type
	/// preview XML.
	/// </summary>
	[System.Obsolete("Use IFileTypePreviewComponent instead")]
	public interface IPreviewTransformationComponent
	{
		/// <summary>
		/// Identifier of the file type preview used in the file type preview XML
		/// </summary>
		string ComponentBuilderId { get; }

		/// <summary>
		/// Identifier of the annotation processor, which needs to be contained in the file type preview XML
		/// </summary>
		string AnnotationProcessorId { get; }

		/// <summary>
		/// Identifier of the transformation processor, which needs to be contained in the file type preview XML
		/// </summary>
		string TransformationProcessorId { get; }

		/// <summary>
		/// Wrap the relevant text inside the segments with a preview-specific highlight element.
		/// </summary>		
		void Annotate(Document bcmDocument);


		/// <summary>
		/// Identifies the generator whose output file is passed to Transform.
		/// </summary>
		GeneratorId TargetGeneratorId { get; }
		/// <summary>
		/// Apply a XSLT transformation on the XML file generated from
		/// the BCM document with the annotated translatable text.
		/// </summary>
        void Transform(string inputFilePath, string targetFilePath);
	}

}
