using System;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Jobs
{
    /// <summary>
    /// Checks in a file that is checked out to another user, through its project's force check-in operation.
    /// </summary>
    internal class ForceCheckInJob : AbstractJobRequest
    {
        private readonly IProjectFile _file;

        public ForceCheckInJob(IProjectFile file, string name)
            : base(name, false)
        {
            _file = file ?? throw new ArgumentNullException(nameof(file));
        }

        public override void Execute(IJobExecutionContext context)
        {
            EventHandler<ForceCheckInEventArgs> progress = (sender, args) => args.Cancel = context.CancelRequested;
            _file.Project.ExecuteOperation("ForceCheckInOperation", _file, progress);
        }
    }
}
