/*
 * Runs an in-place update of one selected translatable file through the project's
 * UpdateFilesOperation. The command is visible only when the project allows that operation.
 * Whether it can run follows the single-translatable-file condition, and each change to that
 * condition is passed on as a CanExecute notification. Execute first closes the file's documents
 * for every target language, then builds project file data and the file's folder and passes them
 * to the operation.
 */
using System;
using System.Windows.Forms;
using System.Windows.Media;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.ProjectManagement.Conditions.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Commands
{
  public class UpdateFileCommand : AbstractManagerCommand, IManagerFileMenuCommand
  {
    private readonly ICommandsGroupHeaderFactory _commandsGroupHeaderFactory;
    private readonly IEditorService _editorService;
    private readonly IStudioWindow _studioWindow;
    private readonly IFile _fileWrapper;
    private readonly IDirectory _directoryWrapper;
    private readonly IStudioTelemetryRegistrationService _studioTelemetryRegistrationService;
    private readonly ILoggerFactory _loggerFactory;
    private readonly ISelectedSingleTranslatableFileCondition _condition;
    private IManagerFilesCommandInfo _info;

    public UpdateFileCommand(ICommandsGroupHeaderFactory commandsGroupHeaderFactory, IEditorService editorService, IStudioWindow studioWindow, IFile fileWrapper, IDirectory directoryWrapper, IStudioTelemetryRegistrationService studioTelemetryRegistrationService, ILoggerFactory loggerFactory, ISelectedSingleTranslatableFileCondition condition)
    {
      _commandsGroupHeaderFactory = commandsGroupHeaderFactory;
      _editorService = editorService;
      _studioWindow = studioWindow;
      _fileWrapper = fileWrapper;
      _directoryWrapper = directoryWrapper;
      _studioTelemetryRegistrationService = studioTelemetryRegistrationService;
      _loggerFactory = loggerFactory;
      _condition = condition;
      // Subscribed once, in the constructor, so the command raises CanExecuteChanged whenever the
      // selection condition changes.
      _condition.ValueChanged += _condition_ValueChanged;
    }


    public IManagerFilesCommandInfo Info
    {
      get
      {
        // The info is built on first access and cached, so later reads return the same instance.
        if (_info == null)
        {
          ManagerFilesCommandGroup filesCommandGroup = _commandsGroupHeaderFactory.GetManagerFilesCommandGroup("ManagerViewUpdateFileGroupId", "ManagerViewRevertToXliffGroupId");
          _info = new ManagerFilesCommandInfo(ActionNames.InPlaceUpdate.ToString(), StringResources.UpdateFileAction_Name, StringResources.UpdateFileAction_Tooltip, filesCommandGroup, 0);
        }

        return _info;
      }
    }

    public bool IsVisible
    {
      get
      {
        // A null project hides the command instead of throwing.
        return _condition.Project != null && _condition.Project.AllowsOperation("UpdateFilesOperation");
      }
    }

    public override bool CanExecute(object parameter)
    {
      return _condition.Value;
    }

    public override void Execute(object parameter)
    {
      // Relies on CanExecute having confirmed a single translatable file. Otherwise the cast
      // yields null and the member access below would throw.
      var selectedFile = _condition.Files[0] as ITranslatableFile;
      var targetLanguages = _condition.Project.TargetLanguages;
      var translatableFiles = new ITranslatableFile[targetLanguages.Length];
      // Does one lookup per target language by the file's in-project name, so a project with three
      // target languages yields three files to close.
      for (var i = 0; i < targetLanguages.Length; i++)
      {
        var itranslatableFile = _condition.Project.GetTranslatableFile(selectedFile.FilenameInProject, targetLanguages[i]);
        translatableFiles[i] = itranslatableFile;
      }
      // Every language version is closed before the update runs.
      _editorService.CloseAllDocuments(translatableFiles, out var _, true);
      var projectFileData =
        new ProjectFileData(_condition.Project, _condition.Project.SourceLanguage, new AutomaticTasksSeparator(),
          _fileWrapper, _directoryWrapper, _loggerFactory.CreateLogger<ProjectFileData>(), _studioTelemetryRegistrationService);
      // Trailing backslashes are trimmed so that a path such as Docs\\ is looked up as Docs.
      Folder folder = projectFileData.GetFolder(selectedFile.PathInProject.TrimEnd('\\'));

      // The operation reads these arguments by position: file data, owner window, folder, then the
      // selected file.
      object[] args = { projectFileData, _studioWindow.NativeWindow, folder, selectedFile};
      _condition.Project.ExecuteOperation("UpdateFilesOperation", args);
    }

    void _condition_ValueChanged(ICondition sender)
    {
      OnCanExecuteChanged();
    }

    DrawingImage IManagerFileCommand.Icon
    {
      get => base.Icon;
      set => base.Icon = value;
    }

    void IManagerFileCommand.OnCanExecuteChanged()
    {
      OnCanExecuteChanged();
    }
  }
}
