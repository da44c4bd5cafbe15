/*
 * Holds per-document state for custom XML parts: a list of relative paths to their item-properties
 * files, and a map from store item ID to the parsed custom XML item. Items are registered under a
 * store ID and looked up by it. Enumeration yields one item per distinct relative file path, so
 * several IDs that point at the same file give a single item.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.ContentControls
{
	internal class CustomXmlContext
	{
		private readonly IDictionary<string, CustomXmlItem> _storeItemIdToCustomXml;
		private readonly List<string> _customXmlItemPropsRelativeFilePaths;

		public CustomXmlContext()
		{
			_storeItemIdToCustomXml = new Dictionary<string, CustomXmlItem>();
			_customXmlItemPropsRelativeFilePaths = new List<string>();
		}

		public virtual void RegisterCustomXmlItemPropsRelativeFilePaths(IEnumerable<string> filePaths)
		{
			_customXmlItemPropsRelativeFilePaths.AddRange(filePaths);
		}

		public virtual IEnumerable<string> EnumerateCustomXmlItemPropsRelativeFilePaths()
		{
			return _customXmlItemPropsRelativeFilePaths;
		}

		public virtual bool AreCustomXmlItemPropsRelativeFilePathsRegistered()
		{
			return _customXmlItemPropsRelativeFilePaths.Any();
		}

		public virtual void AssociateStoreItemIdToCustomXml(string storeItemId, CustomXmlItem customXmlItem)
		{
			// Dictionary.Add throws on a duplicate store item ID, so each ID can be associated
			// only once.
			_storeItemIdToCustomXml.Add(storeItemId, customXmlItem);
		}

		public virtual CustomXmlItem GetCustomXmlAssociatedToStoreItemId(string storeItemId)
		{
			CustomXmlItem result;
			// TryGetValue leaves result null for an unknown ID, so callers get null rather than an
			// exception.
			_storeItemIdToCustomXml.TryGetValue(storeItemId, out result);
			return result;
		}

		public virtual IEnumerable<CustomXmlItem> EnumerateModifiedCustomXmlItems()
		{
			var comparer = new CustomXmlItemComparer();
			return _storeItemIdToCustomXml.Values.Distinct(comparer).ToList();
		}

		private class CustomXmlItemComparer : IEqualityComparer<CustomXmlItem>
		{
			public bool Equals(CustomXmlItem x, CustomXmlItem y)
			{
				return string.Equals(x.RelativeFilePath, y.RelativeFilePath, StringComparison.OrdinalIgnoreCase);
			}

			public int GetHashCode(CustomXmlItem obj)
			{
				return obj.RelativeFilePath.GetHashCode();
			}
		}
	}
}
