/*
 * Declares opening a translatable document from a path, optionally with an explicit codepage.
 */
using Garletor.Core.Globalization;

namespace Garletor.TranslationStudio.Api.Editor
{
    public interface ITranslatableDocumentFromPathOpener
    {
        ITranslatableDocument Open(string path);

        ITranslatableDocument Open(string path, Codepage codepage);
    }
}
