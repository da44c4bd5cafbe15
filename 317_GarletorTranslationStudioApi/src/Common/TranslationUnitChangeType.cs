namespace Garletor.TranslationStudio.Api.Common
{
	public enum TranslationUnitChangeType
	{
		/// <summary>
		/// Zero is the default, meaning no change.
		/// </summary>
		None = 0,
		Edit,
		Delete,
		// The names the translation memory grid's edit status column gives them.
		Changed = Edit,
		Deleted = Delete
	}
}
