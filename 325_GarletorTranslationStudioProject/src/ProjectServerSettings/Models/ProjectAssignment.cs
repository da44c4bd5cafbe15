/*
 * Editable model of one assignment: a language, a project phase, assigned user ids and an optional
 * due date. ToSettings and FromSettings convert it to and from ProjectAssignmentSettings, with the
 * due date in UTC in settings and in local time in the model.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.ProjectApi.Implementation.Server;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Models
{
    public class ProjectAssignment
    {
        public ProjectAssignment(string isoCode, string projectPhase)
            : this(isoCode, projectPhase, Enumerable.Empty<string>())
        {
        }

        public ProjectAssignment(string isoCode, string projectPhase, IEnumerable<string> users)
        {
            LanguageIsoCode = isoCode;
            ProjectPhase = projectPhase;
            // The ids are copied into an observable collection, so later edits notify observers
            // and leave the passed sequence untouched.
            UsersIds = new ObservableCollection<string>(users);
        }

        public string LanguageIsoCode { get; set; }

        public string ProjectPhase { get; set; }

        public ObservableCollection<string> UsersIds { get; set; }

        public DateTime? DueDate { get; set; }

        public ProjectAssignmentSettings ToSettings()
        {
            return new ProjectAssignmentSettings
            {
                ProjectPhase = ProjectPhase,
                DueDate = ToUtc(DueDate),
                LanguageIsoCode = LanguageIsoCode,
                Assignees = UsersIds.Select(u => new Assignee {Id = u}).ToList()
            };
        }

        public static ProjectAssignment FromSettings(ProjectAssignmentSettings settings)
        {
            // settings.Assignees must not be null, since Select is called on it.
            return new ProjectAssignment(settings.LanguageIsoCode, settings.ProjectPhase,
                settings.Assignees.Select(u => u.Id))
            {
                DueDate = ToLocal(settings.DueDate)
            };
        }

        private static DateTime? ToLocal(DateTime? date)
        {
            // ToLocalTime treats a value of Unspecified kind as UTC, while ToUniversalTime treats
            // it as local, so the Kind of the value decides the shift.
            return Convert(date, d => d.ToLocalTime());
        }

        private static DateTime? ToUtc(DateTime? date)
        {
            return Convert(date, d => d.ToUniversalTime());
        }

        private static DateTime? Convert(DateTime? date, Func<DateTime, DateTime> convert)
        {
            // A null due date passes through unchanged.
            if (!date.HasValue)
            {
                return date;
            }

            return convert(date.Value);
        }
    }
}
