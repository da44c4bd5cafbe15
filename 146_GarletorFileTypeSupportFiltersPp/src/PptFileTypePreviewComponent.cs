/*
 * Provides a PPT preview component that does no preview work itself: every settings, annotator,
 * generator and transform call is forwarded to one PptxFileTypePreviewComponent instance that it
 * owns. Only the two identifiers belong to this class: the component id constant and the builder
 * id from PptFilterConstants. Previews of this type are therefore registered under PPT but
 * produced by the PPTX logic.
 */
using Garletor.Core.Settings.Implementation.Json;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Ppt
{
    internal class PptFileTypePreviewComponent : AbstractFileTypePreviewComponentForSerializedBcm
    {
        /// <summary>
        /// Built once with the component and reused by every forwarded call, so settings passed to
        /// InitializeSettings reach the same instance that later handles Transform and
        /// GetAnnotator.
        /// </summary>
        private readonly PptxFileTypePreviewComponent _implementation = new PptxFileTypePreviewComponent();

        internal const string Id = "PptFileTypePreviewComponent";

        public override string FileTypePreviewComponentId
        {
            get
            {
                return Id;
            }
        }

        /// <summary>
        /// Ties this component to the PPT file type definition rather than to its own component id.
        /// </summary>
        public override string ComponentBuilderId
        {
            get
            {
                return PptFilterConstants.FileTypeDefinitionId;
            }
        }

        public override GeneratorId TargetGeneratorId
        {
            get
            {
                return _implementation.TargetGeneratorId;
            }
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

        public override void Transform(string inputFilePath, string outputFilePath)
        {
            _implementation.Transform(inputFilePath, outputFilePath);
        }
    }
}
