using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory.EditScripts
{
	/// <summary>
	/// One change an edit script makes to a translation unit.
	/// </summary>
	[DataContract]
	[KnownType(typeof(EditActionChangeFieldValue))]
	[KnownType(typeof(EditActionDeleteFieldValue))]
	[KnownType(typeof(EditActionDeleteAllFieldValues))]
	[KnownType(typeof(EditActionRenameField))]
	[KnownType(typeof(EditActionSearchReplace))]
	[KnownType(typeof(EditActionDeleteTags))]
	public abstract class EditAction
	{
		/// <summary>
		/// Applies the change; returns whether the unit changed.
		/// </summary>
		public abstract bool Apply(TranslationUnit tu);

		/// <summary>
		/// Checks the action against the memory's fields; throws a language platform exception
		/// when it cannot apply.
		/// </summary>
		public virtual void Validate(FieldDefinitions fields)
		{
		}
	}
}
