using System.Linq;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.GenericDelimited.Infrastructure.Tokens
{
    /// <summary>
    /// A token representing a chunk of input text.
    /// It will not modify the input
    /// The Text property just contains what is read from input stream
    /// in the TextInput class.
    /// </summary>
    public class Token
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public Token()
        {
            Initialize();
        }

        /// <summary>
        /// Records where the token starts in the input. The text is left empty for the reader to
        /// fill in.
        /// </summary>
        public Token( TextInput input )
        {
            Initialize();
            Position = input.Position;
            Column = input.Column;
            Line = input.Line;
        }

        /// <summary>
        /// The text that is part of this token
        /// </summary>
        public StringBuilder Text { get; set; }
        /// <summary>
        /// The position in the input text stream
        /// </summary>
        public long Position { get; set; }
        /// <summary>
        /// The column where this token starts
        /// </summary>
        public long Column { get; set; }
        /// <summary>
        /// The line where this token starts
        /// </summary>
        public long Line { get; set; }
        /// <summary>
        /// The length of this token
        /// </summary>
        public int Length { get { return Text.Length; } }

        /// <summary>
        /// A value of -1 means the location has not been set. Length reads Text directly, so Text
        /// must not be set to null.
        /// </summary>
        private void Initialize()
        {
            Text = new StringBuilder();
            Position = -1;
            Column = -1;
            Line = -1;
        }
    }

}
