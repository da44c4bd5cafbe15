/*
 * Builds the settings UI objects handed out by the settings API: dialogs are SettingsDialog
 * instances and controls are SettingsControl instances, each made over a caller's data source,
 * filter and initializing handlers. Only the user settings dialog and the filter-only control are
 * filled with category extensions here, while the overload taking a root reference gets that root
 * ready-made. The string-id overload fills a temporary control with every applicable category only
 * to find the root by id, disposes it, and then builds the returned control over that root.
 */
using System;
using System.Linq;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;
using Garletor.Platform.Interfaces.Settings;

namespace Garletor.Desktop.Platform.Implementation.Settings
{
    /// <summary>
    /// Creates the options dialog over the user settings (filled with the program's registered root categories and
    /// the plug-in ones), and settings controls over any data source, filled with the plug-in settings page categories.
    /// </summary>
    internal class SettingsDialogFactory : ISettingsDialogFactory
    {
        private readonly IUserSettingsService _userSettingsService;

        public SettingsDialogFactory(IUserSettingsService userSettingsService)
        {
            _userSettingsService = userSettingsService;
        }

        public ISettingsDialog CreateUserSettingsDialog()
        {
            // This dialog has no filter and no initializing handlers. The title is set here
            // because ShowDialog throws when it is null or empty.
            var dialog = new SettingsDialog(_userSettingsService.UserSettings, null, null, null)
            {
                Title = StringResources.OptionsAction_Text
            };
            // The program's own root categories, registered with their metadata (the editor's, the colours…), come
            // beside the plug-ins' ones.
            var registry = StudioPluginManager.Resolve<ISettingsPageCategoryRegistry>();
            // Each registry metadata entry is wrapped in a SettingsPageCategoryReference, so it
            // can sit in the same category list as the extension categories added by the next
            // call.
            dialog.AddSettingPageCategoryExtensions(registry.GetAllUserSettingsPagesMetadata()
                .Select(metadata => (ISettingsPageCategoryReference)new SettingsPageCategoryReference(metadata)));
            dialog.AddSettingPageCategoryExtensions();
            return dialog;
        }

        public ISettingsDialog CreateSettingsDialog(object dataSource, ISettingsUIFilter filter,
            EventHandler<SettingsPageEventArgs> initializingSettingsPage,
            EventHandler<SettingsPageCategoryEventArgs> initializingSettingsPageCategory)
        {
            return new SettingsDialog(dataSource, filter, initializingSettingsPage, initializingSettingsPageCategory);
        }

        public ISettingsControl CreateSettingsControl(object dataSource, ISettingsUIFilter filter,
            EventHandler<SettingsPageEventArgs> initializingSettingsPage,
            EventHandler<SettingsPageCategoryEventArgs> initializingSettingsPageCategory)
        {
            var control = new SettingsControl(dataSource, filter, initializingSettingsPage, initializingSettingsPageCategory);
            control.AddSettingPageCategoryExtensions();
            return control;
        }

        public ISettingsControl CreateSettingsControl(object dataSource, ISettingsPageCategoryReference rootCategory, ISettingsUIFilter filter,
            EventHandler<SettingsPageEventArgs> initializingSettingsPage,
            EventHandler<SettingsPageCategoryEventArgs> initializingSettingsPageCategory)
        {
            return new SettingsControl(dataSource, rootCategory, filter, initializingSettingsPage, initializingSettingsPageCategory);
        }

        /// <summary>
        /// Throws ArgumentException when no settings page category with that id applies to the
        /// data source.
        /// </summary>
        public ISettingsControl CreateSettingsControl(object dataSource, string rootCategoryId, ISettingsUIFilter filter,
            EventHandler<SettingsPageEventArgs> initializingSettingsPage,
            EventHandler<SettingsPageCategoryEventArgs> initializingSettingsPageCategory)
        {
            ISettingsPageCategoryReference root;
            // The caller's handlers are not given to this lookup control, so they are attached
            // only to the control that is returned. The using block disposes it before that
            // control is made.
            using (var all = new SettingsControl(dataSource, filter, null, null))
            {
                all.AddSettingPageCategoryExtensions();
                // Ids are compared with string ==, which is exact and case-sensitive; if several
                // categories share the id, the first one wins.
                root = all.SettingsPageCategories.FirstOrDefault(c => c.Id == rootCategoryId);
            }

            if (root == null)
            {
                throw new ArgumentException("No settings page category with id '" + rootCategoryId + "'.", nameof(rootCategoryId));
            }

            // The found reference outlives the disposed lookup control and becomes the root of the
            // new one.
            return new SettingsControl(dataSource, root, filter, initializingSettingsPage, initializingSettingsPageCategory);
        }
    }
}
