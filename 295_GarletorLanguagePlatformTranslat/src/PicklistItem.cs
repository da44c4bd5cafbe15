/*
 * A named picklist value with an optional id and resource token; equality and the hash code rest
 * on the name alone, compared ordinally.
 */
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// A value of a picklist field.
	/// </summary>
	[DataContract]
	public class PicklistItem
	{
		public PicklistItem()
		{
		}

		public PicklistItem(string name)
		{
			Name = name;
		}

		public PicklistItem(PicklistItem other)
		{
			Name = other.Name;
			ID = other.ID;
			ResourceId = other.ResourceId;
		}

		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public int? ID { get; set; }

		[DataMember]
		public PersistentObjectToken ResourceId { get; set; }

		public override bool Equals(object obj)
		{
			PicklistItem other = obj as PicklistItem;
			// Case matters here, unlike PicklistItems.Lookup: items "A" and "a" are unequal, yet
			// Lookup("a") can return the item named "A".
			return other != null && string.Equals(other.Name, Name, System.StringComparison.Ordinal);
		}

		public override int GetHashCode()
		{
			return Name == null ? 0 : Name.GetHashCode();
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
