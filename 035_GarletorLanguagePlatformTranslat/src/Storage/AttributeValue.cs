using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
	/// <summary>
	/// The value of one field of a stored unit: the field's id and type, and the value (a string,
	/// an int, a date, a picklist item id, or an array of strings or item ids).
	/// </summary>
	internal class AttributeValue
	{
		public AttributeValue(int declarationId, FieldValueType type, object value)
		{
			DeclarationId = declarationId;
			Type = type;
			Value = value;
		}

		public int DeclarationId { get; }

		public FieldValueType Type { get; }

		public object Value { get; set; }
	}
}
