using Garletor.FileTypeSupport.Filters.Common.Settings;
using Garletor.FileTypeSupport.Filters.Html.Settings.Entity;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Html
{
    /// <summary>
    /// The HTML 5 file type for HTML embedded in other files (the body of an e-mail, HTML in JSON or Markdown): no file
    /// is of this type by its name, and its entity settings (<see cref="EmbeddedHtmlEntitySettings"/>) are edited on
    /// the embedded entities page.
    /// </summary>
    [FileTypeComponentBuilder(Id = "Html5EmbeddedContent_FilterComponentBuilderExtension_Id",
        Name = "Html5EmbeddedContent_FilterComponentBuilderExtension_Name",
        Description = "Html5EmbeddedContent_FilterComponentBuilderExtension_Description")]
    public class Html5EmbeddedContentFileTypeComponentBuilder : Html5FileTypeComponentBuilder
    {
        protected override string FileTypeDefinitionId => "Html Embedded Content 5 2.0.0.0";

        protected override string ResourcePrefix => "Html5EmbeddedContent";

        public override IFileTypeInformation BuildFileTypeInformation(string name)
        {
            var info = base.BuildFileTypeInformation(name);
            info.FileDialogWildcardExpression = string.Empty;
            info.WinFormSettingsPageIds = new[] { "HtmlEmbedded_EntitySettings" };
            return info;
        }

        /// <summary>
        /// Embedded content is handed over by the file that holds it; no file is sniffed for it.
        /// </summary>
        public override INativeFileSniffer BuildFileSniffer(string name) => null;

        protected override EntitySettings CreateEntitySettings() => new EmbeddedHtmlEntitySettings();
    }
}
