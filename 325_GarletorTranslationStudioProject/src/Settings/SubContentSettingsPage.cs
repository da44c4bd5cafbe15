/*
 * Builds a settings page whose editing control is created on first request, filled with the filter
 * configuration, and wired so that its add, move and remove events are passed to the page's filter
 * administrator category. Removal goes through a veto step first, where the category can cancel
 * it. After a removal, any settings group named by the removed definition's id is reset. Save does
 * nothing, and Dispose releases the control so a later request creates a new one.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.ProjectManagement.Commands;


namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    [ExcludeFromCodeCoverage]
    [DesignTimeVisible(false)]
    class SubContentSettingsPage : AbstractFilterAdministratorSettingsPage
    {
        /// <summary>
        /// Null until GetControl creates it and again after Dispose.
        /// </summary>
        private SubContentSettingsPageControl _control;

        #region Public methods
        /// <summary>
        /// Dereferences _control, so it must only run after GetControl has created the control.
        /// </summary>
        public void LoadFilterConfiguration()
        {
            _control.LoadFilterConfiguration(FilterAdministratorSettingsCategory.FileTypeDefinitionProfileItemList, 
                                             SettingsBundle, 
                                             FilterAdministratorSettingsCategory.GetFileTypeManager(),
                                             FilterAdministratorSettingsCategory.MissingStandardFileTypeDefinitions);
        }
        #endregion

        #region Control event handlers
        private void _Control_RemovingFilterDefinition(object sender, FilterDefinitionCancelEventArgs e)
        {
            // The cast yields null when the page's category is of another type; then e.Cancel is
            // left unset and the removal is not vetoed.
            var admin = Site.Category.SettingsPageCategory as FilterAdministratorSettingsCategory;
            if (admin != null)
            {
                if (!admin.CanRemoveFileTypeDefinitionProfileItem(e.FileTypeDefinitionProfileItem))
                {
                    e.Cancel = true;
                }
            }
        }

        private void _Control_FilterDefinitionRemoved(object sender, FilterDefinitionEventArgs e)
        {
            var admin = Site.Category.SettingsPageCategory as FilterAdministratorSettingsCategory;
            if (admin != null)
            {
                // The definition id doubles as the settings group name; the group is reset only if
                // the bundle contains it, so a definition with no stored settings is skipped.
                string id = e.FileTypeDefinitionProfileItem.FileTypeDefinition.FileTypeInformation.FileTypeDefinitionId.Id;
                admin.RemoveFileTypeDefinitionProfileItem(e.FromListViewIndex, e.FileTypeDefinitionProfileItem);
                if (SettingsBundle.ContainsSettingsGroup(id))
                {
                    SettingsBundle.GetSettingsGroup(id).Reset();
                }
            }
        }

        private void _Control_FilterDefinitionMoved(object sender, FilterDefinitionEventArgs e)
        {
            var admin = Site.Category.SettingsPageCategory as FilterAdministratorSettingsCategory;
            if (admin != null)
            {
                // Both the source and target list view positions are passed, so the category can
                // reorder its list to match the control.
                admin.MoveFileTypeDefinitionProfileItem(e.FromListViewIndex, e.ToListViewIndex, e.FileTypeDefinitionProfileItem);
            }
        }

        private void _Control_FilterDefinitionAdded(object sender, FilterDefinitionEventArgs e)
        {
            var admin = Site.Category.SettingsPageCategory as FilterAdministratorSettingsCategory;
            if (admin != null)
            {
                // The new item is inserted at the control's target position.
                admin.AddFileTypeDefinitionProfileItem(e.FileTypeDefinitionProfileItem, e.ToListViewIndex);
            }
        }
        #endregion

        #region AbstractFilterAdministratorSettingsPage methods

        public override object GetControl()
        {
            if (_control == null)
            {
                _control = new SubContentSettingsPageControl(Site);
                // Configuration is loaded before the handlers are attached, so any events raised
                // while loading are not forwarded to the category.
                LoadFilterConfiguration();
                _control.FilterDefinitionAdded += _Control_FilterDefinitionAdded;
                _control.FilterDefinitionMoved += _Control_FilterDefinitionMoved;
                _control.FilterDefinitionRemoved += _Control_FilterDefinitionRemoved;
                _control.RemovingFilterDefinition += _Control_RemovingFilterDefinition;
            }
            return _control;
        }

        public override void ResetToDefaults()
        {
            // Does nothing when the category is not a FilterAdministratorSettingsCategory.
            var admin = Site.Category.SettingsPageCategory as FilterAdministratorSettingsCategory;
            if (admin != null)
            {
                admin.ResetToDefaults();
            }
        }

        public override void Save()
        {
            // Nothing to do here since we save the filter settings when the individual items change.
        }

        #endregion

        #region IDisposable methods

        public override void Dispose()
        {
            if (_control != null)
            {
                _control.Dispose();
                // Clearing the field lets Dispose run twice without disposing the control again.
                _control = null;
            }
        }

        #endregion
    }
}
