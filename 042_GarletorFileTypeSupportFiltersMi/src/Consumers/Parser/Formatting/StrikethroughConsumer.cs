/*
 * Marks the last formatting placeholder in FormattingContext as struck through. It records single
 * or double strike as Strikethrough metadata, and only when the entity's w:val does not switch the
 * property off.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Formatting
{
    internal class StrikethroughConsumer
    {
        private readonly FormattingContext _formattingContext;

        public StrikethroughConsumer(FormattingContext formattingContext)
        {
            _formattingContext = formattingContext;
        }

        public virtual void Consume(Entity entity)
        {
            var formattingPlaceholder = _formattingContext.LastFormattingPlaceholder;

            if (formattingPlaceholder == null)
            {
                return;
            }

            // A missing w:val counts as on, so a bare strike element sets strikethrough. A w:val
            // that GetBooleanValue reads as false makes the method return without change.
            var isValueTrue = true;
            var valueAttribute = entity.Attributes.FirstOrDefault(f => f.Name == "w:val");

            if (!valueAttribute.IsEmpty())
            {
                isValueTrue = valueAttribute.GetBooleanValue().Value;
            }

            if (!isValueTrue)
            {
                return;
            }

            // Only the entity name w:dstrike gives double. Any other name, such as w:strike, gives
            // single.
            var strikethroughType = entity.Name == "w:dstrike" ? "double" : "single";
            formattingPlaceholder.Properties.SetMetaData(Strikethrough.Name, strikethroughType);
        }
    }
}
