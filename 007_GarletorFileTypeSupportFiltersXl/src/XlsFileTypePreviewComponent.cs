/*
 * Provides preview for the XLS file type by passing every preview operation to one internal XLSX
 * preview component. It still reports its own component id and the XLS file type definition id.
 * Settings, the annotator, the target generator and the transform all come from that single
 * wrapped instance, so settings loaded through this wrapper are the ones its Transform uses.
 */
using Garletor.Core.Settings.Implementation.Json;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Xls
{
    internal class XlsFileTypePreviewComponent : AbstractFileTypePreviewComponentForSerializedBcm
    {
        /// <summary>
        /// Reported as this component's id in place of the wrapped component's id.
        /// </summary>
        internal const string Id = "XlsFileTypePreviewComponent";

        #region Private fields

        /// <summary>
        /// Created along with the wrapper and kept for its lifetime; all preview state, settings
        /// included, lives in this instance.
        /// </summary>
        private readonly XlsxFileTypePreviewComponent _implementation = new XlsxFileTypePreviewComponent();

	    #endregion

        #region IFileTypePreviewComponent implementation

        public override string FileTypePreviewComponentId
        {
            get { return Id; }
        }

        public override string ComponentBuilderId
        {
            // Links the component to the XLS file type definition rather than to the XLSX one.
            get { return XlsFiltersConstants.FileTypeDefinitionId; }
        }

        public override GeneratorId TargetGeneratorId
        {
            get { return _implementation.TargetGeneratorId; }
        }

        public override void InitializeSettings(JsonSettingsBundle bundle, string fileTypeSettingsGroupId, string previewSettingsGroupId)
        {
            _implementation.InitializeSettings(bundle, fileTypeSettingsGroupId, previewSettingsGroupId);
        }

        public override void SaveSettingsToBundle(JsonSettingsBundle bundle, string settingsGroupId)
        {
            _implementation.SaveSettingsToBundle(bundle, settingsGroupId);
        }

        public override IPartialBcmBasedSegmentAnnotator GetAnnotator()
        {
            return _implementation.GetAnnotator();
        }

        /// <summary>
        /// No XLS-specific step runs here; the XLSX transform receives the same input and output
        /// paths unchanged.
        /// </summary>
        public override void Transform(string inputFilePath, string outputFilePath)
        {
            _implementation.Transform(inputFilePath, outputFilePath);
        }
        
        #endregion
    }
}
