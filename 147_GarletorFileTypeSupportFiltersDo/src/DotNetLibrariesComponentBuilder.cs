/*
 * Registers the .NET library file type (dll and exe) with the host framework. It describes the
 * type and builds each component the framework requests, mostly ignoring the name argument:
 * sniffer, extractor, generators, preview pieces, quick tags, verifiers, settings defaults and the
 * settings converter. FileTypeManager must be assigned before any Build method that uses it runs;
 * the preview builder reads the property through a delegate at call time. Extraction and
 * generation are paired: the extractor gets a regex embedded-content processor and an emoji
 * parser, and both file and abstract generators receive the same three processors through
 * AttachBilingualProcessorsToGenerator. Default settings and the settings converter cover the same
 * two settings classes, CommonSettings and EmbeddedContentRegexSettings.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Parser;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Settings;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Sniffer;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Writer;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Processors.Emoji;
using Garletor.FileTypeSupport.Filters.Processors.EmbeddedContent;
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Validators;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi.WebView;
using Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi.WinForm;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries
{
    /// <summary>
    /// A single instance answers every Build call. Only BuildPreviewControl forwards its name
    /// argument; the other builders ignore it.
    /// </summary>
    [FileTypeComponentBuilder(Id = "DotNetLibraries_FilterComponentBuilder_Id", Name = "DotNetLibraries_FilterComponentBuilderExtension_Name", Description = "DotNetLibraries_FilterComponentBuilderExtension_Description")]
    public class DotNetLibrariesComponentBuilder : IFileTypeComponentBuilder, IFileTypeDefinitionAware, IFileTypePreviewComponentsAware, IDefaultFileTypeSettingsProvider, IFileTypeSettingsConverterComponentBuilder
    {
        /// <summary>
        /// FileTypeDefinition assigned to the FileComponentBuilder
        /// </summary>
        public IFileTypeDefinition FileTypeDefinition { get; set; }
        /// <summary>
        /// FileTypeManager used to build FileTypeComponents
        /// </summary>
        public IFileTypeManager FileTypeManager { get; set; }

        /// <summary>
        /// The DotNetLibrariesPreviewComponentBuilder which creates the non serialized bcm components.
        /// </summary>
        private readonly DotNetLibrariesPreviewComponentBuilder _dotNetLibrariesPreviewComponentBuilder;

        /// <summary>
        /// Create a new <see cref="DotNetLibrariesComponentBuilder"/> instance.
        /// </summary>
        public DotNetLibrariesComponentBuilder()
        {
            // The lambda reads FileTypeManager only when a preview component is built. The
            // property is still unset while the constructor runs, so capturing its value here
            // would store null.
            _dotNetLibrariesPreviewComponentBuilder = new DotNetLibrariesPreviewComponentBuilder(() => FileTypeManager);
        }

        /// <summary>
        /// Fills in a framework-created information object rather than building one, so
        /// FileTypeManager must already be set.
        /// </summary>
        public IFileTypeInformation BuildFileTypeInformation(string name)
        {
            IFileTypeInformation fileTypeInformation = FileTypeManager.BuildFileTypeInformation();
            // The same identifier string is repeated as ComponentBuilderId in
            // DotNetLibrariesFileTypePreviewComponent; change both together.
            fileTypeInformation.FileTypeDefinitionId = new FileTypeDefinitionId(".NetLibraries v 1.0.0.0");
            fileTypeInformation.FileTypeName = new Core.Globalization.LocalizableString(StringResources.FileTypeName);
            fileTypeInformation.FileTypeDocumentName = new Core.Globalization.LocalizableString(StringResources.FileTypeDocumentName);
            fileTypeInformation.FileTypeDocumentsName = new Core.Globalization.LocalizableString(StringResources.FileTypeDocumentsName);
            fileTypeInformation.Description = new Core.Globalization.LocalizableString(StringResources.FileTypeDescription);
            // Concatenates to "*.dll;*.exe", one semicolon-separated pattern per extension.
            fileTypeInformation.FileDialogWildcardExpression = "*.dll;" + "*.exe";
            fileTypeInformation.Icon = new IconDescriptor("assembly://Garletor.FileTypeSupport.Filters.DotNetLibraries/Garletor.FileTypeSupport.Filters.DotNetLibraries.Resources.dll.ico");
            fileTypeInformation.DefaultFileExtension = "dll"; ;
            // One page is offered for the common settings and one for the embedded content
            // processor. These match the two settings classes whose defaults
            // PopulateDefaultSettingsBundle writes.
            fileTypeInformation.WinFormSettingsPageIds = new string[] { "CommonSettings", "EmbedddedContentProcessor_Settings" };

            return fileTypeInformation;
        }

        /// <summary>
        /// Create a new <see cref="INativeFileSniffer"/>.
        /// </summary>
        /// <param name="name">Ignored in this case as there is only one sniffer.</param>
        /// <returns>A new <see cref="DotNetLibrariesSniffer"/>.</returns>
        public INativeFileSniffer BuildFileSniffer(string name)
        {
            // The sniffer carries no state from this builder, so a fresh instance is returned on
            // every call.
            return new DotNetLibrariesSniffer();
        }

        /// <summary>
        /// Create a new <see cref="IFileExtractor"/> with a new <see cref="DotNetLibrariesParser"/>
        /// that uses the file type manager interface. Add to it a new <see cref="RegexEmbeddedBilingualProcessor"/>
        /// and a new <see cref="EmojiParserProcessor"/>.
        /// </summary>
        /// <param name="name">Ignored in this case as there is only one extractor.</param>
        /// <returns>A new <see cref="IFileExtractor"/>.</returns>
        public IFileExtractor BuildFileExtractor(string name)
        {
            var parser = new DotNetLibrariesParser();
            // The manager receives both the parser and this builder.
            var fileExtractor = FileTypeManager.BuildFileExtractor(parser, this);
            // Added in this order. AttachBilingualProcessorsToGenerator adds
            // RegexEmbeddedBilingualGenerator and EmojiWriterProcessor on the generator side.
            fileExtractor.AddBilingualProcessor(new RegexEmbeddedBilingualProcessor());
            fileExtractor.AddBilingualProcessor(new EmojiParserProcessor());

            return fileExtractor;
        }

        /// <summary>
        /// Create a new <see cref="IFileGenerator"/> with a new <see cref="DotNetLibrariesWriter"/>
        /// that uses the file type manager interface and attach the bilingual processors to it.
        /// </summary>
        /// <param name="name">Ignored in this case as there is only one generator.</param>
        /// <returns>A new <see cref="IFileGenerator"/>.</returns>
        public virtual IFileGenerator BuildFileGenerator(string name)
        {
            var writer = new DotNetLibrariesWriter();
            var fileGenerator = FileTypeManager.BuildFileGenerator(writer);

            // Shares the processor setup with BuildAbstractGenerator, so file output and preview
            // output pass through the same processors.
            return AttachBilingualProcessorsToGenerator(fileGenerator);
        }

        /// <inheritdoc cref="IFileTypeComponentBuilder.BuildAbstractGenerator"/>
        public IAbstractGenerator BuildAbstractGenerator(string name)
        {
            // The preview builder creates a generator around a WinFormHtmlPreviewWriter using the
            // manager returned by the delegate.
            var fileGenerator = _dotNetLibrariesPreviewComponentBuilder.BuildAbstractGenerator(name);

            return AttachBilingualProcessorsToGenerator(fileGenerator);
        }

        /// <inheritdoc cref="IFileTypeComponentBuilder.BuildAdditionalGeneratorsInfo"/>
        public IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(string name)
        {
            // Returns null; this type supplies no additional generators information.
            return null;
        }

        /// <inheritdoc cref="IFileTypeComponentBuilder.BuildBilingualGenerator"/>
        public IBilingualDocumentGenerator BuildBilingualGenerator(string name)
        {
            // Returns null; no bilingual document generator is built for this type.
            return null;
        }

        /// <inheritdoc cref="IFileTypeComponentBuilder.BuildPreviewApplication"/>
        public IAbstractPreviewApplication BuildPreviewApplication(string name) => null;

        /// <inheritdoc cref="IFileTypeComponentBuilder.BuildPreviewControl"/>
        public IAbstractPreviewControl BuildPreviewControl(string name)
        {
            // The preview builder maps "PreviewControl_Html" and "PreviewControl_HtmlSideBySide"
            // to WebView2 controllers and returns null for any other name.
            return _dotNetLibrariesPreviewComponentBuilder.BuildPreviewControl(name);
        }

        ///<inheritdoc cref="IFileTypeComponentBuilder.BuildPreviewSetsFactory"/>
        public IPreviewSetsFactory BuildPreviewSetsFactory(string name)
        {
            // The name is not forwarded. The factory always receives one HTML preview set, which
            // is also made the default.
            return _dotNetLibrariesPreviewComponentBuilder.BuildPreviewSetsFactory();
        }

        /// <inheritdoc cref="IFileTypeComponentBuilder.BuildQuickTagsFactory"/>
        public IQuickTagsFactory BuildQuickTagsFactory(string name)
        {
            var quickTagsFactory = FileTypeManager.BuildQuickTagsFactory();
            // Standard tags are the default bidi tags, German, English and French quote pairs, and
            // a HotKey placeholder that inserts "&".
            var standardQuickTags = QuickTagsBuilder.BuildStandardQuickTags();
            // The standard tags are set on the collection that GetQuickTags returns for a null
            // argument.
            quickTagsFactory.GetQuickTags(null).SetStandardQuickTags(standardQuickTags);

            return quickTagsFactory;
        }

        public IVerifierCollection BuildVerifierCollection(string name)
        {
            var verifierCollection = FileTypeManager.BuildVerifierCollection();
            // This verifier is the only bilingual verifier added here.
            verifierCollection.BilingualVerifiers.Add(new UniqueHotKeysValidator());
            return verifierCollection;
        }

        /// <inheritdoc cref="IDefaultFileTypeSettingsProvider.PopulateDefaultSettingsBundle"/>
        public void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // Defaults for both settings classes are saved under the given configuration id, so
            // each configuration gets its own copy.
            CommonSettings commonSettings = new CommonSettings();
            commonSettings.SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);

            EmbeddedContentRegexSettings embeddedContentRegexSettings = new EmbeddedContentRegexSettings();
            embeddedContentRegexSettings.SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
        }

        /// <inheritdoc cref="IFileTypeSettingsConverterComponentBuilder.BuildFileTypeSettingsConverter"/>
        public IFileTypeSettingsConverter BuildFileTypeSettingsConverter(string name)
        {
            // One conversion delegate is passed per settings class. These are the same two classes
            // whose defaults PopulateDefaultSettingsBundle saves.
            return new GenericFileTypeSettingsConverter(
                SettingsFormatConverter.ConvertSettings<CommonSettings>,
                SettingsFormatConverter.ConvertSettings<EmbeddedContentRegexSettings>
            );
        }

        /// <summary>
        /// Attaches the bilingual processors to a generator
        /// </summary>
        /// <param name="generator">The generator we want to attach the bilingual processos</param>
        /// <returns>The generator with attaches bilingual processor</returns>
        private IFileGenerator AttachBilingualProcessorsToGenerator(IFileGenerator generator)
        {
            // Three processors are attached in this order: copy source into empty targets, regex
            // embedded content, then emoji writing. The generator passed in is also the one
            // returned.
            generator.AddBilingualProcessor(new CopySourceToEmptyTargetProcessor(
            ));
            generator.AddBilingualProcessor(new RegexEmbeddedBilingualGenerator());
            generator.AddBilingualProcessor(new EmojiWriterProcessor());
            return generator;
        }

        /// <inheritdoc cref="IFileTypePreviewComponentsAware.GetFileTypePreviewComponentIds()"/>
        public IReadOnlyList<string> GetFileTypePreviewComponentIds()
        {
            // Lists exactly one id, which BuildFileTypePreviewComponent is the only method to
            // accept.
            return new[] { DotNetLibrariesFileTypePreviewComponent.Id };
        }

        /// <inheritdoc cref="IFileTypePreviewComponentsAware.BuildFileTypePreviewComponent"/>
        public IFileTypePreviewComponent BuildFileTypePreviewComponent(string fileTypePreviewComponentId)
        {
            // Any other id throws ArgumentException, including null, because == on a null string
            // yields false.
            if (fileTypePreviewComponentId == DotNetLibrariesFileTypePreviewComponent.Id)
            {
                return new DotNetLibrariesFileTypePreviewComponent();
            }
            throw new ArgumentException("Preview component with the specified id does not exist.",
                nameof(fileTypePreviewComponentId));
        }
    }
}
