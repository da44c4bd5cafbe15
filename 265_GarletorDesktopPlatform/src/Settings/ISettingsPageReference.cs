using System;
using System.Drawing;
using Garletor.Core.Settings;

namespace Garletor.Desktop.Platform.Settings
{
    /// <summary>
    /// Tells the settings dialog about a settings page: its name, icon and category, and makes the
    /// page itself when it is first shown.
    /// </summary>
    public interface ISettingsPageReference
    {
        string Id { get; }

        /// <summary>
        /// The id together with the ids of the categories above it.
        /// </summary>
        string UniqueId { get; }

        string Name { get; set; }

        string Description { get; set; }

        Icon Icon { get; set; }

        string HelpTopic { get; }

        ISettingsPageCategoryReference Category { get; set; }

        event EventHandler NameChanged;

        event EventHandler DescriptionChanged;

        event EventHandler IconChanged;

        /// <summary>
        /// Makes the settings page.
        /// </summary>
        void Initialize();

        bool IsInitialized { get; }

        ISettingsPage SettingsPage { get; }

        /// <summary>
        /// A read-only page is shown disabled, under a message that its settings are locked.
        /// </summary>
        bool IsReadOnly { get; set; }
    }
}
