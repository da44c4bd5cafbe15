/*
 * Builds a CustomersDialog whose view model works over the projects provider's customers and
 * reports through the message service, then shows it modally. The dialog is a WPF window, so its
 * owner is set through WindowInteropHelper to the handle of the studio's default owner window.
 */
using System;
using System.Windows.Interop;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectManagement.Customers;
using Garletor.TranslationStudio.ProjectManagement.Customers.WPF;

namespace Garletor.TranslationStudio.ProjectManagement.Actions
{
    /// <summary>
    /// Opens the customers dialog over the projects provider's customers.
    /// </summary>
    internal class ManageCustomersAction : AbstractAction
    {
        private readonly IStudioWindow _studioWindow;
        private readonly IProjectManagementService _projectManagementService;
        private readonly IMessageService _messageService;

        public ManageCustomersAction(IStudioWindow studioWindow, IProjectManagementService projectManagementService, IMessageService messageService)
        {
            _studioWindow = studioWindow;
            _projectManagementService = projectManagementService;
            _messageService = messageService;
        }

        public override void Execute()
        {
            var window = new CustomersDialog { ViewModel = new CustomersDialogViewModel(_projectManagementService.ProjectsProvider, _messageService) };
            // When there is no default owner window, IntPtr.Zero leaves the dialog without an
            // owner. The owner is set before ShowDialog so that it takes effect for the modal
            // display.
            new WindowInteropHelper(window).Owner = _studioWindow.DefaultOwnerWindow?.Handle ?? IntPtr.Zero;
            // Blocks until the dialog closes; nothing is read from its result.
            window.ShowDialog();
        }
    }
}
