/*
 * Marks segment boundaries for preview: the component, registered under a fixed id for the default
 * generator, passes a document to a new annotator, and that annotator's AnnotateSegment adds a
 * start annotation and then an end annotation to each segment it receives, both carrying the
 * segment id and encoded by one transcoder.
 */
using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;
using Garletor.FileTypeSupport.Filters.Xml.Preview.LanguageCloud.Common;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Preview.LanguageCloud
{
    internal class AemAnnotatingFileTypePreviewComponent : AbstractFileTypePreviewComponent
    {
        /// <summary>
        /// A const, so the id returned by FileTypePreviewComponentId always matches what other code
        /// reads from this field.
        /// </summary>
        internal const string Id = "AemAnnotatingFileTypePreviewComponent";
        public override string FileTypePreviewComponentId
        {
            get { return Id; }
        }

        public override GeneratorId TargetGeneratorId
        {
            get { return GeneratorId.Default; }
        }

        public override void Annotate(Document bcm)
        {
            // A fresh annotator, with its own transcoder, is built on each call, so nothing held
            // by the transcoder carries over between documents.
            new AemBcmSegmentAnnotator().Annotate(bcm);
        }
    }

    internal class AemBcmSegmentAnnotator : AbstractBcmSegmentAnnotator
    {
        private readonly AnnotationTranscoder _annotationTranscoder = new AnnotationTranscoder();

        /// <summary>
        /// The start annotation is added before the end one, and both use the same transcoder
        /// instance.
        /// </summary>
        protected override void AnnotateSegment(Garletor.Core.Bcm.BcmModel.Segment segment, string segmentId)
        {
            AnnotationHelpers.AddSegmentStartAnnotation(segment, segmentId, _annotationTranscoder);
            AnnotationHelpers.AddSegmentEndAnnotation(segment, segmentId, _annotationTranscoder);
        }
    }
}
