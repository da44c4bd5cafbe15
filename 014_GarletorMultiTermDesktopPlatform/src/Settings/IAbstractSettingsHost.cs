using System;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.Settings;

namespace Garletor.MultiTerm.Desktop.Platform.Settings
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

        /// <summary>
        /// The category the host shows; setting it shows another.
        /// </summary>
        ISettingsPageCategoryReference ActiveSettingsPageCategory { get; set; }

        /// <summary>
        /// The page the host shows; setting it shows another.
        /// </summary>
        ISettingsPageReference ActiveSettingsPage { get; set; }

        ISettingsPageCategory GetInitializedCategory(ISettingsPageCategoryReference r);

        ISettingsPage GetInitializedPage(ISettingsPageReference r);

        /// <summary>
        /// Shows the root category as a node even when it is the only one.
        /// </summary>
        bool DisplaySingleRootCategoryNode { get; set; }

        /// <summary>
        /// Shows the tree of categories and pages even when there is a single page.
        /// </summary>
        bool AlwaysShowSettingsHierarchy { get; set; }

        event EventHandler Saved;

        event EventHandler Canceled;
    }
}
