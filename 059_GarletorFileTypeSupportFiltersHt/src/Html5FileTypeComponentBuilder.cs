/*
 * Builds the components of an HTML 5 file type for a file type manager. Pages are parsed by a
 * parser, and bilingual content is passed through the settings-driven regular expression processor
 * before it is written back. FileTypeManager must be set before any Build method that uses it is
 * called, since those methods call it directly. The default settings bundle, the settings
 * converter and the entity settings all get their entity settings from the virtual
 * CreateEntitySettings, so a subclass can replace them in one place, as the embedded-content
 * builder does.
 */
using System;
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Common.Settings;
using Garletor.FileTypeSupport.Filters.Html.Infrastructure.Context;
using Garletor.FileTypeSupport.Filters.Html.Parser;
using Garletor.FileTypeSupport.Filters.Html.Services.EmbeddedContent;
using Garletor.FileTypeSupport.Filters.Html.Settings;
using Garletor.FileTypeSupport.Filters.Html.Settings.EmbeddedContent;
using Garletor.FileTypeSupport.Filters.Html.Settings.Entity;
using Garletor.FileTypeSupport.Filters.Html.Settings.Parser;
using Garletor.FileTypeSupport.Filters.Html.Settings.Preview;
using Garletor.FileTypeSupport.Filters.Html.Settings.Whitespace;
using Garletor.FileTypeSupport.Filters.Html.Settings.Writer;
using Garletor.FileTypeSupport.Filters.Html.Sniffer;
using Garletor.FileTypeSupport.Filters.Html.Writer;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Html
{
    /// <summary>
    /// The HTML 5 file type: pages read by <see cref="HtmlFileParser"/> and written back by
    /// <see cref="HtmlFileWriter"/>, with the regular expression processor of the embedded content settings over
    /// their text. Its settings are those of <see cref="SettingsContext"/>; the converter moves them between the XML
    /// and JSON formats.
    /// </summary>
    [FileTypeComponentBuilder(Id = "Html5_FilterComponentBuilderExtension_Id",
        Name = "Html5_FilterComponentBuilderExtension_Name",
        Description = "Html5_FilterComponentBuilderExtension_Description")]
    public class Html5FileTypeComponentBuilder : IFileTypeComponentBuilder, IFileTypeDefinitionAware, IDefaultFileTypeSettingsProvider,
        IFileTypeSettingsConverterComponentBuilder, IFileTypePreviewComponentsAware
    {
        /// <summary>
        /// Base of every localizable resource key; each key is this base, then ResourcePrefix, then
        /// a suffix. For example, "Html5" gives ...PluginResources/Html5_FileTypeName.
        /// </summary>
        private const string Resources = "assembly://Garletor.FileTypeSupport.Filters.Html/Garletor.FileTypeSupport.Filters.Html.PluginResources/";

        public IFileTypeManager FileTypeManager { get; set; }

        public IFileTypeDefinition FileTypeDefinition { get; set; }

        /// <summary>
        /// A subclass overrides this identifier and ResourcePrefix together, so that one builder
        /// gives its own file type with its own display strings.
        /// </summary>
        protected virtual string FileTypeDefinitionId => "Html 5 2.0.0.0";

        protected virtual string ResourcePrefix => "Html5";

        public virtual IFileTypeInformation BuildFileTypeInformation(string name)
        {
            // The manager creates the information object. Each field set below overwrites what it
            // holds, and a subclass can overwrite them again after calling this method.
            var info = FileTypeManager.BuildFileTypeInformation();
            info.FileTypeDefinitionId = new FileTypeDefinitionId(FileTypeDefinitionId);
            info.FileTypeName = new LocalizableString(Resources + ResourcePrefix + "_FileTypeName");
            info.FileTypeDocumentName = new LocalizableString(Resources + ResourcePrefix + "_FileTypeNameSingular");
            info.FileTypeDocumentsName = new LocalizableString(Resources + ResourcePrefix + "_FileTypeNamePlural");
            info.Description = new LocalizableString(Resources + ResourcePrefix + "_FileTypeDescription");
            info.FileTypeFrameworkVersion = new Version(2, 0, 0, 0);
            // Files are offered in file dialogs by these two extensions. The embedded-content
            // subclass clears this so that no file matches by name.
            info.FileDialogWildcardExpression = "*.htm;*.html";
            info.DefaultFileExtension = "html";
            return info;
        }

        public virtual INativeFileSniffer BuildFileSniffer(string name) => new HtmlFileSniffer();

        public IFileExtractor BuildFileExtractor(string name)
        {
            // The parser gets the same definition identifier as the file type information. The
            // builder itself is passed to the manager alongside the parser.
            var extractor = FileTypeManager.BuildFileExtractor(new HtmlFileParser(FileTypeDefinitionId), this);
            // The processor is added after the extractor is built, so it works on the bilingual
            // content the parser produces.
            extractor.AddBilingualProcessor(new SettingsBasedRegexEmbeddedContentProcessor());
            return extractor;
        }

        public IFileGenerator BuildFileGenerator(string name)
        {
            return FileTypeManager.BuildFileGenerator(new HtmlFileWriter(FileTypeDefinitionId));
        }

        public IAbstractGenerator BuildAbstractGenerator(string name) => null;

        public IQuickTagsFactory BuildQuickTagsFactory(string name) => FileTypeManager.BuildQuickTagsFactory();

        public IPreviewSetsFactory BuildPreviewSetsFactory(string name) => null;

        public IVerifierCollection BuildVerifierCollection(string name) => null;

        public IAbstractPreviewApplication BuildPreviewApplication(string name) => null;

        public IAbstractPreviewControl BuildPreviewControl(string name) => null;

        public IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(string name) => null;

        public IBilingualDocumentGenerator BuildBilingualGenerator(string name) => null;

        /// <summary>
        /// Writes the default values of all six settings groups for one configuration into the
        /// bundle.
        /// </summary>
        public void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            foreach (var settings in CreateSettings(fileTypeConfigurationId))
            {
                // Resetting comes before saving, so the bundle gets the defaults and not values
                // that were already set for this configuration.
                settings.ResetToDefaults();
                settings.SaveToSettingsBundle(settingsBundle, fileTypeConfigurationId);
            }
        }

        public IFileTypeSettingsConverter BuildFileTypeSettingsConverter(string name)
        {
            // Each factory creates an empty settings object of one kind for a configuration id.
            // Only the parser and embedded content settings use that id. The entity factory calls
            // the virtual method, so a subclass converts its own entity settings.
            return new FileTypeSettingsConverter(
                id => new HtmlParserSettings { FileTypeDefinitionId = id },
                id => new EmbeddedContentSettings(id),
                id => CreateEntitySettings(),
                id => new WhitespaceHandlingSettings(),
                id => new WriterSettings(),
                id => new PreviewSettings());
        }

        public IReadOnlyList<string> GetFileTypePreviewComponentIds()
        {
            return new[] { HtmlFileTypePreviewComponent.Id };
        }

        /// <summary>
        /// Only the one id listed by GetFileTypePreviewComponentIds gives a component. A new
        /// instance is created on each call.
        /// </summary>
        public IFileTypePreviewComponent BuildFileTypePreviewComponent(string fileTypePreviewComponentId)
        {
            if (fileTypePreviewComponentId == HtmlFileTypePreviewComponent.Id)
            {
                return new HtmlFileTypePreviewComponent();
            }

            // Any other id, null included, is rejected here and not answered with null.
            throw new ArgumentException("Preview component with the specified id does not exist.", nameof(fileTypePreviewComponentId));
        }

        /// <summary>
        /// The entity settings of the file type; content embedded in other files keeps the joiners as text.
        /// </summary>
        protected virtual EntitySettings CreateEntitySettings() => new HtmlEntitySettings();

        private IEnumerable<FileTypeSettingsBase> CreateSettings(string fileTypeConfigurationId)
        {
            // The context supplies five of the settings groups for the configuration id.
            var context = new SettingsContext(fileTypeConfigurationId);
            // The entity settings come from the virtual method and not from the context, so the
            // bundle matches what the converter creates.
            return new FileTypeSettingsBase[]
            {
                context.HtmlParserSettings, context.EmbeddedContentSettings, CreateEntitySettings(), context.HtmlWhitespaceSettings,
                context.WriterSettings, context.PreviewSettings
            };
        }
    }
}
