/*
 * Rolls back the auto-uploaded version of a set of project files in a single
 * RollBackAutoUploadedVersionOperation. CancelCheckOutWorker schedules it before cancelling a
 * check-out and stops if the job fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Jobs
{
   internal class RollBackFileJob : AbstractJobRequest
    {
        private readonly IEnumerable<IProjectFile> _files;
        private readonly IExceptionHandlingService _exceptionHandlingService;

        public RollBackFileJob(IEnumerable<IProjectFile> files, IExceptionHandlingService exceptionHandlingService)
            : base(StringResources.GetLatestVersionAction_Synchronizing, false)
        {
            this._files = files;
            this._exceptionHandlingService = exceptionHandlingService;
        }

        public override void Execute(IJobExecutionContext context)
        {
            try
            {
                // Every file is sent to the first file's project. An empty sequence makes First
                // throw, which is handled and rethrown below. A lazy query passed in is evaluated
                // here, not when the job is created.
                IProject project = _files.First().Project;
                project.ExecuteOperation("RollBackAutoUploadedVersionOperation", 
                    new object[] { _files.ToArray() });
            }
            catch (Exception ex)
            {
                _exceptionHandlingService.HandleException(ex);
                throw;
            }
        }
    }
}
