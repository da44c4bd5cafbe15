/*
 * Pairs a language file with its LanguageFileInfo so both travel together; the constructor sets
 * both, and either can be replaced later through its setter.
 */
using Garletor.ProjectApi.Server.Model;

namespace Garletor.ProjectApi.Server
{
    public class LanguageFileWithInfo
    {
        public LanguageFileWithInfo(ILanguageFile languageFile, LanguageFileInfo languageFileInfo)
        {
            LanguageFile = languageFile;
            LanguageFileInfo = languageFileInfo;
        }

        public ILanguageFile LanguageFile { get; set; }
        public LanguageFileInfo LanguageFileInfo { get; set; }
    }
}
