using System;
using System.Collections.Generic;

namespace Garletor.ProjectApi.Implementation.Server
{
    /// <summary>
    /// Who is to work on one target language in one phase of a project on its project server, and by when (UTC).
    /// </summary>
    public class ProjectAssignmentSettings
    {
        public string LanguageIsoCode { get; set; }

        public string ProjectPhase { get; set; }

        public DateTime? DueDate { get; set; }

        public List<Assignee> Assignees { get; set; } = new List<Assignee>();
    }
}
