using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// The values of a picklist field; names are unique, compared without regard to case.
	/// </summary>
	[CollectionDataContract]
	public class PicklistItems : List<PicklistItem>
	{
		public PicklistItems()
		{
		}

		public PicklistItems(IEnumerable<PicklistItem> items)
			: base(items.Select(i => new PicklistItem(i)))
		{
		}

		public PicklistItem Lookup(string name)
		{
			return Find(i => string.Equals(i.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		public PicklistItem Lookup(int id)
		{
			return Find(i => i.ID == id);
		}

		/// <summary>
		/// Adds a value by name unless it is there; returns the item of that name.
		/// </summary>
		public PicklistItem Add(string name)
		{
			PicklistItem item = Lookup(name);
			if (item == null)
			{
				item = new PicklistItem(name);
				Add(item);
			}
			return item;
		}

		public string[] GetNames()
		{
			return this.Select(i => i.Name).ToArray();
		}
	}
}
