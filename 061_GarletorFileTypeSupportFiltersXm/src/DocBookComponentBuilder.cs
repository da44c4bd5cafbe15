using System;
using System.Collections.Generic;
using Autofac;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Common.Settings;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Processors.EmbeddedContent;
using Garletor.FileTypeSupport.Filters.Processors.Emoji;
using Garletor.FileTypeSupport.Filters.Xml.Core.Processors;
using Garletor.FileTypeSupport.Filters.Xml.Core.Validation;
using Garletor.FileTypeSupport.Filters.Xml.DocBook.Bootstrap;
using Garletor.FileTypeSupport.Filters.Xml.DocBook.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Preview.FileTypePreviewComponents;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xml.DocBook
{
    /// <summary>
    /// <para>Component builder for the DocBook filter.</para>
    /// <para>Implements the <see cref="IFileTypeComponentBuilder"/> interface.</para>
    /// <para>Uses custom service registration in order to not rely on global registration collisions resolution.</para>
    /// </summary>
    [FileTypeComponentBuilder(Id = "DocBook_FilterComponentBuilderExtension_Id",
                                Name = "DocBook_FilterComponentBuilderExtension_Name",
                                Description = "DocBook_FilterComponentBuilderExtension_Description")]
    public class DocBookComponentBuilder : AbstractXmlFilterComponentBuilder, IDefaultFileTypeSettingsProvider, IFileTypeSettingsConverterComponentBuilder, IFileTypePreviewComponentsAware
    {
        #region Members

        /// <summary>
        /// The dependency injection container for this filter.
        /// </summary>
        private IContainer _container;

        #endregion

        #region Overrides

        /// <summary>
        /// Builds the file type description.
        /// </summary>
        /// <param name="name">The name of the file type definition file.</param>
        /// <returns>The <see cref="IFileTypeInformation"/> representing the file type description.</returns>
        public override IFileTypeInformation BuildFileTypeInformation(string name)
        {
            // The id set here must equal DocBookConstants.FileTypeDefinitionId, which the sniffer,
            // the default settings lookup and the parser settings also key on; changing one
            // without the others breaks the match.
            IFileTypeInformation result = FileTypeManager.BuildFileTypeInformation();
            result.FileTypeDefinitionId = new FileTypeDefinitionId(DocBookConstants.FileTypeDefinitionId);
            result.FileTypeName = new LocalizableString(Resources.FileTypeName);
            result.FileTypeDocumentName = new LocalizableString(Resources.FileTypeNameSingular);
            result.FileTypeDocumentsName = new LocalizableString(Resources.FileTypeNamePlural);
            result.Description = new LocalizableString(Resources.Description);
            result.FileDialogWildcardExpression = "*.xml";
            result.DefaultFileExtension = "xml";
            result.Icon = new IconDescriptor("assembly://Garletor.FileTypeSupport.Filters.Xml_2.DocBook/Garletor.FileTypeSupport.Filters.Xml.DocBook.FilterDefinition.ico");
            // Each id names a settings page shown for this file type; the order here is the order
            // the pages appear, and it follows the settings list in PopulateDefaultSettingsBundle.
            result.WinFormSettingsPageIds = new[]
                                            {
                                                "DocBook_2_FileTypeDetectionSettings",
                                                "DocBook_2_ParserSettings",
                                                "Xml_2_WriterSettings",
                                                "Xml_2_EntitySettings",
                                                "Xml_2_NamespaceMapping",
                                                "Xml_2_WhitespaceNormalization",
                                                "Xml_2_PreviewSettings",
                                                "Xml_2_ValidationSettings",
                                                "DocBook_2_EmbedddedContentProcessor",
                                                "Xml_2_QuickTagsSettings",
                                            };
            return result;
        }

        /// <summary>
        /// Builds the quick tags factory.
        /// </summary>
        /// <param name="name">The name of the file type definition file.</param>
        /// <returns>The <see cref="IQuickTagsFactory"/> providing the quick tags for the filter.</returns>
        public override IQuickTagsFactory BuildQuickTagsFactory(string name)
        {
            IQuickTagsFactory result = FileTypeManager.BuildQuickTagsFactory();

            // Standard quick tags are set on the tags fetched with null file properties, so they
            // apply to every file of this type rather than to one file.
            result.GetQuickTags(null).SetStandardQuickTags(DocBookQuickTagBuilder.BuildStandardQuickTags());

            return result;
        }

        /// <summary>
        /// Builds a native file sniffer for given file type.
        /// </summary>
        /// <param name="name">The name of the file type definition file.</param>
        /// <returns>The <see cref="INativeFileSniffer"/> for the filter.</returns>
        public override INativeFileSniffer BuildFileSniffer(string name)
        {
            // The container is dropped before each sniffer, extractor and generator is built, so
            // every one of them gets a freshly configured container and no resolved state is
            // shared between them.
            ResetContainer();
            return ConfigureContainer().Resolve<DocBookFileSniffer>();
        }

        /// <summary>
        /// Builds a file extractor.
        /// </summary>
        /// <param name="name">The name of the file type definition file.</param>
        /// <returns>The <see cref="IFileExtractor"/> for the filter.</returns>
        public override IFileExtractor BuildFileExtractor(string name)
        {
            ResetContainer();
            // The parser comes from the container because its constructor needs an
            // IComponentContext to resolve its own services.
            var bilingualParser = ConfigureContainer().Resolve<DocBookParser>();
            IFileExtractor result = FileTypeManager.BuildFileExtractor(bilingualParser, this);

            // Bilingual processors run in the order added: text instances are merged first, so
            // whitespace handling, embedded content matching and emoji parsing all see whole runs
            // of text.
            result.AddBilingualProcessor(new TextInstanceMergingProcessor());

            result.AddBilingualProcessor(new WhitespaceProcessor());

            // Embedded content is matched by regex before emoji are parsed, so emoji inside
            // embedded content are handled within that content.
            result.AddBilingualProcessor(new RegexEmbeddedBilingualProcessor());
            result.AddBilingualProcessor(new EmojiParserProcessor());

            return result;
        }

        /// <summary>
        /// Builds a file generator.
        /// </summary>
        /// <param name="name">The name of the file type definition file.</param>
        /// <returns>The <see cref="IFileGenerator"/> for the filter.</returns>
        public override IFileGenerator BuildFileGenerator(string name)
        {
            ResetContainer();
            var writer = ConfigureContainer().Resolve<DocBookWriter>();
            IFileGenerator result = FileTypeManager.BuildFileGenerator(writer);

            // Empty targets are filled from the source before the embedded content and emoji
            // writers run, so untranslated segments are still written out.
            result.AddBilingualProcessor(new CopySourceToEmptyTargetProcessor());
            result.AddBilingualProcessor(new RegexEmbeddedBilingualGenerator());
            result.AddBilingualProcessor(new EmojiWriterProcessor());

            return result;
        }

        /// <summary>
        /// Resets the service registration container.
        /// </summary>
        private void ResetContainer()
        {
            _container = null;
        }

        /// <summary>
        /// Builds the verifier collection of concrete native or bilingual verifiers for given file type.
        /// </summary>
        /// <param name="name">The name of the file type definition file.</param>
        /// <returns>The configured <see cref="IVerifierCollection"/>.</returns>
        public override IVerifierCollection BuildVerifierCollection(string name)
        {
            // Unlike the other builders this does not reset the container, so it reuses whichever
            // container is current, or configures one if none exists yet.
            var container = ConfigureContainer();

            IVerifierCollection result = FileTypeManager.BuildVerifierCollection();

            result.NativeVerifiers.Add(container.Resolve<XmlValidator>());

            return result;
        }

        /// <summary>
        /// <para>Implements the <see cref="IDefaultFileTypeSettingsProvider"/> interface.</para>
        /// <para>Populate the given <see cref="ISettingsBundle"/> with DocBook Filter file type and parser settings using their default values.</para>
        /// </summary>
        /// <param name="settingsBundle">A <see cref="ISettingsBundle"/> where the default <see cref="FileTypeSettings"/>
        /// should be populated.</param>
        /// <param name="fileTypeConfigurationId">A configuration ID that denotes which file type the
        /// settings should be populated from. A <see cref="FileTypeSettings"/> implementation may support
        /// more than one type of file type.</param>
        public void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // Populate the settings bundle
            FileTypeSettingsBase[] settings =
            {
                new DocBookFileTypeDetectionSettings(),
                new DocBookParserSettings(),
                new XmlWriterSettings(),
                new UniqueEntitySettings(),
                new XmlNamespaceSettings(),
                new XmlWhitespaceHandlingSettings(),
                new PreviewSettings(),
                new ValidationSettings(),
                new EmbeddedContentProcessingSettings(),
                new EmbeddedContentRegexSettings(),
                new QuickInsertsSettings(),
            };
            // Each settings group writes only its own defaults under the given configuration id;
            // the list must match the one in BuildFileTypeSettingsConverter so that every saved
            // group can also be converted.
            foreach (FileTypeSettingsBase s in settings)
            {
                s.SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
            }
        }

        /// <summary>
        /// Configures and gets the service container.
        /// </summary>
        /// <returns>The container for service registration.</returns>
        private IContainer ConfigureContainer()
        {
            // Builds the container lazily on first use and then reuses it until ResetContainer
            // clears it.
            return _container ?? (_container = DocBookBootRegistry.Configure());
        }

        /// <summary>
        /// <para>Implements the <see cref="IFileTypeSettingsConverterComponentBuilder"/> interface.</para>
        /// <para>Builds a settings converter for this file type.</para>
        /// </summary>
        /// <param name="name">The name of the file type definition.</param>
        /// <returns>The <see cref="IFileTypeSettingsConverter"/> instance.</returns>
        public IFileTypeSettingsConverter BuildFileTypeSettingsConverter(string name)
        {
            // One converter per settings group, in the same order as the defaults in
            // PopulateDefaultSettingsBundle; a group added there needs a converter here too.
            return new GenericFileTypeSettingsConverter(
                SettingsFormatConverter.ConvertSettings<DocBookFileTypeDetectionSettings>,
                SettingsFormatConverter.ConvertSettings<DocBookParserSettings>,
                SettingsFormatConverter.ConvertSettings<XmlWriterSettings>,
                SettingsFormatConverter.ConvertSettings<UniqueEntitySettings>,
                SettingsFormatConverter.ConvertSettings<XmlNamespaceSettings>,
                SettingsFormatConverter.ConvertSettings<XmlWhitespaceHandlingSettings>,
                SettingsFormatConverter.ConvertSettings<PreviewSettings>,
                SettingsFormatConverter.ConvertSettings<ValidationSettings>,
                SettingsFormatConverter.ConvertSettings<EmbeddedContentProcessingSettings>,
                SettingsFormatConverter.ConvertSettings<EmbeddedContentRegexSettings>,
                SettingsFormatConverter.ConvertSettings<QuickInsertsSettings>
                );
        }

        /// <summary>
        /// Gets the ids of all preview components for this file type defined by this component.
        /// </summary>
        /// <returns>
        /// The collection of file preview component ids.
        /// </returns>
        public IReadOnlyList<string> GetFileTypePreviewComponentIds()
        {
            // These ids must match the strings tested in BuildFileTypePreviewComponent, or a
            // listed component cannot be built.
            return
                new[]
                {
                    "XmlNodeTreeFileTypePreviewComponent",
                    "SingleXsltBasedFileTypePreviewComponent",
                    "XsltPackageBasedFileTypePreviewComponent"
                };
        }

        /// <summary>
        /// Builds the file type preview component corresponding to the given preview component id.
        /// </summary>
        /// <param name="fileTypePreviewComponentId">The file preview component id.</param>
        /// <returns>
        /// The file type preview component.
        /// </returns>
        /// <exception cref="System.ArgumentException">Preview component with the specified id does not exist.;fileTypePreviewComponentId</exception>
        public IFileTypePreviewComponent BuildFileTypePreviewComponent(string fileTypePreviewComponentId)
        {
            // Ids are compared exactly with ordinal string equality, so a difference in case or
            // spacing falls through to the exception.
            if (fileTypePreviewComponentId == "XmlNodeTreeFileTypePreviewComponent")
            {
                return new XmlNodeTreeFileTypePreviewComponent();
            }

            if (fileTypePreviewComponentId == "SingleXsltBasedFileTypePreviewComponent")
            {
                return new SingleXsltBasedFileTypePreviewComponent();
            }

            if (fileTypePreviewComponentId == "XsltPackageBasedFileTypePreviewComponent")
            {
                return new XsltPackageBasedFileTypePreviewComponent();
            }

            // Any id not listed by GetFileTypePreviewComponentIds, null included, ends up here.
            throw new ArgumentException(@"Preview component with the specified id does not exist.", nameof(fileTypePreviewComponentId));
        }
        #endregion
    }
}
