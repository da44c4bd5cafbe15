/*
 * Applies a published project's planned file assignments on the server. Execute fetches all users
 * once, keyed by user id. For each assignment with assignees or a due date, it picks that
 * language's localizable and translatable files, resolves the assignees and sends one
 * set-file-assignments operation. With no resolvable assignee it falls back to the project's
 * server user. A missing due date falls back to the project's due date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.Server;
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Jobs
{
	public class ProjectAssignmentsJobRequest : AbstractJobRequest
	{
		private readonly IProject _project;

		public ProjectAssignmentsJobRequest(IProject project)
			: base(string.Format(StringResources.AssignUsersToProject, project.Name), true)
		{
			_project = project;
		}

		public override void Execute(IJobExecutionContext context)
		{
			// Unpublished projects or projects without planning settings end the job silently.
			if (!IsProjectPublished() || !HasProjectPlanningSettings())
			{
				return;
			}

			var planningSettings = _project.Settings.GetSettingsGroup<ProjectPlanningSettings>();
			// If the result is not an IEnumerable<IUser>, the as cast yields null and ToDictionary
			// throws; duplicate UserIds also throw.
			var allUsers = (_project.ExecuteOperation("GetAllUsersOperation", null).Result as IEnumerable<IUser>).ToDictionary(u => u.UserId);

			planningSettings.Assignments.Value.Where(IsPlanned).ToList()
				.ForEach(assignment => SetAssignmentOnProject(assignment, allUsers));
		}

		/// <summary>
		/// An assignment with at least one assignee or a due date.
		/// </summary>
		internal static bool IsPlanned(ProjectAssignmentSettings assignment)
		{
			// An assignment with no assignees but a due date still counts as planned.
			return assignment.Assignees.Count > 0 || assignment.DueDate.HasValue;
		}

		private void SetAssignmentOnProject(ProjectAssignmentSettings item, Dictionary<string, IUser> allUsers)
		{
			var files = GetAssignableFiles(item.LanguageIsoCode);
			var users = GetUsers(item.Assignees, allUsers);
			if (users.Length == 0 || files.Length == 0)
			{
				return;
			}
			// DateTime.MaxValue marks no project due date, so with neither date set null is sent.
			var projectDuedate = _project.DueDate == DateTime.MaxValue ? (DateTime?)null : _project.DueDate;
			var result = _project.ExecuteOperation("SetFileAssignmentsOperation", 
				item.ProjectPhase, 
				files, 
				users, 
				item.DueDate ?? projectDuedate);
			// A failed result whose Result is not an Exception is ignored.
			if (!result.IsSuccesful)
			{
				var exception = result.Result as Exception;
				if (exception != null)
				{
					throw exception;
				}
			}
		}

		private IProjectFile[] GetAssignableFiles(string languageIsoCode)
		{
			return _project.GetProjectFiles(new Language(languageIsoCode))
				.Where(file => file.FileRole == FileRole.Localizable || file.FileRole == FileRole.Translatable)
				.ToArray();
		}

		private IUser[] GetUsers(List<ProjectApi.Implementation.Server.Assignee> list, Dictionary<string, IUser> allUsers)
		{
			// Assignee ids missing from the user dictionary are dropped.
			var assignees = list.Select(a => allUsers.ContainsKey(a.Id) ? allUsers[a.Id] : null)
				.Where(a => a != null)
				.ToArray();
			// With none resolved, e.g. both ids unknown, the project's ServerUserName user is used
			// if present; otherwise the empty array makes the caller skip.
			if (assignees.Length == 0 && allUsers.ContainsKey(_project.ServerUserName))
			{
				return new[] { allUsers[_project.ServerUserName] };
			}
			return assignees;
		}

		private bool HasProjectPlanningSettings()
		{
			var planningSettings = _project.Settings.GetSettingsGroup<ProjectPlanningSettings>();
			return planningSettings != null;
		}

		private bool IsProjectPublished()
		{
			var state = _project.PublishProjectOperation;
			// A null publish operation means the project was never published.
			return state != null && state.Status == PublicationStatus.Successful;
		}
	}
}
