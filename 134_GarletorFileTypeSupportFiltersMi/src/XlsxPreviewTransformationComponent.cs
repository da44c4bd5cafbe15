/*
 * Exposes XlsxFileTypePreviewComponent through IPreviewTransformationComponent and ISettingsAware
 * by forwarding every call to one private instance, so settings given here affect later Transform
 * calls. The processor ids are fixed strings equal to this class's full name. The builder and
 * generator ids are read from the inner component.
 */
using System;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Settings;
using Garletor.Core.Settings.Implementation.Json;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice
{
    public class XlsxPreviewTransformationComponent
        : IPreviewTransformationComponent, ISettingsAware
    {
        private readonly XlsxFileTypePreviewComponent _implementation =
            new XlsxFileTypePreviewComponent();
        public string ComponentBuilderId => _implementation.ComponentBuilderId;
        public string AnnotationProcessorId => "Garletor.FileTypeSupport.Filters.MicrosoftOffice.XlsxPreviewTransformationComponent";
        public string TransformationProcessorId => "Garletor.FileTypeSupport.Filters.MicrosoftOffice.XlsxPreviewTransformationComponent";
        public GeneratorId TargetGeneratorId => _implementation.TargetGeneratorId;
        public void Annotate(Document bcmDocument)
        {
            _implementation.Annotate(bcmDocument);
        }
        public void Transform(string inputFilePath, string targetFilePath)
        {
            _implementation.Transform(inputFilePath, targetFilePath);
        }
        /// <summary>
        /// Only a JsonSettingsBundle is accepted; any other bundle type, or null, throws
        /// ArgumentException before the settings are touched.
        /// </summary>
        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            var bundle = settingsBundle as JsonSettingsBundle;
            if (bundle == null)
                throw new ArgumentException(
                    "The preview component can only use json settings bundles.", nameof(settingsBundle));

            // configurationId becomes the file-type group id. A null configurationId makes the
            // inner component reset to defaults rather than read the bundle.
            _implementation.InitializeSettings(bundle, configurationId, null);
        }
    }
}
