using Garletor.Core.Bcm.BcmModel;
 using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Filters.PreviewCommon;

namespace Garletor.FileTypeSupport.Filters.JavaResource
{
    /// <summary>
    /// Adapter that exposes the Java resource preview component through
    /// IPreviewTransformationComponent; every member forwards to one shared instance.
    /// </summary>
    public class JavaPreviewTransformationComponent : IPreviewTransformationComponent
    {
        /// <summary>
        /// Created once per adapter, so Annotate and Transform on the same adapter always reach the
        /// same preview component.
        /// </summary>
        private readonly JavaResourceFileTypePreviewComponent _implementation = new JavaResourceFileTypePreviewComponent();

        #region IPreviewTransformationComponent

        public string ComponentBuilderId
        {
            get { return _implementation.ComponentBuilderId; }
        }

        public string AnnotationProcessorId
        {
            // This is the same string as TransformationProcessorId, so one identifier names both
            // the annotation and the transformation step.
            get { return "Garletor.FileTypeSupport.Filters.JavaResources.JavaResourcesPreviewTransformationComponent"; }
        }

        public string TransformationProcessorId
        {
            get { return "Garletor.FileTypeSupport.Filters.JavaResources.JavaResourcesPreviewTransformationComponent"; }
        }

        public GeneratorId TargetGeneratorId
        {
            get { return _implementation.TargetGeneratorId; }
        }

        
        /// <summary>
        /// Annotates the BcmDocument tags with 
        /// additional formatting information useful for
        /// correctly rendering the preview.
        /// </summary>
        /// <param name="bcmDocument">Part of the original content</param>
        public virtual void Annotate(Document bcmDocument)
        {
            // Virtual so a subclass can change annotation; Transform stays non-virtual.
            this._implementation.Annotate(bcmDocument);
        }

        /// <summary>
        /// Transforms the input file into the targetFilePath
        /// </summary>
        /// <param name="inputFilePath">The absolute path to the input file</param>
        /// <param name="targetFilePath">The absolute path to the output file</param>
        public void Transform(string inputFilePath, string targetFilePath)
        {
            _implementation.Transform(inputFilePath, targetFilePath);
        }


        #endregion
    }
}
