/*
 * Undoes check-out of the given files by having their project run the
 * UndoCheckOutLanguageFilesOperation; any failure is reported to the global exception handler and
 * then rethrown.
 */
using System;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Jobs
{
    internal class UndoCheckoutJob : AbstractJobRequest 
    {
        public UndoCheckoutJob(IProjectFile[] files)
            :base(StringResources.UndoCheckoutWorker_Name, false)
        {
            _files = files;
        }

        public override void Execute(IJobExecutionContext context)
        {
            try
            {
                // The first file's project runs the operation for every file, so an empty or null
                // array fails here.
                IProject project = _files[0].Project;
                // The whole array is passed as the operation's single argument.
                project.ExecuteOperation("UndoCheckOutLanguageFilesOperation", new object[] { _files });
            }
            catch (Exception ex)
            {
                GlobalServices.ExceptionHandlingService.HandleException(ex);
                // A bare throw keeps the original stack trace, and the caller still sees the job
                // fail.
                throw;
            }
        }

        readonly IProjectFile[] _files;
    }
}
