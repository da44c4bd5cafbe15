using System;
using System.Drawing;

namespace Garletor.MultiTerm.Desktop.Platform.Settings
{
    /// <summary>
    /// Tells the settings dialog about a category of settings pages.
    /// </summary>
    public interface ISettingsPageCategoryReference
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

        ISettingsPageCategoryReference Parent { get; set; }

        ISettingsPageCategory SettingsPageCategory { get; }

        event EventHandler NameChanged;

        event EventHandler DescriptionChanged;

        event EventHandler IconChanged;

        bool IsInitialized { get; }
    }
}
