/*
 * Turns a PlaceholderContent message into a placeholder tag whose native text is the content's tag
 * text. It labels the tag with the content's display text and an IncludeWithText segmentation
 * hint, then appends it to whichever container the shared paragraph unit context currently has
 * open.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Parser;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Parser
{
    internal class CreatePlaceholderConsumer : Consumer<Message<PlaceholderContent>>
    {
        private readonly ParagraphUnitContext _paragraphUnitContext;
        private readonly IGarletorFrameworkService _frameworkService;

        public CreatePlaceholderConsumer(ParagraphUnitContext paragraphUnitContext, IGarletorFrameworkService frameworkService)
        {
            _paragraphUnitContext = paragraphUnitContext;
            _frameworkService = frameworkService;
        }

        public override void Consume(Message<PlaceholderContent> message)
        {
            var content = message.Element;

            var placeHolder = _frameworkService.CreatePlaceholder(content.TagContent);

            placeHolder.Properties.DisplayText = content.DisplayText;
            placeHolder.Properties.SegmentationHint = SegmentationHint.IncludeWithText;
            // The index is written with the invariant culture, so the stored metadata string has
            // the same digits under every locale; for example, 3 becomes "3".
            placeHolder.Properties.SetMetaData("IndexInParent", content.Index.ToString(CultureInfo.InvariantCulture));
            
            _paragraphUnitContext.AddToCurrentContainer(placeHolder);
        }
    }
}
