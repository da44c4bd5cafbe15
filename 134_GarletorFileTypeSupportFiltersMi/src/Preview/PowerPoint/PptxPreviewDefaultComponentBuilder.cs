/*
 * Supplies the PowerPoint (pptx) preview components. BuildPreviewSetsFactory gets a factory from
 * the file type manager and registers an external-application set, an HTML set and a navigable
 * realtime PowerPoint set, in that order. BuildAbstractGenerator answers the host's generator
 * requests by name, decorating a generator from the injected factory. Unlike the Excel builder,
 * only the external set is marked as a default, and the helpers cast the created preview types
 * directly rather than testing them for null.
 */
#region Using Directives

using System;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.PowerPoint.Html.Annotation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.PowerPoint.SlideContentLocation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Resources;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Resources.Pptx;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Resources;
using WordStringResources = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Resources.StringResources;

#endregion

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.PowerPoint
{
    internal class PptxPreviewDefaultComponentBuilder
    {
        #region Fields (3)

        /// <summary>
        /// Created once in the constructor and inserted into every navigable generator this builder
        /// returns, so all of those generators share one instance.
        /// </summary>
        protected readonly SlideContentLocationProcessor _slideContentLocationProcessor;
        protected readonly Func<IFileTypeManager> _fileTypeManagerFactory;
        protected readonly Func<Container, IFileGenerator> _fileGeneratorFactory;

        #endregion Fields

        #region Constructors (1)

        public PptxPreviewDefaultComponentBuilder(
            Func<IFileTypeManager> fileTypeManagerFactory, Func<Container, IFileGenerator> fileGeneratorFactory)
        {
            _slideContentLocationProcessor = new SlideContentLocationProcessor();
            _fileTypeManagerFactory = fileTypeManagerFactory;
            _fileGeneratorFactory = fileGeneratorFactory;
        }

        #endregion Constructors

        #region Methods (7)

        public IAbstractGenerator BuildAbstractGenerator(string name, Container container)
        {
            // Unknown names fall through and return null rather than a plain generator, so
            // "Generator_DefaultPreview" is listed explicitly to give the external preview a
            // generator.
            switch (name)
            {
                case "Generator_DefaultPreview":
                    {
                        return _fileGeneratorFactory(container);
                    }
                case "Generator_NavigablePowerPointPreview":
                    {
                        IFileGenerator generator = _fileGeneratorFactory(container);

                        // Inserting at index 0 puts the slide content location processor first,
                        // before the bilingual processors the generator already has.
                        generator.InsertBilingualProcessor(0, _slideContentLocationProcessor);
                        return generator;
                    }
                case "Generator_HtmlPreview":
                    {
                        var generator = _fileGeneratorFactory(container);

                        // HTML previews get a new segment annotator appended to the bilingual
                        // processors and a new post tweaker appended to the file tweakers on each
                        // request.
                        generator.AddBilingualProcessor(new PptxBilingualApiSegmentAnnotator());
                        generator.AddFileTweaker(new Html.PptxBilingualApiHtmlPreviewPostTweaker());

                        return generator;
                    }
                default:
                    {
                        break;
                    }
            }

            return null;
        }

        public virtual IAbstractPreviewApplication BuildPreviewApplication(string name)
        {
            // Returns null for every name.
            return null;
        }

        public IPreviewSetsFactory BuildPreviewSetsFactory()
        {
            // Sets are added in the order external, HTML, realtime PowerPoint, and of these only
            // the external set is made a default.
            var previewSetsFactory = _fileTypeManagerFactory().BuildPreviewSetsFactory();

            AddExternalPreviewSet(previewSetsFactory);
            AddHtmlPreviewSet(previewSetsFactory);
            AddPowerPointBasedPreviewSet(previewSetsFactory);

            return previewSetsFactory;
        }

        private static void AddExternalPreviewSet(IPreviewSetsFactory previewFactory)
        {
            // The direct cast throws InvalidCastException if the factory returns some other type,
            // and a null result fails at the next assignment; there is no skip path as in the
            // Excel builder.
            var sourcePreview = (IApplicationPreviewType)previewFactory.CreatePreviewType<IApplicationPreviewType>();
            sourcePreview.TargetGeneratorId = new GeneratorId("DefaultPreview");
            sourcePreview.SingleFilePreviewApplicationId = new PreviewApplicationId("ExternalPreview");

            // target
            var targetPreview = (IApplicationPreviewType)previewFactory.CreatePreviewType<IApplicationPreviewType>();
            targetPreview.TargetGeneratorId = new GeneratorId("DefaultPreview");
            targetPreview.SingleFilePreviewApplicationId = new PreviewApplicationId("ExternalPreview");
            
            var previewSet = BuildPreviewSet(previewFactory, "ExternalPptxPreview", PptxStringResources.ExternalPreview,
                                             CommonStringResources.ExternalPreviewDescription);
            previewSet.Source = sourcePreview;
            previewSet.Target = targetPreview;

            previewFactory.GetPreviewSets(null).Add(previewSet);
            // Makes this set the default application preview; no set in this builder assigns
            // DefaultControlPreview.
            previewFactory.GetPreviewSets(null).DefaultApplicationPreview = previewSet.Id;
        }

        private static void AddPowerPointBasedPreviewSet(IPreviewSetsFactory previewFactory)
        {
            // The realtime set has only a target view, shown in the navigable browser control and
            // generated by the generator that carries the slide content location processor.
            var targetPreview = (IControlPreviewType)previewFactory.CreatePreviewType<IControlPreviewType>();
            targetPreview.TargetGeneratorId = new GeneratorId("NavigablePowerPointPreview");
            targetPreview.SingleFilePreviewControlId = new PreviewControlId("TargetRealtimePowerPointNavigableBrowser");
            
            var previewSet = BuildPreviewSet(previewFactory, "RealTimePowerPointPreview",
                                             PowerPointStringResources.InternalRealtimePreviewExcel_Name,
                                             PowerPointStringResources.InternalRealtimePreview_Description);
           
            previewSet.Target = targetPreview;
            previewFactory.GetPreviewSets(null).Add(previewSet);            
        }

        private static void AddHtmlPreviewSet(IPreviewSetsFactory factory)
        {
            // Source
            var sourcePreview = (IControlPreviewType)factory.CreatePreviewType<IControlPreviewType>();
            sourcePreview.TargetGeneratorId = new GeneratorId("HtmlPreview");
            // The source and target views both use the "HtmlSinglePreview" control with the same
            // HTML generator.
            sourcePreview.SingleFilePreviewControlId = new PreviewControlId("HtmlSinglePreview");
            
            // target
            var targetPreview =(IControlPreviewType)factory.CreatePreviewType<IControlPreviewType>();
            targetPreview.TargetGeneratorId = new GeneratorId("HtmlPreview");
            targetPreview.SingleFilePreviewControlId = new PreviewControlId("HtmlSinglePreview");
            
            // side by side
            var sideBySidePreview = (IControlPreviewType) factory.CreatePreviewType<IControlPreviewType>();
            sideBySidePreview.TargetGeneratorId = new GeneratorId("HtmlPreview");
            // The side-by-side entry is configured through SingleFilePreviewControlId with its own
            // control id, and SourceAndTargetPreviewControlId is left unset.
            sideBySidePreview.SingleFilePreviewControlId = new PreviewControlId("HtmlSideBySidePreview");
          
            // Name and description are taken from the Word string resources, as the Excel
            // builder's HTML set also does, though that set passes no description.
            var previewSet = BuildPreviewSet(factory, "HtmlPreview", WordStringResources.InternalRealtimePreview_Name,
                                             WordStringResources.InternalRealtimePreview_Description);
            
            previewSet.Source = sourcePreview;
            previewSet.Target = targetPreview;
            previewSet.SideBySide = sideBySidePreview;
            
            factory.GetPreviewSets(null).Add(previewSet);
        }

        /// <summary>
        /// The description is always wrapped in a LocalizableString, even when it is null, unlike
        /// the Excel builder's version.
        /// </summary>
        private static IPreviewSet BuildPreviewSet(
            IPreviewSetsFactory previewFactory, string id, string name, string description)
        {
            IPreviewSet previewSet = previewFactory.CreatePreviewSet();
            previewSet.Id = new PreviewSetId(id);
            previewSet.Name = new LocalizableString(name);
            previewSet.Description = new LocalizableString(description);
            return previewSet;
        }
        #endregion Methods

    }
}
