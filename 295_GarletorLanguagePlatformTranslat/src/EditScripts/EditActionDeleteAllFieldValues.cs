using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory.EditScripts
{
	/// <summary>
	/// Removes every field value of a unit.
	/// </summary>
	[DataContract]
	public class EditActionDeleteAllFieldValues : EditAction
	{
		public override bool Apply(TranslationUnit tu)
		{
			if (tu.FieldValues.Count == 0)
				return false;
			tu.FieldValues.Clear();
			return true;
		}
	}
}
