/*
 * Switches the files view between a task list and a file list, depending on the selected folder,
 * and asks for confirmation before permanent deletions. When the selected folder is the my-tasks
 * or sent-tasks folder itself, the task grid shows that folder's tasks and the UI-state combo box
 * is disabled. For any other folder, the file list is shown and the base class fills it.
 * Subfolders of those two roots get a schedule view. Ordinary project folders get their previously
 * remembered view back, which _hasSelectedProjectFiles and _currentActiveViewName keep track of
 * between selections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.Tasks;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Services;
namespace Garletor.TranslationStudio.ProjectManagement.FilesView
{
  internal class MyFileDataController : ProjectFileDataController
  {
    private readonly FilesViewService _service;
    private readonly FilesView _view;
    private string _currentActiveViewName;
    /// <summary>
    /// True while the last folder shown was an ordinary project folder, so the next selection knows
    /// whether the active file-list view belongs to project files and should be saved.
    /// </summary>
    private bool _hasSelectedProjectFiles;

    public MyFileDataController(FilesView view, FilesViewService service,
                        IProjectManagementService projectManagementService, IMessageService messageService,
                        IExceptionHandlingService exceptionHandlingService, IDisplayService displayService)
        : base(projectManagementService, messageService, exceptionHandlingService, displayService)
    {
      _view = view;
      _service = service;
    }

    protected override void SetFileListContents(Folder selectedFolder)
    {
      // The flag is captured and cleared first because only the project-folder branch sets it
      // again, so task folders and schedule folders leave it false.
      var hadSelectedProjectFiles = _hasSelectedProjectFiles;
      _hasSelectedProjectFiles = false;
      var uiStateCombo = _view.FileListControl.List.GetUIStateCollectionComboBox();
      if (_service.FileData.MyTasksFolder == selectedFolder)
      {
        ShowFileList(false);
        _view.TaskListControl.Tasks = _service.FileData.MyTasks.ToArray();
        uiStateCombo.Enabled = false;
      }
      else if (_service.FileData.SentTasksFolder == selectedFolder)
      {
        ShowFileList(false);
        _view.TaskListControl.Tasks = _service.FileData.SentTasks.ToArray();
        uiStateCombo.Enabled = false;
      }
      else
      {
        // The view is saved only when leaving a project folder, so a schedule view that was
        // activated for a task subfolder never overwrites the remembered project view.
        if (hadSelectedProjectFiles) RememberFileListView();

        // my tasks folder can have sub folders etc. if needed
        if (_service.FileData.MyTasksFolder == selectedFolder.Root)
        {
          _view.FileListControl.ActivateTranslatorScheduleView();
        }
        else if (_service.FileData.SentTasksFolder == selectedFolder.Root)
        {
          _view.FileListControl.ActivatePjmScheduleView();
        }
        else
        {
          _hasSelectedProjectFiles = true;
          RestoreFileListView();
        }

        uiStateCombo.Enabled = true;
        ShowFileList(true);
        // The base fill runs after the right view is active and the list is visible.
        base.SetFileListContents(selectedFolder);
      }
    }

    public void UpdateColumnCaptions()
    {
      base.FileListControl.UpdateColumnCaptions();
    }

    protected override bool AskForRemoveFilesConfirmation()
    {
#pragma warning disable CS0618 // Type or member is obsolete
      return DialogResult.OK ==
#pragma warning restore CS0618 // Type or member is obsolete
             GlobalServices.MessageService.ShowOkCancelWarning(FileListControl.FindForm(),
                                                               MessageConfirmRemoveFiles_PermanentDelete);
    }

    protected override bool AskForRemoveSelectedFolderConfirmation()
    {
#pragma warning disable CS0618 // Type or member is obsolete
      return DialogResult.OK ==
#pragma warning restore CS0618 // Type or member is obsolete
             GlobalServices.MessageService.ShowOkCancelWarning(FileListControl.FindForm(),
                                                               string.Format(MessageConfirmRemoveFolder_PermanentDelete,
                                                                             SelectedFolder.Name));
    }

    private void RememberFileListView()
    {
      _currentActiveViewName = _view.FileListControl.ActiveViewId;
    }

    private void RestoreFileListView()
    {
      // The name is null until a project view has been remembered, and the assignment is skipped
      // when the id already matches.
      if (_currentActiveViewName != null && _view.FileListControl.ActiveViewId != _currentActiveViewName)
      {
        _view.FileListControl.ActiveViewId = _currentActiveViewName;
      }
    }

    private void ShowFileList(bool show)
    {
      _view.FileListControl.Visible = show;
      // The file list and the task list are always shown one at a time, never both.
      _view.TaskListControl.Visible = !show;
    }
  }
}
