using System;
using System.Linq;
using System.Windows.Input;
using Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard.ViewModels;

namespace Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard.Commands
{
    /// <summary>
    /// Finds, in the project browser's location tree, the first organization (depth first) whose name starts with
    /// the browser's search text, ignoring case, selects it and expands the organizations above it.
    /// </summary>
    public class SearchTreeCommand : ICommand
    {
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return parameter is ProjectBrowserViewModel;
        }

        public void Execute(object parameter)
        {
            var browser = parameter as ProjectBrowserViewModel;
            if (browser == null || string.IsNullOrEmpty(browser.SearchText) || browser.ResourceGroupViewModels == null)
            {
                return;
            }

            var match = browser.ResourceGroupViewModels
                .SelectMany(group => group.SelfAndDescendants())
                .FirstOrDefault(group => group.Name != null && group.Name.StartsWith(browser.SearchText, StringComparison.OrdinalIgnoreCase));
            if (match == null)
            {
                return;
            }

            for (var parent = match.Parent; parent != null; parent = parent.Parent)
            {
                parent.IsExpanded = true;
            }
            browser.SelectedResourceGroupViewModel = match;
        }
    }
}
