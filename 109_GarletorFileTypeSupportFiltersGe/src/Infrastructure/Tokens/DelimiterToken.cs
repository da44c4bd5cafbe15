/*
 * Turns a generic token into a delimiter token by copying its text into a fresh StringBuilder,
 * along with its position, column and line.
 */
using System.Text;

namespace Garletor.FileTypeSupport.Filters.GenericDelimited.Infrastructure.Tokens
{
    public class DelimiterToken : Token
    {
        public DelimiterToken(Token token)
        {
            Text = new StringBuilder(token.Text.ToString());
            Position = token.Position;
            Column = token.Column;
            Line = token.Line;
        }
    }
}
