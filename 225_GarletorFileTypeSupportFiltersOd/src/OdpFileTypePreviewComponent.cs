/*
 * Supplies the presentation preview component, whose fixed identifier properties describe it to
 * the preview framework. Annotate runs a newly built OdpBcmSegmentAnnotator over the given BCM
 * document. Transform passes both file paths, unchanged, to a single PptxFileTypePreviewComponent
 * that this instance holds.
 */
using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.Odf.Preview.Odp.Annotation;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Odf
{
    internal class OdpFileTypePreviewComponent : AbstractFileTypePreviewComponent
    {
        #region Fields

        /// <summary>
        /// Built once with this component and reused by every Transform call instead of being
        /// created per call.
        /// </summary>
        private readonly PptxFileTypePreviewComponent _transformer = new PptxFileTypePreviewComponent();
        
        #endregion

        #region AbstractFileTypePreviewComponent Implementation

        internal const string Id = "OdpFileTypePreviewComponent";
                
        public override string FileTypePreviewComponentId /* Should = OdpFileTypePreviewComponent.Id */ {
            get { return Id; }
        }

        public override string ComponentBuilderId {
            get { return "Odp 1.0.0.0"; }
        }

        public override GeneratorId TargetGeneratorId {
            get { return new GeneratorId("BcmPreview"); }
        }

        public override void Annotate(Document bcm)
        {
            // A fresh annotator is built on each call, so annotator instances are never shared
            // between documents.
            new OdpBcmSegmentAnnotator().Annotate(bcm);
        }

        public override void Transform(string inputFilePath, string outputFilePath)
        {
            _transformer.Transform(inputFilePath, outputFilePath);
        }

        #endregion
    }
}
