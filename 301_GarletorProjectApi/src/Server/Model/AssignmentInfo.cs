using System;

namespace Garletor.ProjectApi.Server.Model
{
	/// <summary>
	/// Assigns language files, each in a project phase, to project users, with a comment.
	/// </summary>
	public class AssignmentInfo
	{
		public DateTime? DueDate { get; set; }

		public string Comment { get; set; }

		public LanguageFileAssignmentInfo[] LanguageFiles { get; set; }
	}
}
