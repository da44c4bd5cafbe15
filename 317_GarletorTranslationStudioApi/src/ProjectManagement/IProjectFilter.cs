using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement
{
    /// <summary>
    /// A filter of the projects list, shown by its description and kept in the user's settings.
    /// </summary>
    public interface IProjectFilter
    {
        string Id { get; }

        string Description { get; }

        /// <summary>
        /// Stores the filter's choice in the user's settings.
        /// </summary>
        void SaveFilter();

        bool ShouldDisplay(IProject project);
    }
}
