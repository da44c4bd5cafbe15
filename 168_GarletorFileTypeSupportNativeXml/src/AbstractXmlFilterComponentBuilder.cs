/*
 * Assembles the framework components of an XML file type from pieces the file type manager
 * creates, and each Build method receives a component name. Derived classes supply the file type
 * information, the sniffer, the default settings and the settings converter, and may override
 * GetParser to hand in a configured parser. FileTypeManager has to be set before any Build method
 * that uses it is called. BuildPreviewControl and BuildPreviewApplication recognise only the ids
 * registered in BuildPreviewSetsFactory.
 */
using System;

using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.PreviewControls;
using Garletor.FileTypeSupport.Native.Xml.Preview;

namespace Garletor.FileTypeSupport.Native.Xml
{
    /// <summary>
    /// Base of the XML file types' component builders: the parser a file type gives through
    /// GetParser, with the entity pre-tweaker and locked content processor; the XML writer with
    /// the xml:lang processor and the entity post-tweaker; the bidi quick tags; and the internal
    /// (realtime) and external previews, whose generators the file type builds by name.
    /// </summary>
    public abstract class AbstractXmlFilterComponentBuilder : IFileTypeComponentBuilder, IFileTypeDefinitionAware,
        IDefaultFileTypeSettingsProvider, IFileTypeSettingsConverterComponentBuilder
    {
        public IFileTypeManager FileTypeManager { get; set; }

        public IFileTypeDefinition FileTypeDefinition { get; set; }

        public abstract IFileTypeInformation BuildFileTypeInformation(string name);

        public abstract INativeFileSniffer BuildFileSniffer(string name);

        /// <summary>
        /// The parser of the file type.
        /// </summary>
        protected virtual XmlParser GetParser()
        {
            // A plain parser with default settings; overriding it changes what every extractor
            // from BuildFileExtractor parses with.
            return new XmlParser();
        }

        public virtual IFileExtractor BuildFileExtractor(string name)
        {
            // The parser is wrapped first, then the locked content processor is attached to that
            // native extractor, and then the whole is wrapped as a file extractor with this
            // builder passed along.
            INativeExtractor nativeExtractor = FileTypeManager.BuildNativeExtractor(GetParser());
            nativeExtractor.AddProcessor(new LockedContentProcessor());
            IFileExtractor fileExtractor = FileTypeManager.BuildFileExtractor(nativeExtractor, this);
            fileExtractor.AddFileTweaker(new XmlFilePreTweaker());
            return fileExtractor;
        }

        public virtual IFileGenerator BuildFileGenerator(string name)
        {
            // Each generator gets its own XmlWriter instance.
            INativeGenerator nativeGenerator = FileTypeManager.BuildNativeGenerator(new XmlWriter());
            nativeGenerator.AddProcessor(new XmlLangProcessor());
            IFileGenerator fileGenerator = FileTypeManager.BuildFileGenerator(nativeGenerator);
            fileGenerator.AddFileTweaker(new XmlFilePostTweaker());
            return fileGenerator;
        }

        public virtual IVerifierCollection BuildVerifierCollection(string name)
        {
            // No XML-specific verifiers are added; the collection is returned as the manager
            // builds it.
            return FileTypeManager.BuildVerifierCollection();
        }

        public virtual IAbstractGenerator BuildAbstractGenerator(string name)
        {
            // No abstract generator is returned for any name.
            return null;
        }

        public virtual IQuickTagsFactory BuildQuickTagsFactory(string name)
        {
            IQuickTagsFactory quickTagsFactory = FileTypeManager.BuildQuickTagsFactory();
            // The quick tags for the null key get the default bidi set as their standard quick
            // tags.
            quickTagsFactory.GetQuickTags(null).SetStandardQuickTags(BidiQuickTagsBuilder.BuildDefaultBidiQuickTags());
            return quickTagsFactory;
        }

        /// <summary>
        /// The realtime preview in the editor and the external preview; their ids, prefixed with
        /// "PreviewControl_", "PreviewApplication_" and "Generator_", are the names the other
        /// Build methods answer to.
        /// </summary>
        public virtual IPreviewSetsFactory BuildPreviewSetsFactory(string name)
        {
            IPreviewSetsFactory previewSetsFactory = FileTypeManager.BuildPreviewSetsFactory();
            IPreviewSets previewSets = previewSetsFactory.GetPreviewSets(null);

            IPreviewSet internalPreviewSet = previewSetsFactory.CreatePreviewSet();
            internalPreviewSet.Id = new PreviewSetId("InternalRealtimePreview");
            internalPreviewSet.Name = new LocalizableString(Properties.Resources.InternalRealtimePreview_Name);
            internalPreviewSet.Description = new LocalizableString(Properties.Resources.InternalRealtimePreview_Description);
            // If the factory cannot create a control preview type, the set is still added but has
            // no target.
            var controlPreviewType = previewSetsFactory.CreatePreviewType<IControlPreviewType>();
            if (controlPreviewType != null)
            {
                // The control id below, prefixed with "PreviewControl_", is the name
                // BuildPreviewControl matches.
                controlPreviewType.TargetGeneratorId = new GeneratorId("XmlNavigablePreview");
                controlPreviewType.SingleFilePreviewControlId = new PreviewControlId("XmlRealtimePreview");
                internalPreviewSet.Target = controlPreviewType;
            }
            previewSets.Add(internalPreviewSet);

            IPreviewSet externalPreviewSet = previewSetsFactory.CreatePreviewSet();
            externalPreviewSet.Id = new PreviewSetId("ExternalPreview");
            externalPreviewSet.Name = new LocalizableString(Properties.Resources.ExternalPreview_Name);
            externalPreviewSet.Description = new LocalizableString(Properties.Resources.ExternalPreview_Description);
            // The same fallback applies here: without an application preview type, the external
            // set has no target.
            var applicationPreviewType = previewSetsFactory.CreatePreviewType<IApplicationPreviewType>();
            if (applicationPreviewType != null)
            {
                // The application id below, prefixed with "PreviewApplication_", is the name
                // BuildPreviewApplication matches.
                applicationPreviewType.TargetGeneratorId = new GeneratorId("XmlPreview");
                applicationPreviewType.SingleFilePreviewApplicationId = new PreviewApplicationId("ExternalPreview");
                externalPreviewSet.Target = applicationPreviewType;
            }
            previewSets.Add(externalPreviewSet);

            // The defaults point by id at the two sets just added.
            previewSets.DefaultControlPreview = internalPreviewSet.Id;
            previewSets.DefaultApplicationPreview = externalPreviewSet.Id;
            return previewSetsFactory;
        }

        public virtual IAbstractPreviewControl BuildPreviewControl(string name)
        {
            // This is an exact, case-sensitive match, so any other name, such as
            // "PreviewControl_ExternalPreview", gets null.
            return name == "PreviewControl_XmlRealtimePreview" ? new XmlRealtimePreviewController() : null;
        }

        public virtual IAbstractPreviewApplication BuildPreviewApplication(string name)
        {
            // Likewise, only the external preview id is recognised.
            return name == "PreviewApplication_ExternalPreview" ? new GenericExteralPreviewApplication() : null;
        }

        public virtual IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(string name)
        {
            // No additional generators are offered for any name.
            return null;
        }

        public virtual IBilingualDocumentGenerator BuildBilingualGenerator(string name)
        {
            // No bilingual generator is offered for any name.
            return null;
        }

        /// <summary>
        /// Derived classes fill in the default settings for the configuration id given.
        /// </summary>
        public abstract void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, String fileTypeConfigurationId);

        public abstract IFileTypeSettingsConverter BuildFileTypeSettingsConverter(String name);
    }
}
