using System;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi.Server;
using Garletor.StudioServer.ProjectServer.Contracts;
using Garletor.TranslationStudio.ProjectServerPlugin.PublishProjectWizard;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Jobs
{
    /// <summary>
    /// Asks the server the publish wizard's location page names whether the project can be published in the
    /// organization chosen: whether the user may add projects there, whether the server already holds the project
    /// (published or being published), and whether its name is free in that organization. Read the results only after
    /// Execute; a failure to ask is kept in Error.
    /// </summary>
    public class CheckServerLocationOnServerWorker : AbstractJobRequest
    {
        /// <summary>
        /// What the server knows of the project.
        /// </summary>
        public enum Status
        {
            Unpublished,
            Published,
            Publishing,
            Unknown
        }

        private readonly IPublishProjectSharedWizardData _model;
        private readonly IProjectServerCommuteClientFactory _commuteClientFactory;

        public CheckServerLocationOnServerWorker(IPublishProjectSharedWizardData model,
            IProjectServerCommuteClientFactory commuteClientFactory)
            : base(string.Format(StringResources.CheckServerLocationOnServerWorker_Name, model.Project.Name), false)
        {
            _model = model;
            _commuteClientFactory = commuteClientFactory;
        }

        public Exception Error { get; private set; }

        public bool HasPublishPermission { get; private set; }

        public Status PublishStatus { get; private set; } = Status.Unknown;

        public bool IsNameValid { get; private set; }

        public override void Execute(IJobExecutionContext context)
        {
            try
            {
                var commuteClient = _commuteClientFactory.CreateCommuteClient(_model.CommuteServerUri);
                var organizationId = commuteClient.GetResourceGroupId(_model.OrganizationPath);

                HasPublishPermission = commuteClient.HasPermission(organizationId, ProjectPermissions.AddProject);
                if (!HasPublishPermission)
                {
                    return;
                }

                var project = _model.Project;
                var info = commuteClient.GetServerProjectInformation(new[] { project.Guid })
                    .FirstOrDefault(i => i.ProjectId == project.Guid);
                PublishStatus = GetStatus(info);
                if (PublishStatus != Status.Unpublished)
                {
                    return;
                }

                IsNameValid = commuteClient.IsValidProjectName(new[] { organizationId }, project.Name);
            }
            catch (Exception ex)
            {
                // The page shows the error and stays; the wizard does not go on.
                Error = ex;
            }
        }

        private static Status GetStatus(Garletor.ProjectApi.Server.Model.ServerProjectInfo info)
        {
            // A project the server never had, or has deleted, can be published again.
            if (info == null)
            {
                return Status.Unpublished;
            }

            switch (info.Validity)
            {
                case Garletor.ProjectApi.Server.Model.ServerProjectValidity.Deleted:
                    return Status.Unpublished;
                case Garletor.ProjectApi.Server.Model.ServerProjectValidity.Published:
                case Garletor.ProjectApi.Server.Model.ServerProjectValidity.Archived:
                    return Status.Published;
                case Garletor.ProjectApi.Server.Model.ServerProjectValidity.Publishing:
                    return Status.Publishing;
                default:
                    // NoPermission: the server holds the project, but the user can't see how.
                    return Status.Unknown;
            }
        }
    }
}
