/*
 * Applies the ordered-list marker rule from OrderedListItemStateBaseHandler to ')', so a line
 * start such as "1) x" is written as "1\) x".
 */
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Writer;

namespace Garletor.FileTypeSupport.Filters.Markdown.Services.Writer.CharacterEscaping
{
    internal class ClosingRoundBracketStateHandler : OrderedListItemStateBaseHandler
    {
        public ClosingRoundBracketStateHandler(CharacterEscapingContext context) : base(context, ')')
        {
        }
    }
}
