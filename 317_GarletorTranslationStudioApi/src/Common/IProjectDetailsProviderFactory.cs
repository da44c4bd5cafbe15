using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.Common
{
    /// <summary>
    /// Lets a provider be chosen per project; callers check IsProjectSupported before creating the
    /// provider.
    /// </summary>
    public interface IProjectDetailsProviderFactory
    {
        #region Methods

        /// <summary>
        /// Method used to create an IProjectDetailsProvider instance.
        /// </summary>
        IProjectDetailsProvider CreateProjectDetailsProvider();

        /// <summary>
        /// Method used to determine if the project type is supported by the IProjectDetailsProviderFactory instance.
        /// </summary>
        /// <param name="project">The project should not be null.</param>
        bool IsProjectSupported(IProject project);

        #endregion
    }
}
