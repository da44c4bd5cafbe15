#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Core.PluginFramework;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Inx.Resources;
using Garletor.FileTypeSupport.Filters.Inx.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;
using Garletor.FileTypeSupport.Framework.Core.Utilities;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi.QuickInserts;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.PreviewControls;
using Garletor.FileTypeSupport.Filters.Inx.Parser;
using Garletor.FileTypeSupport.Filters.Inx.Sniffer;
using Garletor.FileTypeSupport.Filters.Inx.Writer;
using Garletor.FileTypeSupport.Filters.Processors.Emoji;
using Garletor.FileTypeSupport.Filters.Processors;

#endregion

namespace Garletor.FileTypeSupport.Filters.Inx
{
    //Apply the FileTypeComponentBuilderAttribute to the builder class. This enables GARLETOR Studio to locate the builder.
    [FileTypeComponentBuilder(
        Id = "Inx_FilterComponentBuilderExtension_Id",
        Name = "Inx_FilterComponentBuilderExtension_Name",
        Description = "Inx_FilterComponentBuilderExtension_Description")]
    // Implement the interfaces that are (at the minimum) required by your plug-in.
    public class InxFilterComponentBuilder :
        IFileTypeComponentBuilder,
        // Defines the file type information and must be implemented by every plug-in that implements a file type
        IFileTypeDefinitionAware,
        // Indicates that the builder needs access to the file type definition once the definition has been instantiated by the file type manager.
        // The file type definition is available using the 'FileTypeDefinition' property.
        IDefaultFileTypeSettingsProvider,
        // If the plug-in registers any FileTypeSettings implementations, it should implement IDefaultFileTypeSettingsProvider to ensure
        // a default file type settings bundle is populated correctly when a new file type plug-in is instantiated.
        IQuickInsertsBuilder,
        // Quick insert components are also instantiated using IFileTypeComponentBuilder so plug-in should implement IQuickInsertsBuilder
        // if it is to make use of quick inserts support in the filters framework.
        IFileTypeSettingsConverterComponentBuilder
    // If the plug-in uses a custom file settings implementation instead of a SettingsGroup a settings converter must be supplied
    // in order to migrate predecessor file settings objects to this new settings model. The IFileTypeSettingsConverterComponentBuilder
    // interface must be implemented in order to provide such a converter.
    {
        #region IFileTypeComponentBuilder implementation

        // When settings groups or custom FileTypeSettings implementations are being used, IFileTypeManager offers several methods
        // to extract such settings from a settings bundle.

        /// <summary>
        /// Gets or sets the file type manager.
        /// </summary>
        /// <value>The file type manager.</value>
        /// <remarks>The framework sets this property before calling any of the builder methods. Using <see cref="FileTypeManager"/>
        /// the builder can create all file type components used by the file type definition.</remarks>
        public IFileTypeManager FileTypeManager
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the file type.
        /// </summary>
        /// <value>The file type.</value>
        /// <remarks>The framework sets this property before calling any of the builder methods.</remarks>
        public IFileTypeDefinition FileTypeDefinition
        {
            get; set;
        }

        /// <summary>
        /// Builds the file type definition.
        /// </summary>
        /// <param name="name">The name of the requested file type definition.</param>
        /// <returns>A <see cref="IFileTypeInformation"/> object.</returns>
        public virtual IFileTypeInformation BuildFileTypeInformation(string name)
        {
            // Instance a file type information object.
            IFileTypeInformation fileTypeInformation = FileTypeManager.BuildFileTypeInformation();

            // Id is required and should be unique runtime.
            fileTypeInformation.FileTypeDefinitionId = new FileTypeDefinitionId("Inx 1.0.0.0");

            // File type name is required and should contain the name of the file type in its plural form.
            // The name can be localized by using the LocalizableString object.
            fileTypeInformation.FileTypeName = new LocalizableString(StringResources.FileTypeName);

            // File type document name is optional and contains the name of a file type document expressed in its singular form.
            // The name can be localized by using the LocalizableString object.
            fileTypeInformation.FileTypeDocumentName = new LocalizableString(StringResources.FileTypeNameSingular);

            // File type document name is optional and contains the name of a file type document expressed in its plural form.
            // The name can be localized by using the LocalizableString object.
            fileTypeInformation.FileTypeDocumentsName = new LocalizableString(StringResources.FileTypeNamePlural);

            // The description property contains a brief description of the file type. The description can be localized
            // by using the LocalizableString object.
            fileTypeInformation.Description = new LocalizableString(StringResources.FileTypeDescription);

            // The minimum file type framework version required to run this plug-in.
            fileTypeInformation.FileTypeFrameworkVersion = new Version("2.3.0.0");

            // A wildcard filter intended for the native file type Open dialogs
            fileTypeInformation.FileDialogWildcardExpression = "*.inx";

            // This property will be used as file extension for native files created by this plug-in
            fileTypeInformation.DefaultFileExtension = "inx";

            // This property defines the file type plug-in icon.
            fileTypeInformation.Icon = new IconDescriptor("assembly://Garletor.FileTypeSupport.Filters.Inx/Garletor.FileTypeSupport.Filters.Inx.Resources.Icon.ico");

            //IDs of WinForm referenced by the file type
            fileTypeInformation.WinFormSettingsPageIds = new[]
            {
                "InxSettings", "QuickInserts_Settings", "FontMapping_Settings"
            };

            // Return the IFileTypeInformation implementation.
            return fileTypeInformation;
        }

        /// <summary>
        /// Builds the specified file sniffer.
        /// </summary>
        /// <param name="name">The requested sniffer name.</param>
        /// <returns>The specified INativeFileSniffer.</returns>
        public virtual INativeFileSniffer BuildFileSniffer(string name)
        {
            // A new sniffer is built on every call, so no detection state is shared between files
            // or threads.
            return new Sniffer.Sniffer();
        }

        /// <summary>
        /// Builds the IFileExtractor implementation that takes care of the extraction process.
        /// </summary>
        /// <param name="name">The IFileExtractor name.</param>
        /// <returns>A <see cref="IFileExtractor"/> object.</returns>
        public virtual IFileExtractor BuildFileExtractor(string name)
        {
            // Instantiate the file extractor to which you pass all the components required for the extraction process.
            // It will take care of calling all other methods (events) implemented by the other components.
            IFileExtractor extractor = FileTypeManager.BuildFileExtractor(FileTypeManager.BuildNativeExtractor(new Parser.Parser()), this);

            // Bilingual processors can either modify the bilingual representation of content
            // and laving the original content intact. It can also inject markup into the extraction
            // stream is the native format uses container for some metadata (for instance inline tag metadata)

            // Example: Remove emojis from all text placeholders
            extractor.AddBilingualProcessor(new EmojiRemovalProcessor());

            // Return the IFileExtractor implementation.
            return extractor;
        }

        /// <summary>
        /// Builds the IFileGenerator implementation that takes care of the file generation process.
        /// </summary>
        /// <param name="name">The IFileGenerator name.</param>
        /// <returns>A <see cref="IFileGenerator"/> object.</returns>
        public virtual IFileGenerator BuildFileGenerator(string name)
        {
            // The writer is wrapped in a native generator and then in the file generator.
            // Processors must be added to the returned objects, not to the Writer itself.
            IFileGenerator fileGenerator = FileTypeManager.BuildFileGenerator(FileTypeManager.BuildNativeGenerator(new Writer.Writer()));

            // Native generator processors are called by the Studio generator using a callback mechanism
            // they can be used to modify the native output stream to for instance remove redundant
            // attributes from using formatting markup
            fileGenerator.NativeGenerator.AddProcessor(new FeedbackRemovalProcessor());

            // Example: Remove emojis from all text placeholders
            fileGenerator.AddBilingualProcessor(new EmojiRemovalProcessor());

            // The generator is returned with two processors: feedback removal runs on the native
            // output stream, and emoji removal runs on the bilingual content before it reaches the
            // writer.
            return fileGenerator;
        }

        /// <summary>
        /// Builds the IQuickTagsFactory implementation which sets the quick tags that are available for the ITranslationOptions.
        /// </summary>
        /// <param name="name">The IQuickTagsFactory name.</param>
        /// <returns>A <see cref="IQuickTagsFactory"/> object.</returns>
        public virtual IQuickTagsFactory BuildQuickTagsFactory(string name)
        {
            // The IQuickTagsFactory object contains two sets of quick tags - one for local settings and one for default settings.
            IQuickTagsFactory quickTagsFactory = FileTypeManager.BuildQuickTagsFactory();

            // The WellformedQuickTag constructor has several overloads where a custom pair of tags can be specified or an internal
            // identity. Typically, a pair of custom tags is assigned to any custom pair of tags in the native document. The identity specified points
            // to internal Studio tags such as the TU, TU Break; Localizable and Split TUs and Non-Split TUs tags that are
            // places within the source text.
            quickTagsFactory.GetQuickTags(null).SetStandardQuickTags(QuickTagBuilder.BuildStandardQuickTags());

            // Return the IQuickTagsFactory implementation.
            return quickTagsFactory;
        }

        /// <summary>
        /// Builds the IPreviewSetsFactory implementation, which creates the preview sets that are available for the filter.
        /// </summary>
        /// <param name="name">The IPreviewSetsFactory name.</param>
        /// <returns>A <see cref="IQuickTagsFactory"/> object.</returns>
        public virtual IPreviewSetsFactory BuildPreviewSetsFactory(string name)
        {
            // The IPreviewSetsFactory object contains all three sets of pre-views (local, default and delivery settings).
            IPreviewSetsFactory previewSetsFactory = FileTypeManager.BuildPreviewSetsFactory();

            // Add single file preview set.
            IPreviewSet singleFilePreviewSet = previewSetsFactory.CreatePreviewSet();
            // This id must match the preview set id the framework looks up. Renaming it orphans
            // saved preview settings that refer to it.
            singleFilePreviewSet.Id = new PreviewSetId("ExternalPreview");
            singleFilePreviewSet.Name = new LocalizableString(StringResources.ExternalPreview_Name);
            // CreatePreviewType may return null; the block below is then skipped.
            IApplicationPreviewType applicationPreviewType = previewSetsFactory.CreatePreviewType<IApplicationPreviewType>();
            if (applicationPreviewType != null)
            {
                // The preview application id is "ExternalPreview", but BuildPreviewApplication
                // only answers to "PreviewApplication_ExternalPreview". The two strings must stay
                // in step with however the framework maps one to the other.
                applicationPreviewType.SingleFilePreviewApplicationId = new PreviewApplicationId("ExternalPreview");
            }
            // Source and target share one preview type object, so a change to it affects both
            // sides of the preview set. If the cast failed, both are set to null.
            singleFilePreviewSet.Source = applicationPreviewType;
            singleFilePreviewSet.Target = applicationPreviewType;

            // Add the created preview set to the default collection of preview sets.
            previewSetsFactory.GetPreviewSets(null).Add(singleFilePreviewSet);

            // The set was added to the collection returned for null. Callers that ask for another
            // settings level will not see it unless the framework copies defaults across.
            return previewSetsFactory;
        }

        /// <summary>
        /// Builds the IVerifierCollection implementation, which creates verifiers for verification process.
        /// </summary>
        /// <param name="name">The IVerifierCollection name.</param>
        /// <returns>A <see cref="IVerifierCollection"/> object.</returns>
        public virtual IVerifierCollection BuildVerifierCollection(string name)
        {
            // No custom verifiers are added. The collection is whatever the framework builds by
            // default.
            return FileTypeManager.BuildVerifierCollection();
        }


        /// <summary>
        /// Builds the a generator that can be used to generate custom file formats
        /// </summary>
        /// <param name="name">The IVerifierCollection name.</param>
        /// <returns>A <see cref="IAbstractGenerator"/> object.</returns>
        public virtual IAbstractGenerator BuildAbstractGenerator(string name)
        {
            // Returning null tells the framework that no abstract generator is offered for any
            // name.
            return null;
        }

        /// <summary>
        /// Builds an information whether the file type is able to support alternative generation formats.
        /// </summary>
        /// <param name="name">The IVerifierCollection name.</param>
        /// <returns>A <see cref="IAdditionalGeneratorsInfo"/> object.</returns>
        public virtual IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(string name)
        {
            // Returning null means no additional generation formats are advertised.
            return null;
        }

        /// <summary>
        /// Builds an information the file type is using bilingual generators to generate custom file formats
        /// </summary>
        /// <param name="name">The IVerifierCollection name.</param>
        /// <returns>A <see cref="IBilingualDocumentGenerator"/> object.</returns>
        public virtual IBilingualDocumentGenerator BuildBilingualGenerator(string name)
        {
            // Returning null means no bilingual document generator is offered.
            return null;
        }

        /// <summary>
        /// Builds the specified preview application.
        /// </summary>
        /// <param name="name">The requested preview application name.</param>
        /// <returns>A <see cref="IAbstractPreviewApplication"/> object.</returns>
        public virtual IAbstractPreviewApplication BuildPreviewApplication(string name)
        {
            // The name comparison is exact and case-sensitive. Any other name falls through to
            // null.
            if (name == "PreviewApplication_ExternalPreview")
            {
                // Instantiate an external WinForms application that will be called when the 'View with external application' is called from the Preview frame.
                GenericExteralPreviewApplication externalPreview = new GenericExteralPreviewApplication();

                // The external application will be launched using command line. The transformed file path is
                // passed to the application as an argument and substitute at the marker specified in the CommandLine.
                externalPreview.ApplicationPath = string.Empty;

                // Return the instantiated external WinForm application.
                return externalPreview;
            }

            // No application instantiated, will cause preview phase to fail.
            return null;
        }

        /// <summary>
        /// Builds the a preview control to be embedded in the Studio Preview pane.
        /// </summary>
        /// <param name="name">The requested preview control name.</param>
        /// <returns>A <see cref="IAbstractPreviewControl"/> object.</returns>
        public virtual IAbstractPreviewControl BuildPreviewControl(string name)
        {
            // No preview control is provided.
            return null;
        }
        #endregion

        #region IFileTypeSettingsConverterComponentBuilder Members

        /// <summary>
        /// Each delegate converts one settings class. The three types here must match the three
        /// registered in PopulateDefaultSettingsBundle, or settings of a missing type are not
        /// migrated.
        /// </summary>
        public IFileTypeSettingsConverter BuildFileTypeSettingsConverter(string name)
        {
            // The use of a settings converter is required when a file type uses a custom ISettingsGroup or FileTypeSettings implementation.
            // This converter could either implement its own IFileTypeSettingsConverter interface or it could use one of the generic
            // converters supplied with the framework - such as the GenericFileTypeSettingsConverter.
            return new GenericFileTypeSettingsConverter(
                SettingsFormatConverter.ConvertSettings<UserSettings>,
                SettingsFormatConverter.ConvertSettings<QuickInsertsSettings>,
                SettingsFormatConverter.ConvertSettings<FontMappingSettings>);
        }

        #endregion

        #region IDefaultFileTypeSettingsProvider Members

        /// <summary>
        /// The three settings types listed here must stay in step with the converter and with the
        /// WinFormSettingsPageIds in BuildFileTypeInformation. A type left out here gets no
        /// defaults written to a new bundle.
        /// </summary>
        public void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // If the plug-in registers any FileTypeSettings implementations this method must be implemented.
            // It cannot be assumed that all FileTypeSettings implementations register defaults upon instantiation
            // so they are explicitly registered using the method SaveDefaultsToSettingsBundle. This method is
            // using the settingsBundle and fileTypeConfigurationId to retrieve the default settings from
            // the settings bundle owned by the settings service.

            foreach (FileTypeSettingsBase settings in new FileTypeSettingsBase[]
                {
                    new UserSettings(), new QuickInsertsSettings(), new FontMappingSettings()
                })
            {
                // Each fresh instance writes its own default values under fileTypeConfigurationId.
                // A new instance is used so that no edited values are saved as defaults.
                settings.SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
            }
        }
        #endregion

        #region IQuickInsertsBuilder Members
        /// <summary>
        /// Builds the quick insert list.
        /// </summary>
        /// <returns></returns>
        public List<QuickInsertIds> BuildQuickInsertIdList()
        {
            // A fresh list is returned on every call, so callers may modify it without affecting
            // later calls. The order here is the order the entries are offered in.
            return new List<QuickInsertIds>
            {
                QuickInsertIds.qBold,
                QuickInsertIds.qItalic,
                QuickInsertIds.qUnderline,
                QuickInsertIds.qSuperscript,
                QuickInsertIds.qSubscript,
                QuickInsertIds.qSmallCaps,
                QuickInsertIds.qDiscretionaryHyphen,
                QuickInsertIds.qNonBreakingHyphen,
                QuickInsertIds.qNonBreakingSpace,
                QuickInsertIds.qSoftReturn
            };
        }

        #endregion
    }
}
