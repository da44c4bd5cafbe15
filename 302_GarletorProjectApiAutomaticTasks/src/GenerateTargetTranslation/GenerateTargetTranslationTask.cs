/*
 * Generates translated native files from each translatable file, uploads each result as a new
 * version of that file, and hands it to the follow-up task. InitializeTask turns off the automatic
 * transfer of input files, so this class adds follow-up files itself. Files with no translatable
 * file are passed on unchanged, and uploaded translatable files are passed on as translatable.
 * ProcessFile checks for cancellation before and after base processing and then generates the
 * files. UploadFile walks the generated results through ProcessGeneratedFiles. Cancellation is
 * ignored, and other exceptions are logged and rethrown.
 */
using System;
using System.IO;
using Microsoft.Extensions.Logging;


namespace Garletor.ProjectApi.AutomaticTasks.GenerateTargetTranslation
{
    /// <summary>
    /// This task will create a translated version of the translatable 
    /// file
    /// </summary>
    internal class GenerateTargetTranslationTask : NativeFileGenerator
    {
        private readonly ILogger _log;

        public GenerateTargetTranslationTask(ILoggerFactory loggerFactory) : base(true)
        {
            _log = loggerFactory.CreateLogger<GenerateTargetTranslationTask>(); 
        }

        public override void InitializeTask(IExecutingAutomaticTask task)
        {
            base.InitializeTask(task);
            //disable the transfer of original input file to follow up task
            task.TransferInputFilesToFollowUpTask = false;
        }
        
        protected override void ProcessFile(IExecutingTaskFile executingTaskFile)
        {
            CheckCancel();

            // Cancellation is checked on both sides of base processing, so a cancel requested
            // during it stops the run before generation starts.
            base.ProcessFile(executingTaskFile);

            CheckCancel();

            try
            {
                ITranslatableFile tf = executingTaskFile.TranslatableFile;
                if (tf == null)
                {
                    // Because automatic transfer is off, a file with no translatable counterpart
                    // would otherwise never reach the follow-up task, so it is completed and added
                    // back with its original purpose.
                    executingTaskFile.Complete();

                    //move input file
                    ExecutingAutomaticTask.AddFollowUpTaskFile(executingTaskFile.ProjectFile, executingTaskFile.Purpose);

                    return;
                }
                GenerateFiles();
            }
            catch (CancelException)
            {
            }
            catch (Exception exception)
            {
                // Errors other than cancellation are logged with the stack trace and rethrown.
                _log.LogError(exception, exception.Message + "\r\n" + exception.StackTrace);
                throw;
            }
           
        }

        protected override void UploadFile(IExecutingTaskFile executingTaskFile)
        {
            ProcessGeneratedFiles((translatableFile, fileInfo, updateRevisions) =>
            {
                // Generated entries with no translatable file are skipped: nothing is uploaded and
                // nothing is passed on.
                if (translatableFile != null)
                {
                    // The stream is closed by the using block once the upload returns. The new
                    // version is stamped with the current local time.
                    using (var stream = new FileStream(fileInfo.GeneratedFilePath, FileMode.Open))
                    {
                        translatableFile.UploadNewVersion(stream, fileInfo.FileName, DateTime.Now, null, updateRevisions);
                    }

                    // Only files that were uploaded successfully here are queued for the next
                    // task.
                    ExecutingAutomaticTask.AddFollowUpTaskFile(translatableFile, FilePurpose.Translatable);
                }
            });
        }
    }
}
