/*
 * Builds the components that every delimited file type shares, while subclasses supply their file
 * type information, default settings and settings converter, and may replace the sniffer.
 * Extraction runs a new Parser followed by an emoji parser processor, and generation runs a new
 * Writer followed by an emoji writer processor. FileTypeManager and FileTypeDefinition are
 * assigned from outside after construction, and the extractor, generator and previews need
 * FileTypeManager set first. Verifiers, quick tags, extra generators and the bilingual generator
 * are not provided, and exactly one file type preview component exists.
 */
using System;
using System.Collections.Generic;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.GenericDelimited.Infrastructure;
using Garletor.FileTypeSupport.Filters.GenericDelimited.Preview;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.Processors.Emoji;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.GenericDelimited
{
    /// <summary>
    /// What every delimited file type builds the same way: the sniffer, parser and writer over the
    /// file service, and the HTML and external previews. A file type says what it is, which
    /// settings it starts with and how they are converted.
    /// </summary>
    public abstract class GenericDelimitedComponentBuilder : IFileTypeComponentBuilder, IFileTypeDefinitionAware, IDefaultFileTypeSettingsProvider,
        IFileTypeSettingsConverterComponentBuilder, IFileTypePreviewComponentsAware
    {
        /// <summary>
        /// Shared by the four preview methods below.
        /// </summary>
        private readonly GdfPreviewComponentBuilder _previewComponentBuilder;

        protected GenericDelimitedComponentBuilder()
        {
            // The lambda reads FileTypeManager only when the preview builder needs it, because the
            // property is still unset while the constructor runs.
            _previewComponentBuilder = new GdfPreviewComponentBuilder(() => FileTypeManager);
        }

        public IFileTypeManager FileTypeManager { get; set; }

        public IFileTypeDefinition FileTypeDefinition { get; set; }

        public abstract IFileTypeInformation BuildFileTypeInformation(string name);

        public abstract void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId);

        public abstract IFileTypeSettingsConverter BuildFileTypeSettingsConverter(string name);

        /// <summary>
        /// The settings the sniffer starts with, before those of the configuration it is given.
        /// </summary>
        public virtual INativeFileSniffer BuildFileSniffer(string name)
        {
            // A new GeneralSettings starts at its defaults: a comma delimiter and source, target
            // and comment in columns 1, 2 and 3.
            return new Sniffer(new FileService(), new GeneralSettings());
        }

        public IFileExtractor BuildFileExtractor(string name)
        {
            // Each call creates its own Parser, so extractors don't share the file properties or
            // settings a parser keeps.
            var fileExtractor = FileTypeManager.BuildFileExtractor(new Parser(new FileService()), this);
            // Runs on the bilingual content the parser produces.
            fileExtractor.AddBilingualProcessor(new EmojiParserProcessor());
            return fileExtractor;
        }

        public IFileGenerator BuildFileGenerator(string name)
        {
            // Like the extractor, each generator gets a Writer of its own.
            var fileGenerator = FileTypeManager.BuildFileGenerator(new Writer(new FileService()));
            // Mirrors the emoji processor added on extraction.
            fileGenerator.AddBilingualProcessor(new EmojiWriterProcessor());
            return fileGenerator;
        }

        public IAbstractGenerator BuildAbstractGenerator(string name) => _previewComponentBuilder.BuildAbstractGenerator(name);

        /// <summary>
        /// The name is not passed on, so every file type gets the same preview sets.
        /// </summary>
        public IPreviewSetsFactory BuildPreviewSetsFactory(string name) => _previewComponentBuilder.BuildPreviewSetsFactory();

        public IAbstractPreviewApplication BuildPreviewApplication(string name) => _previewComponentBuilder.BuildPreviewApplication(name);

        public IAbstractPreviewControl BuildPreviewControl(string name) => _previewComponentBuilder.BuildPreviewControl(name);

        /// <summary>
        /// Null tells the caller this file type has no such component; the next three work the same
        /// way.
        /// </summary>
        public IVerifierCollection BuildVerifierCollection(string name) => null;

        public IQuickTagsFactory BuildQuickTagsFactory(string name) => null;

        public IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(string name) => null;

        public IBilingualDocumentGenerator BuildBilingualGenerator(string name) => null;

        /// <summary>
        /// The only id that BuildFileTypePreviewComponent below accepts.
        /// </summary>
        public IReadOnlyList<string> GetFileTypePreviewComponentIds() => new[] { GdfFileTypePreviewComponent.Id };

        public IFileTypePreviewComponent BuildFileTypePreviewComponent(string fileTypePreviewComponentId)
        {
            if (fileTypePreviewComponentId == GdfFileTypePreviewComponent.Id)
            {
                return new GdfFileTypePreviewComponent();
            }
            // Any other id, null included, ends here.
            throw new ArgumentException("Preview component with the specified id does not exist.", nameof(fileTypePreviewComponentId));
        }
    }
}
