/*
 * Holds one feed item as a map from lowercased names to trimmed text. The typed properties and the
 * indexer read from this map and return null for names it does not contain.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Garletor.TranslationStudio.UI.Start.RSS
{
	public class RssItem
	{
		public RssItem()
		{
			Attributes = new Dictionary<string, string>();
		}

		public string Title => GetValue("title");
		public string Link => GetValue("link");
		public string Description => GetValue("description");
		public string PublishedDate => GetValue("pubdate");

		[Browsable(false)]
		public string this[string key] => GetValue(key);

		[Browsable(false)]
		public Dictionary<string, string> Attributes { get; }

		public void SetAttribute(string name, string val)
		{
			// The first value stored under a name wins, and later duplicates are ignored. For
			// example, a second "Title" after "title" is dropped.
			var key = name.ToLowerInvariant();
			if (!Attributes.ContainsKey(key))
			{
				Attributes.Add(key, val.Trim());
			}
		}

		/// <summary>
		/// Lookups are not lowercased, so callers must pass lowercase keys. For example,
		/// this["pubDate"] returns null while this["pubdate"] finds the value.
		/// </summary>
		protected string GetValue(string name)
		{
			if (!Attributes.ContainsKey(name))
			{
				return null;
			}
			return Attributes[name];
		}
	}
}
