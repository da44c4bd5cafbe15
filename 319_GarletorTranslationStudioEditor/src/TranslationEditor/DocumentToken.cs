/*
 * Pairs a tokenizer Token with the content range it covers in the editor document; both are set
 * once and cannot change.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.LanguagePlatform.Core.Tokenization;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    public class DocumentToken
    {
        public DocumentToken(Token token, ContentRange range)
        {
            Token = token;
            Range = range;
        }

        public Token Token { get; }

        public ContentRange Range { get; }

    }
}
