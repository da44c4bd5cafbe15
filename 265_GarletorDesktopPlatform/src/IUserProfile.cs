using Garletor.Core.Settings;

namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// Defines a user profile.
    /// </summary>
    public interface IUserProfile
    {
        /// <summary>
        /// Gets the name of the profile.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the file path of the profile.
        /// </summary>
        string FilePath { get; }

        /// <summary>
        /// Gets the well-known ID of the profile.
        /// </summary>
        string WellKnownId { get; }

        /// <summary>
        /// Gets the description of the profile.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Gets whether the profile is a custom profile.
        /// </summary>
        bool IsCustom { get; }

        /// <summary>
        /// Gets the settings of the profile.
        /// </summary>
        ISettingsBundle Settings { get; }
    }
}
