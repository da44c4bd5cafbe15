/*
 * Writes framework text back to XLIFF. It wraps the text's string in a PlainText node and adds it
 * to whatever container the unit builder has open, such as a marked span or spanning code opened
 * by the tag-pair consumers.
 */
using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;
using Garletor.FileTypeSupport.Filters.Xliff2.Services;
using Garletor.FileTypeSupport.Filters.Xliff2.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Consumers.Writer
{
    internal class TextConsumer : Consumer<AbstractMarkupDataMessage<IText>>
    {
        private readonly IUnitBuilderContext _unitBuilderContext;

        public TextConsumer(IUnitBuilderContext unitBuilderContext)
        {
            _unitBuilderContext = unitBuilderContext;
        }

        protected override void Consume(AbstractMarkupDataMessage<IText> message)
        {
            var text = message.Element;
			var plainText = new Localization.Xliff.OM.Core.PlainText(text.Properties.Text);
            _unitBuilderContext.AddToContainer(plainText);
        }
    }
}
