using System;
using System.Collections.Generic;
using System.Globalization;
using Garletor.Core.Globalization;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.LanguagePlatform.Core.Tokenization;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    /// <summary>
    /// Provides custom algorithms for comparing strings which are tokenized by the separators defined in the given cultureinfo
    /// </summary>
    internal class StringPlaceablesComparer : IStringPlaceablesComparer
    {
        private readonly Tokenizer _tokenizer;

        public StringPlaceablesComparer(BuiltinRecognizers recognizers, CultureInfo cultureInfo)
        {
            // Tokens are culture specific, so both strings are compared under the same culture's
            // rules.
            TokenizerSetup setup = TokenizerSetupFactory.Create((CultureCode)cultureInfo, recognizers);
            // Whitespace becomes tokens too, so differences in spacing change the token count and
            // type sequence.
            setup.CreateWhitespaceTokens = true;
            _tokenizer = Tokenizer.Create(setup, null);            
        }

        /// <summary>
        /// Gets the status of any token placeables in two provided strings by iterating through the tokens and matching by count
        /// and by type. If tokens are a match by  type, the values of the tokens are assessed based on the value of the result var
        /// </summary>
        /// <param name="source">The source string</param>
        /// <param name="target">The target string</param>        
        /// <returns>
        /// true if text is identical and placeables match. False if the placeables don't match
        /// </returns>        
        public bool MatchTextWithPlaceables(string source, string target)
        {
            // The predicate returns true on a mismatch; non-placeable tokens must have identical
            // text.
            return Match(source, target, (sourceToken, destinationToken) => sourceToken.Text != destinationToken.Text);
        }

        /// <summary>
        /// Matches strings that consist of placeables only. Any text token makes the match fail
        /// </summary>
        /// <param name="source">The source string</param>
        /// <param name="target">The target string</param>        
        /// <returns>
        /// true if placeables match. False if the placeables don't match
        /// </returns>  
        public bool MatchPlaceablesOnly(string source, string target)
        {
            // With no predicate, any non-placeable token, including whitespace, makes the match
            // fail.
            return Match(source, target);
        }
        private bool Match(string source, string target, Func<Token, Token, bool> predicate = null)
        {
            //if this method is called and there is no tokenized instance then we cant match so return false
            if(_tokenizer == null)
            {
                // A false result here means "cannot compare", not that the strings differ.
                return false;
            }
            List<Token> sourceTokens = _tokenizer.Tokenize(source);
            List<Token> destinationTokens = _tokenizer.Tokenize(target);
            //we can't match if there are a different number of tokens
            bool match = false;
            // Different token counts give false. Two empty inputs with zero tokens give true.
            if(sourceTokens.Count == destinationTokens.Count)
            {
                match = true;
                //iterate the tokens and match them
                for(int i = 0; i < sourceTokens.Count; i++)
                {
                    //if the tokens are not of the same type then
                    //we have to assume that  the original placeables have
                    //not been rearranged therefore are not match
                    //since the translated string translated placeable is another type to
                    if (sourceTokens[i].Type != destinationTokens[i].Type)
                    {
                        match = false;
                        break;
                    }
                    // if the tokens are the same and are not placeables
                    //we can compare them and return the match value accordingly
                    if (sourceTokens[i].IsPlaceable)
                    {
                        // Placeables only need the same type at the same index; their values are
                        // not compared. "5 kg" and "7 kg" match.
                        continue;
                    }
                    if (predicate != null)
                    {
                        if (predicate(sourceTokens[i], destinationTokens[i]))
                        {
                            match = false;
                            break;
                        }
                    }
                    else
                    {
                        match = false;
                        break;
                    }
                }
            }
            return match;
        }
    }
}
