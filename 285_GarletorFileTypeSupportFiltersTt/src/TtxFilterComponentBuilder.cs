/*
 * Supplies the framework with the parts of the TTX file type, each made by a Build method the
 * framework calls by name. Reading pairs a fresh TtxFileParser with this builder. Writing hands
 * out either the preview writer or the TTX writer, depending on the generator name. Every Build
 * method that uses FileTypeManager needs it set first. The sniffer is created directly, and the
 * builders that return null give the file type no verifiers, preview application, preview control,
 * extra generators or bilingual generator.
 */
using System;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Ttx.Parser;
using Garletor.FileTypeSupport.Filters.Ttx.Preview;
using Garletor.FileTypeSupport.Filters.Ttx.Resources;
using Garletor.FileTypeSupport.Filters.Ttx.Sniffer;
using Garletor.FileTypeSupport.Filters.Ttx.Tweakers;
using Garletor.FileTypeSupport.Filters.Ttx.Writer;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Ttx
{
    /// <summary>
    /// The TTX file type: TRADOStag documents, read by <see cref="TtxFileParser"/> and written again by
    /// <see cref="TtxWriter"/>, whose output the <see cref="PostTweaker"/> makes well-formed; the internal preview
    /// shows the document as a page of its paragraphs.
    /// </summary>
    [FileTypeComponentBuilder(Id = "Ttx_FilterComponentBuilderExtension_Id",
        Name = "Ttx_FilterComponentBuilderExtension_Name",
        Description = "Ttx_FilterComponentBuilderExtension_Description")]
    public class TtxFilterComponentBuilder : IFileTypeComponentBuilder, IFileTypeDefinitionAware
    {
        /// <summary>
        /// The identifier that BuildFileTypeInformation wraps in a FileTypeDefinitionId for the
        /// file type information.
        /// </summary>
        public const string FileTypeDefinitionId = "TTX 2.0 v 1.0.0.0";

        /// <summary>
        /// The only generator name for which BuildFileGenerator returns the preview writer and
        /// BuildAbstractGenerator returns anything but null.
        /// </summary>
        private const string InternalPreviewGenerator = "Generator_InternalPreview";

        /// <summary>
        /// Set from outside before use; it is dereferenced by every Build method here except the
        /// sniffer and the ones that return null.
        /// </summary>
        public IFileTypeManager FileTypeManager { get; set; }

        public IFileTypeDefinition FileTypeDefinition { get; set; }

        public IFileTypeInformation BuildFileTypeInformation(string name)
        {
            // The manager supplies the information object, and the lines below fill in its fields.
            var info = FileTypeManager.BuildFileTypeInformation();
            info.FileTypeDefinitionId = new FileTypeDefinitionId(FileTypeDefinitionId);
            info.FileTypeName = new LocalizableString(PluginResources.FileTypeName);
            info.FileTypeDocumentName = new LocalizableString(PluginResources.FileTypeNameSingular);
            info.FileTypeDocumentsName = new LocalizableString(PluginResources.FileTypeNamePlural);
            info.Description = new LocalizableString(PluginResources.FileTypeDescription);
            info.FileTypeFrameworkVersion = new Version(2, 0, 0, 0);
            // The dialog filter has the star and dot, and the default extension below has no dot.
            info.FileDialogWildcardExpression = "*.ttx";
            info.DefaultFileExtension = "ttx";
            return info;
        }

        public INativeFileSniffer BuildFileSniffer(string name) => new TtxSniffer();

        public IFileExtractor BuildFileExtractor(string name)
        {
            // Each call gets its own parser instance, and the builder passes itself along with it.
            return FileTypeManager.BuildFileExtractor(new TtxFileParser(), this);
        }

        public IFileGenerator BuildFileGenerator(string name)
        {
            // An exact, case-sensitive comparison, so any other name, null included, gets the TTX
            // writer.
            if (name == InternalPreviewGenerator)
            {
                return FileTypeManager.BuildFileGenerator(new InternalPreviewWriter());
            }

            var generator = FileTypeManager.BuildFileGenerator(new TtxWriter());
            // Only the TTX generator gets the tweaker, so the preview generator returned above has
            // none.
            generator.AddFileTweaker(new PostTweaker());
            return generator;
        }

        public IAbstractGenerator BuildAbstractGenerator(string name)
        {
            // Gives the same generator BuildFileGenerator makes for the preview name, and null for
            // every other name.
            return name == InternalPreviewGenerator ? BuildFileGenerator(name) : null;
        }

        public IPreviewSetsFactory BuildPreviewSetsFactory(string name)
        {
            var factory = FileTypeManager.BuildPreviewSetsFactory();
            var previewSet = factory.CreatePreviewSet();
            previewSet.Id = new PreviewSetId("InternalPreview");
            previewSet.Name = new LocalizableString(PluginResources.FileTypeName);
            // One preview type serves as both the source and the target of the set.
            var previewType = factory.CreatePreviewType<IControlPreviewType>();
            previewType.SingleFilePreviewControlId = new PreviewControlId("InternalPreview");
            previewType.TargetGeneratorId = new GeneratorId("InternalPreview");
            previewSet.Source = previewType;
            previewSet.Target = previewType;
            // The set is added to the collection that GetPreviewSets(null) returns, and the
            // factory holding it is returned.
            factory.GetPreviewSets(null).Add(previewSet);
            return factory;
        }

        public IQuickTagsFactory BuildQuickTagsFactory(string name) => FileTypeManager.BuildQuickTagsFactory();

        public IVerifierCollection BuildVerifierCollection(string name) => null;

        public IAbstractPreviewApplication BuildPreviewApplication(string name) => null;

        public IAbstractPreviewControl BuildPreviewControl(string name) => null;

        public IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(string name) => null;

        public IBilingualDocumentGenerator BuildBilingualGenerator(string name) => null;
    }
}
