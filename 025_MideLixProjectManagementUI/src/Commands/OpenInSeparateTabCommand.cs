/*
 * Enabled only when the parameter is a Guid. Executing resolves that Guid to a project through the
 * base class's GetSelectedProject and publishes the project in a NotifyForOpenProjectInTabEvent
 * for subscribers to handle.
 */
using System;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using MideLix.ProjectManagement.UI.Events;

namespace MideLix.ProjectManagement.UI.Commands;

public class OpenInSeparateTabCommand : AbstractProjectCommand
{
    private readonly IEventAggregator _eventAggregator;

    public OpenInSeparateTabCommand(IEventAggregator eventAggregator, IProjectManagementService projectManagementService) : base(projectManagementService)
    {
        _eventAggregator = eventAggregator;
    }

    public override bool CanExecute(object parameter)
    {
        return parameter is Guid;
    }

    public override void Execute(object parameter)
    {
        if (parameter is Guid guid)
        {
            _eventAggregator.Publish(new NotifyForOpenProjectInTabEvent(GetSelectedProject(guid)));
        }
    }
}
