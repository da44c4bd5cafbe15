/*
 * A dynamic menu action that, when run, asks the project-server assignment service to assign users
 * for one phase across the fixed set of project files it was built with, then publishes an event
 * so the files view refreshes.
 */
using System;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Actions;

internal class AssignFileAction : AbstractDynamicAction
{
    private readonly IProject _project;
    private readonly IProjectFile[] _projectFiles;
    private readonly IProjectServerAssignmentService _projectServerAssignmentService;
    private readonly string _phase;
    private readonly IEventAggregator _eventAggregator;

    /// <summary>
    /// Each instance takes a new GUID as its id, so no two instances share one, and the localized
    /// phase name as its menu text.
    /// </summary>
    public AssignFileAction(string phase, IProject project, IProjectFile[] projectFiles, IEventAggregator eventAggregator, IProjectServerAssignmentService projectServerAssignmentService) : base(Guid.NewGuid().ToString(), PhaseMenu.GetLocalizedPhaseString(phase))
    {
        _project = project;
        _phase = phase;
        _projectFiles = projectFiles;
        _eventAggregator = eventAggregator;
        _projectServerAssignmentService = projectServerAssignmentService;
    }

    public override void Execute()
    {
        _projectServerAssignmentService.AssignUsersToPhase(_phase, _projectFiles, _project);
        // The refresh is published only after the assignment call returns; if that call throws, no
        // refresh event is sent.
        _eventAggregator.Publish(new RefreshFilesViewServiceEvent());
    }
}
