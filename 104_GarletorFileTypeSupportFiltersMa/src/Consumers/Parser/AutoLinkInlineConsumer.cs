/*
 * Renders a Markdown autolink as one placeholder tag in the current container, so its URL is not
 * exposed as text. The placeholder carries the URL in an empty anchor tag, and metadata records
 * whether the link is an email address.
 */
using System.Globalization;
using Markdig.Syntax.Inlines;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Parser
{
    /// <summary>
    /// Consumer that walks an <see cref="AutolinkInline"/>.
    /// </summary>
    internal class AutoLinkInlineConsumer : Consumer<Message<AutolinkInline>>
    {
        private readonly IGarletorFrameworkService _garletorFrameworkService;
        private readonly ParagraphUnitContext _paragraphUnitContext;

        public AutoLinkInlineConsumer(IGarletorFrameworkService garletorFrameworkService, ParagraphUnitContext paragraphUnitContext)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _paragraphUnitContext = paragraphUnitContext;
        }

        public override void Consume(Message<AutolinkInline> message)
        {
            var autoLink = message.Element;
            CreatePlaceholderInCurrentContainer(autoLink);
        }

        private void CreatePlaceholderInCurrentContainer(AutolinkInline autoLink)
        {
            // The invariant culture keeps the output independent of locale; for example, a Url of
            // x.md gives <a href="x.md"/>.
            var placeholder = _garletorFrameworkService.CreatePlaceholder(
                string.Format(
                    CultureInfo.InvariantCulture,
                    "<a href=\"{0}\"/>",
                    autoLink.Url));

            placeholder.Properties.SegmentationHint = Framework.NativeApi.SegmentationHint.Include;
            placeholder.Properties.DisplayText = "a";
            // bool.ToString stores these values as "True" or "False".
            placeholder.Properties.SetMetaData("IsEmail", autoLink.IsEmail.ToString());
            placeholder.Properties.SetMetaData("Is Autolink", true.ToString());
            _paragraphUnitContext.AddToCurrentContainer(placeholder);
        }
    }
}
