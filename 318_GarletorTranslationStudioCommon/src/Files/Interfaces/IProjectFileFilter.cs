using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Files.Interfaces
{
    /// <summary>
    /// The project file filter interface.
    /// </summary>
    public interface IProjectFileFilter
    {
        /// <summary>
        /// checks if the specified project file matches this filter.
        /// </summary>
        /// <param name="projectFile">
        /// The file to be checked.
        /// </param>
        /// <returns>
        /// a value indicating <c>true</c> if the specified file
        /// matches this filter <c>false</c> otherwise.
        /// </returns>
        bool Check(Garletor.ProjectApi.IProjectFile projectFile);
    }
}
