/*
 * Splits the task's project files into per-target-language files and passes them on to follow-up
 * tasks. InitializeTask must supply the executing task before Execute runs. Execute reports
 * progress at fixed points and calls the project's split with a callback that maps per-file
 * progress into the 20 to 80 range. It then registers the split files as follow-up files and marks
 * every input file complete. Cancel only sets a flag: checkpoints return early without completing
 * the files, while the split callback throws CancelException, which Execute swallows.
 */
using System;
using Garletor.ProjectApi.TaskImplementation;
using Garletor.ProjectApi;

namespace Garletor.ProjectApi.AutomaticTasks.Split
{
  public class SplitTask: ISimpleTaskImplementation
  {
    public event EventHandler<TaskProgressEventArgs> Progress;

    IExecutingAutomaticTask _task;
    volatile bool _cancelRequested;
    int _fileCount;

    #region ISimpleTaskImplementation Members

    public void Execute()
    {
      try
      {
        ExecuteInternal();
      }
      catch (CancelException)
      {
      }
    }

    private void ExecuteInternal()
    {
      IExecutingTaskFile[] taskFileArray = _task.Files;
      // At this point, we want the project files behind the IExecutingTaskFiles
      IProjectFile[] projectFileArray = new IProjectFile[taskFileArray.Length];

      OnProgress(1);
      if (_cancelRequested)
      {
        return;
      }

      int i = 0;
      foreach (IExecutingTaskFile executingTaskFile in taskFileArray)
      {
        projectFileArray[i++] = executingTaskFile.ProjectFile;
      }

      OnProgress(2);
      if (_cancelRequested)
      {
        return;
      }

      // The project is taken from the first file, so at least one task file is required.
      IProject project = projectFileArray[0].Project;

      OnProgress(10);
      if (_cancelRequested)
      {
        return;
      }

      // if forced we have to notify about the target files too
      if (_task.ForceProcessing)
      {
        foreach (IProjectFile projectFile in projectFileArray)
        {
          ILanguageFile languageFile = projectFile as ILanguageFile;
          if (languageFile != null)
          {
            foreach (ILanguageFile targetLanguageFile in languageFile.TargetLanguageFiles)
            {
              _task.AddFollowUpTaskFile(targetLanguageFile, (targetLanguageFile is IReferenceFile || targetLanguageFile is IAuxiliaryFile) ? FilePurpose.ForSpecificTasks : FilePurpose.ForAllTasks);
            }
          }
        }
      }

      OnProgress(20);
      if (_cancelRequested)
      {
        return;
      }

      // Stored before the split so that the progress callback can scale file numbers against it.
      _fileCount = projectFileArray.Length;
      IProjectFile[] splitFileArray = project.SplitIntoTargetLanguages(projectFileArray, SplitIntoTargetLanguagesProgress);

      OnProgress(80);
      if (_cancelRequested)
      {
        return;
      }

      foreach (IProjectFile projectFile in splitFileArray)
      {
        FilePurpose filePurpose;
        if (projectFile is IReferenceFile || projectFile is IAuxiliaryFile)
          filePurpose = FilePurpose.ForSpecificTasks;
        else
          filePurpose = FilePurpose.ForAllTasks;

        OnProgress(80);
        if (_cancelRequested)
        {
          return;
        }
        
        _task.AddFollowUpTaskFile(projectFile, filePurpose);
      }

      OnProgress(90);
      if (_cancelRequested)
      {
        return;
      }

      foreach (IExecutingTaskFile executingTaskFile in taskFileArray)
      {
        executingTaskFile.Complete();
      }

      OnProgress(100);
    }

    public void InitializeTask(IExecutingAutomaticTask task)
    {
      _task = task;

      // Input files are not carried over, so the follow-up task gets only the files added with
      // AddFollowUpTaskFile.
      _task.TransferInputFilesToFollowUpTask = false;
    }

    public void TaskComplete()
    {
    }

    public void Cancel(bool doRollback)
    {
      _cancelRequested = true;
    }

    #endregion

    private void SplitIntoTargetLanguagesProgress(int fileNumber)
    {

      if (_fileCount > 0)
      {
        // Integer arithmetic maps file progress into 20 to 80. With 4 files, file 2 gives 20 + 120
        // / 4 = 50 and file 4 gives 80.
        OnProgress(20 + fileNumber * 60 / _fileCount);
      }
      else
      {
        OnProgress(20);
      }
      // Throws rather than returns so that the split call itself is interrupted. Execute catches
      // the CancelException.
      if (_cancelRequested)
      {
        throw new CancelException();
      }
    }

    private void OnProgress(int percentComplete)
    {
      if (Progress != null)
      {
        Progress(this, new TaskProgressEventArgs(percentComplete));
      }
    }
  }
}
