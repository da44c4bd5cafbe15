using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory.EditScripts
{
	/// <summary>
	/// Removes every field value of a unit.
	/// </summary>
	[DataContract]
	public class EditActionDeleteAllFieldValues : EditAction
	{
		/// <summary>
		/// Whether the server also clears the values of the system fields it keeps as fields (the
		/// users and dates of creation, change and use); a unit's own system fields stay.
		/// </summary>
		[DataMember]
		public bool DeleteSystemFields { get; set; }

		public override bool Apply(TranslationUnit tu)
		{
			if (tu.FieldValues.Count == 0)
				return false;
			tu.FieldValues.Clear();
			return true;
		}
	}
}
