using System;
using System.Linq;
using System.Windows.Input;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace MideLix.ProjectManagement.UI.Commands;

/// <summary>
/// Base of the manager view's commands over the program's projects (a command that needs none is given no service).
/// </summary>
public abstract class AbstractProjectCommand : ICommand
{
    private readonly IProjectManagementService _projectManagementService;

    protected AbstractProjectCommand(IProjectManagementService projectManagementService)
    {
        _projectManagementService = projectManagementService;
    }

    public event EventHandler CanExecuteChanged;

    public abstract bool CanExecute(object parameter);

    public abstract void Execute(object parameter);

    /// <summary>
    /// The program's project with the Guid given; null when it has none.
    /// </summary>
    protected IProject GetSelectedProject(Guid projectGuid)
    {
        return _projectManagementService.Projects.FirstOrDefault(project => project.Guid == projectGuid);
    }

    protected void RaiseCanExecuteChanged()
    {
        CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }
}
