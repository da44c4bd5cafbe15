/*
 * Supplies the Excel (xlsx) preview components: it builds the generators that render previews and
 * registers preview sets that tell the host which generator and which control or application
 * serves each view. BuildPreviewSetsFactory gets a factory from the file type manager and adds an
 * external-application set, an HTML set and a navigable realtime Excel set, in that order. The
 * HTML set becomes the default control preview and the external set becomes the default
 * application preview. BuildAbstractGenerator is asked for generators by name and decorates a
 * generator from the injected factory to match that name.
 */
using System;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Resources;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Excel.Html.Annotation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Resources;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Resources.Xlsx;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using WordStringResources = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Resources.StringResources;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Excel
{
    /// <summary>
    /// BuildAbstractGenerator and BuildPreviewApplication are virtual and the fields protected, so
    /// a derived builder can change how generators are made, while the preview-set helpers stay
    /// private and static.
    /// </summary>
    internal class XlsxPreviewDefaultComponentBuilder
    {
        protected readonly Func<IFileTypeManager> _fileTypeManagerFactory;
        protected readonly Func<Container, IFileGenerator> _fileGeneratorFactory;
        /// <summary>
        /// Created once per builder and inserted into every navigable generator this builder
        /// returns, so all of those generators share this one instance.
        /// </summary>
        protected readonly WorksheetLocationProcessor _worksheetLocationProcessor;

        public XlsxPreviewDefaultComponentBuilder(Func<IFileTypeManager> fileTypeManagerFactory, Func<Container, IFileGenerator> fileGeneratorFactory)
        {
            _fileTypeManagerFactory = fileTypeManagerFactory;
            _fileGeneratorFactory = fileGeneratorFactory;
            _worksheetLocationProcessor = new WorksheetLocationProcessor();
        }

        public virtual IAbstractGenerator BuildAbstractGenerator(string name, Container container)
        {
            // Each case label is a GeneratorId registered below with "Generator_" in front;
            // "Generator_DefaultPreview", which the external set uses, has no case and falls to
            // the default branch.
            switch (name)
            {
                case "Generator_NavigableExcelPreview":
                    {
                        var generator = _fileGeneratorFactory(container);
                        // Index 0 places the worksheet location processor ahead of any bilingual
                        // processors the generator already holds.
                        generator.InsertBilingualProcessor(0,_worksheetLocationProcessor);
                        return generator;
                    }

                case "Generator_HtmlPreview":
                    {
                        var generator = _fileGeneratorFactory(container);

                        // The HTML generator gets a segment annotator appended to its bilingual
                        // processors and a post tweaker appended to its file tweakers, both new
                        // for each request.
                        generator.AddBilingualProcessor(new XlsxBilingualSegmentAnnotator());
                        generator.AddFileTweaker(new Html.XlsxBilingualApiHtmlPreviewPostTweaker());

                        return generator;
                    }
                default:
                    {
                        return _fileGeneratorFactory(container);
                    }
            }
        }

        public virtual IAbstractPreviewApplication BuildPreviewApplication(string name)
        {
            // No preview application is built for any name.
            return null;
        }

        public IPreviewSetsFactory BuildPreviewSetsFactory()
        {
            // Each helper adds nothing if the factory cannot create the preview type it needs, so
            // the list may end up holding fewer than three sets.
            var previewSetsFactory = _fileTypeManagerFactory().BuildPreviewSetsFactory();

            AddExternalPreviewSet(previewSetsFactory);
            AddHtmlPreviewSet(previewSetsFactory);
            AddInternalExcelPreviewSet(previewSetsFactory);

            return previewSetsFactory;
        }

        private static void AddInternalExcelPreviewSet(IPreviewSetsFactory previewFactory)
        {
            // The realtime set gets only a target view, with no source or side-by-side view; a
            // null result, or a type that is not IControlPreviewType, skips the set entirely.
            var targetPreview = previewFactory.CreatePreviewType<IControlPreviewType>() as IControlPreviewType;

            if (targetPreview == null)
                return;

            targetPreview.TargetGeneratorId = new GeneratorId("NavigableExcelPreview");
            targetPreview.SingleFilePreviewControlId = new PreviewControlId("TargetRealtimeExcelNavigableBrowser");

            var previewSet = BuildPreviewSet(previewFactory, "RealTimeExcelPreview",
                                              ExcelStringResources.InternalRealtimePreviewExcel_Name,
                                              ExcelStringResources.InternalRealtimePreview_Description);

            previewSet.Target = targetPreview;
            previewFactory.GetPreviewSets(null).Add(previewSet);
        }
        private static void AddHtmlPreviewSet(IPreviewSetsFactory previewFactory)
        {
            // source
            var sourcePreview = previewFactory.CreatePreviewType<IControlPreviewType>() as IControlPreviewType;

            // A failure to create any of the three preview types abandons the whole set, so a
            // partly built HTML set is never added.
            if (sourcePreview == null)
                return;

            sourcePreview.TargetGeneratorId = new GeneratorId("HtmlPreview");
            sourcePreview.SingleFilePreviewControlId = new PreviewControlId("Html");

            // target
            var targetPreview = previewFactory.CreatePreviewType<IControlPreviewType>() as IControlPreviewType;
            if (targetPreview == null)
                return;

            targetPreview.TargetGeneratorId = new GeneratorId("HtmlPreview");
            targetPreview.SingleFilePreviewControlId = new PreviewControlId("Html");
          
            // side by side
            var sideBySide = previewFactory.CreatePreviewType<IControlPreviewType>() as IControlPreviewType;
            if (sideBySide == null)
                return;
            
            sideBySide.TargetGeneratorId = new GeneratorId("HtmlPreview");
            // The side-by-side view uses SourceAndTargetPreviewControlId, so one control shows the
            // source and the target together.
            sideBySide.SourceAndTargetPreviewControlId= new PreviewControlId("HtmlSideBySide");

            var previewSet = BuildPreviewSet(previewFactory,"HtmlPreview", WordStringResources.InternalRealtimePreview_Name, null);
            previewSet.Source = sourcePreview;
            previewSet.Target = targetPreview;
            previewSet.SideBySide = sideBySide;

            previewFactory.GetPreviewSets(null).Add(previewSet);
            // The realtime Excel set is added after this, and it does not change which set is the
            // default control preview.
            previewFactory.GetPreviewSets(null).DefaultControlPreview = previewSet.Id;
        }

        private static void AddExternalPreviewSet(IPreviewSetsFactory previewFactory)
        {
            var sourcePreview = previewFactory.CreatePreviewType<IApplicationPreviewType>() as IApplicationPreviewType;

            if (sourcePreview == null)
                return;

            sourcePreview.TargetGeneratorId = new GeneratorId("DefaultPreview");
            sourcePreview.SingleFilePreviewApplicationId = new PreviewApplicationId("ExternalPreview");

            var targetPreview = previewFactory.CreatePreviewType<IApplicationPreviewType>() as IApplicationPreviewType;

            if (targetPreview == null)
                return;

            targetPreview.TargetGeneratorId = new GeneratorId("DefaultPreview");
            targetPreview.SingleFilePreviewApplicationId = new PreviewApplicationId("ExternalPreview");

            var previewSet = BuildPreviewSet(previewFactory, "ExternalXlsxPreview", XlsxStringResources.ExternalPreview, CommonStringResources.ExternalPreviewDescription);

            previewSet.Source = sourcePreview;
            previewSet.Target = targetPreview;

            previewFactory.GetPreviewSets(null).Add(previewSet);
            previewFactory.GetPreviewSets(null).DefaultApplicationPreview = previewSet.Id; 
        }

        /// <summary>
        /// Creates an empty set from the factory and fills in its id, localizable name and optional
        /// description; for example, id "HtmlPreview" with a null description yields a null
        /// Description rather than a wrapped null.
        /// </summary>
        private static IPreviewSet BuildPreviewSet(IPreviewSetsFactory factory, string id, string name, string description)
        {
            var previewSet = factory.CreatePreviewSet();
            previewSet.Id = new PreviewSetId(id);
            previewSet.Name = new LocalizableString(name);
            previewSet.Description = description == null ? null : new LocalizableString(description);
            return previewSet;
        }
    }
}
