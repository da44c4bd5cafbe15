using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Xliff.Bootstrap;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.MemoQ;
using Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Configuration;
using System;
using Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Resources;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff
{
    /// <summary>
    /// The attribute values are resource keys for the display name and description, not the
    /// displayed text.
    /// </summary>
    [FileTypeComponentBuilder(Id = "MemoQ_FilterComponentBuilderExtension_Id", Name = "MemoQ_FilterComponentBuilderExtension_Name", Description = "MemoQ_FilterComponentBuilderExtension_Description")]
    public class MemoQComponentBuilder : IFileTypeComponentBuilder, IFileTypeDefinitionAware
    {   
        private Container _container;

        /// <summary>
        /// The container is built and the plug-in's registrations added once per builder instance,
        /// so every component built below shares the same registrations, including any added later
        /// by BuildFileGenerator.
        /// </summary>
        public MemoQComponentBuilder()
        {
            _container = new BootRegistry().Configure();
            // Registration must follow Configure, since it needs the container the boot registry
            // returns.
            MemoQRegistry.RegisterWith(_container);
        }

        #region IFileTypeComponentBuilder Members

        /// <summary>
        /// Returning null means the framework gets no component of this kind from the filter; the
        /// same holds for the other builders below that return null.
        /// </summary>
        public virtual IAbstractGenerator BuildAbstractGenerator(string name)
        {
            return null;
        }

        public virtual IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(string name)
        {
            return null;
        }

        public virtual IBilingualDocumentGenerator BuildBilingualGenerator(string name)
        {
            return null;
        }

        /// <summary>
        /// Each call creates a new parser and extractor; the renumbering processor is attached to
        /// every extractor, so segments are renumbered on every read.
        /// </summary>
        public virtual IFileExtractor BuildFileExtractor(string name)
        {
            // Just build the file extractor
            IFileExtractor result = FileTypeManager.BuildFileExtractor(
                new MemoQParser(_container, new MemoQParserMessageBusConfiguration(_container)), this);
            
            // Add component processors   
            result.AddBilingualProcessor(new SegmentRenumberingTrigger());
       
            return result;
        }

        /// <summary>
        /// Each call creates a new writer on the shared container; the name only matters when it
        /// equals the baseline test string.
        /// </summary>
        public virtual IFileGenerator BuildFileGenerator(string name)
        {
            // If this is the stub - settings page tests, fake a generator to trigger the settings dialog
            if (name == "Baseline test run")
            {
                // This adds registrations to the shared container, so any components resolved from
                // it after this call also see them, not just this generator.
                MemoQBaselineTestRegistry.RegisterWith(_container);
            }

            return FileTypeManager.BuildFileGenerator(new MemoQWriter(_container, new MemoQWriterMessageBusConfiguration(_container)));
        }

        /// <summary>
        /// A new file service is created per sniffer, while the output adapter comes from the
        /// shared container.
        /// </summary>
        public virtual INativeFileSniffer BuildFileSniffer(string name)
        {
            // The sniffer is responsible for identifying a file as compatible with this filter 
            // based on its content.  
            // All customizations that allow our filter to register for different content ( outside of 
            // the customer experience messages) should be done in our sniffer and not by changing the 
            // manifest - resulting in a new filter definition.

            return new Sniffer(
                new FileService(), 
                _container.Resolve<IOutputAdapter>());
        }

        public virtual IFileTypeInformation BuildFileTypeInformation(string name)
        {
            // The file type information object contains the basic properties
            // describing the File Type.
            IFileTypeInformation fileTypeInformation = FileTypeManager.BuildFileTypeInformation();

            // The id specified in the manifest.xml has to match this one.
            fileTypeInformation.FileTypeDefinitionId = new FileTypeDefinitionId("MemoQ v 1.0.0.0");    

            // Name of this File Type that is always accessible via the API.
            fileTypeInformation.FileTypeName = new LocalizableString(StringResources.FileTypeName);

            // Way to refer to one document of this file type (singular and plural).
            fileTypeInformation.FileTypeDocumentName = new LocalizableString(StringResources.FileTypeNameSingular);
            // The plural form is used where the framework refers to several documents of this
            // type.
            fileTypeInformation.FileTypeDocumentsName = new LocalizableString(StringResources.FileTypeNamePlural);

            // All file extensions that this file type(filter) can be used for.
            fileTypeInformation.FileDialogWildcardExpression = "*.mqxlf;*.mqxliff;*.mqxlz";

            // The file extension that is used mainly for this file type(filter).
            fileTypeInformation.DefaultFileExtension = "mqxliff";

            // Short description of the supported file type.
            fileTypeInformation.Description = new LocalizableString(StringResources.FilterDescription);
            
            // Version of the framework that the filter is compatible with (this is optional and applies only if the 
            // filter is meant to support more than one version of the GARLETOR MideLix Framework). 
            fileTypeInformation.FileTypeFrameworkVersion = new Version("1.0.0.0");

            // Icon that represents this file type.
            fileTypeInformation.Icon = new IconDescriptor(@"assembly://Garletor.FileTypeSupport.Filters.Xliff.MemoQ/Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Resources.FilterDefinition.ico");

            // Settings pages that are supported by this file type/filter. This IDs are also specified in the manifest.xml
            fileTypeInformation.SilverlightSettingsPageIds = new[] { "WhitespaceSettings", "MemoQSegmentStatusSettings" };
            // The page IDs here must match those in the manifest; the WinForms list has a
            // quick-inserts page that the Silverlight list lacks.
            fileTypeInformation.WinFormSettingsPageIds = new[] { "Xliff_WhitespaceSettings", "MemoQ_SegmentStatusSettings", "QuickInserts_Settings" };

            return fileTypeInformation;
        }

        public virtual IAbstractPreviewApplication BuildPreviewApplication(string name)
        {
            return null;
        }

        public virtual IAbstractPreviewControl BuildPreviewControl(string name)
        {
            return null;
        }

        public virtual IPreviewSetsFactory BuildPreviewSetsFactory(string name)
        {
            // Create an PreviewSetsFactory for this File Type.
            IPreviewSetsFactory previewSetsFactory = FileTypeManager.BuildPreviewSetsFactory();
            return previewSetsFactory;
        }

        public virtual IQuickTagsFactory BuildQuickTagsFactory(string name)
        {
            // The factory comes from the framework manager, so FileTypeManager must be set before
            // this is called.
            IQuickTagsFactory quickTagsFactory = FileTypeManager.BuildQuickTagsFactory();

            // The QuickTags Framework uses the standard tags for certain types of features, like Whitespace replacement, 
            // Placeable(ColorCoded), etc. Filter developers need to make the Framework aware of these. For setting up these
            // QuickTags, use the QuickTagsBuilder helper class. It will setup standard tags by default. 
            quickTagsFactory.GetQuickTags(null).SetStandardQuickTags(QuickTagsBuilder.BuildStandardQuickTags());

            return quickTagsFactory;
        }

        public virtual IVerifierCollection BuildVerifierCollection(string name)
        {
            IVerifierCollection verifierCollection = FileTypeManager.BuildVerifierCollection();
            return verifierCollection;
        }

        #endregion

        #region IFileTypeDefinitionAware Members

        /// <summary>
        /// The framework sets these after construction; the Build methods that use FileTypeManager
        /// depend on it being set first, and fail if it is still null.
        /// </summary>
        public IFileTypeManager FileTypeManager { get; set; }
        public IFileTypeDefinition FileTypeDefinition { get; set; }
        
        #endregion
    }
}
