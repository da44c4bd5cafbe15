using System.Collections.Generic;

namespace Garletor.Core.Settings
{
    /// <summary>
    /// Settings groups by id. A bundle with a parent inherits the settings it does not set itself.
    /// </summary>
    public interface ISettingsBundle
    {
        /// <summary>
        /// The bundle settings are inherited from, or null.
        /// </summary>
        ISettingsBundle Parent { get; }

        /// <summary>
        /// True for a bundle that holds defaults (one made without a parent to inherit from).
        /// </summary>
        bool IsDefault { get; }

        /// <summary>
        /// True when no group has a setting.
        /// </summary>
        bool IsEmpty { get; }

        /// <summary>
        /// The group with the id; it is made when it is not there yet.
        /// </summary>
        ISettingsGroup GetSettingsGroup(string id);

        /// <summary>
        /// The group of type <typeparamref name="T"/> with the name of the type as its id.
        /// </summary>
        T GetSettingsGroup<T>() where T : ISettingsGroup, new();

        /// <summary>
        /// The group of type <typeparamref name="T"/> with the id.
        /// </summary>
        T GetSettingsGroup<T>(string id) where T : ISettingsGroup, new();

        /// <summary>
        /// True when the bundle (not its parent) has a group with the id.
        /// </summary>
        bool ContainsSettingsGroup(string id);

        void RemoveSettingsGroup(string id);

        /// <summary>
        /// Sets the values of the group (under its id) to those of <paramref name="settingsGroup"/>.
        /// </summary>
        void AddSettingsGroup(ISettingsGroup settingsGroup);

        /// <summary>
        /// Removes all the bundle's own settings.
        /// </summary>
        void Reset();

        /// <summary>
        /// The ids of the bundle's own groups.
        /// </summary>
        IEnumerable<string> GetSettingsGroupIds();
    }
}
