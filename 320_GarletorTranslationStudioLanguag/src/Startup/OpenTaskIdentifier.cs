/*
 * Pulls the tenant, task and project ids out of an open-task link by regex. It also carries the
 * task and project names, which the caller fills in later.
 */
using System;
using System.Text.RegularExpressions;

namespace Garletor.TranslationStudio.LanguageCloud.Startup
{
    public class OpenTaskIdentifier
    {
        private const string TenantPrefix = "LC-";

        /// <summary>
        /// The pattern captures a parameter's value up to the next "&amp;" or the end of the
        /// string; when nothing matches, Groups[1].Value is an empty string, not null.
        /// </summary>
        private readonly string _querryParameterValuePattern = "{0}=([^&]*)";

        public OpenTaskIdentifier(string openTaskArgument)
        {
            TenantId = Regex.Match(openTaskArgument,
                string.Format(_querryParameterValuePattern, "tenant")).Groups[1].Value;

            // Removes the "LC-" text wherever it occurs, so "LC-abc" becomes "abc".
            TenantId = TenantId?.Replace(TenantPrefix, string.Empty);

            TaskId = Regex.Match(openTaskArgument,
                string.Format(_querryParameterValuePattern, "taskId")).Groups[1].Value;

            ProjectId = Regex.Match(openTaskArgument,
                string.Format(_querryParameterValuePattern, "projectId")).Groups[1].Value;
        }

        public string TenantId { get; }

        public string TaskId { get; }

        public string ProjectId { get; }

        public string TaskName { get; set; }

        public string ProjectName { get; set; }
    }
}
