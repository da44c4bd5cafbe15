/*
 * Copies the entity's w14:val attribute onto the last formatting placeholder in FormattingContext,
 * storing it under the metadata key w14:prstDash.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Formatting
{
    internal class TextOutlineTypeConsumer
    {
        private readonly FormattingContext _formattingContext;

        public TextOutlineTypeConsumer(FormattingContext formattingContext)
        {
            _formattingContext = formattingContext;
        }

        public virtual void Consume(Entity entity)
        {
            // If there is no placeholder yet, or no w14:val, nothing is recorded and any earlier
            // value on the placeholder is kept.
            var formattingPlaceholder = _formattingContext.LastFormattingPlaceholder;

            if (formattingPlaceholder == null)
            {
                return;
            }

            var outlineType = entity.GetAttributeByName("w14:val");

            if (outlineType.IsEmpty())
            {
                return;
            }

            // The value is stored as raw text, with no check against a set of known dash types.
            formattingPlaceholder.Properties.SetMetaData("w14:prstDash", outlineType.Value);
        }
    }
}
