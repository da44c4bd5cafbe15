using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Jobs
{
    /// <summary>
    /// Undoes the check-out of the given files of one project, on the server and in the project.
    /// </summary>
    internal class CancelCheckOutJob : AbstractJobRequest
    {
        private readonly IEnumerable<IProjectFile> _files;
        private readonly IExceptionHandlingService _exceptionHandlingService;

        public CancelCheckOutJob(IEnumerable<IProjectFile> files, IExceptionHandlingService exceptionHandlingService)
            : base(StringResources.CancelCheckOutJob_Name, false)
        {
            _files = files;
            _exceptionHandlingService = exceptionHandlingService;
        }

        public override void Execute(IJobExecutionContext context)
        {
            try
            {
                var files = _files.ToArray();
                files[0].Project.ExecuteOperation("CancelCheckOutLanguageFilesOperation", new object[] { files });
            }
            catch (Exception ex)
            {
                // Reported, and rethrown so that the job ends as failed.
                _exceptionHandlingService.HandleException(ex);
                throw;
            }
        }
    }
}
