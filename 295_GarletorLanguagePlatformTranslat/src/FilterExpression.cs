using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// A condition on the field values of a translation unit.
	/// </summary>
	[DataContract]
	[KnownType(typeof(AtomicExpression))]
	[KnownType(typeof(ComposedExpression))]
	public abstract class FilterExpression
	{
		/// <summary>
		/// Whether the values meet the condition.
		/// </summary>
		public abstract bool Evaluate(ITypedKeyValueContainer values);

		/// <summary>
		/// Checks that every field the expression names is defined (or is a system field) and
		/// that its value fits the field's type; throws a language platform exception otherwise.
		/// </summary>
		public abstract void Validate(FieldDefinitions fields, bool allowSystemFields);

		/// <summary>
		/// The names of the fields the expression reads.
		/// </summary>
		public abstract IEnumerable<string> GetFieldNames();
	}
}
