/*
 * Declares a view model for choosing a project template from a server. It exposes the available
 * servers, the selected server and template, the template list, a location, commands, progress and
 * finish flags, and a nullable dialog result.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using Garletor.ProjectApi.Server.Model.ProjectTemplates;

namespace Garletor.TranslationStudio.ProjectManagement.Templates
{
    public interface IOpenServerTemplateWindowModel
    {
        ICommand ShowServersCommand { get; }

        ICommand HelpCommand { get; }

        ObservableCollection<string> AvailableServers { get; }

        bool IsAddingTemplatesInProgress { get; set; }

        string SelectedServer { get; set; }

        string Title { get; }

        string Location { get; set; }

        ProjectTemplateInfo SelectedTemplate { get; set; }

        ObservableCollection<ProjectTemplateInfo> ProjectTemplates { get; }

        ICommand OpenLocationCommand { get; }

        bool CanFinish { get; }

        /// <summary>
        /// Pairs with DetachFromServerConnectionServiceEvents, so each attach should be matched by
        /// a detach.
        /// </summary>
        void AttachToServerConnectionServiceEvents();

        void DetachFromServerConnectionServiceEvents();

        bool? GetDialogResult();

        void LoadAvailableServers();

        void SetWindow(Window openServerTemplateWindow);
    }
}
