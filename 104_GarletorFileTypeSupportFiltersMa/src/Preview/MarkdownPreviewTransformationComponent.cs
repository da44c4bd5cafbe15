using Garletor.FileTypeSupport.Filters.Markdown.Preview;
using Garletor.Core.Bcm.BcmModel;

namespace Garletor.FileTypeSupport.Filters.Markdown.Preview
{
    /// <summary>
    /// The Preview transformation component for the Markdown file type.
    /// It hands the annotation of the BCM document and the transformation
    /// of the file to a <see cref="MarkdownFileTypePreviewComponent">MarkdownFileTypePreviewComponent</see>.
    /// </summary>
    public class MarkdownPreviewTransformationComponent : PreviewCommon.IPreviewTransformationComponent
    {
        /// <summary>
        /// One worker instance is created per component and reused for both annotation and
        /// transformation, so any state it keeps is shared between the two calls and lives as long
        /// as this component.
        /// </summary>
        private readonly MarkdownFileTypePreviewComponent _implementation = new MarkdownFileTypePreviewComponent();

        /// <summary>
        /// Gets the component builder id for the Markdown Preview.
        /// </summary>
        public string ComponentBuilderId => _implementation.ComponentBuilderId;

        /// <summary>
        /// Gets the annotation processor id of the Markdown Preview.
        /// </summary>
        public string AnnotationProcessorId => "Garletor.FileTypeSupport.Filters.Markdown.MarkdownPreviewTransformationComponent";

        /// <summary>
        /// Gets the transformation processor id of the Markdown Preview.
        /// </summary>
        public string TransformationProcessorId => "Garletor.FileTypeSupport.Filters.Markdown.MarkdownPreviewTransformationComponent";

        /// <summary>
        /// Gets the target generator id for the Markdown file type Preview.
        /// </summary>
        public Framework.IntegrationApi.GeneratorId TargetGeneratorId => _implementation.TargetGeneratorId;

        /// <summary>
        /// Annotates the Markdown file type BCM.
        /// </summary>
        public void Annotate(Document bcmDocument)
        {
            // The document is passed through unchanged; tagging of translatable segments happens
            // entirely in the worker.
            _implementation.Annotate(bcmDocument);
        }

        /// <summary>
        /// Transforms the Markdown file type.
        /// </summary>
        public void Transform(string inputFilePath, string targetFilePath)
        {
            // Both paths go to the worker as given, with no checks here, so the worker's handling
            // of missing or invalid paths applies as is.
            _implementation.Transform(inputFilePath, targetFilePath);
        }

    }
}
