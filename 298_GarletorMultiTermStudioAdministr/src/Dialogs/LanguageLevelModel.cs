namespace Garletor.MultiTerm.Studio.Administrator.Dialogs
{
	/// <summary>
	/// A language (index) of a termbase and what a role's users may do with its terms.
	/// </summary>
	public class LanguageLevelModel
	{
		public string Name { get; set; }

		public bool Read { get; set; }

		public bool Write { get; set; }
	}
}
