using System;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// Names a field by its name and the type of its values, as one memory's field is mapped onto another's; two
	/// identifiers are equal when both are (names ignoring case).
	/// </summary>
	public class FieldIdentifier : IEquatable<FieldIdentifier>
	{
		public FieldIdentifier(FieldValueType fieldValueType, string fieldName)
		{
			FieldValueType = fieldValueType;
			FieldName = fieldName ?? throw new ArgumentNullException(nameof(fieldName));
		}

		public FieldValueType FieldValueType { get; }

		public string FieldName { get; }

		public bool Equals(FieldIdentifier other)
		{
			return other != null && FieldValueType == other.FieldValueType
				&& string.Equals(FieldName, other.FieldName, StringComparison.OrdinalIgnoreCase);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as FieldIdentifier);
		}

		public override int GetHashCode()
		{
			return ((int)FieldValueType * 397) ^ StringComparer.OrdinalIgnoreCase.GetHashCode(FieldName);
		}

		public override string ToString()
		{
			return FieldName + " (" + FieldValueType + ")";
		}
	}
}
