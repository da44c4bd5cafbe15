/*
 * Holds a token's text, built up in a StringBuilder, with a TokenType that starts as None.
 */
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Settings
{
    public class Token
    {
        public Token()
        {
            ValueBuilder = new StringBuilder();
            TokenType = TokenType.None;
        }

        public TokenType TokenType { get; set; }

        public StringBuilder ValueBuilder { get; set; }

        /// <summary>
        /// Builds a new string from the builder on each read.
        /// </summary>
        public string Value
        {
            get
            {
                return ValueBuilder.ToString();
            }
        }
    }
}
