/*
 * Supplies the Word document file type to the file type framework. It describes the type (names,
 * wildcards, icon, settings pages) and builds the sniffer, an extractor around a parser, a
 * generator around a writer, quick tags and verifiers. A PreviewComponentBuilder builds the
 * preview parts. FileTypeManager is set from outside after construction, and every Build method
 * that calls it needs it set first. The sniffer, parser and writer get ContainerFactory as it
 * stands when they are built, while the preview builder keeps the value it had in the constructor.
 * The name argument is read only by the three preview methods that pass it on.
 */
using System;
using Garletor.ComponentModel;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Resources.Docx;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Sniffer;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Writer;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.PreviewBase;
using Garletor.FileTypeSupport.Framework.PreviewControls;
using Garletor.FileTypeSupport.Framework.Rendering;
using Garletor.FileTypeSupport.Framework.Taxonomy;
using Garletor.FileTypeSupport.Resources;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice
{
    [FileTypeComponentBuilder(Id = "Docx_FilterComponentBuilderExtension_Id", Name = "Docx_FilterComponentBuilderExtension_Name", Description = "Docx_FilterComponentBuilderExtension_Description")]
    public class DocxComponentBuilder : IFileTypeComponentBuilder, IFileTypeDefinitionAware
    {
        private readonly PreviewComponentBuilder _previewComponentBuilder;

        /// <summary>
        /// This is the same id that BuildFileTypeInformation stamps onto the file type information
        /// as its definition id.
        /// </summary>
        public static string FilterTypeId
        {
            get { return DocxStringResources.FileTypeDefinitionId; }
        }

        /// <summary>
        /// Creates the container handed to the sniffer, parser and writer. It is settable, so a
        /// replacement takes effect for those three, but not for the preview builder.
        /// </summary>
        internal Func<Container> ContainerFactory { get; set; }

        public IFileTypeDefinition FileTypeDefinition { get; set; }

        public IFileTypeManager FileTypeManager { get; set; }

        public DocxComponentBuilder()
        {
            // This must be assigned before the next line, which passes the property's current
            // delegate to the preview builder; assigned later, the preview builder would keep
            // null.
            ContainerFactory = Bootstrap.BootRegistry.Configure;

            // FileTypeManager is passed as a lambda so the preview builder reads it when needed,
            // after it has been set. BuildFileGenerator is passed so previews get generators built
            // the same way as here.
            _previewComponentBuilder = new PreviewComponentBuilder(() => FileTypeManager, ContainerFactory, BuildFileGenerator);
        }

        public IFileTypeInformation BuildFileTypeInformation(string name)
        {
            var fileTypeInformation = FileTypeManager.BuildFileTypeInformation();
            fileTypeInformation.FileTypeDefinitionId = new FileTypeDefinitionId(FilterTypeId);
            fileTypeInformation.FileTypeName = new LocalizableString(DocxStringResources.FileTypeName);
            fileTypeInformation.FileTypeDocumentName = new LocalizableString(DocxStringResources.FileTypeDocumentName);
            fileTypeInformation.FileTypeDocumentsName = new LocalizableString(DocxStringResources.FileTypeDocumentsName);
            fileTypeInformation.Description = new LocalizableString(DocxStringResources.FileTypeDescription);
            // The information is returned with the file type switched off.
            fileTypeInformation.Enabled = false;
            // Four extensions match in file dialogs; docx is the default one.
            fileTypeInformation.FileDialogWildcardExpression = "*.docx;*.dotx;*.docm;*.dotm";
            fileTypeInformation.DefaultFileExtension = "docx";
            fileTypeInformation.Icon = new IconDescriptor("assembly://Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word/Garletor.FileTypeSupport.Filters.MicrosoftOffice.Resources.Docx.Word.ico");
            fileTypeInformation.SilverlightSettingsPageIds = new[] { @"DocxCommonSettings" };
            // The WinForms list has one more settings page than the Silverlight list.
            fileTypeInformation.WinFormSettingsPageIds = new[] { @"DocxCommonSettings", @"DocxUserSettingsNonTranslatableStyles" };
            return fileTypeInformation;
        }

        public INativeFileSniffer BuildFileSniffer(string name)
        {
            return new DocxSniffer(ContainerFactory);
        }

        public IFileExtractor BuildFileExtractor(string name)
        {
            // Each call builds a new parser; the second argument builds the parser configuration
            // from the value c it is given.
            var dxParser = new DocxParser(ContainerFactory, c => new Bootstrap.DocxParserConfiguration(c));

            var extractor = FileTypeManager.BuildFileExtractor(dxParser, this);
            extractor.AddBilingualProcessor(new SegmentRenumberingTrigger());

            return extractor;
        }

        public IFileGenerator BuildFileGenerator(string name)
        {
            var writer = new DocxWriter(ContainerFactory, c => new Bootstrap.DocxWriterConfiguration(c));

            var generator = FileTypeManager.BuildFileGenerator(writer);
            // The two bilingual processors are added in this order: copying source into empty
            // targets, then handling by tag type.
            generator.AddBilingualProcessor(new CopySourceToEmptyTargetProcessor());
            generator.AddBilingualProcessor(new Infrastructure.Processors.HandleActionByTagTypeProcessor(new Infrastructure.Processors.HandleActionByTagTypeVisitor()));
            return generator;
        }

        public IQuickTagsFactory BuildQuickTagsFactory(string name)
        {
            var quickTagsFactory = FileTypeManager.BuildQuickTagsFactory();
            // The standard quick tags are set on the set returned for a null argument, and the
            // factory is returned with that set filled.
            quickTagsFactory.GetQuickTags(null).SetStandardQuickTags(QuickTagBuilder.BuildStandardQuickTags());
            return quickTagsFactory;
        }

        public IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(string name)
        {
            // Callers get null, because no additional generators info is built for this file type.
            return null;
        }

        public IAbstractGenerator BuildAbstractGenerator(string name)
        {
            return _previewComponentBuilder.BuildAbstractGenerator(name);
        }

        public IPreviewSetsFactory BuildPreviewSetsFactory(string name)
        {
            return _previewComponentBuilder.BuildPreviewSetsFactory();
        }

        public IAbstractPreviewControl BuildPreviewControl(string name)
        {
            return _previewComponentBuilder.BuildPreviewControl(name);
        }

        public IAbstractPreviewApplication BuildPreviewApplication(string name)
        {
            return _previewComponentBuilder.BuildPreviewApplication(name);
        }

        public IBilingualDocumentGenerator BuildBilingualGenerator(string name)
        {
            // Callers get null, because no bilingual document generator is built here.
            return null;
        }

        public IVerifierCollection BuildVerifierCollection(string name)
        {
            // The collection is returned as the manager builds it, with no verifiers added here.
            var verifierCollection = FileTypeManager.BuildVerifierCollection();
            return verifierCollection;
        }
    }
}
