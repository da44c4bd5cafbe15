/*
 * A field with its own list of allowed values; copies, including Duplicate, copy each item rather
 * than sharing the list.
 */
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// A field whose values come from a list.
	/// </summary>
	[DataContract]
	public class PicklistField : Field
	{
		public PicklistField()
		{
			Picklist = new PicklistItems();
		}

		public PicklistField(string name, FieldValueType valueType)
			: base(name, valueType)
		{
			Picklist = new PicklistItems();
		}

		public PicklistField(PicklistField other)
			: base(other)
		{
			// A null source list gives an empty copy rather than an exception.
			Picklist = new PicklistItems(other.Picklist ?? new PicklistItems());
		}

		[DataMember]
		public PicklistItems Picklist { get; set; }

		public override Field Duplicate()
		{
			return new PicklistField(this);
		}
	}
}
