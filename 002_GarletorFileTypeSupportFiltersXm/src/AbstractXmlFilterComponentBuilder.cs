using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Xml.Preview;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.PreviewControls;


namespace Garletor.FileTypeSupport.Filters.Xml
{
    /// <summary>
    /// Base for XML file-type component builders. Subclasses must supply the file type information
    /// and a file generator; FileTypeManager must be set before the quick tags or preview sets
    /// factories are built, since both call it.
    /// </summary>
    public abstract class AbstractXmlFilterComponentBuilder : IFileTypeComponentBuilder, IFileTypeDefinitionAware
    {
#region IFileTypeComponentBuilder Interface Implementation


        /// <summary>
        /// Builds the file type information.
        /// </summary>
        /// <param name="name">The name identifying the component.</param>
        /// <returns>
        /// The file type information.
        /// </returns>
        public abstract IFileTypeInformation BuildFileTypeInformation(string name);

        /// <summary>
        /// Gets or sets the file type definition.
        /// </summary>
        /// <value>The file type definition.</value>
        public IFileTypeDefinition FileTypeDefinition { get; set; }

        /// <summary>
        /// Gets or sets the file type manager.
        /// </summary>
        /// <value>The file type manager.</value>
        public IFileTypeManager FileTypeManager { get; set; }

        /// <summary>
        /// Called to build an IQuickTagsFactory associated with a particular set of standard QuickTags for
        /// the given type of file that the component builder is handling. If this extension is intended to be
        /// used to handle more than one type of file then the \<paramref name="name"/> parameter should be
        /// used to distinguish between which specific type of quick tags factory to build.
        /// </summary>
        /// <param name="name">The name of the quick tags factory to build an associated file type support
        /// component for. Currently this can only be null, until the extensions API is changed to support
        /// multiple factory instances to be built.</param>
        /// <returns>The QuickTags factory instance to use with this type of file in integrating with Studio.</returns>
        public virtual IQuickTagsFactory BuildQuickTagsFactory(string name)
        {
            // The standard bidi quick tags go on the set returned for the null name, which is the
            // only name requested here.
            var quickTagsFactory = FileTypeManager.BuildQuickTagsFactory();
            var quickTags = quickTagsFactory.GetQuickTags(null);
            quickTags.SetStandardQuickTags(DefaultBidiQuickTagBuilder.BuildDefaultBidiQuickTags());

            return quickTagsFactory;
        }

        /// <summary>
        /// Builds the file sniffer.
        /// </summary>
        /// <param name="name">The name identifying the component.</param>
        /// <returns>
        /// The file sniffer.
        /// </returns>
        public virtual INativeFileSniffer BuildFileSniffer(string name)
        {
            return null;
        }

        /// <summary>
        /// Builds the file extractor.
        /// </summary>
        /// <param name="name">The name identifying the component.</param>
        /// <returns>
        /// The file extractor.
        /// </returns>
        public virtual IFileExtractor BuildFileExtractor(string name)
        {
            return null;
        }

        /// <summary>
        /// Builds the file generator.
        /// </summary>
        /// <param name="name">The name identifying the component.</param>
        /// <returns>
        /// The file generator.
        /// </returns>
        public virtual IFileGenerator BuildFileGenerator(string name)
        {
            return null;
        }

        /// <summary>
        /// Builds the information which allows pre/post processing to a particular file type.
        /// </summary>
        /// <param name="name">The name identifying the component.</param>
        /// <returns>The additional generators information.</returns>
        public virtual IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(string name)
        {
            return null;
        }

        /// <summary>
        /// Builds the abstract generator - the entry point into the operations that can be conducted against
        /// a given file (i.e. a given instance of an abstract generator is associated with a particular file)
        /// </summary>
        /// <param name="name">The name identifying the component.</param>
        /// <returns>The abstract generator instance that will be associated with a given type of file.</returns>
        public virtual IAbstractGenerator BuildAbstractGenerator(string name)
        {
            // The navigable preview generator is the normal file generator with a segment
            // annotator and a preview tweaker added. As built here BuildFileGenerator returns
            // null, so a subclass must override it or this branch fails on the
            // AddBilingualProcessor call.
            if (name == "Generator_NavigablePreview")
            {
                var generator = BuildFileGenerator(name);
                generator.AddBilingualProcessor(new XmlPreviewBilingualSegmentAnnotator<Settings.PreviewSettings>());

                // With no XSLT available, the preview falls back to the node-tree XSLT so the
                // navigable preview still renders.
                const NoXsltHandlingType navigablePreviewNoXsltHandlingType = NoXsltHandlingType.UseNodeTreeXslt;
                var previewTweaker = new XmlPreviewFileTweaker<Settings.PreviewSettings>(navigablePreviewNoXsltHandlingType);
                generator.AddFileTweaker(previewTweaker);

                return generator;
            }

            // Any other name gets the plain generator, built with a null name rather than the name
            // passed in.
            return BuildFileGenerator(null);
        }

        /// <summary>
        /// Build a preview set factory which builds preview sets for a given file type.
        /// </summary>
        /// <param name="name">The name (may have meaning to the individual component implementation).</param>
        /// <returns>The preview set factory.</returns>
        public IPreviewSetsFactory BuildPreviewSetsFactory(string name)
        {
            // Both sets are added to the collection for the null name. The defaults point at their
            // Ids, so each set must be added before its Id is used as a default.
            var previewSetsFactory = FileTypeManager.BuildPreviewSetsFactory();

            IPreviewSet internalNavigablePreviewSet = CreateInternalNavigablePreviewSet(previewSetsFactory);
            previewSetsFactory.GetPreviewSets(null).Add(internalNavigablePreviewSet);

            IPreviewSet externalPreviewSet = CreateExternalPreviewSet(previewSetsFactory);
            previewSetsFactory.GetPreviewSets(null).Add(externalPreviewSet);

            // The internal set is the default in-control preview and the external set is the
            // default application preview.
            previewSetsFactory.GetPreviewSets(null).DefaultControlPreview = internalNavigablePreviewSet.Id;
            previewSetsFactory.GetPreviewSets(null).DefaultApplicationPreview = externalPreviewSet.Id;

            return previewSetsFactory;
        }

        /// <summary>
        /// Builds the "InternalPreview" set. Source and target share the single-file navigable
        /// browser, and side by side uses its own control; all three target the "NavigablePreview"
        /// generator.
        /// </summary>
        private IPreviewSet CreateInternalNavigablePreviewSet(IPreviewSetsFactory previewSetsFactory)
        {
            IPreviewSet internalNavigablePreviewSet = previewSetsFactory.CreatePreviewSet();
            internalNavigablePreviewSet.Id = new PreviewSetId("InternalPreview");
            internalNavigablePreviewSet.Name = new LocalizableString(Resources.InternalRealtimePreview_Name);
            internalNavigablePreviewSet.Description = new LocalizableString(Resources.InternalRealtimePreview_Description);

            // Returns null when the factory gives no control preview type, leaving that view of
            // the set null.
            IControlPreviewType GetControlPreviewType(string previewControlId, string generatorId)
            {
                if (!(previewSetsFactory.CreatePreviewType<IControlPreviewType>() is IControlPreviewType controlPreviewType))
                {
                    return null;
                }

                controlPreviewType.TargetGeneratorId = new GeneratorId(generatorId);
                controlPreviewType.SingleFilePreviewControlId = new PreviewControlId(previewControlId);

                return controlPreviewType;
            }

            // These control ids match BuildPreviewControl once prefixed with "PreviewControl_",
            // and the generator id matches BuildAbstractGenerator once prefixed with "Generator_";
            // renaming one side breaks the lookup.
            internalNavigablePreviewSet.Source = GetControlPreviewType("InternalNavigableBrowser", "NavigablePreview");
            internalNavigablePreviewSet.Target = GetControlPreviewType("InternalNavigableBrowser", "NavigablePreview");
            internalNavigablePreviewSet.SideBySide = GetControlPreviewType("InternalNavigableSideBySideBrowser", "NavigablePreview");

            return internalNavigablePreviewSet;
        }

        /// <summary>
        /// Builds the "ExternalPreview" set. Source and target each get a separate application
        /// preview type, and there is no side-by-side view. A view stays unset when the factory
        /// returns no application preview type.
        /// </summary>
        private IPreviewSet CreateExternalPreviewSet(IPreviewSetsFactory previewSetsFactory)
        {
            IPreviewSet externalPreviewSet = previewSetsFactory.CreatePreviewSet();
            externalPreviewSet.Id = new PreviewSetId("ExternalPreview");
            externalPreviewSet.Name = new LocalizableString(Resources.ExternalPreviewName);
            externalPreviewSet.Description = new LocalizableString(Resources.ExternalPreviewDescription);

            if (previewSetsFactory.CreatePreviewType<IApplicationPreviewType>() is IApplicationPreviewType sourceApplicationPreviewType)
            {
                sourceApplicationPreviewType.TargetGeneratorId = new GeneratorId("NavigablePreview");
                // Must match the name checked in BuildPreviewApplication without its
                // "PreviewApplication_" prefix.
                sourceApplicationPreviewType.SingleFilePreviewApplicationId = new PreviewApplicationId("ExternalPreview");
                externalPreviewSet.Source = sourceApplicationPreviewType;
            }

            if (previewSetsFactory.CreatePreviewType<IApplicationPreviewType>() is IApplicationPreviewType targetApplicationPreviewType)
            {
                targetApplicationPreviewType.TargetGeneratorId = new GeneratorId("NavigablePreview");
                targetApplicationPreviewType.SingleFilePreviewApplicationId = new PreviewApplicationId("ExternalPreview");
                externalPreviewSet.Target = targetApplicationPreviewType;
            }

            return externalPreviewSet;
        }

        /// <summary>
        /// Builds a preview control. See IPreviewControlFactory for more details.
        /// </summary>
        /// <param name="name">The name of the control to build.</param>
        /// <returns>An IPreviewControl implementation.</returns>
        public virtual IAbstractPreviewControl BuildPreviewControl(string name)
        {
            // Names not matched here return null.
            if (name == "PreviewControl_InternalNavigableBrowser")
            {
                return new XmlInternalPreviewController();
            }

            if (name == "PreviewControl_InternalNavigableSideBySideBrowser")
            {
                return new XmlInternalSideBySidePreviewController();
            }

            return null;
        }

        /// <summary>
        /// Builds a preview application.
        /// </summary>
        /// <param name="name">The name of the application to build.</param>
        /// <returns>The preview application, or null if the name is not recognized.</returns>
        public virtual IAbstractPreviewApplication BuildPreviewApplication(string name)
        {
            return name == "PreviewApplication_ExternalPreview" ? new GenericExteralPreviewApplication() : null;
        }

        /// <summary>
        /// Builds a bilingual document generator, i.e. a generator which builds a bilingual
        /// document from one of a number of sources (normally native files).
        /// </summary>
        /// <param name="name">Identifier for the (sub) generator to build.</param>
        /// <returns>The bilingual document generator.</returns>
        public virtual IBilingualDocumentGenerator BuildBilingualGenerator(string name)
        {
            return null;
        }

        /// <summary>
        /// Builds a verifier collection.
        /// </summary>
        /// <param name="name">The name of the abstract QA checker to build the RTV for.</param>
        /// <returns>The RTV for the given abstract QA checker.</returns>
        public virtual IVerifierCollection BuildVerifierCollection(string name)
        {
            return null;
        }
#endregion
    }

    /// <summary>
    /// The XLIFF version stored under MetadataPropertyName; GetCurrentVersion always returns "2".
    /// </summary>
    internal static class GarletorXliffVersion
    {
		public const string MetadataPropertyName = "Xml2GARLETORXliffVersion"; 

        private const string VersionTwo = "2";

        internal static string GetCurrentVersion()
        { 
            return VersionTwo;
        }
    }
}
