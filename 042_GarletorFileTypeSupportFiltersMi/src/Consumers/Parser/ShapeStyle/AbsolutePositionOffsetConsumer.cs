/*
 * Reads the entity's text as an integer offset and stores it on the current illustration's
 * position in the shared illustration context. The element type decides the slot: wp:positionH
 * sets the first (horizontal) value and wp:positionV the second (vertical), with null passed for
 * the rest.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.ShapeStyle
{
    internal class AbsolutePositionOffsetConsumer
    {
        private readonly IllustrationParserContext _illustrationParserContext;

        public AbsolutePositionOffsetConsumer(IllustrationParserContext illustrationParserContext)
        {
            _illustrationParserContext = illustrationParserContext;
        }

        public virtual void Consume(Entity entity, string type)
        {
            // The TryParse result is ignored, so an empty or non-numeric value such as "abc" is
            // stored as offset 0.
            int.TryParse(entity.Value, out int absolutePositionOffset);
            // A type matching neither check makes no call, and the context is left unchanged.
            if (type == "wp:positionH")
            {
                _illustrationParserContext.SetCurrentIllustrationPosition(absolutePositionOffset, null, null, null);
            }
            if (type == "wp:positionV")
            {
                _illustrationParserContext.SetCurrentIllustrationPosition(null, absolutePositionOffset, null, null);
            }
        }
    }
}
