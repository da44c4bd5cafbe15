using System.Text;

namespace Garletor.FileTypeSupport.Filters.GenericDelimited.Infrastructure.Tokens
{
    /// <summary>
    /// Special implementation of a token to represent a field value
    /// This class is aware of any white space at the start and end of the field value
    /// It does not modify the raw field value but provides info on this white space and
    /// whether or not the field value is escaped by double quote.
    /// </summary>
    public class FieldToken : Token
    {
        /// <summary>
        /// Copies the text into a new builder, so later edits to the source token's Text do not
        /// change this field. Line, column and position are kept from the source.
        /// </summary>
        public FieldToken( Token token )
        {
            Text = new StringBuilder( token.Text.ToString() );
            Position = token.Position;
            Column = token.Column;
            Line = token.Line;
            Initialize();
        }

        private void Initialize()
        {
            IsEscaped = false;
            LeadingWhitespace = string.Empty;
            TrailingWhitespace = string.Empty;
            CheckEscaped();
            ExtractLeadingAndTrailingSpaceCounts();
        }

        /// <summary>
        /// A field counts as escaped only if it is at least two characters long and both starts and
        /// ends with a double quote. A lone quote is not escaped, but two quotes with nothing
        /// between them are.
        /// </summary>
        private void CheckEscaped()
        {
            IsEscaped = false;

            if ( Text == null || Text.Length <= 1 )
            {
                return;
            }

            int s = 0;
            int e = Text.Length - 1;

            IsEscaped = Text[s] == '\"' && Text[e] == '\"';
        }

        /// <summary>
        /// In an escaped field the whitespace scan skips the outer quotes. For example, with the
        /// text quote, space, a, space, quote, both LeadingWhitespace and TrailingWhitespace are a
        /// single space.
        /// </summary>
        private void ExtractLeadingAndTrailingSpaceCounts()
        {
            int start = IsEscaped ? 1 : 0;
            int index = start;
            StringBuilder wsp = new StringBuilder();
            while ( index < Text.Length && char.IsWhiteSpace( Text[index] ) )
            {
                wsp.Append( Text[index] );
                ++index;
            }
            LeadingWhitespace = wsp.ToString();

            // If the field is all whitespace, the whole run is reported as leading and the
            // trailing whitespace stays empty, so it is not counted twice.
            if ( index == Text.Length )
            {
                return;
            }

            // Starts before the closing quote when escaped. The loop stops above start, so the
            // first character is never taken as trailing.
            index = Text.Length - start - 1;
            wsp = new StringBuilder();
            while ( index > start && char.IsWhiteSpace( Text[index] ) )
            {
                wsp.Insert( 0, Text[index] );
                --index;
            }
            TrailingWhitespace = wsp.ToString();
        }

        public bool IsEscaped { get; private set; }
        public string LeadingWhitespace { get; private set; }
        public string TrailingWhitespace { get; private set; }
    }
}
