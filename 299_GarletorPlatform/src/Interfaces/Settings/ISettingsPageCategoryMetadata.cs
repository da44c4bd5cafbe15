using System;
using System.Drawing;

namespace Garletor.Platform.Interfaces.Settings
{
    /// <summary>
    /// Describes a category of settings pages: where it sits in the settings tree and which class makes it.
    /// </summary>
    public interface ISettingsPageCategoryMetadata
    {
        string Id { get; }

        string Name { get; set; }

        string Description { get; set; }

        Icon Icon { get; set; }

        /// <summary>
        /// The category this one sits under; empty for a category at the top.
        /// </summary>
        string ParentSettingsPageCategoryId { get; }

        string HelpTopic { get; }

        string InsertBefore { get; }

        string InsertAfter { get; }

        Type SettingsPageCategoryType { get; }

        /// <summary>
        /// True for a category that the settings tree starts from.
        /// </summary>
        bool IsRoot { get; }
    }
}
