/*
 * Exposes PptxFileTypePreviewComponent through IPreviewTransformationComponent and ISettingsAware
 * by forwarding each call to a private instance. The builder and generator ids are read from that
 * instance. InitializeSettings accepts only a JsonSettingsBundle. It passes configurationId as the
 * file-type settings group id and null as the preview group id.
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
    public class PptxPreviewTransformationComponent
        : IPreviewTransformationComponent, ISettingsAware
    {
        private readonly PptxFileTypePreviewComponent _implementation =
            new PptxFileTypePreviewComponent();
        public string ComponentBuilderId => _implementation.ComponentBuilderId;
        public string AnnotationProcessorId => "Garletor.FileTypeSupport.Filters.MicrosoftOffice.PptxPreviewTransformationComponent";
        public string TransformationProcessorId => "Garletor.FileTypeSupport.Filters.MicrosoftOffice.PptxPreviewTransformationComponent";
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
        /// A null settingsBundle also fails the as-cast and throws here. The inner component's
        /// reset-to-defaults branch is therefore reached only through a null configurationId.
        /// </summary>
        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            var bundle = settingsBundle as JsonSettingsBundle;
            if (bundle == null)
                throw new ArgumentException(
                    "The preview component can only use json settings bundles.", nameof(settingsBundle));

            // Example: bundle B with configurationId "cfg" makes the inner component read
            // ProcessNotes from group "cfg" of B.
            _implementation.InitializeSettings(bundle, configurationId, null);
        }
    }
}
