/*
 * Declares boolean checks for the one-step project wizard's inputs: location path, project name,
 * project reference, source and target languages and translatable files. A combined Validate takes
 * all of these inputs at once. Every check except IsValidPublishableProject takes a displayMessage
 * flag that defaults to true, so a caller must pass false to ask for none.
 */
using System.Collections.Generic;

using Garletor.Core.Globalization;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Services
{
    public interface IValidationService
    {
        bool ValidateProjectNameNotEmpty(string name, bool displayMessage = true);
        bool IsValidLocationPath(string location, string name, bool displayMessage = true);
        bool IsValidProjectName(string name, bool displayMessage = true);
        bool IsValidProjectReference(Model.ProjectReference projectReference, bool displayMessage = true);
        bool IsValidPublishableProject();
        bool IsValidPublishableProjectName(string name, bool displayMessage = true);
        bool IsValidSourceLanguage(Language sourceLanguge, List<Language> targetLanguages, bool displayMessage = true);
        bool IsValidTargetLanguages(List<Language> targetLanguages, bool displayMessage = true);
        bool IsValidTranslatableFiles(bool displayMessage = true);
        bool Validate(string locationPath, string name, Model.ProjectReference projectReference, Language sourceLanguage, List<Language> targetLanguages, bool displayMessage = true);
    }
}
