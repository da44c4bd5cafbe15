/*
 * Adapts a preview component to IPreviewTransformationComponent by forwarding the builder id, the
 * target generator id, annotation and transformation to one owned
 * AemAnnotatingFileTypePreviewComponentForOldXml. Only the annotation and transformation processor
 * ids are supplied here.
 */
using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Native.Xml.Preview.LanguageCloud
{
    public class AemPreviewTransformationComponentForOldXml : IPreviewTransformationComponent
    {
        /// <summary>
        /// Created once per wrapper and shared by every forwarded call.
        /// </summary>
        private readonly AemAnnotatingFileTypePreviewComponentForOldXml
            _implementation = new AemAnnotatingFileTypePreviewComponentForOldXml();

        public string ComponentBuilderId
        {
            get { return _implementation.ComponentBuilderId; }
        }

        public string AnnotationProcessorId
        {
            // Uses this wrapper's full type name, not the wrapped component's id.
            get { return typeof (AemPreviewTransformationComponentForOldXml).ToString(); }
        }

        public string TransformationProcessorId
        {
            get { return ""; }
        }

        public GeneratorId TargetGeneratorId
        {
            get { return _implementation.TargetGeneratorId; }
        }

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
