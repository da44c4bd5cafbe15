/*
 * Builds the generators and preview sets that make up Word document previews. The constructor
 * stores three factories. BuildAbstractGenerator maps a generator name to a configured generator,
 * or to null for any name it does not handle. BuildPreviewSetsFactory asks a new file type manager
 * for a preview-sets factory and registers three sets on it in a fixed order: HTML, then Word
 * interop, then external. Each preview type points at a generator by id, and each id matches a
 * case label in BuildAbstractGenerator once the "Generator_" prefix is removed.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap.Word;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Word.Html.Annotation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Resources;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Resources.Docx;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Processors;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Processors.Emoji;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Resources;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Processors.EmbeddedContent;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Word
{
    internal class DocxPreviewDefaultComponentBuilder
    {
        /// <summary>
        /// Invoked on each call that needs a manager, at the start of BuildPreviewSetsFactory and
        /// in the HTML generator branch, so each of those calls works with the manager that call
        /// returns.
        /// </summary>
        protected readonly Func<IFileTypeManager> _fileTypeManagerFactory;
        /// <summary>
        /// The factory itself is passed along, not invoked here, so the file generator factory and
        /// DocxWriter each decide when to create containers.
        /// </summary>
        protected readonly Func<Container> _normalFlowContainerFactory;
        /// <summary>
        /// Turns the container factory into a generator; the default and interop branches use it,
        /// while the HTML branch builds its generator through the file type manager instead.
        /// </summary>
        protected readonly Func<Func<Container>, IFileGenerator> _fileGeneratorFactory;

        public DocxPreviewDefaultComponentBuilder(Func<IFileTypeManager> fileTypeManagerFactory,
            Func<Container> normalFlowContainerFactory,
            Func<Func<Container>, IFileGenerator> fileGeneratorFactory)
        {
            _fileTypeManagerFactory = fileTypeManagerFactory;
            _normalFlowContainerFactory = normalFlowContainerFactory;
            _fileGeneratorFactory = fileGeneratorFactory;
        }

        /// <summary>
        /// Callers must handle a null result, which is returned for any name outside the three
        /// cases below.
        /// </summary>
        public virtual IAbstractGenerator BuildAbstractGenerator(string name)
        {
            switch (name)
            {
                case "Generator_DefaultPreview":
                    return _fileGeneratorFactory(_normalFlowContainerFactory);
                // Starts from the same generator as the default preview and appends one extra
                // bilingual processor.
                case "Generator_NavigableWordInteropPreview":
                    var wordInteropGenerator = _fileGeneratorFactory(_normalFlowContainerFactory);
                    wordInteropGenerator.AddBilingualProcessor(new HiddenPlaceholderProcessor());
                    return wordInteropGenerator;
                // Writes through its own DocxWriter, whose configuration is built from each
                // container the writer receives, and hands that writer to the file type manager to
                // build the generator.
                case "Generator_HtmlPreview":
                    var writer = new DocxWriter(_normalFlowContainerFactory, c => new DocxWriterConfiguration(c));
                    var htmlPreviewGenerator = _fileTypeManagerFactory().BuildFileGenerator(writer);

                    // The processors are appended one after another in this sequence, and that
                    // sequence is the chain this generator is built with.
                    htmlPreviewGenerator.AddBilingualProcessor(new CopySourceToEmptyTargetProcessor());
                    htmlPreviewGenerator.AddBilingualProcessor(new RegexEmbeddedBilingualGenerator());
                    htmlPreviewGenerator.AddBilingualProcessor(new DocxBilingualApiSegmentAnnotator());
                    htmlPreviewGenerator.AddBilingualProcessor(new HandleActionByTagTypeProcessor(new HandleActionByTagTypeVisitor()));
                    htmlPreviewGenerator.AddBilingualProcessor(new WordEmojiWriterProcessor());
                    return htmlPreviewGenerator;
                default:
                    return null;
            }
        }

        /// <summary>
        /// No preview applications are built by this class; the result is null for every name.
        /// </summary>
        public virtual IAbstractPreviewApplication BuildPreviewApplication(string name)
        {
            return null;
        }

        /// <summary>
        /// The external set is added last because it also marks itself as the default application
        /// preview on the factory's collection.
        /// </summary>
        public IPreviewSetsFactory BuildPreviewSetsFactory()
        {
            var previewFactory = _fileTypeManagerFactory().BuildPreviewSetsFactory();

            AddHtmlPreviewSet(previewFactory);
            AddWordInteropPreviewSet(previewFactory);
            AddExternalPreviewSet(previewFactory);

            return previewFactory;
        }

        /// <summary>
        /// Source and target both use an application preview type on the DefaultPreview generator
        /// and the ExternalPreview application. If either CreatePreviewType result is null or not
        /// an IApplicationPreviewType, the method returns before the Add, so the set is not
        /// registered and the default stays unchanged.
        /// </summary>
        private static void AddExternalPreviewSet(IPreviewSetsFactory previewFactory)
        {
            var externalPreviewSet = BuildPreviewSet(
                previewFactory,
                "ExternalDocxPreview",
                DocxStringResources.ExternalPreview,
                CommonStringResources.ExternalPreviewDescription);

            var leftPreviewType = previewFactory.CreatePreviewType<IApplicationPreviewType>() as IApplicationPreviewType;
            if (leftPreviewType == null)
            {
                return;
            }

            leftPreviewType.TargetGeneratorId = new GeneratorId("DefaultPreview");
            leftPreviewType.SingleFilePreviewApplicationId = new PreviewApplicationId("ExternalPreview");
            externalPreviewSet.Source = leftPreviewType;

            var rightPreviewType = previewFactory.CreatePreviewType<IApplicationPreviewType>() as IApplicationPreviewType;
            if (rightPreviewType == null)
            {
                return;
            }

            rightPreviewType.TargetGeneratorId = new GeneratorId("DefaultPreview");
            rightPreviewType.SingleFilePreviewApplicationId = new PreviewApplicationId("ExternalPreview");
            externalPreviewSet.Target = rightPreviewType;

            // The set is added first and then named as the default application preview by its id.
            previewFactory.GetPreviewSets(null).Add(externalPreviewSet);
            previewFactory.GetPreviewSets(null).DefaultApplicationPreview = externalPreviewSet.Id;
        }

        /// <summary>
        /// Defines source, target and side-by-side views, all fed by the HtmlPreview generator.
        /// Source and target use the HtmlInternal control and side-by-side uses HtmlSideBySide. A
        /// null from any of the three CreatePreviewType calls returns before the Add, so no partly
        /// filled set is registered.
        /// </summary>
        private static void AddHtmlPreviewSet(IPreviewSetsFactory previewFactory)
        {
            var wordPreviewSet = BuildPreviewSet(previewFactory, "WordHtmlPreview", StringResources.InternalRealtimePreview_Name, StringResources.InternalRealtimePreview_Description);
            var leftPreviewType = previewFactory.CreatePreviewType<IControlPreviewType>() as IControlPreviewType;
            if (leftPreviewType == null)
            {
                return;
            }

            leftPreviewType.TargetGeneratorId = new GeneratorId("HtmlPreview");
            leftPreviewType.SingleFilePreviewControlId = new PreviewControlId("HtmlInternal");
            wordPreviewSet.Source = leftPreviewType;

            var rightPreviewType = previewFactory.CreatePreviewType<IControlPreviewType>() as IControlPreviewType;
            if (rightPreviewType == null)
            {
                return;
            }

            rightPreviewType.TargetGeneratorId = new GeneratorId("HtmlPreview");
            rightPreviewType.SingleFilePreviewControlId = new PreviewControlId("HtmlInternal");
            wordPreviewSet.Target = rightPreviewType;

            var sideBySidePreviewType = previewFactory.CreatePreviewType<IControlPreviewType>() as IControlPreviewType;
            if (sideBySidePreviewType == null)
            {
                return;
            }

            sideBySidePreviewType.TargetGeneratorId = new GeneratorId("HtmlPreview");
            sideBySidePreviewType.SingleFilePreviewControlId = new PreviewControlId("HtmlSideBySide");
            wordPreviewSet.SideBySide = sideBySidePreviewType;

            previewFactory.GetPreviewSets(null).Add(wordPreviewSet);
        }

        /// <summary>
        /// Only the Target slot is filled; Source and SideBySide are never assigned here.
        /// </summary>
        private static void AddWordInteropPreviewSet(IPreviewSetsFactory previewFactory)
        {
            var wordInteropPreviewSet = BuildPreviewSet(previewFactory, "WordInteropPreview", StringResources.InternalRealtimePreviewWord_Name, StringResources.InternalRealtimePreview_Description);
            var rightPreviewType = previewFactory.CreatePreviewType<IControlPreviewType>() as IControlPreviewType;
            if (rightPreviewType == null)
            {
                return;
            }

            rightPreviewType.TargetGeneratorId = new GeneratorId("NavigableWordInteropPreview");
            rightPreviewType.SingleFilePreviewControlId = new PreviewControlId("TargetRealtimeWordInterop");
            wordInteropPreviewSet.Target = rightPreviewType;

            previewFactory.GetPreviewSets(null).Add(wordInteropPreviewSet);
        }

        /// <summary>
        /// Fills only the id, name and description, wrapping the two strings in LocalizableString,
        /// and leaves the preview slots for the caller to assign.
        /// </summary>
        private static IPreviewSet BuildPreviewSet(IPreviewSetsFactory previewFactory, string id, string name, string description)
        {
            var previewSet = previewFactory.CreatePreviewSet();
            previewSet.Id = new PreviewSetId(id);
            previewSet.Name = new Garletor.Core.Globalization.LocalizableString(name);
            previewSet.Description = new Garletor.Core.Globalization.LocalizableString(description);
            return previewSet;
        }
    }
}
