/*
 * Opens the add-files dialog for the single project currently selected. The selection arrives
 * through SelectedProjectChangedEvent, which the constructor subscribes to, and is kept in
 * _selectedProjects, where both CanExecute and Execute read it. Execute asks the command service
 * for a file data controller for that project and derives a folder service from that controller.
 * It hands both to the window builder and shows the window modally.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Microsoft.IdentityModel.Tokens;
using Garletor.Desktop.Platform.Controls.Controls;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using Garletor.TranslationStudio.Common.Licensing;
using MideLix.ProjectManagement.UI.Interfaces.Helpers.AddFilesCommand;
using MideLix.ProjectManagement.UI.View;

namespace MideLix.ProjectManagement.UI.Commands;

public class AddFilesCommand : AbstractManagerCommand, IManagerCommand, ICommand
{
    private readonly IAddFilesWindowBuilder _addFilesWindowBuilder;
    private readonly IAddFilesCommandService _addFilesCommandService;
    private readonly ILicensingService _licensingService;
    /// <summary>
    /// Null until the first selection event arrives; the IsNullOrEmpty check in both guards covers
    /// that case.
    /// </summary>
    private IList<IProject> _selectedProjects;

    public AddFilesCommand(ILicensingService licensingService, IAddFilesWindowBuilder addFilesWindowBuilder,
        IAddFilesCommandService addFilesCommandService,
        IEventAggregator eventAggregator)
    {
        _addFilesWindowBuilder = addFilesWindowBuilder;
        _addFilesCommandService = addFilesCommandService;
        _licensingService = licensingService;
        eventAggregator.GetEvent<SelectedProjectChangedEvent>().Subscribe(OnSelectedProjectsChanged);
    }

    public IManagerCommandInfo Info
    {
        get
        {
            return new ManagerCommandInfo(ActionNames.AddFiles.ToString(), StringResources.AddFilesCommand_Name, StringResources.AddFilesCommand_ToolTip, 1);
        }
    }

    public override bool CanExecute(object parameter)
    {
        // Only a selection of exactly one non-null project qualifies; selecting two projects, or
        // none, disables the command.
        if (_selectedProjects.IsNullOrEmpty() || _selectedProjects.Count != 1 || _selectedProjects[0] == null)
        {
            return false;
        }

        // All three must hold: the project allows the add-files operation, it isn't an in-place
        // project, and the license permits project creation.
        return _selectedProjects[0].AllowsOperation("AddFilesOperation") && 
               !_selectedProjects[0].IsInPlace &&
               LicenseUtils.AllowsProjectCreation(_licensingService);
    }

    public override void Execute(object parameter)
    {
        // Same single-project guard as CanExecute, so a direct call with any other selection does
        // nothing.
        if (_selectedProjects.IsNullOrEmpty() || _selectedProjects.Count != 1 || _selectedProjects[0] == null)
        {
            return;
        }

        var projectFileDataController = _addFilesCommandService.GetProjectFileDataController(_selectedProjects[0]);
        var projectFolderService = _addFilesCommandService.GetProjectFolderService(projectFileDataController);

        var addFilesWindow = _addFilesWindowBuilder.GetAddFilesWindow(projectFileDataController, projectFolderService);

        addFilesWindow.ShowDialog();
    }

    private void OnSelectedProjectsChanged(SelectedProjectChangedEvent e)
    {
        this._selectedProjects = e.SelectedProjects;
    }
}
