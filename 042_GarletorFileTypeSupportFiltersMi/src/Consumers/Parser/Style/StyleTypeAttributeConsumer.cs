using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Style
{
    /// <summary>
    /// A character style applies to runs; any other style (paragraph, and the table and numbering
    /// styles that hold paragraph properties) applies to paragraphs.
    /// </summary>
    internal class StyleTypeAttributeConsumer
    {
        private readonly StyleContext _styleContext;

        public StyleTypeAttributeConsumer(StyleContext styleContext)
        {
            _styleContext = styleContext;
        }

        public virtual void Consume(Entity entity)
        {
            _styleContext.StyleType = entity.GetAttributeValue("w:type") == "character" ? StyleType.Character : StyleType.Paragraph;
        }
    }
}
