/*
 * Downloads task files from the cloud backend, turns each BCM document into a local SDLXLIFF file,
 * records per-file metadata and reports progress through the studio status bar and notifications.
 * DownloadFilesAsync is the entry point. It prepares the status label, then either runs
 * GetMergedFileAsync concurrently for every task when more than one file is passed, or runs
 * GetFileAsync for the first task alone. Both paths go through
 * DownloadFileAndConvertToSdlxliffAsync, which fetches the BCM text with one retry. Label changes
 * are marshalled onto the window's thread, and one non-repeating timer, owned and disposed by this
 * class, clears the label after each run.
 */
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Globalization.CultureMetadataManager;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Platform.Interfaces.Timers;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.SegmentProcessors;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using Timer = System.Timers.Timer;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectOperations.DownloadTaskFileOperationHandlers
{
  public class FilesHandler : IFilesHandler, IDisposable
  {
    private readonly ILogger<FilesHandler> _logger;
    private readonly IDownloadTaskFileOperationNotifier _downloadTaskFileOperationNotifier;
    private readonly IApiContext _apiContext;
    private readonly IBcmConverter _bcmConverter;
    private readonly IFile _fileWrapper;
    private readonly ICloudExceptionParser _cloudExceptionParser;
    private readonly ICyclicRedundacyChecker _crcWrapper;
    private readonly ICultureMetadataManager _cultureMetadataManager;
    private readonly ILanguageCloudProjectUserDetailsUpdater _languageCloudProjectUserDetailsUpdater;
    private readonly ISourceFileHandler _sourceFileHandler;
    private readonly IStudioWindow _studioWindow;
    private readonly ITimerWrapper _timer;
    private readonly IEventAggregator _eventAggregator;

    public FilesHandler(
      ILogger<FilesHandler> logger,
      IDownloadTaskFileOperationNotifier downloadTaskFileOperationNotifier,
      IApiContext apiContext,
      IBcmConverter bcmConverter,
      IFile fileWrapper,
      ICloudExceptionParser cloudExceptionParser,
      ICyclicRedundacyChecker crcWrapper,
      ICultureMetadataManager cultureMetadataManager,
      ILanguageCloudProjectUserDetailsUpdater languageCloudProjectUserDetailsUpdater,
      ISourceFileHandler sourceFileHandler,
      IStudioWindow studioWindow,
      ITimerWrapperFactory timerWrapperFactory,
      IEventAggregator eventAggregator)
    {
      _logger = logger;
      _downloadTaskFileOperationNotifier = downloadTaskFileOperationNotifier;
      _apiContext = apiContext;
      _bcmConverter = bcmConverter;
      _fileWrapper = fileWrapper;
      _cloudExceptionParser = cloudExceptionParser;
      _crcWrapper = crcWrapper;
      _cultureMetadataManager = cultureMetadataManager;
      _languageCloudProjectUserDetailsUpdater = languageCloudProjectUserDetailsUpdater;
      _sourceFileHandler = sourceFileHandler;
      _studioWindow = studioWindow;
      _eventAggregator = eventAggregator;

      // AutoReset is false, so each Start produces a single Elapsed, and the label is cleared once
      // per finished download rather than repeatedly.
      _timer = timerWrapperFactory.GetTimer(3000);
      _timer.AutoReset = false;
      _timer.Elapsed += _timer_Elapsed;
    }

    public async Task<bool> DownloadFilesAsync(
      IStudioBFFService bffService,
      ITranslatableFile[] files,
      List<IManualTask> tasksToDownload,
      IProject project,
      IFilesMetadataSettingsManager filesMetadataSettingsManager)
    {
      // The target language comes from the first task's first file and is used for every task in
      // the run. This line sits outside the try block, so an empty list or a non-language file
      // throws to the caller instead of returning false.
      var languageFile = tasksToDownload[0].Files[0].ProjectFile as ILanguageFile;
      var targetLanguage = languageFile.Language.IsoAbbreviation;
      try
      {
        // Must run before any SetDownloadStart or SetDownloadFinish call, because those write to
        // _label, which is looked up here.
        Initialise();
        bool[] downloads;
        //downloading multiple tasks
        if (files.Length > 1)
        {
          // The random id names the single combined progress notification, which is removed from
          // the notification group again after all downloads finish.
          var mergedFile = Guid.NewGuid();
          _studioWindow.Invoke(new MethodInvoker(
            () =>
            {
              SetDownloadStart();
            }
          ));

          _downloadTaskFileOperationNotifier.ShowDownloadInProgressNotificationMergedFile(mergedFile, project.Guid);


          //download each different file
          var downloadTasks = tasksToDownload.Select(
            task => GetMergedFileAsync(project, bffService, targetLanguage, task.Files[0].ProjectFile, filesMetadataSettingsManager, task));
          // GetMergedFileAsync catches its own exceptions and returns false, so WhenAll yields one
          // bool per task instead of faulting. For example, results true, false, true produce a
          // finish label with errors and a return value of false.
          downloads = await Task.WhenAll(downloadTasks);
          // In the merged path the offline user and project save happen once here, after every
          // download, instead of once per file as in GetFileAsync.
          project.OfflineUserId = _apiContext.UserId;
          project.Save();
          _studioWindow.Invoke(new MethodInvoker(
            () =>
            {
              SetDownloadFinish(downloads.Any(d => !d));
            }
          ));

          _studioWindow.Invoke(new MethodInvoker(ClearLabelDelayed));
          _eventAggregator.Publish(new RemoveNotificationFromNotificationGroupEvent("LCTaskNotificationGroup", mergedFile));

          return downloads.All(d => d);
        }
        //downloading single task
        var task1 = tasksToDownload[0];
        _studioWindow.Invoke(new MethodInvoker(
          () =>
          {
            SetDownloadStart(task1.Files[0].ProjectFile.Filename);
          }
        ));
        // The task id is turned into a Guid through its string form, and the same Guid is used
        // later to remove this notification; an id that is not Guid-shaped throws and lands in the
        // catch below.
        _downloadTaskFileOperationNotifier.ShowDownloadInProgressNotification(
          task1.Files[0].ProjectFile.Filename,
          Guid.Parse(task1.Id.ToString()),
          targetLanguage,
          task1.Name,
          project.Guid); //currently, there is no way to download more than 1 file for the same task
        // GetFileAsync handles its own finish label, label clearing and notification removal, so
        // nothing more is needed after it returns.
        return await GetFileAsync(project, bffService, targetLanguage, task1.Files[0].ProjectFile, filesMetadataSettingsManager, task1);
      }
      catch (Exception ex)
      {
        // Reached for failures outside the per-file handlers, such as the label lookup or the
        // progress notification. No finish label or delayed clear is scheduled here.
        _logger.LogError(ex, ex.Message);
        return false;
      }
    }
    public async Task<bool> GetTargetFileAsync(
      IProject project,
      IStudioBFFService bffService,
      string targetLanguage,
      IProjectFile projectFile,
      IFilesMetadataSettingsManager filesMetadataSettingsManager,
      IManualTask task)
    {
      // An existing local file is left untouched, and false signals that nothing was downloaded.
      if (_fileWrapper.Exists(projectFile.LocalFilePath))
        return false;
      //downloads target file
      var bcmData = await bffService.GetBcmDocumentAsync(project.Guid.ToString(), projectFile.Guid.ToString()).ConfigureAwait(false);
      var documentMetaData = await bffService.GetBcmDocumentsMetaDataAsync(project.Guid.ToString(), new[] { projectFile.Guid.ToString() }, false, false);
      var fileMetadata = documentMetaData.Items.FirstOrDefault();
      var sourceFile = (projectFile as ILanguageFile).SourceLanguageFile; //when completing the task type, the target file doesn't have a source file associated
      await _bcmConverter.ConvertToSdlxliff(bcmData, projectFile, bffService, sourceFile).ConfigureAwait(false);
      // Only the last extension is replaced; for example, a.docx.sdlxliff becomes a.docx.bcm
      // beside it.
      var bcmDataPath = Path.ChangeExtension(projectFile.LocalFilePath, ".bcm");
      _fileWrapper.WriteAllText(bcmDataPath, bcmData);
      // The CRC is read from the file at LocalFilePath after the conversion step, so the
      // conversion has to finish before this call. If the metadata list was empty, fileMetadata is
      // null and this call throws.
      filesMetadataSettingsManager.SetFileMetadata(projectFile.Guid, fileMetadata.Version, fileMetadata.Origin, fileMetadata.TimeStamp, _crcWrapper.GetFileCRC(projectFile.LocalFilePath), bcmDataPath);
      return true;
    }
    /// <summary>
    /// On success it records document users, stamps the offline user, saves the project, shows the
    /// finished text, schedules the label clear and drops the task's progress notification. On
    /// failure it shows the failed text and a detailed notification carrying the parsed cloud
    /// message, or null if none was parsed.
    /// </summary>
    private async Task<bool> GetFileAsync(
      IProject project,
      IStudioBFFService bffService,
      string targetLanguage,
      IProjectFile projectFile,
      IFilesMetadataSettingsManager filesMetadataSettingsManager,
      IManualTask task)
    {
      try
      {
        string documentBcmContentPath = await DownloadFileAndConvertToSdlxliffAsync(project, bffService, projectFile, filesMetadataSettingsManager).ConfigureAwait(false);

        //Update doc users
        var documentUsersCollector = new BcmDocumentUsersCollector(documentBcmContentPath, projectFile, new WholeFileProcessor(), _cultureMetadataManager);
        _languageCloudProjectUserDetailsUpdater.UpdateProjectWithDocumentUserIds(projectFile.Project, documentUsersCollector, bffService, _logger);
        projectFile.Project.OfflineUserId = _apiContext.UserId;
        projectFile.Project.Save();
        _studioWindow.Invoke(
          new MethodInvoker(
            () =>
            {
              SetDownloadFinish(false, projectFile.Filename, targetLanguage);
            }
        ));

        _studioWindow.Invoke(new MethodInvoker(ClearLabelDelayed));
        _eventAggregator.Publish(new RemoveNotificationFromNotificationGroupEvent("LCTaskNotificationGroup", Guid.Parse(task.Id.ToString())));

        return true;
      }
      catch (Exception ex)
      {
        CloudError cloudError = _cloudExceptionParser.GetError(ex);

        _studioWindow.Invoke(new MethodInvoker(
            () =>
            {
              SetDownloadFinish(true, projectFile.Filename, targetLanguage);
            }
          ));

        _studioWindow.Invoke(new MethodInvoker(ClearLabelDelayed));
        _downloadTaskFileOperationNotifier.ShowDownloadFailedNotificationWithDetails(projectFile.Filename, Guid.Parse(task.Id.ToString()), targetLanguage, project.Guid, cloudError?.Message);
        _logger.LogError(ex, ex.Message);
        return false;
      }
    }
    /// <summary>
    /// Differs from GetFileAsync by leaving the label, project save and notification removal to
    /// DownloadFilesAsync, which does them once after all tasks complete. A failure still raises
    /// its own per-file notification.
    /// </summary>
    private async Task<bool> GetMergedFileAsync(
      IProject project,
      IStudioBFFService bffService,
      string targetLanguage,
      IProjectFile projectFile,
      IFilesMetadataSettingsManager filesMetadataSettingsManager,
      IManualTask task)
    {
      try
      {
        string documentBcmContentPath = await DownloadFileAndConvertToSdlxliffAsync(project, bffService, projectFile, filesMetadataSettingsManager).ConfigureAwait(false);

        //Update doc users
        var documentUsersCollector = new BcmDocumentUsersCollector(documentBcmContentPath, projectFile, new WholeFileProcessor(), _cultureMetadataManager);
        _languageCloudProjectUserDetailsUpdater.UpdateProjectWithDocumentUserIds(projectFile.Project, documentUsersCollector, bffService, _logger);
        return true;
      }
      catch (Exception ex)
      {
        CloudError cloudError = _cloudExceptionParser.GetError(ex);

        _downloadTaskFileOperationNotifier.ShowDownloadFailedNotificationWithDetails(projectFile.Filename, Guid.Parse(task.Id.ToString()), targetLanguage, project.Guid, cloudError?.Message);
        _logger.LogError(ex, ex.Message);
        return false;
      }
    }

    /// <summary>
    /// The steps run in order: fetch BCM with retry, fetch its metadata, build the source SDLXLIFF,
    /// convert the target against that source, write a .bcm copy, then record version, origin,
    /// timestamp, CRC and the .bcm path. The BCM text itself is returned.
    /// </summary>
    private async Task<string> DownloadFileAndConvertToSdlxliffAsync(IProject project, IStudioBFFService bffService, IProjectFile projectFile, IFilesMetadataSettingsManager filesMetadataSettingsManager)
    {
      // Gets the document in BCM format and its corresponding metadata
      var bcmData = await GetBcmDocumentWithRetryAsync(bffService, project.Guid.ToString(), projectFile.Guid.ToString()).ConfigureAwait(false);
      var documentMetaData = await bffService.GetBcmDocumentsMetaDataAsync(project.Guid.ToString(), new[] { projectFile.Guid.ToString() }, false, false).ConfigureAwait(false);
      var fileMetadata = documentMetaData.Items.FirstOrDefault();
      var sourceFile = (projectFile as ILanguageFile).SourceLanguageFile; //when completing the task type, the target file doesn't have a source file associated

      //create source sdlxliff
      await _sourceFileHandler.DownloadAndGenerateSourceFileAsync(project, bffService, sourceFile).ConfigureAwait(false);
      await _bcmConverter.ConvertToSdlxliff(bcmData, projectFile, bffService, sourceFile).ConfigureAwait(false);
      
      var bcmDataPath = Path.ChangeExtension(projectFile.LocalFilePath, ".bcm");
      _fileWrapper.WriteAllText(bcmDataPath, bcmData);
      filesMetadataSettingsManager.SetFileMetadata(
        projectFile.Guid,
        fileMetadata.Version,
        fileMetadata.Origin,
        fileMetadata.TimeStamp,
        _crcWrapper.GetFileCRC(projectFile.LocalFilePath),
        bcmDataPath);

      return bcmData;
    }
    /// <summary>
    /// Makes at most two attempts. Only a parsed error whose code is ErrorCodeNotFound triggers the
    /// second call, and a failure of that call propagates. Any other error is rethrown with throw
    /// so the original stack trace is kept.
    /// </summary>
    private async Task<string> GetBcmDocumentWithRetryAsync(IStudioBFFService bffService, string projectId, string projectFileId)
    {
      try
      {
        return await bffService.GetBcmDocumentAsync(projectId, projectFileId).ConfigureAwait(false);
      }
      catch (Exception ex) //sometimes we get a not found error when the document isn't ready
      {
        CloudError cloudError = _cloudExceptionParser.GetError(ex);

        if (cloudError is not null && cloudError.Code == "ErrorCodeNotFound")
        {
          // Blocks the current thread for the full second instead of awaiting, then tries once
          // more.
          Thread.Sleep(1000); // wait a bit 
          return await bffService.GetBcmDocumentAsync(projectId, projectFileId).ConfigureAwait(false);
        }
        throw;
      }
    }

    /// <summary>
    /// A null file name selects the multiple-files text; otherwise the name is formatted into the
    /// single-file text.
    /// </summary>
    private void SetDownloadStart(string fileName = null)
    {
      if (fileName is null)
      {
        _label.Text = StringResources.StatusText_DownloadMultipleFilesInProgress;
        return;
      }
      _label.Text = string.Format(StringResources.StatusText_DownloadSpecificFileInProgress, fileName);
    }

    /// <summary>
    /// Four outcomes. No error with a name shows the single-file finished text; no error without a
    /// name shows the files finished text; an error with a name shows the failed text with name and
    /// language; an error without a name shows the some-errors text. Callers reach it through
    /// Invoke.
    /// </summary>
    private void SetDownloadFinish(bool hasError, string fileName = null, string language = null)
    {
      if (!hasError)
      {
        if (fileName is not null)
        {
          _label.Text = string.Format(StringResources.StatusText_DownloadSingleFileFinished, fileName);
          return;
        }
        _label.Text = StringResources.StatusText_DownloadFilesFinished;
        return;
      }

      if (fileName is not null)
      {
        _label.Text = string.Format(StringResources.LCNotification_DownloadFailed, fileName, language);
        return;
      }
      _label.Text = StringResources.StatusText_DownloadFilesFinished_SomeErrors;
    }

    /// <summary>
    /// Looked up lazily in Initialise and then cached; it stays null if the status bar item is
    /// missing or is not a label.
    /// </summary>
    private Desktop.Platform.CommandBars.ICommandBarLabel _label;
    
    private void Initialise()
    {
      // The null-coalescing keeps the first successful lookup, so the status bar is searched only
      // until a label is found.
      _label = _label ?? _studioWindow.CommandBars.StatusBar["statusmessage"] as
                 Desktop.Platform.CommandBars.ICommandBarLabel;
      // Stops a clear still pending from an earlier run, so it cannot wipe the start text this run
      // is about to show.
      if (_timer.Enabled)
        _timer.Stop();
    }

    private void ClearLabelDelayed()
    {
      // Restarts the countdown; with AutoReset off, Elapsed fires once after the timer's interval.
      _timer.Start();
    }

    private void _timer_Elapsed(object sender, ElapsedEventArgs e)
    {
      // Elapsed may be raised off the window's thread, so ClearLabel is queued with BeginInvoke,
      // which does not wait for the window.
      if (_studioWindow.InvokeRequired)
        _studioWindow.BeginInvoke(
          new MethodInvoker(ClearLabel));
      else
        ClearLabel();
      // Leaves the timer disabled after firing, so Initialise's Enabled check reflects only clears
      // still pending.
      _timer.Stop();
    }

    private void ClearLabel()
    {
      // The label may never have been found, so the null check keeps a late timer tick from
      // throwing.
      if (_label != null) _label.Text = string.Empty;
    }

    #region IDisposable

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
      // Only managed cleanup exists, so the call from a finalizer path (disposing false) does
      // nothing.
      if (!disposing) return;

      if (_timer != null)
        _timer.Elapsed -= _timer_Elapsed;

      _timer?.Dispose();
    }
    #endregion
  }
}
