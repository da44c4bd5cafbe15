/*
 * Extends the general project and file detail lists with rows about the server: each row pairs a
 * resource label with a getter that turns a project or file into display text. The two Create
 * methods take the lists built by the base class and append the server rows to them. Most getters
 * substitute resource strings such as None or Unknown when a value is missing. The two version
 * getters and GetUsersInPhase can yield null instead.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.Projects;
using UserHelper = Garletor.ProjectApi.UserHelper;

namespace Garletor.TranslationStudio.ProjectServerPlugin
{
	public class ServerProjectDetailsProvider : GeneralProjectDetailsProvider
	{
		/// <summary>
		/// Server rows come after the general rows because they are appended to the list the base
		/// class built.
		/// </summary>
		public override List<ExpanderItemModel<IProject>> CreateProjectDetails()
		{
			var generalSection = base.CreateProjectDetails();

			var serverSection = new List<ExpanderItemModel<IProject>>
			{
				new ExpanderItemModel<IProject>(StringResources.ProjectDetail_Server, GetServerUri, ExpanderItemModelType.Text),
				new ExpanderItemModel<IProject>(StringResources.ProjectDetail_Organization, GetServerOrganizationPath, ExpanderItemModelType.Text),
				new ExpanderItemModel<IProject>(StringResources.ProjectDetail_PublicationStatus, GetProjectPublicationStatus, ExpanderItemModelType.Text),
			};

			// If the base class returned null, the three server rows are dropped and null is
			// returned.
			generalSection?.AddRange(serverSection);

			return generalSection;
		}

		/// <summary>
		/// Seven file rows are appended in this order after the base rows. They cover the file's
		/// phase, assignees, local state, checkout, and the server and local revisions.
		/// </summary>
		public override List<ExpanderItemModel<IProjectFile>> CreateFileDetails()
		{
			var fileSection =  base.CreateFileDetails();

			var serverFileSection = new List<ExpanderItemModel<IProjectFile>>
			{
				new ExpanderItemModel<IProjectFile>(StringResources.FileDetail_CurrentPhase, GetCurrentPhaseName, ExpanderItemModelType.Text),
				new ExpanderItemModel<IProjectFile>(StringResources.FileDetail_AssignedTo, GetUsersFromCurrentPhase, ExpanderItemModelType.Text),
				new ExpanderItemModel<IProjectFile>(StringResources.FileDetail_LocalState, GetLocalStateName, ExpanderItemModelType.Text),
				new ExpanderItemModel<IProjectFile>(StringResources.FileDetail_CheckedOutTo, GetCheckedOutToName, ExpanderItemModelType.Text),
				new ExpanderItemModel<IProjectFile>(StringResources.FileDetail_CheckOutAt, GetCheckedOutAtName, ExpanderItemModelType.Text),
				new ExpanderItemModel<IProjectFile>(StringResources.FileDetail_ServerFileVersion, GetServerFileVersion, ExpanderItemModelType.Text),
				new ExpanderItemModel<IProjectFile>(StringResources.FileDetail_LocalFileVersion, GetLocalFileVersion, ExpanderItemModelType.Text)
			};

			fileSection?.AddRange(serverFileSection);

			return fileSection;
		}

		private string GetCurrentPhaseName(IProjectFile projectFile)
		{
			// Null entries in the assignment list are skipped. A null file or a null assignment
			// list also ends in null, so all three cases show Unknown.
			var currentPhaseName = projectFile?.FileAssignments?.FirstOrDefault(a => a!= null && a.IsCurrentAssignment)?.PhaseName;

			return string.IsNullOrEmpty(currentPhaseName) ? StringResources.Unknown : currentPhaseName;
		}

		/// <summary>
		/// Only translatable and reference files list users. The loop visits every current
		/// assignment and keeps the result of the last one. With no current assignment the text
		/// stays None. This method does not null-check projectFile or FileAssignments.
		/// </summary>
		private string GetUsersFromCurrentPhase(IProjectFile projectFile)
		{
			string users = StringResources.None;

			if (projectFile.FileRole == FileRole.Translatable || projectFile.FileRole == FileRole.Reference)
			{
				foreach (var assignment in projectFile.FileAssignments.Where(assignment => assignment.IsCurrentAssignment))
				{
					users = GetUsersInPhase(projectFile, assignment.PhaseName);
				}
			}

			return users;
		}

		/// <summary>
		/// Phase names match ignoring case in the invariant culture. The first matching assignment
		/// with at least one non-null assignee supplies the text, e.g. assignees Ana and Ben give
		/// "Ana, Ben". Null is returned when no assignment qualifies.
		/// </summary>
		private string GetUsersInPhase(IProjectFile projectFile, string phase)
		{
			foreach (var phaseFileAssignment in projectFile.FileAssignments.Where(assignment =>
				assignment.PhaseName.Equals(phase, System.StringComparison.InvariantCultureIgnoreCase) && assignment.Assignees.Any(user => user != null)))
			{
				return string.Join(", ", phaseFileAssignment.Assignees.Select(UserHelper.GetDisplayName).ToArray());
			}

			return null;
		}

		private string GetLocalStateName(IProjectFile projectFile)
		{
			// The text is the enum member name of the local state.
			return projectFile.LocalFileState.ToString();
		}

		private string GetCheckedOutToName(IProjectFile projectFile)
		{
			// An online checkout shows a fixed resource text instead of a user name.
			return projectFile.IsCheckedOutOnline
				? StringResources.ServerProjectDetailsProvider_CheckedOutOnlineUser
				: UserHelper.GetDisplayName(projectFile.CheckedOutTo);
		}

		private string GetCheckedOutAtName(IProjectFile projectFile)
		{
			// CheckedOutAt is nullable, and no checkout time shows None.
			return projectFile.CheckedOutAt?.ToString("dd MMM yyy HH:mm") ?? StringResources.None;
		}

		/// <summary>
		/// Null is returned for a null file, an unpublished project, or a file that is not a
		/// language file. Otherwise the result describes the latest revision on the server.
		/// </summary>
		private string GetServerFileVersion(IProjectFile projectFile)
		{
			if (projectFile == null)
			{
				return null;
			}

			if (!projectFile.Project.IsPublished || !(projectFile is ILanguageFile languageFile))
			{
				return null;
			}

			return GetFileRevision(languageFile.LatestServerRevision);
		}

		/// <summary>
		/// Same guards as GetServerFileVersion, but this reads CurrentServerRevision, which is
		/// shown under the local version label.
		/// </summary>
		private string GetLocalFileVersion(IProjectFile projectFile)
		{
			if (projectFile == null)
			{
				return null;
			}

			if (!projectFile.Project.IsPublished || !(projectFile is ILanguageFile languageFile))
			{
				return null;
			}

			return GetFileRevision(languageFile.CurrentServerRevision);
		}

		/// <summary>
		/// A null revision means no version has been downloaded. Otherwise the text is the format
		/// string filled with revision number, creator display name, and the comment or a
		/// no-comment text.
		/// </summary>
		private static string GetFileRevision(IFileRevision file)
		{
			if (file == null)
			{
				return StringResources.ServerFileVersion_NoVersionDownloaded;
			}

			var userName = UserHelper.GetDisplayName(file.CreatedBy);

			var comment = string.IsNullOrEmpty(file.Comment) ? StringResources.FileRevision_NoComment : file.Comment;

			return string.Format(StringResources.FileRevision_Format, file.RevisionNumber, userName, comment);
		}

		private string GetServerUri(IProject project)
		{
			// This assumes PublishProjectOperation is non-null. A missing URI shows None.
			return project.PublishProjectOperation.UnqualifiedServerUri != null ? project.PublishProjectOperation.UnqualifiedServerUri.ToString() : StringResources.None;
		}

		private string GetServerOrganizationPath(IProject project)
		{
			// OrganizationPath is a string, so ToString returns it unchanged; a null or empty path
			// shows None.
			return  !string.IsNullOrEmpty(project.PublishProjectOperation.OrganizationPath) ? project.PublishProjectOperation.OrganizationPath.ToString() : StringResources.None;
		}

		private string GetProjectPublicationStatus(IProject project)
		{
			return ProjectServerUtil.GetPublicationStatusDescription(project.PublishProjectOperation);
		}
	}
}
