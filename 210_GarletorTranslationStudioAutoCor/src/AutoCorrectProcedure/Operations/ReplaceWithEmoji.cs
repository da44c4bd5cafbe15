using System.Collections.Generic;
using Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure.Models;
using Garletor.TranslationStudio.AutoCorrect.SettingsManagement;
using System.Collections.ObjectModel;

namespace Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure.Operations
{
    /// <summary>
    /// Replaces text emoji (e.g. ":-)") with graphical emoji (e.g "🙂").
    /// </summary>
    /// <example>
    /// This procedure would replace ":-)" with a similar looking smile emoji
    /// </example>
    internal class ReplaceWithEmoji : AutoCorrectOperationBase
    {
        #region DataMembers

        /// <summary>
        /// Keys are two or three characters long, which matches the lengths TryCorrect searches
        /// for.
        /// </summary>
        internal static readonly ReadOnlyDictionary<string,string> Emoji = new ReadOnlyDictionary<string, string>
        (
            new Dictionary<string, string>
            {
                [":-)"]  = "🙂",
                [":)"]   = "🙂",
                [":-|"]  = "😐",
                [":|"]   = "😐",
                [":-("]  = "🙁",
                [":("]   = "🙁",
                [":-D"]  = "😃",
                [":D"]   = "😃",
                [":-p"]  = "😝",
                [":p"]   = "😝",
                [":-o"]  = "😲",
                [":o"]   = "😲",
                [";-)"]  = "😉",
                [";)"]   = "😉",
                ["<3"]   = "🤍",
                ["</3"]  = "💔"
            }
        );

        #endregion

        /// <summary>
        /// Returns the unique identifier of the operation
        /// </summary>
        public override string Id => "ReplaceWithEmoji";

        /// <summary>
        /// Returns whether the operation should execute on the text
        /// </summary>
        public override bool ShouldExecute => false;

        /// <summary>
        /// Boolean value to indicate whether the operation is a replace as you type autocorrect operation
        /// </summary>
        public override bool IsReplaceAsYouType => true;

        /// <summary>
        /// Returns whether the operation is triggered by whitespace
        /// </summary>
        public override bool IsTriggeredByWhitespace => false;

        /// <summary>
        /// Returns the order in which the auto correct operation is executed on the text
        /// </summary>
        public override int Order => 5;
        /// <summary>
        /// Passes no trigger characters; ShouldExecute is always false, so this operation never
        /// runs through the normal flow.
        /// </summary>
        public ReplaceWithEmoji( AutoCorrectSettingsModel settings ) : base( settings, null )
        {            
        }

        /// <summary>
        /// Tries to replace smiley symbols used in normal text chat with a smiley
        /// </summary>
        public override AutoCorrectOperationResult TryCorrect( Text text )
        {
            // normally no symbol with a length of 2 is placed together with a symbol of a length of three, in such cases the longer symbol will be recognized
            var smilieyOfThreeChars = FindReplacementEmoji(text.Original, 3);
            // The three-character form wins, so ":-)" is never read as its two-character tail
            // "-)".
            return smilieyOfThreeChars ?? FindReplacementEmoji( text.Original, 2 );
        }

        private static AutoCorrectOperationResult FindReplacementEmoji( string existingText, int plainTextLength )
        {
            // Text shorter than the smiley cannot end with it.
            if ( plainTextLength > existingText.Length )
            {
                return null;
            }

            var lastSmilieyCandidate = existingText.Substring( existingText.Length - plainTextLength );
            if ( !Emoji.TryGetValue(lastSmilieyCandidate, out var replacementSmiley) )
            {
                return null;
            }

            // Unlike the other operations, these are indexes from the start of the segment, not
            // distances from its end.
            var lastIndexOfSmilie = existingText.Length - plainTextLength;
            // Inclusive end index: the last character of the segment.
            var penultimateIndexOfSmilie = existingText.Length - 1;

            return new AutoCorrectOperationResult( 
                text: replacementSmiley, 
                startOffset: lastIndexOfSmilie, 
                endOffset: penultimateIndexOfSmilie, 
                keepCursorPosition: false, 
                keepCursorDistance: 0);
        }
    }
}
