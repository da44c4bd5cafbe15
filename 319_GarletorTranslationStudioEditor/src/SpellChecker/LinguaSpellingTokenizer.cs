/*
 * Wraps a culture-specific language-platform tokenizer so that the spell checker receives only
 * word tokens, each with its start position and length in the input string. The constructor builds
 * the tokenizer once, and each Tokenize call converts that tokenizer's output.
 */
using System.Collections.Generic;
using System.Globalization;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.SpellChecking.Api;
using Lt=Garletor.LanguagePlatform.Core.Tokenization;


namespace Garletor.TranslationStudio.Editor.SpellChecker
{
    /// <summary>
    /// Tokenizer using the Lingua Core tokenizer.
    /// </summary>
    internal class LinguaSpellingTokenizer : ITokenizer
    {
        #region Fields (1) 

        private readonly Tokenizer _tokenizer;

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        /// Initializes a new instance of the <see cref="LinguaSpellingTokenizer"/> class.
        /// </summary>
        /// <param name="cultureInfo">The culture info.</param>
        public LinguaSpellingTokenizer(CultureInfo cultureInfo)
        {
            // The setup is derived from the culture and fixes the word-breaking rules, and the
            // tokenizer built from it is reused for every Tokenize call.
            TokenizerSetup tokenizerSetup = TokenizerSetupFactory.Create(cultureInfo);
            _tokenizer = new Tokenizer(tokenizerSetup);
        }

		#endregion Constructors 

        #region Public methods (1) 

        /// <summary>
        /// Tokenize the string.
        /// </summary>
        /// <param name="s"> The string to tokenize.</param>
        /// <returns> The tokens from the string.</returns>
        public IList<Token> Tokenize(string s)
        {
            IList<Token> tokens = new List<Token>();

            List<Lt.Token> lingualTokens = _tokenizer.Tokenize(s);

            // A null result gives an empty list instead of null, so callers can iterate without a
            // check.
            if (lingualTokens == null)
            {
                return tokens;
            }

            foreach (Lt.Token token in lingualTokens)
            {
                switch (token.Type)
                {
                    // Only word tokens are kept; every other token type falls to the default
                    // branch and is dropped.
                    case Lt.TokenType.Word:
                        // The span end is inclusive, so the length adds one: a word spanning
                        // positions 4 through 8 gives Index 4 and Length 5.
                        Token addToken = new Token
                                             {
                                                 Text = token.Text,
                                                 Index = token.Span.From.Position,
                                                 Length = token.Span.Into.Position + 1 - token.Span.From.Position
                                             };
                        tokens.Add(addToken);
                        break;
                    default:
                        break;
                }
            }

            return tokens;
        }

        #endregion Public methods 
    }
}
