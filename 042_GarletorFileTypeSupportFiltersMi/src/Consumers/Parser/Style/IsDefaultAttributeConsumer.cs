using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Style
{
    /// <summary>
    /// A style with w:default="1" is the one its type of content takes when it names no style.
    /// </summary>
    internal class IsDefaultAttributeConsumer
    {
        private readonly StyleContext _styleContext;

        public IsDefaultAttributeConsumer(StyleContext styleContext)
        {
            _styleContext = styleContext;
        }

        public virtual void Consume(Entity entity)
        {
            var defaultAttribute = entity.GetAttributeByName("w:default");
            _styleContext.IsDefaultStyle = !defaultAttribute.IsEmpty() && defaultAttribute.GetBooleanValue() == true;
        }
    }
}
