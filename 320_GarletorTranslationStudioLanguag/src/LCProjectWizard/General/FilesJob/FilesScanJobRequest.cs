/*
 * Scans the listed files for their source and target languages as a background job and reports
 * progress to the job context as it goes. Execute walks Files and keeps those whose extension is
 * named by a FileTypeSettings entry and is exactly ".sdlxliff". It wraps each such file in a
 * ScanFile, scans it and collects it in ScanFiles. Files and FileTypeSettings must be set before
 * Execute runs. ScanFiles is rebuilt on every run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.FilesJob
{
    public class FilesScanJobRequest : AbstractJobRequest, IFilesScanJobRequest
    {
        private readonly IFileTypeManager _fileTypeManager;
        /// <summary>
        /// Set at the start of Execute so that OnProgress can report through it; it is null until
        /// then.
        /// </summary>
        private IJobExecutionContext _context;

        public FilesScanJobRequest(IFileTypeManager fileTypeManager)
            : base(StringResources.LCProjectWizard_General_FileManagement_ScanFilesJob)
        {
            _fileTypeManager = fileTypeManager;
        }

        public List<IScanFile> ScanFiles { get; private set; }

        public List<Model.File> Files { get; set; }

        public List<Model.FileTypeSetting> FileTypeSettings { get; set; }

        public override void Execute(IJobExecutionContext context)
        {
            ScanFiles = new List<IScanFile>();
            var cancelRequested = false;
            _context = context;
            OnProgress(Name, 0, ref cancelRequested);

            if (cancelRequested)
            {
                return;
            }

            var fileCount = Files.Count;
            var complitedFiles = 0;

            foreach (var file in Files)
            {
                // Each setting extension is tested with Contains, so it counts as a match when it
                // includes the file's extension as a substring.
                if (FileTypeSettings.Any(setting => setting.FileTypeExtensions.Any(extenstion => extenstion.Contains(file.FileExtension)))
                    && file.FileExtension == ".sdlxliff")
                {
                    var scanFile = new ScanFile(_fileTypeManager, file);
                    scanFile.Scan();

                    ScanFiles.Add(scanFile);

                    complitedFiles++;
                    // Only scanned files are counted, but they are divided by the count of all
                    // files. For example, with four files of which two qualify, progress goes 25
                    // then 50 before the closing 100. When Files is empty the loop does not run,
                    // so there is no division by zero.
                    var percent = (100 * complitedFiles) / fileCount;
                    OnProgress(Name, percent, ref cancelRequested);

                    if (cancelRequested)
                    {
                        break;
                    }
                }
            }

            // Reported even after a cancel, so the job always ends at 100 percent.
            OnProgress(Name, 100, ref cancelRequested);
        }

        /// <summary>
        /// Only ever sets cancel to true and never clears it, so once a cancel is seen it stays
        /// seen for the rest of Execute.
        /// </summary>
        private void OnProgress(string description, int percent, ref bool cancel)
        {
            _context.ReportProgress(percent, description);

            if (_context.CancelRequested)
            {
                cancel = true;
            }
        }
    }
}
