/*
 * Gives the file type framework the e-mail components it asks for: the file type information, an
 * extractor around EmailParser, a generator whose writer depends on the generator name, the
 * default settings and one preview component. The methods that build information, extractors,
 * generators and quick tags call FileTypeManager directly, so it must be set before they are
 * called. Most other Build methods return null, so this builder supplies no sniffer, preview sets,
 * verifiers, preview application or control, additional generators or bilingual generator.
 */
using System;
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Email.Common;
using Garletor.FileTypeSupport.Filters.Email.Parser;
using Garletor.FileTypeSupport.Filters.Email.Preview;
using Garletor.FileTypeSupport.Filters.Email.Settings;
using Garletor.FileTypeSupport.Filters.Email.Writer;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Email
{
    /// <summary>
    /// The e-mail file type: the subject of a message as a paragraph unit, its body handed on as sub-content to the
    /// HTML or plain text embedded content file type its <see cref="CommonSettings"/> name. The parser and writer load
    /// the Aspose licence before they open a message, so without a licence no message is converted.
    /// </summary>
    [FileTypeComponentBuilder(Id = "Email_FilterComponentBuilderExtension_Id",
        Name = "Email_FilterComponentBuilderExtension_Name",
        Description = "Email_FilterComponentBuilderExtension_Description")]
    public class EmailComponentBuilder : IFileTypeComponentBuilder, IFileTypeDefinitionAware, IDefaultFileTypeSettingsProvider,
        IFileTypePreviewComponentsAware
    {
        /// <summary>
        /// Each localizable name below is this prefix followed by a resource key, so the
        /// FileTypeName key reads Resources + "FileTypeName".
        /// </summary>
        private const string Resources = "assembly://Garletor.FileTypeSupport.Filters.Email/Garletor.FileTypeSupport.Filters.Email.PluginResources/";

        public IFileTypeManager FileTypeManager { get; set; }

        public IFileTypeDefinition FileTypeDefinition { get; set; }

        public IFileTypeInformation BuildFileTypeInformation(string name)
        {
            var info = FileTypeManager.BuildFileTypeInformation();
            // The same Constants.FileTypeId is the ComponentBuilderId of the preview component,
            // which ties that component to this builder.
            info.FileTypeDefinitionId = new FileTypeDefinitionId(Constants.FileTypeId);
            info.FileTypeName = new LocalizableString(Resources + "FileTypeName");
            info.FileTypeDocumentName = new LocalizableString(Resources + "FileTypeNameSingular");
            info.FileTypeDocumentsName = new LocalizableString(Resources + "FileTypeNamePlural");
            info.Description = new LocalizableString(Resources + "FileTypeDescription");
            info.FileTypeFrameworkVersion = new Version(2, 0, 0, 0);
            // One "*." pattern for each of the four supported extensions, joined by semicolons so
            // that a file dialog filter shows all four together.
            info.FileDialogWildcardExpression = "*." + SupportedExtensions.Msg + ";*." + SupportedExtensions.Eml + ";*."
                + SupportedExtensions.Emlx + ";*." + SupportedExtensions.Oft;
            info.DefaultFileExtension = SupportedExtensions.Eml;
            return info;
        }

        /// <summary>
        /// No sniffer: a message is told by its extension, and opening it needs the licence.
        /// </summary>
        public INativeFileSniffer BuildFileSniffer(string name) => null;

        public IFileExtractor BuildFileExtractor(string name)
        {
            // Each call creates a new parser, so no two extractors share parser state.
            return FileTypeManager.BuildFileExtractor(new EmailParser(), this);
        }

        /// <summary>
        /// Only the exact name Generator_BcmBasedPreview selects PreviewEmailWriter; every other
        /// name, null included, gets an EmailWriter, which saves the message file.
        /// </summary>
        public IFileGenerator BuildFileGenerator(string name)
        {
            // The preview shows the translated message as a page.
            IBilingualWriter writer = name == "Generator_BcmBasedPreview" ? new PreviewEmailWriter() : new EmailWriter();
            return FileTypeManager.BuildFileGenerator(writer);
        }

        /// <summary>
        /// An abstract generator is the file generator itself, so it follows the same rule for
        /// choosing a writer by name.
        /// </summary>
        public IAbstractGenerator BuildAbstractGenerator(string name) => BuildFileGenerator(name);

        public IQuickTagsFactory BuildQuickTagsFactory(string name) => FileTypeManager.BuildQuickTagsFactory();

        public IPreviewSetsFactory BuildPreviewSetsFactory(string name) => null;

        public IVerifierCollection BuildVerifierCollection(string name) => null;

        public IAbstractPreviewApplication BuildPreviewApplication(string name) => null;

        public IAbstractPreviewControl BuildPreviewControl(string name) => null;

        public IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(string name) => null;

        public IBilingualDocumentGenerator BuildBilingualGenerator(string name) => null;

        public void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // The defaults come from a new CommonSettings and are written under the given
            // configuration id.
            new CommonSettings().SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
        }

        public IReadOnlyList<string> GetFileTypePreviewComponentIds()
        {
            // This single id is the only one that BuildFileTypePreviewComponent accepts.
            return new[] { EmailFileTypePreviewComponent.Id };
        }

        public IFileTypePreviewComponent BuildFileTypePreviewComponent(string fileTypePreviewComponentId)
        {
            if (fileTypePreviewComponentId == EmailFileTypePreviewComponent.Id)
            {
                return new EmailFileTypePreviewComponent();
            }

            // Any other id, null included, throws rather than returning null.
            throw new ArgumentException("Preview component with the specified id does not exist.", nameof(fileTypePreviewComponentId));
        }
    }
}
