using System;
using System.Collections.Generic;

using Garletor.Core.Settings;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Processors.Emoji;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;
using Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts;
using Garletor.FileTypeSupport.Framework.Core.IntegrationApi;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Sniffer;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi.QuickInserts;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.PreviewControls;

namespace Garletor.FileTypeSupport.Filters.Idml
{
	/// <summary>
	/// File Type based on the Idml filter.
	/// </summary>
	[FileTypeComponentBuilder(
		Id = "Idml_FilterComponentBuilder", //DO NOT change to avoid breaking updates to project files
		Name = "ComponentBuilder_Name",
		Description = "ComponentBuilder_Description")]
	public class IdmlComponentBuilder : IFileTypeComponentBuilder, IFileTypeDefinitionAware,
		IDefaultFileTypeSettingsProvider, IQuickInsertsBuilder, IFileTypeSettingsConverterComponentBuilder
    {
        #region IFileTypeComponentBuilder Members

        /// <summary>
        /// Builds an <see cref="IAbstractGenerator"/> for this file type.
        /// </summary>
        /// <param name="name">Name of the <see cref="IAbstractGenerator"/> to build.</param>
        /// <returns>
        /// An <see cref="IAbstractGenerator"/> instance.
        /// </returns>
        public virtual IAbstractGenerator BuildAbstractGenerator(string name)
        {
            // Only the preview generator name gets a generator here; every other name returns
            // null, so the host falls back to its standard generator for those.
            if (name == "Generator_DefaultPreview")
            {
                // The preview generator writes through the same native writer as the normal
                // generator, so a preview shows the layout the translated file will really have.
                var generator = FileTypeManager.BuildFileGenerator(
                    FileTypeManager.BuildNativeGenerator(
                        new FrameworkImpl.Writer.CFileWriter()));

                // Feedback is stripped before writing, as in BuildFileGenerator, so review remarks
                // never reach the file opened for preview.
                generator.NativeGenerator.AddProcessor(new FeedbackRemovalProcessor());
                // Emoji are removed only on the preview path; BuildFileGenerator adds no such
                // processor, so the delivered file keeps them.
                generator.AddBilingualProcessor(new EmojiRemovalProcessor());
                return generator;
            }
            return null;
        }

        /// <summary>
        /// Builds an <see cref="IAdditionalGeneratorsInfo" /> for this file type.
        /// </summary>
        /// <param name="name">The name of the additional generators to build.</param>
        /// <returns>
        /// An <see cref="IAdditionalGeneratorsInfo" /> instance.
        /// </returns>
        public virtual IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(string name)
        {
            return null;
        }

        /// <summary>
        /// Builds an <see cref="IBilingualDocumentGenerator"/> for this file type.
        /// </summary>
        /// <param name="name">Name of the <see cref="IBilingualDocumentGenerator"/> to build.</param>
        /// <returns>
        /// An <see cref="IBilingualDocumentGenerator"/> instance.
        /// </returns>
        public virtual IBilingualDocumentGenerator BuildBilingualGenerator(string name)
        {
            return null;
        }

        /// <summary>
        /// Builds an <see cref="IFileExtractor"/> for this file type.
        /// </summary>
        /// <param name="name">Name of the <see cref="IFileExtractor"/> to build.</param>
        /// <returns>
        /// An <see cref="IFileExtractor"/> instance.
        /// </returns>
        public virtual IFileExtractor BuildFileExtractor(string name)
        {
            // The extractor is built with this builder as its definition-aware owner, which gives
            // it access to FileTypeManager and FileTypeDefinition set on this instance.
            var extractor = FileTypeManager.BuildFileExtractor(
                FileTypeManager.BuildNativeExtractor(
                    new FrameworkImpl.Parser.CFileParser()), this);

            // The emoji parser runs on the bilingual side after native parsing, so emoji in the
            // extracted text are handled before segments reach the editor.
            extractor.AddBilingualProcessor(new EmojiProcessors.IdmlEmojiParserProcessor());

            return extractor;
        }

        /// <summary>
        /// Builds an <see cref="IFileGenerator"/> for this file type.
        /// </summary>
        /// <param name="name">Name of the <see cref="IFileGenerator"/> to build.</param>
        /// <returns>
        /// An <see cref="IFileGenerator"/> instance.
        /// </returns>
        public virtual IFileGenerator BuildFileGenerator(string name)
        {
            var generator = FileTypeManager.BuildFileGenerator(
                    FileTypeManager.BuildNativeGenerator(
                        new FrameworkImpl.Writer.CFileWriter()));

            // The final output also drops feedback, but unlike the preview generator it adds no
            // emoji removal.
            generator.NativeGenerator.AddProcessor(new FeedbackRemovalProcessor());
            return generator;
        }

        /// <summary>
        /// Builds an <see cref="INativeFileSniffer"/> for this file type.
        /// </summary>
        /// <param name="name">Name of the <see cref="INativeFileSniffer"/> to build.</param>
        /// <returns>
        /// An <see cref="INativeFileSniffer"/> instance.
        /// </returns>
        public virtual INativeFileSniffer BuildFileSniffer(string name)
        {            
            return new CFileSniffer();
        }

        /// <summary>
        /// Builds an <see cref="IFileTypeInformation"/> for this file type.
        /// </summary>
        /// <param name="name">Name of the <see cref="IFileTypeInformation"/> to build.</param>
        /// <returns>
        /// An <see cref="IFileTypeInformation"/> containing information about this file type.
        /// </returns>
        public virtual IFileTypeInformation BuildFileTypeInformation(string name)
        {
            IFileTypeInformation fileTypeInformation = FileTypeManager.BuildFileTypeInformation();

            // This definition id is stored with project data; changing it would stop existing
            // projects from matching this file type.
            fileTypeInformation.FileTypeDefinitionId = new FileTypeDefinitionId("IDML v 1.0.0.0");
            fileTypeInformation.FileTypeName = new LocalizableString(StringResources.FileTypeName);
            fileTypeInformation.FileTypeDocumentName = new LocalizableString(StringResources.FileTypeDocumentName);
            fileTypeInformation.FileTypeDocumentsName = new LocalizableString(StringResources.FileTypeDocumentsName);
            // Only files ending in .idml are offered in the open dialog; the sniffer still decides
            // whether a file is really accepted.
            fileTypeInformation.FileDialogWildcardExpression = "*.idml";
            fileTypeInformation.Description = new LocalizableString(StringResources.FileTypeDescription);
            fileTypeInformation.FileTypeFrameworkVersion = new Version(2, 3, 0, 0);
            fileTypeInformation.Icon = new IconDescriptor("assembly://Garletor.FileTypeSupport.Filters.Idml/Garletor.FileTypeSupport.Filters.Idml.IDML.ico");
            // These ids must stay in the same order and match the settings pages registered for
            // the Silverlight UI.
            fileTypeInformation.SilverlightSettingsPageIds = new[]
                {
                    "Idml_DocumentStructure",
                    "Idml_CommonSettings",
                    "QuickInsertsSettingsPageId",
                    "FontMappingSettings"
                };

            //If your file type should support both winforms and Silverlight UIs, you must set both.
            fileTypeInformation.WinFormSettingsPageIds = new[]
                {
                    "IDML_DocumentStructure",
                    "IDML_CommonSettings",
                    "QuickInserts_Settings",
                    "FontMapping_Settings"
                };

            return fileTypeInformation;
        }

        /// <summary>
        /// Builds an <see cref="IAbstractPreviewApplication" /> for this file type.
        /// </summary>
        /// <param name="name">The name of the <see cref="IAbstractPreviewApplication" /> to build.</param>
        /// <returns>An <see cref="IAbstractPreviewApplication" /> instance.</returns>
        public virtual IAbstractPreviewApplication BuildPreviewApplication(string name)
        {
            if (name == "PreviewApplication_ExternalPreview")
            {
                // An empty ApplicationPath makes the preview open the file with whatever
                // application the system associates with .idml files.
                return new GenericExteralPreviewApplication() { ApplicationPath = ""}; // No application path for idml file, use the default application to open .idml files
            }
            return null;
        }

        /// <summary>
        /// Builds an <see cref="IAbstractPreviewControl" /> for this file type.
        /// </summary>
        /// <param name="name">The name of the <see cref="IAbstractPreviewControl" /> to build.</param>
        /// <returns>An <see cref="IAbstractPreviewControl" /> instance.</returns>
        public virtual IAbstractPreviewControl BuildPreviewControl(string name)
        {
            return null;
        }

        /// <summary>
        /// Builds an <see cref="IPreviewSetsFactory"/> for this file type.
        /// </summary>
        /// <param name="name">Name of the <see cref="IPreviewSetsFactory"/> to build.</param>
        /// <returns>
        /// An <see cref="IPreviewSetsFactory"/> instance.
        /// </returns>
        public virtual IPreviewSetsFactory BuildPreviewSetsFactory(string name)
        {
            var factory = FileTypeManager.BuildPreviewSetsFactory();

            // define a new preview set
            IPreviewSet previewSet = factory.CreatePreviewSet();

            // give it a new unique id
            previewSet.Id = new PreviewSetId("ExternalIdmlPreview");

            // set it's name and description:	
            // These are the name and description shown in the Select Preview Type dialog box
            previewSet.Name = new LocalizableString(StringResources.ExternalPreview_Name);
            previewSet.Description = new LocalizableString(StringResources.ExternalPreview_Description);

            // define source and target settings
            IApplicationPreviewType sourcePreviewType = factory.CreatePreviewType<IApplicationPreviewType>();
            // If the factory gives no preview type, the source side of the preview set stays unset
            // rather than failing.
            if (sourcePreviewType != null)
            {
                // The ids "DefaultPreview" and "ExternalPreview" must match the names handled in
                // BuildAbstractGenerator and BuildPreviewApplication, which compare against the
                // same ids with their "Generator_" and "PreviewApplication_" prefixes.
                sourcePreviewType.TargetGeneratorId = new GeneratorId("DefaultPreview");
                sourcePreviewType.SingleFilePreviewApplicationId = new PreviewApplicationId("ExternalPreview"); // Use external application associated with .idml files to open .idml files
                previewSet.Source = sourcePreviewType;
            }

            IApplicationPreviewType targetPreviewType = factory.CreatePreviewType<IApplicationPreviewType>();
            if (targetPreviewType != null)
            {
                targetPreviewType.TargetGeneratorId = new GeneratorId("DefaultPreview");
                targetPreviewType.SingleFilePreviewApplicationId = new PreviewApplicationId("ExternalPreview");  // Use external application associated with .idml files to open .idml files
                previewSet.Target = targetPreviewType;
            }

            // add the preview set to the factory
            factory.GetPreviewSets(null).Add(previewSet);

            // make it the new default preview set
            factory.GetPreviewSets(null).DefaultApplicationPreview = previewSet.Id;

            return factory;
        }

        /// <summary>
        /// Builds an <see cref="IQuickTagsFactory"/> for this file type.
        /// </summary>
        /// <param name="name">Name of the <see cref="IQuickTagsFactory"/> to build.</param>
        /// <returns>
        /// An <see cref="IQuickTagsFactory"/> instance.
        /// </returns>
        public virtual IQuickTagsFactory BuildQuickTagsFactory(string name)
        {
            var factory = FileTypeManager.BuildQuickTagsFactory();
            // The quick tags are the standard set with nothing added for this file type.
            factory.GetQuickTags(null).SetStandardQuickTags(QuickTagBuilder.BuildStandardQuickTags());
            return factory;
        }

        /// <summary>
        /// Builds an <see cref="IVerifierCollection"/> for this file type.
        /// </summary>
        /// <param name="name">Name of the <see cref="IVerifierCollection"/> to build.</param>
        /// <returns>
        /// An <see cref="IVerifierCollection"/> instance.
        /// </returns>
        public virtual IVerifierCollection BuildVerifierCollection(string name)
        {
            return FileTypeManager.BuildVerifierCollection();
        }

        #endregion

        #region IFileTypeDefinitionAware Members

        public IFileTypeManager FileTypeManager { get; set; }

        public IFileTypeDefinition FileTypeDefinition { get; set; }

        #endregion

        #region IDefaultFileTypeSettingsProvider Members

        /// <summary>
        /// Populates the default settings bundle for a given file type configuration id
        /// </summary>
        /// <param name="settingsBundle">The settings bundle to be populated</param>
        /// <param name="fileTypeConfigurationId">The id of the file type configuration for which to populate the settings bundle</param>
        public void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // Each settings object writes its own defaults into the bundle under the given
            // configuration id; the array order decides the order they are saved in.
            var docStructureSettings = new DocumentStructureSettings();
            var commonSettings = new CommonSettings();
            var quickInsertsSettings = new Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts.QuickInsertsSettings();
            var fontMappingSettings = new Garletor.FileTypeSupport.Framework.Core.Settings.FontMappingSettings();

            var settings = new FileTypeSettingsBase[]
            {
                docStructureSettings,
                commonSettings,
                quickInsertsSettings,
                fontMappingSettings
            };

            foreach (var setting in settings)
            {
                setting.SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
            }
        }

        #endregion

        #region IQuickInsertsBuilder
        /// <summary>
        /// Specifies the available quick inserts for the file type
        /// </summary>
        /// <returns>List of quick insert Ids</returns>
        public List<QuickInsertIds> BuildQuickInsertIdList()
        {
            return new List<QuickInsertIds>()
            {
                QuickInsertIds.qBold,
                QuickInsertIds.qItalic,
                QuickInsertIds.qUnderline,
                QuickInsertIds.qSuperscript,
                QuickInsertIds.qSubscript,
                QuickInsertIds.qSmallCaps,
                QuickInsertIds.qEmDash,
                QuickInsertIds.qEnDash,
                QuickInsertIds.qEmSpace,
                QuickInsertIds.qNonBreakingSpace,
                QuickInsertIds.qEnSpace,
                QuickInsertIds.qSoftHyphen
            };
        }

        #endregion

        #region IFileTypeSettingsConverterComponentBuilder
        public IFileTypeSettingsConverter BuildFileTypeSettingsConverter(string name)
        {
            // The four converters match the four settings types populated in
            // PopulateDefaultSettingsBundle; a settings type added there needs a converter here
            // too.
            return new GenericFileTypeSettingsConverter(
                SettingsFormatConverter.ConvertSettings<DocumentStructureSettings>,
                SettingsFormatConverter.ConvertSettings<CommonSettings>,
                SettingsFormatConverter.ConvertSettings<QuickInsertsSettings>,
                SettingsFormatConverter.ConvertSettings<FontMappingSettings>);
        }
        #endregion
    }
}
