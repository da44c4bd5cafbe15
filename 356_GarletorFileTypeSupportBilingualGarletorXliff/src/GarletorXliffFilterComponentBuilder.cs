/*
 * Hands out the parts of the program's own bilingual file type to the file type framework.
 * FileTypeManager must be set before BuildFileTypeInformation, BuildFileExtractor,
 * BuildFileGenerator, BuildQuickTagsFactory or BuildVerifierCollection is called, because each
 * asks it for the framework's standard object; the sniffer and the bilingual generator are built
 * directly. Reading goes through a new XliffParser with this builder, and writing through a new
 * XliffWriter on each call, so no parser or writer is shared between files. The preview, abstract
 * generator and additional generator builders return null. No method uses the name argument.
 */
using System;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Integration;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Bilingual.GarletorXliff
{
    /// <summary>
    /// The program's own bilingual file type: what files are converted to and what projects keep as their task files.
    /// It reads a bilingual document into the bilingual content it holds and writes such content as one, both as a
    /// bilingual document generator and as the generator of the file type's own files. The attribute values are keys
    /// of the plug-in resources.
    /// </summary>
    [FileTypeComponentBuilder(Id = "GarletorXliff_FilterComponentBuilderExtension_Id",
        Name = "GarletorXliff_FilterComponentBuilderExtension_Name",
        Description = "GarletorXliff_FilterComponentBuilderExtension_Description")]
    public class GarletorXliffFilterComponentBuilder : IFileTypeComponentBuilder, IFileTypeDefinitionAware
    {
        /// <summary>
        /// Taken from PocoFilterManager's default bilingual definition id, so the information built
        /// below registers this file type under that same id.
        /// </summary>
        public const string FileTypeDefinitionId = PocoFilterManager.DefaultBilingualFileTypeDefinitionId;

        /// <summary>
        /// Set from outside; each Build method that uses it throws a NullReferenceException while
        /// it is still null.
        /// </summary>
        public IFileTypeManager FileTypeManager { get; set; }

        public IFileTypeDefinition FileTypeDefinition { get; set; }

        public IFileTypeInformation BuildFileTypeInformation(string name)
        {
            var information = FileTypeManager.BuildFileTypeInformation();
            information.FileTypeDefinitionId = new FileTypeDefinitionId(FileTypeDefinitionId);
            information.FileTypeName = new LocalizableString(StringResources.FileTypeName);
            information.FileTypeDocumentName = new LocalizableString(StringResources.FileTypeDocumentName);
            information.FileTypeDocumentsName = new LocalizableString(StringResources.FileTypeDocumentsName);
            information.Description = new LocalizableString(StringResources.FileTypeDescription);
            information.FileTypeFrameworkVersion = new Version(2, 3, 0, 0);
            // The wildcard keeps the "*." form for the file dialog, while the default extension is
            // stored without a dot.
            information.FileDialogWildcardExpression = "*.sdlxliff";
            information.DefaultFileExtension = "sdlxliff";
            information.IsBilingualDocumentFileType = true;
            information.Icon = new IconDescriptor("assembly://Garletor.FileTypeSupport.Bilingual.GarletorXliff/Garletor.FileTypeSupport.Bilingual.GarletorXliff.FilterDefinition.ico");
            return information;
        }

        public INativeFileSniffer BuildFileSniffer(string name) => new GarletorXliffFileSniffer();

        public IFileExtractor BuildFileExtractor(string name) => FileTypeManager.BuildFileExtractor(new XliffParser(), this);

        public IFileGenerator BuildFileGenerator(string name) => FileTypeManager.BuildFileGenerator(new XliffWriter());

        /// <summary>
        /// Unlike the file generator, the bilingual generator wraps its writer directly instead of
        /// going through FileTypeManager.
        /// </summary>
        public IBilingualDocumentGenerator BuildBilingualGenerator(string name) => new BilingualDocumentGenerator(new XliffWriter());

        public IQuickTagsFactory BuildQuickTagsFactory(string name) => FileTypeManager.BuildQuickTagsFactory();

        public IVerifierCollection BuildVerifierCollection(string name) => FileTypeManager.BuildVerifierCollection();

        public IPreviewSetsFactory BuildPreviewSetsFactory(string name) => null;

        public IAbstractPreviewApplication BuildPreviewApplication(string name) => null;

        public IAbstractPreviewControl BuildPreviewControl(string name) => null;

        public IAbstractGenerator BuildAbstractGenerator(string name) => null;

        public IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(string name) => null;
    }
}
