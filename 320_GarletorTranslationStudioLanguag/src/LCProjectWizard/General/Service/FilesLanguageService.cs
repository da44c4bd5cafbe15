/*
 * Decides which files join a project in the wizard and checks their languages against the
 * project's languages. ProcessFiles scans any .sdlxliff files through a FilesScanJobRequest run in
 * a modal progress dialog. It passes the scans to ScanFilesProcessor and keeps a running list of
 * scanned files keyed by file name. CheckForMissmatchedLanguages later compares that list with the
 * project languages and adds warning messages to the result of the last ProcessFiles call.
 * RemoveFiles drops entries from the running list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Commands;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.FilesJob;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Service
{
    public class FilesLanguageService : IFilesLanguageService
    {
        private const string SdlxliffExtension = ".sdlxliff";
        private readonly IJobService _jobService;
        private readonly IDispatcherService _dispatcherService;
        /// <summary>
        /// Builds up across ProcessFiles calls, with at most one entry per file name, and is
        /// reduced by rejections and by RemoveFiles.
        /// </summary>
        private readonly List<IScanFile> _currentScannedFiles;
        private readonly int _maxTargetLangauges;
        private IFilesScanJobRequest Request { get; }
        private ScanFilesProcessor _scanFilesProcessor;
        /// <summary>
        /// Shared state: ProcessFiles replaces it, and CheckForMissmatchedLanguages appends
        /// messages to it and hands it out.
        /// </summary>
        private FileScannerResult _fileScannerResult;

        /// <summary>
        /// Takes the job service from the global service context and passes it on to the main
        /// constructor.
        /// </summary>
        public FilesLanguageService(IDispatcherService dispatcherService, FilesScanJobRequest request, int maxTargetLanguages)
            : this(dispatcherService, GlobalServices.Context.GetService<IJobService>(), request, maxTargetLanguages)
        {

        }

        public FilesLanguageService(IDispatcherService dispatcherService, IJobService jobService, IFilesScanJobRequest request, int maxTargetLanguages)
        {
            _jobService = jobService;
            _dispatcherService = dispatcherService;
            Request = request;
            _currentScannedFiles = new List<IScanFile>();
            _maxTargetLangauges = maxTargetLanguages;
            _fileScannerResult = new FileScannerResult();
        }

        public bool CheckForMissmatchedLanguages(Language projectSourceLanguage, List<Language> projectTargetLanguages,
            out FileScannerResult fileScannerResult)
        {
            // Both queries are lazy, so they are evaluated again on each Count or Select in
            // ShowMessage.
            var sourceMissmatch = _currentScannedFiles
                .Where(scan =>
             {
                 return !scan.DetectedSourceLanguage.Equals(projectSourceLanguage);
             });

            var targetMissmatch = _currentScannedFiles
                .Where(scan =>
               {
                   // Files with no detected target ISO abbreviation are not treated as target
                   // mismatches.
                   return scan.DetectedTargetLanguage.IsoAbbreviation != null && !projectTargetLanguages.Contains(scan.DetectedTargetLanguage);
               });

            var show = ShowMessage(sourceMissmatch, targetMissmatch);

            fileScannerResult = _fileScannerResult;

            // Returns true only when neither a source nor a target mismatch message was added.
            return !show;
        }

        public FileScannerResult ProcessFiles(List<Model.File> files, 
            FilesState filesState,
            Language projectSourceLanguage, List<Language> projectTargetLanguages, 
            List<FileTypeSetting> fileTypeSettings)
        {
            _fileScannerResult = new FileScannerResult
            {
                AddedFiles = new List<Model.File>(),
                RejectedFiles = new List<Model.File>(),
                RequiresLanguageUpdates = false,
                UpdatedSourceLanguage = projectSourceLanguage,
                UpdatedTargetLanguages = projectTargetLanguages
            };

            // With settings, .sdlxliff files appear only in whatever the processor returns, so a
            // cancelled or failed scan leaves them out. Without settings they are added unscanned.
            if (fileTypeSettings != null)
            {
                if (files.Any(file => file.FileExtension == SdlxliffExtension))
                {
                    var scannedFiles = ScanFiles(files, fileTypeSettings);

                    if (scannedFiles)
                    {
                        _scanFilesProcessor = new ScanFilesProcessor();
                        // Replaces the default result built above, so the language fields come
                        // from the processor on this path.
                        _fileScannerResult = _scanFilesProcessor.ProcessScanFiles(Request.ScanFiles, projectSourceLanguage,
                            projectTargetLanguages,
                            filesState,
                            _maxTargetLangauges);

                        // Runs only after a successful scan, so a failed job leaves the running
                        // list unchanged.
                        UpdateCurrentScannedFiles(_fileScannerResult);
                    }
                }
            }

            if (fileTypeSettings == null)
            {
                if (files.Any(file => file.FileExtension == SdlxliffExtension))
                {
                    // The extension test is case-sensitive, so ".SDLXLIFF" is not matched here.
                    // Such a file falls into the non-.sdlxliff group below instead.
                    _fileScannerResult.AddedFiles.AddRange(files.Where(file => file.FileExtension == SdlxliffExtension).ToList());
                }
            }

            // Every file with another extension is added unconditionally, whichever branch ran
            // above.
            _fileScannerResult.AddedFiles.AddRange(files.Where(file => file.FileExtension != SdlxliffExtension).ToList());

            return _fileScannerResult;
        }

        private void UpdateCurrentScannedFiles(FileScannerResult fileScannerResult)
        {
            // New scans are added only when no existing entry has the same file name.
            var currentScannedFiles = fileScannerResult.ScanFiles?.Where(scan => _currentScannedFiles.All(scanf => scanf.File.FileName != scan.File.FileName))
                .ToList();

            currentScannedFiles?.ForEach(scan => { _currentScannedFiles.Add(scan); });

            // Runs after the additions, so a scan added just now is still dropped when its file
            // name appears among the rejected files.
            _currentScannedFiles.RemoveAll(scan => fileScannerResult.RejectedFiles
                .FirstOrDefault(file => file.FileName == scan.File.FileName) != null);
        }

        private bool ScanFiles(List<Model.File> files, List<FileTypeSetting> fileTypeSettings)
        {
            // The shared request carries this batch's inputs into the job, and the job's ScanFiles
            // are read back from the same request afterwards.
            Request.Files = files;
            Request.FileTypeSettings = fileTypeSettings;
            var scanResult = false;
            // The dialog-based job is started through the dispatcher service, and its success flag
            // is captured into the local variable.
            _dispatcherService.Invoke(() =>
            {
                scanResult = FilesJob(Request as FilesScanJobRequest);
            });

            return scanResult;
        }

        private bool ShowMessage(IEnumerable<IScanFile> sourceMissmatch, IEnumerable<IScanFile> targetMissmatch)
        {
            var builder = new StringBuilder();
            var messageShown = false;
            // Picks the single-file or multi-file text from the count. For example, a.sdlxliff and
            // b.sdlxliff give the multi-file text with "a.sdlxliff, b.sdlxliff".
            if (sourceMissmatch.Count() >= 1)
            {
                var scans = string.Join(", ", sourceMissmatch.Select(scan => scan.File.FileName));

                if (sourceMissmatch.Count() != 1)
                {
                    builder.Append(string.Format(StringResources.LCProjectWizard_General_MultipleFile_SourceMissmatch, scans));
                }
                else
                {
                    builder.Append(string.Format(StringResources.LCProjectWizard_General_SingleFile_SourceMissmatch, scans));
                }

                _fileScannerResult.Messages.Add(new Tuple<string, string>(
                    StringResources.LCWizard_Title,
                    builder.ToString()));

                messageShown = true;
            }

            if (targetMissmatch.Count() >= 1)
            {
                // Cleared so that the target message does not repeat the source message text.
                builder.Clear();

                var scans = string.Join(", ", targetMissmatch.Select(scan => scan.File.FileName));

                if (targetMissmatch.Count() != 1)
                {
                    builder.Append(string.Format(StringResources.LCProjectWizard_General_MultipleFile_TargetMissmatch, scans));
                }
                else
                {
                    builder.Append(string.Format(StringResources.LCProjectWizard_General_SingleFile_TargetMissmatch, scans));
                }

                _fileScannerResult.Messages.Add(new Tuple<string, string>(
                    StringResources.LCWizard_Title,
                    builder.ToString()));

                messageShown = true;
            }

            return messageShown;
        }

        public void RemoveFiles(List<Model.File> files)
        {
            files.ForEach(file =>
            {
                // Matches by file name only, the same key used to fill the list.
                _currentScannedFiles?.RemoveAll(scan => scan.File.FileName == file.FileName);
            });
        }

        /// <summary>
        /// Virtual, so the job run can be replaced. The flags are set before scheduling so that the
        /// job runs in the background and reports progress to the dialog.
        /// </summary>
        protected virtual bool FilesJob(AbstractJobRequest request)
        {
            using (var dialog = new Platform.UI.JobProgressDialog())
            {
                request.IsBackground = true;
                request.ReportsProgress = true;

                // The dialog closes itself when the job completes, and ShowDialog blocks until
                // then.
                dialog.AutoHide = Platform.UI.JobProgressDialog.AutoHideMode.OnCompletion;
                dialog.Job = _jobService.ScheduleJob(request);

                dialog.ShowDialog(Garletor.Desktop.Platform.StudioPlatform.Studio.DefaultOwnerWindow);

                switch (dialog.Job.Status)
                {
                    case JobStatus.Cancelled:
                    case JobStatus.Failed:
                        return false;
                }

                // True only for Completed, and false for Cancelled, Failed and any other status.
                return dialog.Job.Status == JobStatus.Completed;
            }
        }
    }
}
