using System;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;

namespace Garletor.Desktop.Platform.Settings
{
    /// <summary>
    /// What settings pages and categories see of the dialog that hosts them.
    /// </summary>
    public interface IAbstractSettingsHost : ISettingsPageCategoryContainer
    {
        IWin32Window NativeDialog { get; }

        IServiceContext ServiceContext { get; }

        /// <summary>
        /// The data the pages edit, unless a category gives its own.
        /// </summary>
        object DataSource { get; }

        ISettingsUIFilter Filter { get; }

        ISettingsPageCategory GetInitializedCategory(ISettingsPageCategoryReference r);

        ISettingsPage GetInitializedPage(ISettingsPageReference r);

        /// <summary>
        /// The page shown; setting it also selects its category.
        /// </summary>
        ISettingsPageReference ActiveSettingsPage { get; set; }

        /// <summary>
        /// The category of the page shown; setting it shows the category's first page.
        /// </summary>
        ISettingsPageCategoryReference ActiveSettingsPageCategory { get; set; }

        /// <summary>
        /// Whether a single visible category still gets a root node of its own.
        /// </summary>
        bool DisplaySingleRootCategoryNode { get; }

        /// <summary>
        /// Whether the tree of categories shows even when there is nothing to choose between.
        /// </summary>
        bool AlwaysShowSettingsHierarchy { get; }

        event EventHandler Saved;

        event EventHandler Canceled;
    }
}
