using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.ShapeStyle
{
    internal class RelativeAlignmentConsumer
    {
        private readonly IllustrationParserContext _illustrationParserContext;

        public RelativeAlignmentConsumer(IllustrationParserContext illustrationParserContext)
        {
            _illustrationParserContext = illustrationParserContext;
        }

        /// <summary>
        /// The text of wp:align ("left", "center", "inside"...) aligns the current illustration
        /// horizontally ("wp:positionH") or vertically ("wp:positionV"); an alignment with no
        /// counterpart (inside, outside) leaves it as it is.
        /// </summary>
        public virtual void Consume(Entity entity, string type)
        {
            if (_illustrationParserContext.CurrentIllustration == null ||
                !Enum.TryParse((entity.Value ?? string.Empty).Trim(), true, out IllustrationAlignment alignment))
            {
                return;
            }

            if (type == "wp:positionH")
            {
                _illustrationParserContext.SetCurrentIllustrationAlignment(alignment, null);
            }

            if (type == "wp:positionV")
            {
                _illustrationParserContext.SetCurrentIllustrationAlignment(null, alignment);
            }
        }
    }
}
