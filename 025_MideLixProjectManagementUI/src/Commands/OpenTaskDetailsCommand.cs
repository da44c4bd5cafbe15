/*
 * Shows a modal details dialog for a scheduled task taken from a task list item. The constructor
 * subscribes to SelectedProjectChangedEvent and keeps the first selected project. Execute passes
 * that project into the dialog's OpenTaskInLanguageCloudCommand. After the dialog closes,
 * TaskOutcomeDialogClosedEvent is published, and then the dialog is disposed.
 */
using MideLix.ProjectManagement.UI.Interfaces;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Common.Tasks;
using MideLix.ProjectManagement.UI.Model.TaskHistory;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using System.Windows.Forms;
using System.Linq;
using Garletor.ProjectApi.Events;
using MideLix.ProjectManagement.UI.Events;

namespace MideLix.ProjectManagement.UI.Commands;

public class OpenTaskDetailsCommand : IOpenTaskDetailsCommand
{
    #region Fields
    private readonly ILanguageCloudService _languageCloudService;
    private readonly ILanguageCloudUriHelper _uriHelper;
    private readonly IProcessStarter _processStarter;
    private readonly IStudio _studio;
    private readonly IEventAggregator _eventAggregator;

    /// <summary>
    /// May be null when nothing is selected or no selection event has arrived yet; it is passed on
    /// as is.
    /// </summary>
    private IProject _project;    
    #endregion

    #region Constructor
    public OpenTaskDetailsCommand(ILanguageCloudService languageCloudService, ILanguageCloudUriHelper uriHelper,
        IProcessStarter processStarter, IStudio studio, IEventAggregator eventAggregator)
    {
        _languageCloudService = languageCloudService;
        _uriHelper = uriHelper;
        _processStarter = processStarter;
        _studio = studio;
        _eventAggregator = eventAggregator;

        _eventAggregator.GetEvent<SelectedProjectChangedEvent>().Subscribe(OnSelectedProjectChanged); 
    }
    #endregion

    #region Command Methods
    public event System.EventHandler CanExecuteChanged;

    public bool CanExecute(object parameter)
    {
        //We can always execute - the details dialog can be opened at any time
        return true;
    }

    public void Execute(object parameter)
    {
        // These are direct casts: a parameter that isn't a TaskListItemModel, or a task that isn't
        // an IScheduledTask, throws InvalidCastException, and a null parameter throws when Task is
        // read.
        TaskListItemModel taskModel = (TaskListItemModel)parameter; //The TaskListItemModel that was passed to us
        IScheduledTask task = (IScheduledTask)taskModel.Task; //Its contained task
        using (ScheduledTaskDetailsDialog scheduledTaskDetailsDialogForm = new ScheduledTaskDetailsDialog())
        {
            scheduledTaskDetailsDialogForm.OpenTaskInLC = new OpenTaskInLanguageCloudCommand(_languageCloudService, _project, _uriHelper, _processStarter);
            scheduledTaskDetailsDialogForm.ScheduledTask = task; //Set the task for the dialog
            // Blocks until the dialog closes, with the studio's default owner window as its owner.
            scheduledTaskDetailsDialogForm.ShowDialog(_studio.DefaultOwnerWindow);
            // Published after the modal dialog returns and before disposal, so subscribers react
            // only once the user has closed it.
            _eventAggregator.Publish(new TaskOutcomeDialogClosedEvent());
        }
    }

    public void RaiseCanExecuteChanged()
    {
        // Lets callers force a re-query, although CanExecute itself always returns true.
        CanExecuteChanged.Raise(this);
    }
    #endregion

    #region Private Methods
    private void OnSelectedProjectChanged(SelectedProjectChangedEvent obj)
    {
        // Keeps only the first selected project; an empty selection clears it.
        _project = obj.SelectedProjects.FirstOrDefault();
    }

    #endregion
}
