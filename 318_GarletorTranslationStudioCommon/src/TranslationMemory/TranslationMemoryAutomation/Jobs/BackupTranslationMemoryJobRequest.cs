/*
 * Backs up a translation memory file by copying it to a path built from its local path plus
 * ".bak", as one job in the automation wizard. The constructor fixes both paths. Execute then logs
 * the target, reports progress, checks for cancellation once and copies the file. It ends by
 * writing a completed, cancelled or failed line to the shared log.
 */
using System;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Common.Helpers;
using Garletor.TranslationStudio.Common.Settings;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.Impl;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.Jobs
{
    public class BackupTranslationMemoryJobRequest : AbstractAutomationJobRequest
    {
        private readonly string _inputTranslatoinMemoryFullPath;
        private readonly ILogWriter _logWriter;
        private readonly IFileService _fileService;
        private IJobExecutionContext _context;

        public BackupTranslationMemoryJobRequest(ITranslationMemory translationMemory, ILogWriter logWriter, IFileService fileService) 
            : base(StringResources.WizardControl_BackupTranslationMemory, true)
        {
            _logWriter = logWriter;
            _fileService = fileService;

            _inputTranslatoinMemoryFullPath = translationMemory.Uri.LocalPath;
            // The output path is computed once, here, so the path shown by JobTooltip and logged
            // in Execute is the one the copy writes to; for C:\tm\main.tm, GetUniqueName receives
            // C:\tm\main.tm.bak.
            OutputTranslationMemoryFullPath = FragmentAlignmentSettingsUtil.GetUniqueName(_inputTranslatoinMemoryFullPath + ".bak");
        }       

        public override void Execute(IJobExecutionContext context)
        {
            try
            {
                _context = context;

                _logWriter.WriteTitle(StringResources.WizardControl_BackupTranslationMemory);
                _logWriter.WriteNameValuePairs(new[] { StringResources.WizardControl_BackupLocation, OutputTranslationMemoryFullPath });

                _context.ReportProgress(25, StringResources.WizardControl_BackingUpTranslationMemory);

                // Cancellation is checked only here, after the 25 percent report and before the
                // copy; a cancel requested once the copy has started is not seen by this method.
                if (!_context.CancelRequested)
                {
                    _fileService.CopyTo(_inputTranslatoinMemoryFullPath, OutputTranslationMemoryFullPath, true);

                    _context.ReportProgress(100, StringResources.WizardControl_Complete);

                    LogProcessStatusMessage(StringResources.WizardControl_ProcessCompleted);
                }
                else
                {
                    LogProcessStatusMessage(StringResources.WizardControl_ProcessCancelled);
                }
            }
            catch (Exception ex)
            {
                _logWriter.WriteLine();
                _logWriter.WriteLineWithDate(StringResources.WizardControl_ProcessFailed);
                _logWriter.WriteLine(ex.ToString());
                // The full exception text is written to the log first, then the exception is
                // rethrown so the caller still receives it.
                throw;
            }
        }

        public string OutputTranslationMemoryFullPath { get; set; }

        /// <summary>
        /// The tooltip shows the backup target path.
        /// </summary>
        public override string JobTooltip => OutputTranslationMemoryFullPath;
       
        /// <summary>
        /// Surrounds the dated status line with a blank line before and two after, separating this
        /// job's entry from the next one in the shared log.
        /// </summary>
        private void LogProcessStatusMessage(string statusMessage)
        {
            _logWriter.WriteLine();
            _logWriter.WriteLineWithDate(statusMessage);
            _logWriter.WriteLines(2);
        }
    }
}
