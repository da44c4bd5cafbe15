/*
 * Binds the shared OpenDocument builder to text documents: .odt files and .ott templates, the Odt
 * string resources, OdtSniffer for recognising files, and the ODT preview component.
 */
using Garletor.FileTypeSupport.Filters.Odf.Common;
using Garletor.FileTypeSupport.Filters.Odf.Resources.Odt;
using Garletor.FileTypeSupport.Filters.Odf.Sniffer;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Odf
{
    /// <summary>
    /// The OpenDocument text file type.
    /// </summary>
    [FileTypeComponentBuilder(Id = "Odt_FilterComponentBuilder_Id", Name = "Odt_FilterComponentBuilderExtension_Name", Description = "Odt_FilterComponentBuilderExtension_Description")]
    internal class OdtFileTypeComponentBuilder : OdfFileTypeComponentBuilder
    {
        /// <summary>
        /// Becomes the FileTypeDefinitionId of the file type information the base builds.
        /// </summary>
        protected override string FileTypeDefinitionId => FileTypeIdConstants.OdtFileTypeId;

        protected override string FileTypeName => OdtStringResources.Odt_FileTypeName;

        protected override string FileTypeDocumentName => OdtStringResources.FileTypeNameSingular;

        protected override string FileTypeDocumentsName => OdtStringResources.FileTypeNamePlural;

        protected override string Description => OdtStringResources.Odt_FileTypeDescription;

        /// <summary>
        /// Written without a dot; the base joins it with TemplateExtension into "*.odt;*.ott".
        /// </summary>
        protected override string Extension => "odt";

        protected override string TemplateExtension => "ott";

        public override INativeFileSniffer BuildFileSniffer(string name) => new OdtSniffer();

        /// <summary>
        /// Taken from the component class, so the id the base lists and the id it builds by always
        /// agree.
        /// </summary>
        protected override string PreviewComponentId => OdtFileTypePreviewComponent.Id;

        protected override IFileTypePreviewComponent BuildPreviewComponent() => new OdtFileTypePreviewComponent();
    }
}
