/*
 * Provides the RTF preview by wrapping a DOCX preview component. The component id and builder id
 * are RTF-specific. The target generator, settings load and save, annotator and file transform are
 * all passed unchanged to the wrapped instance.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;

namespace Garletor.FileTypeSupport.Native.RTF
{
    internal class RtfFileTypePreviewComponent : AbstractFileTypePreviewComponentForSerializedBcm
    {
        /// <summary>
        /// The single id that the component builder lists and accepts when building previews.
        /// </summary>
        internal const string Id = "RtfFileTypePreviewComponent";

        /// <summary>
        /// One DOCX component per RTF component, created with it and used for every delegated call.
        /// </summary>
        private readonly DocxFileTypePreviewComponent _implementation =
            new DocxFileTypePreviewComponent();

        public override string FileTypePreviewComponentId => Id;

        /// <summary>
        /// Links this preview to the builder whose file type id is the same constant.
        /// </summary>
        public override string ComponentBuilderId => Constants.FileTypeId;

        public override Framework.IntegrationApi.GeneratorId TargetGeneratorId
        {
            get { return _implementation.TargetGeneratorId; }
        }

        public override void InitializeSettings(Core.Settings.Implementation.Json.JsonSettingsBundle bundle,
            string fileTypeSettingsGroupId,
            string previewSettingsGroupId)
        {
            _implementation.InitializeSettings(bundle,
                fileTypeSettingsGroupId,
                previewSettingsGroupId);
        }

        public override void SaveSettingsToBundle(Core.Settings.Implementation.Json.JsonSettingsBundle bundle,
            string settingsGroupId)
        {
            _implementation.SaveSettingsToBundle(bundle,
                settingsGroupId);
        }

        public override IPartialBcmBasedSegmentAnnotator GetAnnotator()
        {
            return _implementation.GetAnnotator();
        }

        public override void Transform(string inputFilePath,
            string outputFilePath)
        {
            _implementation.Transform(inputFilePath,
                outputFilePath);
        }
    }
}
