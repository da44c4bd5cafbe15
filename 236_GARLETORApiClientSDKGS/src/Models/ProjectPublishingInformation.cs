/*
 * Combines a project id with its server validity, the full project record and its publishing
 * progress state.
 */
using System;

namespace GARLETOR.ApiClientSDK.GS.Models
{
    public class ProjectPublishingInformation
    {
        public Guid ProjectId { get; set; }

        public ServerProjectValidity Validity { get; set; }

        public Project Project { get; set; }

        public ProjectPublishingState PublishProjectInfo { get; set; }
    }
}
