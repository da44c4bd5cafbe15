using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Implementation
{
    /// <summary>
    /// Base implementation class out of which custom projects filters can extend.
    /// </summary>
    public abstract class AbstractProjectFilter : IProjectFilter
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id">Project filter unique identifier.</param>
        /// <param name="settingId">Url used for the setting page.</param>
        protected AbstractProjectFilter(string id, string settingId)
        {
            // Both values are stored as given without validation; Id is expected to be unique
            // among filters.
            Id = id;
            SettingId = settingId;
        }

        /// <summary>
        /// Project filter unique identifier.
        /// </summary>
        public string Id { get; }

        /// <summary>
        /// Url used for the setting page.
        /// </summary>
        public string SettingId { get; }

        /// <inheritdoc/>
        public abstract string Description { get; }

        /// <summary>
        /// Filters are shown by their description, so list controls that call ToString display
        /// Description rather than the type name.
        /// </summary>
        public override string ToString()
        {
            return Description;
        }

        /// <inheritdoc/>
        public abstract void SaveFilter();

        /// <inheritdoc/>
        public abstract bool ShouldDisplay(IProject project);
    }
}
