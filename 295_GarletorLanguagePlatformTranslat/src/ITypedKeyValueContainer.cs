namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// What a filter expression reads its values from: named, typed values.
	/// </summary>
	public interface ITypedKeyValueContainer
	{
		/// <summary>
		/// The value of the named field, or null when it has none.
		/// </summary>
		FieldValue GetValue(string fieldName);

		/// <summary>
		/// The type of the named field; <see cref="FieldValueType.Unknown"/> when there is none.
		/// </summary>
		FieldValueType GetType(string fieldName);
	}
}
