/*
 * Returns a project's files for a given language as an array.
 */
using Garletor.Core.Globalization;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Files
{
    public interface IProjectFileProvider
    {
        IProjectFile[] GetProjectFiles(IProject project, Language language);
    }
}
