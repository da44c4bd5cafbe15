/*
 * Grid row model for server project files, adding assigned users and due dates for the Translation
 * and Review phases, the current phase, and a status icon with tooltip. The status and tooltip
 * come from one decision method that weighs cancellation, local addition and checkout state. Each
 * property call recomputes its value from the file, so nothing is cached between reads.
 */
using System;
using System.Windows.Media;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Common;
using System.Linq;
using Garletor.Core.Globalization;
using UserHelper = Garletor.ProjectApi.UserHelper;

namespace Garletor.TranslationStudio.ProjectServerPlugin
{
	public class ServerProjectFileDataGridItemModel : ProjectFileDataGridItemModel, IServerProjectFileDataGridItemModel
	{
		/// <summary>
		/// Phase names are compared with assignments ignoring case, so "translation" on an
		/// assignment also matches.
		/// </summary>
		private const string TranslationPhase = "Translation";
		private const string ReviewPhase = "Review";
		private readonly IProjectFile _projectFile;

		public ServerProjectFileDataGridItemModel(IProjectFile projectFile, Language language,
			IFileDataGridItemBitmapProvider bitmapProvider, IFileDataGridItemFactory factory)
			: base(projectFile, language, bitmapProvider, factory)
		{
			_projectFile = projectFile;
		}

		/// <summary>
		/// The icon is looked up by the enum member name of the computed status.
		/// </summary>
		public override DrawingImage FileStatusIcon => ProjectServerIcons.GetIcon(GSFileStatus.ToString());

		public string TranslationPhaseUsers => GetUsersInPhaseValue(TranslationPhase);

		public string ReviewPhaseUsers => GetUsersInPhaseValue(ReviewPhase);

		public string TranslationPhaseDueDate => GetPhaseDueDate(TranslationPhase);

		public string ReviewPhaseDueDate => GetPhaseDueDate(ReviewPhase);

		/// <summary>
		/// No null guard here: the first current assignment gives the phase, or null when none is
		/// current.
		/// </summary>
		public string CurrentPhase => ProjectFile.FileAssignments.FirstOrDefault(assignment => assignment.IsCurrentAssignment)?.PhaseName;

		/// <summary>
		/// GSFileStatus and IconTooltip each rerun GetGsFileInfo, so they always agree at the
		/// moment of reading.
		/// </summary>
		public GSFileStatus GSFileStatus => GetGsFileInfo().Item1;

		public string IconTooltip => GetGsFileInfo().Item2;

		/// <summary>
		/// The order of checks sets the precedence: canceled first, then locally added, then locked
		/// by another user, then checked out by me, with or without local changes. For example, a
		/// canceled file that was also added locally shows Canceled. Anything else gives None with
		/// an empty tooltip.
		/// </summary>
		private (GSFileStatus, string) GetGsFileInfo()
		{
			if (_projectFile.IsCanceled)
			{
				return (GSFileStatus.Canceled, StringResources.GSFileIcon_Canceled);
			}

			// The locally-added check also covers reference files, while the checkout checks below
			// need a translatable file.
			if ((_projectFile is IReferenceFile) || TranslatableFile != null)
			{
				if (_projectFile.LocalFileState == LocalFileState.LocalAdded)
				{
					return (GSFileStatus.NewlyAdded, StringResources.GSFileIcon_LocallyAdded);
				}
			}

			if (TranslatableFile != null)
			{
				if (TranslatableFile.CheckedOutToAnotherUser)
				{
					return (GSFileStatus.Locked, string.Format(StringResources.GSFileIcon_Locked, GetCheckedOutToUser()));
				}

				if (TranslatableFile.CheckedOutToMe)
				{
					if (TranslatableFile.LocalFileState == LocalFileState.LocalModified)
					{
						return (GSFileStatus.CheckedOutAndModified, StringResources.GSFileIcon_CheckedOutAndModified);
					}

					return (GSFileStatus.CheckedOut, StringResources.GSFileIcon_CheckedOutByMe);
				}
			}

			return (GSFileStatus.None, string.Empty);
		}

		private string GetCheckedOutToUser()
		{
			return TranslatableFile.IsCheckedOutOnline ? StringResources.GSIconTooltip_CheckedOutOnlineUser : UserHelper.GetDisplayName(TranslatableFile.CheckedOutTo);
		}

		/// <summary>
		/// Only translatable and reference files have due dates. The first assignment with the
		/// phase name is used, current or not. Its nullable due date is formatted with the default
		/// ToString.
		/// </summary>
		private string GetPhaseDueDate(string phaseName)
		{
			if (IsLocalizable(ProjectFile))
			{
				var phaseFileAssignment = ProjectFile.FileAssignments.FirstOrDefault(assignment =>
					assignment.PhaseName.Equals(phaseName, System.StringComparison.InvariantCultureIgnoreCase));

				if (phaseFileAssignment != null)
				{
					if (phaseFileAssignment.DueDate != null)
					{
						return phaseFileAssignment.DueDate.Value.ToString();
					}
				}
			}

			return null;
		}

		private string GetUsersInPhaseValue(string phaseName)
		{
			string value = null;

			if (IsLocalizable(ProjectFile))
			{
				value = GetUsersInPhase(phaseName);
			}

			// Null from either branch becomes the DataGridItemModel_Null resource text.
			return value ?? StringResources.DataGridItemModel_Null;
		}

		private string GetUsersInPhase(string phase)
		{
			foreach (var phaseFileAssignment in ProjectFile.FileAssignments.Where(assignment =>
				assignment.PhaseName.Equals(phase, System.StringComparison.InvariantCultureIgnoreCase) && assignment.Assignees.Any(user => user != null)))
			{
				return string.Join(", ", phaseFileAssignment.Assignees.Select(UserHelper.GetDisplayName).ToArray());
			}

			return null;
		}

		/// <summary>
		/// Files with any other role get no phase users and no due dates.
		/// </summary>
		private bool IsLocalizable(IProjectFile projectFile)
		{
			return projectFile.FileRole == FileRole.Translatable || projectFile.FileRole == FileRole.Reference;
		}
	}
}
