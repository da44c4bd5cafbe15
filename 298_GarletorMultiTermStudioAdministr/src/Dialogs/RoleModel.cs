using System.Collections.Generic;
using Garletor.MultiTerm.Core.Common.DataContainers;

namespace Garletor.MultiTerm.Studio.Administrator.Dialogs
{
	/// <summary>
	/// A termbase role as the role dialog edits it: its name and description, its rights by entry class and by
	/// language, the users and server roles it is given to, and, once edited, those added and removed.
	/// </summary>
	public class RoleModel
	{
		/// <summary>The role's id on the server; -1 for a role not created yet.</summary>
		public int Id { get; set; } = -1;

		public string Name { get; set; } = string.Empty;

		public string Description { get; set; } = string.Empty;

		public List<EntryClassModel> EntryClassList { get; set; } = new List<EntryClassModel>();

		public List<LanguageLevelModel> LanguageLevelList { get; set; } = new List<LanguageLevelModel>();

		public List<string> AssignedUsers { get; } = new List<string>();

		public List<string> AddedUsers { get; } = new List<string>();

		public List<string> RemovedUsers { get; } = new List<string>();

		public List<GroupShareRole> AssignedGroupShareRoles { get; } = new List<GroupShareRole>();

		public List<GroupShareRole> AddedGroupShareRoles { get; } = new List<GroupShareRole>();

		public List<GroupShareRole> RemovedGroupShareRoles { get; } = new List<GroupShareRole>();
	}
}
