/*
 * Builds the preview parts for ODF files: file generators, HTML preview controls, an external
 * preview application and the preview sets that tie them together. The build methods match a fixed
 * name in a switch or comparison and return null for any other name. The file type manager comes
 * from a delegate that is called again on each build, so nothing is cached. Subclasses supply the
 * annotator and post-tweaker, which are attached only to the HTML preview generator. The preview
 * sets factory gets an HTML set and an external set, and the HTML set becomes the default control
 * preview.
 */
using System;

using Garletor.Core.Globalization;

using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.PreviewControls;
using Garletor.FileTypeSupport.Filters.Odf.Preview.Common;
using Garletor.FileTypeSupport.Filters.Odf.Resources;
using Garletor.FileTypeSupport.Filters.Odf.Writer;

#pragma warning disable SA1600 // Elements must be documented

namespace Garletor.FileTypeSupport.Filters.Odf.Preview.Common
{
    internal abstract class OdfPreviewComponentBuilder
    {
        /// <summary>
        /// Invoked inside each build method rather than in the constructor, so the manager is
        /// obtained when a component is actually built.
        /// </summary>
        private readonly Func<IFileTypeManager> fileTypeManager;

        protected OdfPreviewComponentBuilder(Func<IFileTypeManager> fileTypeManager)
        {
            this.fileTypeManager = fileTypeManager;
        }

        /// <summary>
        /// Supplied by the subclass and added only to the HTML preview generator; the BCM generator
        /// does not get it.
        /// </summary>
        protected abstract IBilingualContentProcessor BilingualSegmentAnnotator { get; set; }

        protected abstract IFilePostTweaker BilingualPreviewPostTweaker { get; set; }

        public IAbstractGenerator BuildAbstractGenerator(string name)
        {
            var fileTypeManager = this.fileTypeManager();
            switch (name)
            {
                case "Generator_HtmlPreview":
                    var htmlPreviewGenerator = fileTypeManager.BuildFileGenerator(
                        fileTypeManager.BuildNativeGenerator(new OdfWriter()));
                    // The processor is added before the file tweaker; both wrap the same native
                    // ODF writer generator.
                    htmlPreviewGenerator.AddBilingualProcessor(BilingualSegmentAnnotator);
                    htmlPreviewGenerator.AddFileTweaker(BilingualPreviewPostTweaker);
                    return htmlPreviewGenerator;

                // Built the same way as the HTML generator but with no bilingual processor or
                // tweaker attached.
                case "Generator_BcmPreview":
                    return fileTypeManager.BuildFileGenerator(
                        fileTypeManager.BuildNativeGenerator(new OdfWriter()));
            }

            // Any name not matched above yields no generator.
            return null;
        }

        public IAbstractPreviewApplication BuildPreviewApplication(string name)
        {
            // Only this one name is recognised; every other name returns null.
            if (name != "PreviewApplication_ExternalPreview")
            {
                return null;
            }

            // ApplicationPath is left empty here.
            return new GenericExteralPreviewApplication
            {
                ApplicationPath = ""
            };
        }

        public IAbstractPreviewControl BuildPreviewControl(string name)
        {
            switch (name)
            {
                case "PreviewControl_Html":
                    return new OdfInternalHtmlPreviewController();

                case "PreviewControl_HtmlSideBySide":
                    return new OdfSideBySideHtmlPreviewController();
            }

            return null;
        }

        public IPreviewSetsFactory BuildPreviewSetsFactory()
        {
            var fileTypeManager = this.fileTypeManager();
            var factory = fileTypeManager.BuildPreviewSetsFactory();

            // The HTML set is added first and also marks itself as the default control preview.
            AddHtmlPreviewSet(factory);
            AddExternalPreviewSet(factory);
            
            return factory;
        }

        private static void AddExternalPreviewSet(IPreviewSetsFactory previewFactory)
        {
            // A null from the factory means no external set is registered.
            var externalType = previewFactory.CreatePreviewType<IApplicationPreviewType>();
            if (externalType == null)
            {
                return;
            }

            // One preview type object serves as both source and target for this set.
            externalType.SingleFilePreviewApplicationId = new PreviewApplicationId("ExternalPreview");

            var externalPreview = BuildPreviewSet(previewFactory, "ExternalPreview",
                CommonStringResources.ExternalPreview_Name, "");
            externalPreview.Source = externalType;
            externalPreview.Target = externalType;

            // The set is only added to the collection returned for a null argument.
            previewFactory.GetPreviewSets(null).Add(externalPreview);
        }

        private void AddHtmlPreviewSet(IPreviewSetsFactory previewFactory)
        {
            // Three separate preview types are created. If any creation returns null, the method
            // returns before a set is built or added, and any types already created are discarded.
            var htmlType = previewFactory.CreatePreviewType<IControlPreviewType>();
            if (htmlType == null)
            {
                return;
            }

            htmlType.TargetGeneratorId = new GeneratorId("HtmlPreview");
            htmlType.SingleFilePreviewControlId = new PreviewControlId("Html");

            // Configured the same as the source type but kept as a distinct object so source and
            // target can be assigned independently.
            var htmlTargetPreview = previewFactory.CreatePreviewType<IControlPreviewType>();
            if (htmlTargetPreview == null)
            {
                return;
            }

            htmlTargetPreview.TargetGeneratorId = new GeneratorId("HtmlPreview");
            htmlTargetPreview.SingleFilePreviewControlId = new PreviewControlId("Html");

            var sideBySidePreview = previewFactory.CreatePreviewType<IControlPreviewType>();
            if (sideBySidePreview == null)
            {
                return;
            }

            sideBySidePreview.TargetGeneratorId = new GeneratorId("HtmlPreview");
            // Side-by-side uses the source-and-target control slot instead of the single-file slot
            // used by the other two types.
            sideBySidePreview.SourceAndTargetPreviewControlId =
                new PreviewControlId("HtmlSideBySide");

            var htmlPreview = BuildPreviewSet(previewFactory, "HtmlPreview", 
                CommonStringResources.HtmlPreview_Name, null);
            htmlPreview.Source = htmlType;
            htmlPreview.Target = htmlTargetPreview;
            htmlPreview.SideBySide = sideBySidePreview;
            previewFactory.GetPreviewSets(null).Add(htmlPreview);
            // Points the default at this set's id, so the default refers to a set that has just
            // been added.
            previewFactory.GetPreviewSets(null).DefaultControlPreview = htmlPreview.Id;
        }

        private static IPreviewSet BuildPreviewSet(IPreviewSetsFactory factory, string id, string name,
            string description)
        {
            var previewSet = factory.CreatePreviewSet();
            previewSet.Id = new PreviewSetId(id);
            previewSet.Name = new LocalizableString(name);
            // A null description stays null instead of being wrapped; the HTML set passes null
            // here.
            previewSet.Description = description == null ? null : new LocalizableString(description);
            return previewSet;
        }
    }
}
