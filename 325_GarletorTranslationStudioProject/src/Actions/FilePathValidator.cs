/*
 * Accepts a project path only when its extension equals .sdlproj, compared case-sensitively. For
 * example, a.sdlproj passes, while a.SDLPROJ or a.sdlproj.bak fails.
 */
using System.IO;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.Actions
{
    internal class FilePathValidator : IFilePathValidator
    {
        private const string ProjectFileExtension = ".sdlproj";

        public bool IsProjectPathValid(string projectPath)
        {
            string extension = Path.GetExtension(projectPath);
            return extension != null && extension.Equals(ProjectFileExtension);
        }
    }
}
