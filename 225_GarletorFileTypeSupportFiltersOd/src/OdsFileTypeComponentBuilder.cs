/*
 * Binds the shared OpenDocument builder to spreadsheets: .ods files and .ots templates, the Ods
 * string resources, OdsSniffer for recognising files, and the ODS preview component.
 */
using Garletor.FileTypeSupport.Filters.Odf.Common;
using Garletor.FileTypeSupport.Filters.Odf.Resources.Ods;
using Garletor.FileTypeSupport.Filters.Odf.Sniffer;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Odf
{
    /// <summary>
    /// The OpenDocument spreadsheet file type.
    /// </summary>
    [FileTypeComponentBuilder(Id = "Ods_FilterComponentBuilder_Id", Name = "Ods_FilterComponentBuilderExtension_Name", Description = "Ods_FilterComponentBuilderExtension_Description")]
    internal class OdsFileTypeComponentBuilder : OdfFileTypeComponentBuilder
    {
        /// <summary>
        /// Becomes the FileTypeDefinitionId of the file type information the base builds.
        /// </summary>
        protected override string FileTypeDefinitionId => FileTypeIdConstants.OdsFileTypeId;

        protected override string FileTypeName => OdsStringResources.Ods_FileTypeName;

        protected override string FileTypeDocumentName => OdsStringResources.FileTypeNameSingular;

        protected override string FileTypeDocumentsName => OdsStringResources.FileTypeNamePlural;

        protected override string Description => OdsStringResources.Ods_FileTypeDescription;

        /// <summary>
        /// Written without a dot; the base joins it with TemplateExtension into "*.ods;*.ots".
        /// </summary>
        protected override string Extension => "ods";

        protected override string TemplateExtension => "ots";

        public override INativeFileSniffer BuildFileSniffer(string name) => new OdsSniffer();

        /// <summary>
        /// Taken from the component class, so the id the base lists and the id it builds by always
        /// agree.
        /// </summary>
        protected override string PreviewComponentId => OdsFileTypePreviewComponent.Id;

        protected override IFileTypePreviewComponent BuildPreviewComponent() => new OdsFileTypePreviewComponent();
    }
}
