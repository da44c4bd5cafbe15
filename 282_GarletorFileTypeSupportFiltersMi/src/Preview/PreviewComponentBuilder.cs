/*
 * Builds the preview pieces for the Office filter: file generators, a preview-sets factory,
 * preview controls and an external preview application, each picked by an exact string name.
 * BuildPreviewSetsFactory registers four preview sets: DSO, Word, HTML and external. Each filled
 * slot pairs a generator id such as "NavigablePreview" with a control or application id. The other
 * three Build methods match those same ids with a prefix added ("Generator_", "PreviewControl_",
 * "PreviewApplication_") and return null for any name they do not know. The file type manager
 * factory is called again on every build rather than its result being stored.
 */
using System;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Docx;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Html;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Resources.Docx;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Writer;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.PreviewControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview
{
    class PreviewComponentBuilder
    {
        /// <summary>
        /// Invoked once per BuildAbstractGenerator call for the navigable names and once per
        /// BuildPreviewSetsFactory call; the result is never cached in this class.
        /// </summary>
        private readonly Func<IFileTypeManager> _fileTypeManagerFactory;
        /// <summary>
        /// Not invoked here; it is handed on as a delegate to every DocxWriter built for the DSO
        /// and Word generators.
        /// </summary>
        private readonly Func<Container> _containerFactory;
        /// <summary>
        /// Receives the full name, for example "Generator_DefaultPreview", and supplies the
        /// generator behind the external preview set.
        /// </summary>
        private readonly Func<string, IFileGenerator> _fileGeneratorFactory;

        public PreviewComponentBuilder(Func<IFileTypeManager> fileTypeManagerFactory, Func<Container> containerFactory, Func<string, IFileGenerator> fileGeneratorFactory)
        {
            _fileTypeManagerFactory = fileTypeManagerFactory;
            _containerFactory = containerFactory;
            _fileGeneratorFactory = fileGeneratorFactory;
        }

        /// <summary>
        /// Matching uses string ==, so it is exact and case-sensitive; "generator_defaultpreview"
        /// falls through to null, and callers must cope with that null.
        /// </summary>
        public IAbstractGenerator BuildAbstractGenerator(string name)
        {
            if (name == "Generator_DefaultPreview")
            {
                // Only the default preview goes through the injected generator factory; every
                // other generator is built by the file type manager around a specific writer.
                return _fileGeneratorFactory(name);
            }

            if (name == "Generator_NavigablePreview")
            {
                // This HTML writer backs the "NavigablePreview" generator id, which the Source,
                // Target and SideBySide slots of the HTML real-time set all share.
                var navigableWriter = new HtmlPreviewWriter();
                var fileGenerator = _fileTypeManagerFactory().BuildFileGenerator(navigableWriter);
                return fileGenerator;
            }

            // The DSO and Word generators are built the same way; the two previews differ only in
            // the control that later shows the output.
            if (name == "Generator_NavigableDsoPreview" ||
                name == "Generator_NavigableWordPreview")
            {
                // The container factory and the configuration lambda are passed as delegates, so
                // neither a container nor a DocxWriterConfiguration is created at this point.
                var docxPreviewWriter = new DocxWriter(_containerFactory, c => new DocxWriterConfiguration(c));
                var fileGenerator = _fileTypeManagerFactory().BuildFileGenerator(docxPreviewWriter);
                // Bilingual processors are attached only to the DOCX-based generators; the HTML
                // and default generators get none, so changing them here affects only DSO and Word
                // previews.
                fileGenerator.AddBilingualProcessor(new CopySourceToEmptyTargetProcessor());
                fileGenerator.AddBilingualProcessor(new HiddenPlaceholderProcessor());
                return fileGenerator;
            }
            return null;
        }

        /// <summary>
        /// Registration order is DSO, Word, HTML, then external; only the last step sets
        /// DefaultApplicationPreview, so the external set is the one recorded as the default
        /// application preview.
        /// </summary>
        public IPreviewSetsFactory BuildPreviewSetsFactory()
        {
            IPreviewSetsFactory previewFactory = _fileTypeManagerFactory().BuildPreviewSetsFactory();
            AddPreviewSetToDsoPreviewFactory(previewFactory);
            AddPreviewSetToWordPreviewFactory(previewFactory);
            AddPreviewSetToHtmlPreviewFactory(previewFactory);
            AddPreviewSetToExternalPreviewFactory(previewFactory);
            return previewFactory;
        }

        /// <summary>
        /// Both slots are filled before the set is added, and the default is stored as the set's
        /// Id, not as the set object itself.
        /// </summary>
        private void AddPreviewSetToExternalPreviewFactory(IPreviewSetsFactory previewFactory)
        {
            IPreviewSet externalPreviewSet = BuildExternalPreviewSet(previewFactory);
            AddSourceToExternalPreview(previewFactory, externalPreviewSet);
            AddTargetToExternalPreview(previewFactory, externalPreviewSet);

            previewFactory.GetPreviewSets(null).Add(externalPreviewSet);
            previewFactory.GetPreviewSets(null).DefaultApplicationPreview = externalPreviewSet.Id;
        }

        /// <summary>
        /// The DSO set gets two different controls: SourceDsoNavigableBrowser for the source and
        /// TargetRealtimeDsoNavigableBrowser for the target, both fed by the "NavigableDsoPreview"
        /// generator.
        /// </summary>
        private static void AddPreviewSetToDsoPreviewFactory(IPreviewSetsFactory previewFactory)
        {
            IPreviewSet internalRealPreviewSet = BuildInternalRealPreviewSet(previewFactory, "RealTimeDsoPreview", StringResources.InternalRealtimePreviewDso_Name);

            AddSourceToInternalDsoPreview(previewFactory, internalRealPreviewSet);
            AddTargetToInternalDsoPreview(previewFactory, internalRealPreviewSet);

            previewFactory.GetPreviewSets(null).Add(internalRealPreviewSet);
        }

        /// <summary>
        /// Only the HTML set receives a SideBySide slot in addition to Source and Target.
        /// </summary>
        private static void AddPreviewSetToHtmlPreviewFactory(IPreviewSetsFactory previewFactory)
        {
            IPreviewSet internalRealPreviewSet = BuildInternalRealPreviewSet(previewFactory, "RealTimePreview", StringResources.InternalRealtimePreview_Name);

            AddSourceToInternalHtmlPreview(previewFactory, internalRealPreviewSet);
            AddTargetToInternalHtmlPreview(previewFactory, internalRealPreviewSet);
            AddSydeBySideToInternalHtmlPreview(previewFactory, internalRealPreviewSet);

            previewFactory.GetPreviewSets(null).Add(internalRealPreviewSet);
        }

        /// <summary>
        /// Only Target is filled, so the Word set offers no source preview.
        /// </summary>
        private static void AddPreviewSetToWordPreviewFactory(IPreviewSetsFactory previewFactory)
        {
            IPreviewSet internalRealPreviewSet = BuildInternalRealPreviewSet(previewFactory, "RealTimeWordPreview", StringResources.InternalRealtimePreviewWord_Name);
            AddTargetToInternalWordPreview(previewFactory, internalRealPreviewSet);
            previewFactory.GetPreviewSets(null).Add(internalRealPreviewSet);
        }

        /// <summary>
        /// The three internal sets share one description resource and differ only in id and name,
        /// such as "RealTimePreview" versus "RealTimeWordPreview".
        /// </summary>
        private static IPreviewSet BuildInternalRealPreviewSet(IPreviewSetsFactory previewFactory, string id, string name)
        {
            IPreviewSet internalRealPreviewSet = BuildPreviewSet(previewFactory, id, name);
            internalRealPreviewSet.Description = new LocalizableString(StringResources.InternalRealtimePreview_Description);
            return internalRealPreviewSet;
        }

        private static IPreviewSet BuildExternalPreviewSet(IPreviewSetsFactory previewFactory)
        {
            IPreviewSet externalPreviewSet = BuildPreviewSet(previewFactory, "ExternalDocxPreview", DocxStringResources.ExternalPreview);
            externalPreviewSet.Description = new LocalizableString(DocxStringResources.ExternalPreviewDescription);
            return externalPreviewSet;
        }

        /// <summary>
        /// Shared by the internal and external sets; only Id and Name are set here, and callers add
        /// the Description afterwards.
        /// </summary>
        private static IPreviewSet BuildPreviewSet(IPreviewSetsFactory previewFactory, string id, string name)
        {
            var externalPreviewSet = previewFactory.CreatePreviewSet();
            externalPreviewSet.Id = new PreviewSetId(id);
            externalPreviewSet.Name = new LocalizableString(name);
            return externalPreviewSet;
        }

        private static void AddSydeBySideToInternalHtmlPreview(IPreviewSetsFactory previewFactory, IPreviewSet internalRealPreviewSet)
        {
            // The result is cast with as, so anything that is not an IControlPreviewType becomes
            // null here.
            var sideBySidePreviewType = previewFactory.CreatePreviewType<IControlPreviewType>() as IControlPreviewType;

            // On null the slot stays unset and the set is still registered without an error; every
            // Add helper below uses the same guard.
            if (sideBySidePreviewType == null)
            {
                return;
            }

            // Same generator as the HTML Source and Target slots; only the control differs, so all
            // three HTML views render one generator's output.
            sideBySidePreviewType.TargetGeneratorId = new GeneratorId("NavigablePreview");
            sideBySidePreviewType.SingleFilePreviewControlId = new PreviewControlId("RealtimeSideBySideBrowser");
            internalRealPreviewSet.SideBySide = sideBySidePreviewType;
        }

        private static void AddTargetToInternalHtmlPreview(IPreviewSetsFactory previewFactory, IPreviewSet internalRealPreviewSet)
        {
            var targetPreviewType = previewFactory.CreatePreviewType<IControlPreviewType>() as IControlPreviewType;

            if (targetPreviewType == null)
            {
                return;
            }

            // Source and Target of the HTML set use the identical generator id and control id.
            targetPreviewType.TargetGeneratorId = new GeneratorId("NavigablePreview");
            targetPreviewType.SingleFilePreviewControlId = new PreviewControlId("RealtimeNavigableBrowser");
            internalRealPreviewSet.Target = targetPreviewType;
        }

        private static void AddSourceToInternalHtmlPreview(IPreviewSetsFactory previewFactory, IPreviewSet internalRealPreviewSet)
        {
            var sourcePreviewType = previewFactory.CreatePreviewType<IControlPreviewType>() as IControlPreviewType;

            if (sourcePreviewType == null)
            {
                return;
            }

            sourcePreviewType.TargetGeneratorId = new GeneratorId("NavigablePreview");
            sourcePreviewType.SingleFilePreviewControlId = new PreviewControlId("RealtimeNavigableBrowser");
            internalRealPreviewSet.Source = sourcePreviewType;
        }

        private static void AddTargetToInternalDsoPreview(IPreviewSetsFactory previewFactory, IPreviewSet internalRealPreviewSet)
        {
            var targetPreviewType = previewFactory.CreatePreviewType<IControlPreviewType>() as IControlPreviewType;

            if (targetPreviewType == null)
            {
                return;
            }

            // "NavigableDsoPreview" resolves in BuildAbstractGenerator to the DOCX writer
            // generator with the two bilingual processors.
            targetPreviewType.TargetGeneratorId = new GeneratorId("NavigableDsoPreview");
            targetPreviewType.SingleFilePreviewControlId = new PreviewControlId("TargetRealtimeDsoNavigableBrowser");
            internalRealPreviewSet.Target = targetPreviewType;
        }

        private static void AddSourceToInternalDsoPreview(IPreviewSetsFactory previewFactory, IPreviewSet internalRealPreviewSet)
        {
            var sourcePreviewType = previewFactory.CreatePreviewType<IControlPreviewType>() as IControlPreviewType;

            if (sourcePreviewType == null)
            {
                return;
            }

            sourcePreviewType.TargetGeneratorId = new GeneratorId("NavigableDsoPreview");
            sourcePreviewType.SingleFilePreviewControlId = new PreviewControlId("SourceDsoNavigableBrowser");
            internalRealPreviewSet.Source = sourcePreviewType;
        }

        private static void AddTargetToInternalWordPreview(IPreviewSetsFactory previewFactory, IPreviewSet internalRealPreviewSet)
        {
            var targetPreviewType = previewFactory.CreatePreviewType<IControlPreviewType>() as IControlPreviewType;

            if (targetPreviewType == null)
            {
                return;
            }

            // "NavigableWordPreview" resolves to the same DOCX generator setup as the DSO id.
            targetPreviewType.TargetGeneratorId = new GeneratorId("NavigableWordPreview");
            targetPreviewType.SingleFilePreviewControlId = new PreviewControlId("TargetRealtimeWordNavigableBrowser");
            internalRealPreviewSet.Target = targetPreviewType;
        }

        private static void AddSourceToExternalPreview(IPreviewSetsFactory previewFactory, IPreviewSet externalPreviewSet)
        {
            // External slots use application preview types rather than control types, so they
            // resolve through BuildPreviewApplication instead of BuildPreviewControl.
            var sourcePreviewType = previewFactory.CreatePreviewType<IApplicationPreviewType>() as IApplicationPreviewType;

            if (sourcePreviewType == null)
            {
                return;
            }

            // Source and Target both name the "DefaultPreview" generator and the "ExternalPreview"
            // application, so they differ only in the slot they fill.
            sourcePreviewType.TargetGeneratorId = new GeneratorId("DefaultPreview");
            sourcePreviewType.SingleFilePreviewApplicationId = new PreviewApplicationId("ExternalPreview");
            externalPreviewSet.Source = sourcePreviewType;
        }

        private static void AddTargetToExternalPreview(IPreviewSetsFactory previewFactory, IPreviewSet externalPreviewSet)
        {
            var targetPreviewType = previewFactory.CreatePreviewType<IApplicationPreviewType>() as IApplicationPreviewType;

            if (targetPreviewType == null)
            {
                return;
            }

            targetPreviewType.TargetGeneratorId = new GeneratorId("DefaultPreview");
            targetPreviewType.SingleFilePreviewApplicationId = new PreviewApplicationId("ExternalPreview");
            externalPreviewSet.Target = targetPreviewType;
        }
        
        /// <summary>
        /// Unknown names return null. Both DSO names wrap a DsoInternalPreviewControl: the target
        /// goes in a RealTimePreviewController and the source in a NavigablePreviewController.
        /// </summary>
        public IAbstractPreviewControl BuildPreviewControl(string name)
        {
            if (name == "PreviewControl_RealtimeNavigableBrowser")
            {
                // Returned for both the Source and Target slots of the HTML set, since both use
                // this same control id.
                var htmlPreviewController = new HtmlInternalPreviewController();

                return htmlPreviewController;
            }

            if (name == "PreviewControl_TargetRealtimeDsoNavigableBrowser")
            {
                var dsoPreviewController = new RealTimePreviewController(new DsoInternalPreviewControl());

                return dsoPreviewController;
            }

            if (name == "PreviewControl_SourceDsoNavigableBrowser")
            {
                var dsoNavigablePreviewController = new NavigablePreviewController(new DsoInternalPreviewControl());

                return dsoNavigablePreviewController;
            }

            if (name == "PreviewControl_RealtimeSideBySideBrowser")
            {
                var sideBySidePreviewController = new HtmlSideBySideCustomRealtimePreviewController();

                return sideBySidePreviewController;
            }

            if (name == "PreviewControl_TargetRealtimeWordNavigableBrowser")
            {
                // Uses the same real-time controller type as the DSO target, with a
                // WordInstanceControl inside it instead of the DSO control.
                var wordPreviewController = new RealTimePreviewController(new WordInstanceControl());

                return wordPreviewController;
            }

            return null;
        }

        /// <summary>
        /// Only "PreviewApplication_ExternalPreview" is recognised; any other name returns null.
        /// </summary>
        public IAbstractPreviewApplication BuildPreviewApplication(string name)
        {
            if (name == "PreviewApplication_ExternalPreview")
            {
                var externalPreviewApplication = new MsOfficeExternalPreviewApplication();
                externalPreviewApplication.ApplicationPath = string.Empty;
                externalPreviewApplication.DdeSwitch = "/x";

                return externalPreviewApplication;
            }

            return null;
        }

    }
}
