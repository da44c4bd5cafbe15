/*
 * Cancels the check-out of one project file by running UndoCheckOutFileOperation on that file's
 * own project.
 */
using System;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Jobs
{
    internal class UndoCheckOutJob : AbstractJobRequest
    {
        private readonly IProjectFile _file;
        private readonly IExceptionHandlingService _exceptionHandlingService;

        public UndoCheckOutJob(IProjectFile file, IExceptionHandlingService exceptionHandlingService)
            : base(
                StringResources.UndoCheckoutWorker_Name
                , false
            )
        {
            this._file = file;
            this._exceptionHandlingService = exceptionHandlingService;
        }

        public override void Execute(IJobExecutionContext context)
        {
            try
            {
                IProject project = _file.Project;
                project.ExecuteOperation("UndoCheckOutFileOperation", new object[] { _file });
            }
            catch (Exception ex)
            {
                // Any error is first passed to the exception handling service and then rethrown,
                // so it still propagates out of Execute to the job service that runs this request.
                _exceptionHandlingService.HandleException(ex);
                throw;
            }
        }
    }
}
