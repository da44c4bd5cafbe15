/*
 * Supplies the host with every Markdown file type component: file type information, sniffer,
 * extractor, generator, quick tags, default settings, settings converter and preview component.
 * Each sniffer, extractor and generator build calls BootRegistry.Configure and resolves its
 * services from the container returned. The extractor gets an emoji processor. The generator gets
 * two processors, added in order: copy source to empty target, then tag verification. The optional
 * preview, verifier and bilingual generator builders return null. The name argument passed to the
 * builders is not used.
 */
using System.Collections.Generic;
using Autofac;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Markdown.Bootstrap;
using Garletor.FileTypeSupport.Filters.Markdown.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Preview;
using Garletor.FileTypeSupport.Filters.Markdown.Processors;
using Garletor.FileTypeSupport.Filters.Markdown.QuickTags;
using Garletor.FileTypeSupport.Filters.Markdown.Settings;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;
using Garletor.FileTypeSupport.Framework.Core.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Markdown
{
    /// <summary>
    /// The Markdown file type: a sniffer, the parser and the writer from the filter's own container (one container
    /// for each extractor or generator, so each conversion has its own contexts), its quick tags and its preview
    /// component. Emoji become placeholders on the way in (the writer's own consumer writes them back, as their
    /// short codes where they were written so), and the target's tags are checked against the source's before the
    /// file is written.
    /// </summary>
    [FileTypeComponentBuilder(Id = "Markdown_FilterComponentBuilder_Id",
        Name = "Markdown_FilterComponentBuilderExtension_Name",
        Description = "Markdown_FilterComponentBuilderExtension_Description")]
    public class MarkdownFileTypeComponentBuilder : IFileTypeComponentBuilder, IFileTypeDefinitionAware,
        IDefaultFileTypeSettingsProvider, IFileTypeSettingsConverterComponentBuilder, IFileTypePreviewComponentsAware
    {
        /// <summary>
        /// Written as the FileTypeDefinitionId of the information built below.
        /// </summary>
        public const string FileTypeDefinitionId = "Markdown v 1.0.0.0";

        /// <summary>
        /// Set from outside. BuildFileTypeInformation, BuildFileExtractor, BuildFileGenerator and
        /// BuildQuickTagsFactory dereference it, so it must be set before any of them runs.
        /// </summary>
        public IFileTypeManager FileTypeManager { get; set; }

        public IFileTypeDefinition FileTypeDefinition { get; set; }

        public IFileTypeInformation BuildFileTypeInformation(string name)
        {
            var info = FileTypeManager.BuildFileTypeInformation();
            info.FileTypeDefinitionId = new FileTypeDefinitionId(FileTypeDefinitionId);
            info.FileTypeName = new LocalizableString(StringResources.FileTypeName);
            info.FileTypeDocumentName = new LocalizableString(StringResources.FileTypeDocumentName);
            info.FileTypeDocumentsName = new LocalizableString(StringResources.FileTypeDocumentsName);
            info.Description = new LocalizableString(StringResources.FileTypeDescription);
            // Patterns are separated by semicolons, and the default extension is given without a
            // dot.
            info.FileDialogWildcardExpression = "*.md;*.markdown;*.mdown;*.mkd;*.mkdn";
            info.DefaultFileExtension = "md";
            return info;
        }

        public INativeFileSniffer BuildFileSniffer(string name)
        {
            return BootRegistry.Configure().Resolve<INativeFileSniffer>();
        }

        public IFileExtractor BuildFileExtractor(string name)
        {
            // The parser is resolved from a fresh Configure call, so it does not share a container
            // with any generator.
            var parser = BootRegistry.Configure().Resolve<IBilingualParser>();
            var fileExtractor = FileTypeManager.BuildFileExtractor(parser, this);
            // Added after the extractor is built around the parser.
            fileExtractor.AddBilingualProcessor(new MarkdownEmojiParserProcessor());
            return fileExtractor;
        }

        public IFileGenerator BuildFileGenerator(string name)
        {
            // Configure is called once here, so the writer and the tag verification visitor come
            // from the same container instance.
            var container = BootRegistry.Configure();
            var fileGenerator = FileTypeManager.BuildFileGenerator(container.Resolve<IBilingualWriter>());
            fileGenerator.AddBilingualProcessor(new CopySourceToEmptyTargetProcessor());
            // The tag verification processor is added after the copy processor.
            fileGenerator.AddBilingualProcessor(new TagVerificationProcessor(container.Resolve<ITagVerificationVisitor>()));
            return fileGenerator;
        }

        /// <summary>
        /// Abstract generation goes through the same file generator, with its processors.
        /// </summary>
        public IAbstractGenerator BuildAbstractGenerator(string name) => BuildFileGenerator(name);

        public IQuickTagsFactory BuildQuickTagsFactory(string name)
        {
            var quickTagsFactory = FileTypeManager.BuildQuickTagsFactory();
            // The standard quick tags of the factory's default set are replaced by the Markdown
            // ones.
            quickTagsFactory.GetQuickTags(null).SetStandardQuickTags(new MarkdownQuickTagBuilder().CreateStandardQuickTags());
            return quickTagsFactory;
        }

        /// <summary>
        /// This builder and the next four each return null for their component.
        /// </summary>
        public IPreviewSetsFactory BuildPreviewSetsFactory(string name) => null;

        public IVerifierCollection BuildVerifierCollection(string name) => null;

        public IAbstractPreviewApplication BuildPreviewApplication(string name) => null;

        public IAbstractPreviewControl BuildPreviewControl(string name) => null;

        public IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(string name) => null;

        public IBilingualDocumentGenerator BuildBilingualGenerator(string name) => null;

        public void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // CommonSettings writes its default values into the bundle under the given
            // configuration id.
            new CommonSettings().SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
        }

        public IFileTypeSettingsConverter BuildFileTypeSettingsConverter(string name)
        {
            // Conversion is delegated to SettingsFormatConverter for the CommonSettings type.
            return new GenericFileTypeSettingsConverter(SettingsFormatConverter.ConvertSettings<CommonSettings>);
        }

        public IReadOnlyList<string> GetFileTypePreviewComponentIds()
        {
            // Only one preview component id is offered, and it is the one accepted below.
            return new[] { MarkdownFileTypePreviewComponent.Id };
        }

        public IFileTypePreviewComponent BuildFileTypePreviewComponent(string fileTypePreviewComponentId)
        {
            if (fileTypePreviewComponentId == MarkdownFileTypePreviewComponent.Id)
            {
                return new MarkdownFileTypePreviewComponent();
            }

            // Any other id throws, and the exception names the parameter.
            throw new System.ArgumentException("Preview component with the specified id does not exist.", nameof(fileTypePreviewComponentId));
        }
    }
}
