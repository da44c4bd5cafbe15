/*
 * Runs checks before the project wizard opens: overall verification, a limit on target language
 * count per project, and handling of service exceptions.
 */
using System;

namespace Garletor.TranslationStudio.LanguageCloud.Common
{
    public interface ILanguageCloudProjectWizardPreShowVerifier
    {
        bool CheckLanguageRestrictions(int selectedProjectTargetLanguagesCount, string projectName);

        void ParseLCException(Exception exception);

        bool Verify();
    }
}
