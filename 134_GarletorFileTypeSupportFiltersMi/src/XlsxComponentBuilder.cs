/*
 * Plugs the Excel workbook type into the file type framework. FileTypeManager must be set before
 * calling any Build method that uses it, because those methods ask the manager for its generic
 * information object, extractor, generator, quick tags factory and verifier collection and then
 * fill them with the Xlsx parts. Default settings and settings conversion cover the same two
 * classes, CommonSettings and ExclusionSettings. Preview is offered only through the preview
 * component and the transformation component, and the other preview builders return null. No
 * method here reads its name argument.
 */
using System;
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.QuickTags;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Settings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Resources.Xlsx;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice
{
    /// <summary>
    /// The Excel workbook file type (SpreadsheetML): its sniffer, and the parser and writer of the
    /// Excel filter, each over a container of its own, so each conversion has its own contexts;
    /// its quick tags, its settings and the verifier of the translated sheet names.
    /// </summary>
    [FileTypeComponentBuilder(Id = "Xlsx_FilterComponentBuilderExtension_Id",
        Name = "Xlsx_FilterComponentBuilderExtension_Name",
        Description = "Xlsx_FilterComponentBuilderExtension_Description")]
    public class XlsxComponentBuilder : IFileTypeComponentBuilder, IFileTypeDefinitionAware, IDefaultFileTypeSettingsProvider,
        IFileTypeSettingsConverterComponentBuilder, IFileTypePreviewComponentsAware, IPreviewTransformationComponentsAware
    {
        /// <summary>
        /// Every builder that goes through the manager dereferences this; left unset, those calls
        /// throw a NullReferenceException.
        /// </summary>
        public IFileTypeManager FileTypeManager { get; set; }

        /// <summary>
        /// Kept for the framework; no member of this class reads it.
        /// </summary>
        public IFileTypeDefinition FileTypeDefinition { get; set; }

        public IFileTypeInformation BuildFileTypeInformation(string name)
        {
            // The manager supplies the information object, and the identity and localizable names
            // below are filled in on it.
            var fileTypeInformation = FileTypeManager.BuildFileTypeInformation();
            fileTypeInformation.FileTypeDefinitionId = new FileTypeDefinitionId(XlsxFilterConstants.FileTypeDefinitionId);
            fileTypeInformation.FileTypeName = new LocalizableString(XlsxStringResources.FileTypeName);
            fileTypeInformation.FileTypeDocumentName = new LocalizableString(XlsxStringResources.FileTypeDocumentName);
            fileTypeInformation.FileTypeDocumentsName = new LocalizableString(XlsxStringResources.FileTypeDocumentsName);
            fileTypeInformation.Description = new LocalizableString(XlsxStringResources.FileTypeDescription);
            // Workbooks and templates, with and without macros; new files default to the xlsx
            // extension.
            fileTypeInformation.FileDialogWildcardExpression = "*.xlsx;*.xltx;*.xlsm;*.xltm";
            fileTypeInformation.DefaultFileExtension = "xlsx";
            return fileTypeInformation;
        }

        public INativeFileSniffer BuildFileSniffer(string name)
        {
            // A new sniffer, with its own FileService, on every call.
            return new XlsxSniffer(new FileService());
        }

        public IFileExtractor BuildFileExtractor(string name)
        {
            // The parser is handed to the manager's extractor together with this builder.
            return FileTypeManager.BuildFileExtractor(new XlsxParser(), this);
        }

        public IFileGenerator BuildFileGenerator(string name)
        {
            // A new writer for each generator built.
            var fileGenerator = FileTypeManager.BuildFileGenerator(new XlsxWriter());
            // A paragraph left untranslated is written with its source text.
            fileGenerator.AddBilingualProcessor(new CopySourceToEmptyTargetProcessor());
            return fileGenerator;
        }

        /// <summary>
        /// The abstract generator is a full file generator, copy-source processor included.
        /// </summary>
        public IAbstractGenerator BuildAbstractGenerator(string name) => BuildFileGenerator(name);

        public IQuickTagsFactory BuildQuickTagsFactory(string name)
        {
            var quickTagsFactory = FileTypeManager.BuildQuickTagsFactory();
            var quickTagBuilder = new XlsxQuickTagBuilder(new QuickTagMetadataRepository()) { ItemFactory = new DocumentItemFactory() };
            // The Xlsx tags, built from the metadata repository, become the standard quick tags of
            // the collection the factory returns for a null argument.
            quickTagsFactory.GetQuickTags(null).SetStandardQuickTags(quickTagBuilder.BuildQuickTags());
            return quickTagsFactory;
        }

        /// <summary>
        /// No preview sets; preview comes through the component returned by
        /// BuildFileTypePreviewComponent.
        /// </summary>
        public IPreviewSetsFactory BuildPreviewSetsFactory(string name) => null;

        /// <summary>
        /// Translated sheet names must stay valid names: unique in the workbook and without the
        /// characters a sheet name may not hold.
        /// </summary>
        public IVerifierCollection BuildVerifierCollection(string name)
        {
            var verifierCollection = FileTypeManager.BuildVerifierCollection();
            verifierCollection.BilingualVerifiers.Add(new SheetNameVerifier());
            return verifierCollection;
        }

        /// <summary>
        /// Neither this nor the next three builders offer a part; each returns null.
        /// </summary>
        public IAbstractPreviewApplication BuildPreviewApplication(string name) => null;

        public IAbstractPreviewControl BuildPreviewControl(string name) => null;

        public IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(string name) => null;

        public IBilingualDocumentGenerator BuildBilingualGenerator(string name) => null;

        public void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // Both settings groups write their defaults under the same configuration id.
            new CommonSettings().SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
            new ExclusionSettings().SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
        }

        public IFileTypeSettingsConverter BuildFileTypeSettingsConverter(string name)
        {
            // One conversion function per settings class, the same two classes whose defaults
            // PopulateDefaultSettingsBundle writes.
            return new GenericFileTypeSettingsConverter(SettingsFormatConverter.ConvertSettings<CommonSettings>,
                SettingsFormatConverter.ConvertSettings<ExclusionSettings>);
        }

        public IReadOnlyList<string> GetFileTypePreviewComponentIds()
        {
            // A single id, the one BuildFileTypePreviewComponent accepts.
            return new[] { XlsxFileTypePreviewComponent.Id };
        }

        /// <summary>
        /// The Xlsx preview is the only preview component; any other id is an ArgumentException.
        /// </summary>
        public IFileTypePreviewComponent BuildFileTypePreviewComponent(string fileTypePreviewComponentId)
        {
            // String equality is ordinal here, so an id that differs only in letter case is
            // rejected.
            if (fileTypePreviewComponentId == XlsxFileTypePreviewComponent.Id)
            {
                return new XlsxFileTypePreviewComponent();
            }

            throw new ArgumentException("Preview component with the specified id does not exist.", nameof(fileTypePreviewComponentId));
        }

        /// <summary>
        /// A new list with a new transformation component on each call.
        /// </summary>
        public List<IPreviewTransformationComponent> GetPreviewTransformationComponents() =>
            new List<IPreviewTransformationComponent> { new XlsxPreviewTransformationComponent() };
    }
}
