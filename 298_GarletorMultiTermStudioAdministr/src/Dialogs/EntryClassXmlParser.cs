using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Garletor.MultiTerm.Studio.Administrator.Dialogs
{
	/// <summary>
	/// Reads a termbase's entry classes as the server gives them: an ec element for each class with its name and id,
	/// the default class marked default="true" (the form the entry class job writes back).
	/// </summary>
	public static class EntryClassXmlParser
	{
		public static List<EntryClassModel> XmlToEntryClassList(string xml)
		{
			if (string.IsNullOrEmpty(xml))
			{
				return new List<EntryClassModel>();
			}
			return XDocument.Parse(xml).Descendants("ec")
				.Select(ec => new EntryClassModel
				{
					Name = (string)ec.Element("name") ?? string.Empty,
					Id = (int?)ec.Element("id") ?? 0,
					IsDefault = string.Equals((string)ec.Attribute("default"), "true", StringComparison.OrdinalIgnoreCase),
				})
				.ToList();
		}
	}
}
