/*
 * A dynamic menu action that, when run, hands one phase name, a fixed set of project files and
 * their project to the phases service's ChangeFilesPhaseWithCheckIn. Unlike the assign action, it
 * publishes no refresh event of its own.
 */
namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Actions;

using System;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;

internal class ChangeFilePhaseAction : AbstractDynamicAction
{
    private readonly string _phase;
    private readonly IProject _project;
    private readonly IProjectFile[] _projectFiles;
    private readonly IProjectPhasesService _projectPhasesService;

    /// <summary>
    /// The id is a new GUID per instance and the menu text is the localized phase name.
    /// </summary>
    public ChangeFilePhaseAction(string phase, IProject project, IProjectFile[] projectFiles, IProjectPhasesService projectPhasesService) : base(Guid.NewGuid().ToString(), PhaseMenu.GetLocalizedPhaseString(phase))
    {
        _project = project;
        _projectFiles = projectFiles;
        _projectPhasesService = projectPhasesService;
        _phase = phase;
    }
    public override void Execute()
    {
        _projectPhasesService.ChangeFilesPhaseWithCheckIn(_phase, _projectFiles, _project);
    }
}
