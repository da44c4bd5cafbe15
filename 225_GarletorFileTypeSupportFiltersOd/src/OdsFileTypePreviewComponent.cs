/*
 * Supplies the spreadsheet preview component, with fixed identifier properties for the preview
 * framework. Annotate builds an OdsBcmSegmentAnnotator on each call and applies it to the BCM
 * document. Transform forwards the input and output paths as given to one
 * XlsxFileTypePreviewComponent that lives as long as this instance.
 */
using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.Odf.Preview.Ods.Annotation;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Odf
{
    internal class OdsFileTypePreviewComponent : AbstractFileTypePreviewComponent
    {
        #region Fields

        /// <summary>
        /// Created together with this component, so every Transform call on the instance goes
        /// through this same object.
        /// </summary>
        private readonly XlsxFileTypePreviewComponent _transformer = new XlsxFileTypePreviewComponent();
        
        #endregion

        #region AbstractFileTypePreviewComponent Implementation

        internal const string Id = "OdsFileTypePreviewComponent";
                
        public override string FileTypePreviewComponentId /* Should = OdsFileTypePreviewComponent.Id */ {
            get { return Id; }
        }

        public override string ComponentBuilderId {
            get { return "Ods 1.0.0.0"; }
        }

        public override GeneratorId TargetGeneratorId {
            get { return new GeneratorId("BcmPreview"); }
        }

        public override void Annotate(Document bcm)
        {
            // A new annotator per call keeps annotator instances separate across documents.
            new OdsBcmSegmentAnnotator().Annotate(bcm);
        }

        public override void Transform(string inputFilePath, string outputFilePath)
        {
            _transformer.Transform(inputFilePath, outputFilePath);
        }

        #endregion
    }
}
