/*
 * Defines the RTF file type by reusing the DOCX filter, and most Build methods pass the call
 * straight to an inner DocxComponentBuilder. Extraction and generation differ: the DOCX extractor
 * gets a tweaker that converts RTF to DOCX before parsing, and the DOCX generator gets one that
 * converts the result back to RTF afterwards. The file type information, the sniffer and the
 * preview component are built here without the DOCX builder. FileTypeManager must be set before
 * BuildFileTypeInformation is called, because that method dereferences it directly and throws if
 * it is null.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi.QuickInserts;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Native.RTF
{
    [FileTypeComponentBuilder(
        Id = "RTF_FilterComponentBuilderExtension_Id",
        Name = "RTF_FilterComponentBuilderExtension_Name",
        Description = "RTF_FilterComponentBuilderExtension_Description")]
    public class RTFFilterComponentBuilder
        : IFileTypeComponentBuilder,
            IFileTypeDefinitionAware,
            IDefaultFileTypeSettingsProvider,
            IFileTypeSettingsConverterComponentBuilder,
            IFileTypePreviewComponentsAware,
            IQuickInsertsBuilder
    {
        /// <summary>
        /// Created in the constructor and never replaced. Every delegating Build method and both
        /// settings calls go through it, so RTF uses the DOCX settings, verifiers and preview
        /// parts.
        /// </summary>
        private readonly DocxComponentBuilder _docxComponentBuilder;
        private IFileTypeManager _fileTypeManager;

        public IFileTypeManager FileTypeManager
        {
            get { return _fileTypeManager; }
            set
            {
                // The inner DOCX builder is given the same manager on each assignment, so both
                // builders always hold one shared instance.
                _fileTypeManager = value;
                _docxComponentBuilder.FileTypeManager = _fileTypeManager;
            }
        }

        /// <summary>
        /// Stored only here; unlike FileTypeManager, it is not passed to the inner DOCX builder.
        /// </summary>
        public IFileTypeDefinition FileTypeDefinition { get; set; }

        public RTFFilterComponentBuilder()
        {
            _docxComponentBuilder = new DocxComponentBuilder();
        }

        public virtual IFileTypeInformation BuildFileTypeInformation(String name)
        {
            // Starts from an information object made by the manager and fills in the RTF names,
            // id, extension and icon; the name argument is not used.
            var fileTypeInformation = FileTypeManager.BuildFileTypeInformation();

            // Uses the same id string that the preview component reports as its
            // ComponentBuilderId.
            fileTypeInformation.FileTypeDefinitionId = new FileTypeDefinitionId(Constants.FileTypeId);

            fileTypeInformation.FileTypeName = new Core.Globalization.LocalizableString(StringResources.RTF_FileTypeName);

            fileTypeInformation.FileTypeDocumentName = new Core.Globalization.LocalizableString(StringResources.FileTypeNameSingular);
            fileTypeInformation.FileTypeDocumentsName = new Core.Globalization.LocalizableString(StringResources.FileTypeNamePlural);

            fileTypeInformation.Description = new Core.Globalization.LocalizableString(StringResources.RTF_FileTypeDescription);

            fileTypeInformation.FileTypeFrameworkVersion = new Version(2, 3, 0, 0);

            // The dialog filter and the default extension both name rtf, one with a wildcard and
            // dot and one without.
            fileTypeInformation.FileDialogWildcardExpression = "*.rtf";

            fileTypeInformation.DefaultFileExtension = "rtf";

            fileTypeInformation.Icon = new IconDescriptor("assembly://Garletor.FileTypeSupport.Native.RTF_2/Garletor.FileTypeSupport.Native.RTF.FilterDefinition.ico");

            // This list and the one below hold the settings page ids for two UI hosts. Both name
            // the non-translatable styles, common, quick inserts and font mapping pages in that
            // order.
            fileTypeInformation.SilverlightSettingsPageIds = new[]
            {
                "NonTranslatableStylesSettings_2",
                "CommonSettings_2",
                "QuickInsertsSettingsPageId",
                "FontMappingSettings"
            };

            fileTypeInformation.WinFormSettingsPageIds = new String[]
            {
                "DocxUserSettingsNonTranslatableStyles_2",
                "DocxCommonSettings_2",
                "QuickInserts_Settings",
                "FontMapping_Settings"
            };

            return fileTypeInformation;
        }

        public virtual INativeFileSniffer BuildFileSniffer(String name)
        {
            return new RTFSniffer();
        }

        public virtual IFileExtractor BuildFileExtractor(String name)
        {
            // Takes the DOCX extractor and adds a pre-tweaker, which rewrites the RTF source as
            // DOCX so the DOCX extractor can read it.
            var fileExtractor = _docxComponentBuilder.BuildFileExtractor(name);

            // Constructing the tweaker also loads the Aspose license if it has not been loaded
            // yet.
            fileExtractor.AddFileTweaker(new RTFPreTweaker());

            return fileExtractor;
        }

        public virtual IFileGenerator BuildFileGenerator(String name)
        {
            // The DOCX generator writes DOCX, and the added post-tweaker reopens that output and
            // saves it over the same path as RTF.
            var fileGenerator = _docxComponentBuilder.BuildFileGenerator(name);

            fileGenerator.AddFileTweaker(new RTFPostTweaker()
            {
                RequireValidEncoding = false
            });

            return fileGenerator;
        }

        public virtual IPreviewSetsFactory BuildPreviewSetsFactory(String name)
        {
            return _docxComponentBuilder.BuildPreviewSetsFactory(name);
        }

        public virtual IVerifierCollection BuildVerifierCollection(String name)
        {
            return _docxComponentBuilder.BuildVerifierCollection(name);
        }

        public virtual IAbstractPreviewApplication BuildPreviewApplication(String name)
        {
            return _docxComponentBuilder.BuildPreviewApplication(name);
        }

        public virtual IAbstractPreviewControl BuildPreviewControl(String name)
        {
            return _docxComponentBuilder.BuildPreviewControl(name);
        }

        public virtual IAbstractGenerator BuildAbstractGenerator(String name)
        {
            return _docxComponentBuilder.BuildAbstractGenerator(name);
        }

        public virtual IQuickTagsFactory BuildQuickTagsFactory(string name)
        {
            return _docxComponentBuilder.BuildQuickTagsFactory(name);
        }

        public virtual IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(string name)
        {
            return _docxComponentBuilder.BuildAdditionalGeneratorsInfo(name);
        }

        public virtual IBilingualDocumentGenerator BuildBilingualGenerator(string name)
        {
            return _docxComponentBuilder.BuildBilingualGenerator(name);
        }

        public void PopulateDefaultSettingsBundle(Core.Settings.ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            _docxComponentBuilder.PopulateDefaultSettingsBundle(settingsBundle, fileTypeConfigurationId);
        }

        public Framework.Core.Settings.IFileTypeSettingsConverter BuildFileTypeSettingsConverter(string name)
        {
            return _docxComponentBuilder.BuildFileTypeSettingsConverter(name);
        }

        /// <summary>
        /// Lists one preview component id, the one that BuildFileTypePreviewComponent accepts.
        /// </summary>
        public IReadOnlyList<string> GetFileTypePreviewComponentIds()
        {
            return new[]
            {
                RtfFileTypePreviewComponent.Id
            };
        }

        public IFileTypePreviewComponent BuildFileTypePreviewComponent(string fileTypePreviewComponentId)
        {
            // Uses ordinal string equality. For example, "RtfFileTypePreviewComponent" returns a
            // new component on each call, while any other id, including null or a differently
            // cased one, throws ArgumentException.
            if (fileTypePreviewComponentId == RtfFileTypePreviewComponent.Id)
            {
                return new RtfFileTypePreviewComponent();
            }
            else
            {
                throw new ArgumentException("Preview component with the specified id does not exist.", nameof(fileTypePreviewComponentId));
            }
        }

        public List<QuickInsertIds> BuildQuickInsertIdList()
        {
            return _docxComponentBuilder.BuildQuickInsertIdList();
        }
    }
}
