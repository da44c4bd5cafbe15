namespace Garletor.MultiTerm.Studio.Administrator.Dialogs
{
	/// <summary>
	/// An entry class of a termbase (its id, name and whether new entries get it) and, within a role, what the
	/// role's users may do with entries of the class.
	/// </summary>
	public class EntryClassModel
	{
		public int Id { get; set; }

		public string Name { get; set; }

		public bool IsDefault { get; set; }

		public bool Read { get; set; }

		public bool Write { get; set; }
	}
}
