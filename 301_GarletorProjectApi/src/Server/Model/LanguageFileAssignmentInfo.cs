using System;

namespace Garletor.ProjectApi.Server.Model
{
	/// <summary>
	/// The users a language file is assigned to in one project phase, and the due date.
	/// </summary>
	public class LanguageFileAssignmentInfo
	{
		public Guid LanguageFileId { get; set; }

		public int ProjectPhaseId { get; set; }

		public DateTime? DueDate { get; set; }

		public string[] AssigneeProjectUsers { get; set; }
	}
}
