/*
 * Builds the framework components that the three OpenDocument file types share; each subclass
 * supplies only its identifiers, display strings, extensions, sniffer and preview component.
 * FileTypeManager has to be set before any Build method runs, since each of them uses it. Each
 * call creates new parser, writer or preview instances, and none of these methods reads the name
 * argument.
 */
using System;
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.Odf.Parser;
using Garletor.FileTypeSupport.Filters.Odf.Settings;
using Garletor.FileTypeSupport.Filters.Odf.Writer;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Odf
{
    /// <summary>
    /// What the three OpenDocument file types share: the parser, the writer and the quick tags;
    /// each kind gives its id, names, extensions, sniffer and preview component.
    /// </summary>
    internal abstract class OdfFileTypeComponentBuilder : IFileTypeComponentBuilder, IFileTypeDefinitionAware, IFileTypePreviewComponentsAware
    {
        public IFileTypeManager FileTypeManager { get; set; }

        public IFileTypeDefinition FileTypeDefinition { get; set; }

        protected abstract string FileTypeDefinitionId { get; }

        protected abstract string FileTypeName { get; }

        protected abstract string FileTypeDocumentName { get; }

        protected abstract string FileTypeDocumentsName { get; }

        protected abstract string Description { get; }

        protected abstract string Extension { get; }

        public IFileTypeInformation BuildFileTypeInformation(string name)
        {
            var info = FileTypeManager.BuildFileTypeInformation();
            info.FileTypeDefinitionId = new FileTypeDefinitionId(FileTypeDefinitionId);
            info.FileTypeName = new LocalizableString(FileTypeName);
            info.FileTypeDocumentName = new LocalizableString(FileTypeDocumentName);
            info.FileTypeDocumentsName = new LocalizableString(FileTypeDocumentsName);
            info.Description = new LocalizableString(Description);
            // The template of each kind is read the same way.
            info.FileDialogWildcardExpression = "*." + Extension + ";*." + TemplateExtension;
            // Extension has no leading dot: "odt" gives the wildcard "*.odt;*.ott" above and the
            // default extension "odt".
            info.DefaultFileExtension = Extension;
            // The settings pages of 111.
            info.WinFormSettingsPageIds = new[] { "Odf_Non_Translatable_Styles", "OdpSettings" };
            return info;
        }

        protected abstract string TemplateExtension { get; }

        public abstract INativeFileSniffer BuildFileSniffer(string name);

        public IFileExtractor BuildFileExtractor(string name)
        {
            // Each extractor gets its own OdfParser, because that parser keeps the state of one
            // file (archive, buffer, skeleton) in its fields.
            return FileTypeManager.BuildFileExtractor(FileTypeManager.BuildNativeExtractor(new OdfParser()), this);
        }

        public IFileGenerator BuildFileGenerator(string name)
        {
            // Likewise, each generator gets a new OdfWriter.
            return FileTypeManager.BuildFileGenerator(FileTypeManager.BuildNativeGenerator(new OdfWriter()));
        }

        /// <summary>
        /// The abstract generator is a second, separately built file generator.
        /// </summary>
        public IAbstractGenerator BuildAbstractGenerator(string name) => BuildFileGenerator(name);

        public IQuickTagsFactory BuildQuickTagsFactory(string name)
        {
            var quickTagsFactory = FileTypeManager.BuildQuickTagsFactory();
            // The standard ODF quick tags are set on the quick-tag set that GetQuickTags(null)
            // returns.
            quickTagsFactory.GetQuickTags(null).SetStandardQuickTags(OdfQuickTagBuilder.BuildStandardQuickTags());
            return quickTagsFactory;
        }

        /// <summary>
        /// Preview sets, verifiers, the preview application and control, additional generators and
        /// a bilingual generator are not provided; these members return null.
        /// </summary>
        public IPreviewSetsFactory BuildPreviewSetsFactory(string name) => null;

        public IVerifierCollection BuildVerifierCollection(string name) => null;

        public IAbstractPreviewApplication BuildPreviewApplication(string name) => null;

        public IAbstractPreviewControl BuildPreviewControl(string name) => null;

        public IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(string name) => null;

        public IBilingualDocumentGenerator BuildBilingualGenerator(string name) => null;

        protected abstract string PreviewComponentId { get; }

        protected abstract IFileTypePreviewComponent BuildPreviewComponent();

        /// <summary>
        /// There is a single id, and BuildFileTypePreviewComponent accepts only this same value.
        /// </summary>
        public IReadOnlyList<string> GetFileTypePreviewComponentIds() => new[] { PreviewComponentId };

        /// <summary>
        /// The kind's preview is the only preview component; any other id is an ArgumentException.
        /// </summary>
        public IFileTypePreviewComponent BuildFileTypePreviewComponent(string fileTypePreviewComponentId)
        {
            // The string comparison is ordinal and case-sensitive, and each match builds a new
            // component.
            if (fileTypePreviewComponentId == PreviewComponentId)
            {
                return BuildPreviewComponent();
            }

            throw new ArgumentException("Preview component with the specified id does not exist.", nameof(fileTypePreviewComponentId));
        }
    }
}
