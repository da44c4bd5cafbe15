/*
 * Returns the user ids collected from documents as a list of strings.
 */
using System.Collections.Generic;

namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface IDocumentUsersCollector
    {
        IList<string> GetUserIds();
    }
}
