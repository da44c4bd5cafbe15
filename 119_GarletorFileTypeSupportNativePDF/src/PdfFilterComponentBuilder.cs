/*
 * Forwards most Build calls, with their name, to one DocxComponentBuilder made in the constructor.
 * A PDF passes the PdfSniffer check, is read by the wrapped builder's extractor with a
 * PdfPreTweaker added, and is written by its generator with a PdfPostTweaker added.
 * FileTypeManager has to be set before BuildFileTypeInformation runs, and setting it also hands
 * that manager to the wrapped builder.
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

namespace Garletor.FileTypeSupport.Native.PDF
{
    /// <summary>
    /// Builds the PDF file type's components by reusing the Word builder: a PDF is converted to a Word document
    /// before extraction and translated as one, and the translation is written as a Word document. Only the sniffer,
    /// the conversion tweakers and the preview component are its own.
    /// </summary>
    [FileTypeComponentBuilder(
        Id = "PDF_FilterComponentBuilderExtension_Id",
        Name = "PDF_FilterComponentBuilderExtension_Name",
        Description = "PDF_FilterComponentBuilderExtension_Description")]
    public class PdfFilterComponentBuilder
        : IFileTypeComponentBuilder,
            IFileTypeDefinitionAware,
            IDefaultFileTypeSettingsProvider,
            IFileTypeSettingsConverterComponentBuilder,
            IFileTypePreviewComponentsAware,
            IQuickInsertsBuilder
    {
        /// <summary>
        /// Created once in the constructor and never replaced, so every forwarded Build call and
        /// the manager set through FileTypeManager reach the same wrapped builder.
        /// </summary>
        private readonly DocxComponentBuilder _docxComponentBuilder;
        private IFileTypeManager _fileTypeManager;

        /// <summary>
        /// The wrapped builder gets the same manager, as its Build methods are used throughout this class.
        /// </summary>
        public IFileTypeManager FileTypeManager
        {
            get { return _fileTypeManager; }
            set
            {
                _fileTypeManager = value;
                // Setting the field alone would leave the wrapped builder on its own manager;
                // forwarding it keeps both builders on one.
                _docxComponentBuilder.FileTypeManager = _fileTypeManager;
            }
        }

        public IFileTypeDefinition FileTypeDefinition { get; set; }

        public PdfFilterComponentBuilder()
        {
            _docxComponentBuilder = new DocxComponentBuilder();
        }

        public virtual IFileTypeInformation BuildFileTypeInformation(String name)
        {
            // A null manager makes this line throw NullReferenceException; the information object
            // is created by the manager and only filled in here.
            var fileTypeInformation = FileTypeManager.BuildFileTypeInformation();

            // The id is the shared Constants.FileTypeId, which the sniffer also passes when it
            // reports an invalid file, so both name the same file type.
            fileTypeInformation.FileTypeDefinitionId = new FileTypeDefinitionId(Constants.FileTypeId);
            fileTypeInformation.FileTypeName = new Core.Globalization.LocalizableString(StringResources.PDF_FileTypeName);
            fileTypeInformation.FileTypeDocumentName = new Core.Globalization.LocalizableString(StringResources.FileTypeNameSingular);
            fileTypeInformation.FileTypeDocumentsName = new Core.Globalization.LocalizableString(StringResources.FileTypeNamePlural);
            fileTypeInformation.Description = new Core.Globalization.LocalizableString(StringResources.PDF_FileTypeDescription);
            fileTypeInformation.FileTypeFrameworkVersion = new Version(2, 3, 0, 0);
            // Dialogs and defaults name pdf, while the generator's post-tweaker later gives the
            // output a .docx extension, so files read and files written differ in extension.
            fileTypeInformation.FileDialogWildcardExpression = "*.pdf";
            fileTypeInformation.DefaultFileExtension = "pdf";
            fileTypeInformation.Icon = new IconDescriptor("assembly://Garletor.FileTypeSupport.Native.PDF/Garletor.FileTypeSupport.Native.PDF.FilterDefinition.ico");

            // The converted document is extracted with the Word filter's settings, so its pages are offered.
            fileTypeInformation.SilverlightSettingsPageIds = new[]
            {
                "NonTranslatableStylesSettings_2",
                "CommonSettings_2",
                "QuickInsertsSettingsPageId",
                "FontMappingSettings"
            };
            // The WinForms page ids, in the same order as the Silverlight ones above:
            // non-translatable styles, common settings, quick inserts, font mapping.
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
            // A new sniffer per call; it holds only constant fields, so instances are
            // interchangeable.
            return new PdfSniffer();
        }

        /// <summary>
        /// The extractor reads Word documents; the pre-tweaker converts the PDF into one before extraction.
        /// </summary>
        public virtual IFileExtractor BuildFileExtractor(String name)
        {
            // The Word builder's extractor is extended in place rather than replaced, so all else
            // about extraction stays the Word filter's.
            var fileExtractor = _docxComponentBuilder.BuildFileExtractor(name);

            // A new pre-tweaker for each extractor; its constructor loads the component licence,
            // so building an extractor is when that happens.
            fileExtractor.AddFileTweaker(new PdfPreTweaker());

            return fileExtractor;
        }

        /// <summary>
        /// The Word generator writes the translated document; the post-tweaker gives it its Word extension.
        /// </summary>
        public virtual IFileGenerator BuildFileGenerator(String name)
        {
            var fileGenerator = _docxComponentBuilder.BuildFileGenerator(name);

            // The shown Tweak only moves the file and updates its path, reading no text, and
            // RequireValidEncoding is turned off for it.
            fileGenerator.AddFileTweaker(new PdfPostTweaker
            {
                RequireValidEncoding = false
            });

            return fileGenerator;
        }

        /// <summary>
        /// This and the preview, verifier, quick tag, generator info and bilingual builders below
        /// return the Word builder's components for the same name, unchanged.
        /// </summary>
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
            // Default settings are the Word filter's, filled into the bundle under this file
            // type's configuration id.
            _docxComponentBuilder.PopulateDefaultSettingsBundle(settingsBundle, fileTypeConfigurationId);
        }

        public Framework.Core.Settings.IFileTypeSettingsConverter BuildFileTypeSettingsConverter(string name)
        {
            return _docxComponentBuilder.BuildFileTypeSettingsConverter(name);
        }

        public IReadOnlyList<string> GetFileTypePreviewComponentIds()
        {
            // One id, the only one BuildFileTypePreviewComponent accepts; a change here must be
            // matched there.
            return new[]
            {
                PdfFileTypePreviewComponent.Id
            };
        }

        /// <summary>
        /// Any id other than the PDF preview's is rejected with an ArgumentException.
        /// </summary>
        public IFileTypePreviewComponent BuildFileTypePreviewComponent(string fileTypePreviewComponentId)
        {
            // Ordinal, case-sensitive comparison, so an id differing only in letter case is
            // rejected.
            if (fileTypePreviewComponentId == PdfFileTypePreviewComponent.Id)
            {
                return new PdfFileTypePreviewComponent();
            }
            throw new ArgumentException("Preview component with the specified id does not exist.", nameof(fileTypePreviewComponentId));
        }

        public List<QuickInsertIds> BuildQuickInsertIdList()
        {
            return _docxComponentBuilder.BuildQuickInsertIdList();
        }
    }
}
