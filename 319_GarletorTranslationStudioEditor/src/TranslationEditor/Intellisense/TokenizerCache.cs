using System.Linq;
using Garletor.LanguagePlatform.Core.Tokenization;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
    /// <summary>
    /// What the auto-suggest providers share of tokenization: the ids that stand in a phrase for a placeable token
    /// (a date, time, variable, number, measurement, acronym, address or other placeable), "{Number}" and the like.
    /// </summary>
    public sealed class TokenizerCache
    {
        private static readonly TokenType[] SpecialTokenTypes =
        {
            TokenType.Date, TokenType.Time, TokenType.Variable, TokenType.Number, TokenType.Measurement,
            TokenType.Acronym, TokenType.Uri, TokenType.OtherTextPlaceable
        };

        public static TokenizerCache Instance { get; } = new TokenizerCache();

        private TokenizerCache()
        {
            SpecialTokenIDs = SpecialTokenTypes.Select(type => "{" + type + "}").ToArray();
        }

        public string[] SpecialTokenIDs { get; }
    }
}
