/*
 * Batch-task entry that is never visible, never enabled and does nothing on execute. It still
 * supplies command info with the same action name, group id and placement as BatchTaskCommand.
 */
using Garletor.TranslationStudio.Api.Common;

namespace MideLix.ProjectManagement.UI.Commands;

public class DisabledBatchTaskCommand : AbstractManagerCommand, IManagerFileMenuBarCommand
{
    private readonly ICommandsGroupHeaderFactory _commandsGroupHeaderFactory;
    private readonly string _commandName;
    private readonly int _position;
    private IManagerFilesCommandInfo _info;

    public DisabledBatchTaskCommand(ICommandsGroupHeaderFactory commandsGroupHeaderFactory,
        string commandName, int position)
    {
        _commandsGroupHeaderFactory = commandsGroupHeaderFactory;
        _commandName = commandName;
        _position = position;
    }

    public IManagerFilesCommandInfo Info
    {
        get
        {
            if (_info == null)
            {
                // Unlike BatchTaskCommand, the group is requested with a null title; the info is
                // built once on first read and then cached.
                ManagerFilesCommandGroup group = _commandsGroupHeaderFactory.GetManagerFilesCommandGroup(groupId: "ManagerViewBatchTasksGroupId", 
                    insertAfter: "ManagerViewOpenFileGroupId", insertBefore: "ManagerViewCheckInGroupId", groupTitle: null);
                _info = new ManagerFilesCommandInfo(ActionNames.BatchTask.ToString(), this._commandName, "", group, this._position);
            }
            return _info;
        }
    }

    public bool IsVisible
    {
        get
        {
            return false;
        }
    }

    public override bool CanExecute(object parameter)
    {
        return false;
    }

    public override void Execute(object parameter)
    {

    }
}
