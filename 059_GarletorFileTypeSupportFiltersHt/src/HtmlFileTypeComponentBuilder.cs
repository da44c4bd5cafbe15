using System;
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Html.Infrastructure.Context;
using Garletor.FileTypeSupport.Filters.Html.Services.EmbeddedContent;
using Garletor.FileTypeSupport.Filters.Html.Sniffer;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.PreviewControls;

namespace Garletor.FileTypeSupport.Filters.Html
{
    /// <summary>
    /// The HTML 5 file type: its information, sniffer, parser, writer, default settings and preview.
    /// The attribute values are keys of the plug-in resources.
    /// </summary>
    [FileTypeComponentBuilder(Id = "Html5_FilterComponentBuilder_Id", Name = "Html5_FilterComponentBuilderExtension_Name", Description = "Html5_FilterComponentBuilderExtension_Description")]
    internal class HtmlFileTypeComponentBuilder : IFileTypeComponentBuilder, IFileTypeDefinitionAware, IDefaultFileTypeSettingsProvider, IFileTypePreviewComponentsAware
    {
        internal const string FileTypeDefinitionId = "Html 5 2.0.0.0";

        public IFileTypeManager FileTypeManager { get; set; }

        public IFileTypeDefinition FileTypeDefinition { get; set; }

        public IFileTypeInformation BuildFileTypeInformation(string name)
        {
            var info = FileTypeManager.BuildFileTypeInformation();
            info.FileTypeDefinitionId = new FileTypeDefinitionId(FileTypeDefinitionId);
            info.FileTypeName = new LocalizableString("HTML 5");
            info.FileTypeDocumentName = new LocalizableString("HTML 5 Document");
            info.FileTypeDocumentsName = new LocalizableString("HTML 5 Documents");
            info.Description = new LocalizableString("HTML 5 web pages");
            info.FileDialogWildcardExpression = "*.htm;*.html";
            info.DefaultFileExtension = "html";
            info.WinFormSettingsPageIds = new[] { "HtmlEmbedded_EntitySettings" };
            return info;
        }

        public IQuickTagsFactory BuildQuickTagsFactory(string name) => null;

        public INativeFileSniffer BuildFileSniffer(string name) => new HtmlFileSniffer();

        public IFileExtractor BuildFileExtractor(string name)
        {
            var extractor = FileTypeManager.BuildFileExtractor(new HtmlParser(), this);
            extractor.AddBilingualProcessor(new SettingsBasedRegexEmbeddedContentProcessor());
            return extractor;
        }

        public IFileGenerator BuildFileGenerator(string name)
        {
            var fileGenerator = FileTypeManager.BuildFileGenerator(new HtmlWriter());
            // An untranslated paragraph keeps its source text instead of becoming empty.
            fileGenerator.AddBilingualProcessor(new CopySourceToEmptyTargetProcessor());
            return fileGenerator;
        }

        public IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(string name) => null;

        public IAbstractGenerator BuildAbstractGenerator(string name) => BuildFileGenerator(name);

        public IPreviewSetsFactory BuildPreviewSetsFactory(string name) => null;

        public IAbstractPreviewControl BuildPreviewControl(string name) => null;

        public IAbstractPreviewApplication BuildPreviewApplication(string name) => null;

        public IBilingualDocumentGenerator BuildBilingualGenerator(string name) => null;

        public IVerifierCollection BuildVerifierCollection(string name) => null;

        public void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var settings = new SettingsContext(fileTypeConfigurationId);
            settings.HtmlParserSettings.SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
            settings.HtmlEntitySettings.SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
            settings.HtmlWhitespaceSettings.SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
            settings.WriterSettings.SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
            settings.EmbeddedContentSettings.SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
        }

        public IReadOnlyList<string> GetFileTypePreviewComponentIds() => new[] { HtmlFileTypePreviewComponent.Id };

        public IFileTypePreviewComponent BuildFileTypePreviewComponent(string fileTypePreviewComponentId)
        {
            if (fileTypePreviewComponentId == HtmlFileTypePreviewComponent.Id)
            {
                return new HtmlFileTypePreviewComponent();
            }

            throw new ArgumentException("Preview component with the specified id does not exist.", nameof(fileTypePreviewComponentId));
        }
    }
}
