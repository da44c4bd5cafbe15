/*
 * Binds the shared OpenDocument builder to presentations: .odp files and .otp templates, the Odp
 * string resources, OdpSniffer for recognising files, and the ODP preview component.
 */
using Garletor.FileTypeSupport.Filters.Odf.Common;
using Garletor.FileTypeSupport.Filters.Odf.Resources.Odp;
using Garletor.FileTypeSupport.Filters.Odf.Sniffer;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Odf
{
    /// <summary>
    /// The OpenDocument presentation file type.
    /// </summary>
    [FileTypeComponentBuilder(Id = "Odp_FilterComponentBuilder_Id", Name = "Odp_FilterComponentBuilderExtension_Name", Description = "Odp_FilterComponentBuilderExtension_Description")]
    internal class OdpFileTypeComponentBuilder : OdfFileTypeComponentBuilder
    {
        /// <summary>
        /// Becomes the FileTypeDefinitionId of the file type information the base builds.
        /// </summary>
        protected override string FileTypeDefinitionId => FileTypeIdConstants.OdpFileTypeId;

        protected override string FileTypeName => OdpStringResources.Odp_FileTypeName;

        protected override string FileTypeDocumentName => OdpStringResources.FileTypeNameSingular;

        protected override string FileTypeDocumentsName => OdpStringResources.FileTypeNamePlural;

        protected override string Description => OdpStringResources.Odp_FileTypeDescription;

        /// <summary>
        /// Written without a dot; the base joins it with TemplateExtension into "*.odp;*.otp".
        /// </summary>
        protected override string Extension => "odp";

        protected override string TemplateExtension => "otp";

        public override INativeFileSniffer BuildFileSniffer(string name) => new OdpSniffer();

        /// <summary>
        /// Taken from the component class, so the id the base lists and the id it builds by always
        /// agree.
        /// </summary>
        protected override string PreviewComponentId => OdpFileTypePreviewComponent.Id;

        protected override IFileTypePreviewComponent BuildPreviewComponent() => new OdpFileTypePreviewComponent();
    }
}
