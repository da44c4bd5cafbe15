/*
 * Builds the project location window, binds it to a view model and shows it modally. The view
 * model is given the "LanguageCloudAccountUserSettings" group, a help command and a folder picker.
 * The wrapper exposes the same dialog through ICloudProjectLocationDialog, without the result.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.Command;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.Common;



namespace Garletor.TranslationStudio.LanguageCloud.CloudProjectLocation
{
    public class CloudProjectLocationDialog
    {
        public bool? ShowDialog()
        {
            var view = new CloudProjectLocationViewDialog();
            var helpCommand = new HelpCommand();
            var userSettings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup("LanguageCloudAccountUserSettings");
            var viewModel = new CloudProjectLocationViewModel(userSettings, helpCommand, new SinglePathSelector());
            view.DataContext = viewModel;
            
            // Returns the window's DialogResult, which is true only after the view model's OK
            // handler sets it.
            return view.ShowDialog();
        }
    }


    public class CloudProjectLocationDialogWrapper : ICloudProjectLocationDialog
    {
        /// <summary>
        /// Creates a fresh dialog on each call and discards its nullable result, because the
        /// interface method returns void.
        /// </summary>
        public void ShowDialog()
        {
            CloudProjectLocationDialog d = new CloudProjectLocationDialog();
            d.ShowDialog();
        }
    }

}
