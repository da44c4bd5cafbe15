/*
 * Parses the entity's w:val into a TextPosition.SuperSub value and stores that value's name as
 * TextPosition metadata on the last formatting placeholder in FormattingContext.
 */
using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Formatting
{
    internal class VerticalTextAlignmentConsumer
    {
        private readonly FormattingContext _formattingContext;

        public VerticalTextAlignmentConsumer(FormattingContext formattingContext)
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

            var verticalAlignAttribute = entity.Attributes.FirstOrDefault(f => f.Name == "w:val");

            if (verticalAlignAttribute.IsEmpty())
            {
                return;
            }

            var verticalTextPosition = verticalAlignAttribute.Value;

            // The parse ignores case, and the stored text is the enum member's own spelling, not
            // the input, so a w:val that differs only in case is normalised. Values that match no
            // member are dropped without notice. Enum.TryParse also accepts numeric text, which is
            // stored as whatever ToString returns for that number.
            if (Enum.TryParse(verticalTextPosition, true, out TextPosition.SuperSub superSubScriptFormatting))
            {
                formattingPlaceholder.Properties.SetMetaData(TextPosition.Name, superSubScriptFormatting.ToString());
            }
        }
    }
}
