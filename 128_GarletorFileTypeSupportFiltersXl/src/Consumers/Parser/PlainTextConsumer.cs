/*
 * Wraps each plain-text XLIFF element in a framework text item and appends it to the paragraph
 * builder's current container.
 */
using Localization.Xliff.OM.Core;
using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;
using Garletor.FileTypeSupport.Filters.Xliff2.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Consumers.Parser
{
    internal class PlainTextConsumer : Consumer<XliffElementMessage<PlainText>>
    {
        private readonly IParagraphUnitBuilderContext _paragraphUnitBuilderContext;
        private readonly IGarletorFrameworkService _garletorFrameworkService;

        public PlainTextConsumer(IParagraphUnitBuilderContext paragraphUnitBuilderContext, IGarletorFrameworkService garletorFrameworkService)
        {
            _paragraphUnitBuilderContext = paragraphUnitBuilderContext;
            _garletorFrameworkService = garletorFrameworkService;
        }

        protected override void Consume(XliffElementMessage<PlainText> message)
        {
            var plainText = message.XliffElement;
            var text = _garletorFrameworkService.CreateText(plainText.Text);
            // The context decides which container is current, so where the text lands depends on
            // the elements consumed before it.
            _paragraphUnitBuilderContext.AddToCurrentContainer(text);
        }
    }
}
