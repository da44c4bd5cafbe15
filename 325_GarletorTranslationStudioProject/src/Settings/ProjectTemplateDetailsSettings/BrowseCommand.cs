/*
 * A command that can always run and takes a ProjectTemplateDetailsSettingsViewModel as its
 * parameter. It opens a folder dialog at that view model's current template location and stores
 * the chosen folder back on it.
 */
using System;
using System.Windows.Input;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Common;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.ProjectTemplateDetailsSettings
{
    public class BrowseCommand : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged.Raise(this);
        }

        public void Execute(object parameter)
        {
            var viewModel = (ProjectTemplateDetailsSettingsViewModel) parameter;
            // The dialog result passes through the property setter, which trims non-empty values.
            viewModel.ProjectTemplateLocation = CommonPaths.ShowFolderSelectionDialog(viewModel.ProjectTemplateLocation, StringResources.ProjectDetailsSettingsPageControl_SelectFolder);
        }
    }
}
