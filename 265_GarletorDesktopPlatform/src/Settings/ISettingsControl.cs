using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.Settings
{
    /// <summary>
    /// Settings pages hosted in a control that can be placed on any form (e.g. a wizard page).
    /// </summary>
    public interface ISettingsControl : IAbstractSettingsHost, IDisposable
    {
        Control Control { get; }

        bool DisplaySingleRootCategoryNode { get; set; }

        bool AlwaysShowSettingsHierarchy { get; set; }

        /// <summary>
        /// The id of the category whose page is shown; null before a page is shown.
        /// </summary>
        string ActiveSettingsPageCategoryId { get; }

        /// <summary>
        /// Adds the categories after those the control has, in the order given (e.g. the project settings categories
        /// the program registers, for a wizard page).
        /// </summary>
        void AddSettingPageCategoryExtensions(IEnumerable<ISettingsPageCategoryReference> settingsPageCategories);

        /// <summary>
        /// Shows the first page of the category the path of category ids leads to, from a root category down.
        /// </summary>
        ISettingsPageCategoryReference ActivateSettingsPageCategory(params string[] path);

        /// <summary>
        /// Shows the page whose id ends the path, in the category the ids before it lead to; null where the path leads
        /// nowhere.
        /// </summary>
        ISettingsPageReference ActivateSettingsPage(params string[] path);

        bool Save();

        void Cancel();

        void Help();
    }
}
