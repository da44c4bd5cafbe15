/*
 * Describes a background task with its id, display name, type, status, callback URL, owner,
 * creation and update times, and a list of status entries keyed by name. Settings and each entry's
 * Statistics are typed as object, so their shape is not fixed by these classes.
 */
using System;
using System.Collections.Generic;

namespace Garletor.TmService.Sdk.Model
{
    public class RestBackgroundTask
    {
        public Guid Id { get; set; }

        public string DisplayName { get; set; }

        public string Type { get; set; }

        public Object Settings { get; set; }

        public List<RestBackgroundTaskStatusInfo> Details { get; set; }

        public string Status { get; set; }

        public string CallbackUrl { get; set; }

        public DateTimeOffset CreatedAt { get; set; }

        public DateTimeOffset UpdatedAt { get; set; }

        public string OwnerId { get; set; }
    }

    public class RestBackgroundTaskStatusInfo
    {
        public string Key { get; set; }

        public string Status { get; set; }

        public List<string> Details { get; set; }

        public Object Statistics { get; set; }
    }
}
