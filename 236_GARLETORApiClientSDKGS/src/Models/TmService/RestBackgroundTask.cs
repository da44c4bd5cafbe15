/*
 * Describes a background task: its id, display name, type, loosely typed settings, per-key status
 * details, overall status, callback URL, owner, and creation and update timestamps.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    using System;
    using System.Collections.Generic;

    public class RestBackgroundTask
    {
        public Guid Id { get; set; }
        public string DisplayName { get; set; }
        public string Type { get; set; }
        public object Settings { get; set; }
        public List<RestBackgroundTaskStatusInfo> Details { get; set; }
        public string Status { get; set; }
        public string CallbackUrl { get; set; }
        public DateTimeOffset CreatedAt { get; set; }
        public DateTimeOffset UpdatedAt { get; set; }
        public string OwnerId { get; set; }
    }
}
