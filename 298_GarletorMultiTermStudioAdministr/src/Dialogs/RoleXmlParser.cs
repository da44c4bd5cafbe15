using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Garletor.MultiTerm.Studio.Administrator.Dialogs
{
	/// <summary>
	/// A termbase role as the server's security calls take and give it:
	/// role(id, name, description, entryClasses/entryClass(id, name, read, write), languages/language(name, read,
	/// write)), the rights as 1 or 0.
	/// </summary>
	public static class RoleXmlParser
	{
		public static string RoleToXml(RoleModel role)
		{
			if (role == null)
			{
				return null;
			}
			var xml = new XElement("role",
				new XElement("id", role.Id),
				new XElement("name", role.Name ?? string.Empty),
				new XElement("description", role.Description ?? string.Empty),
				new XElement("entryClasses", role.EntryClassList.Select(entryClass => new XElement("entryClass",
					new XElement("id", entryClass.Id),
					new XElement("name", entryClass.Name ?? string.Empty),
					new XElement("read", Flag(entryClass.Read)),
					new XElement("write", Flag(entryClass.Write))))),
				new XElement("languages", role.LanguageLevelList.Select(language => new XElement("language",
					new XElement("name", language.Name ?? string.Empty),
					new XElement("read", Flag(language.Read)),
					new XElement("write", Flag(language.Write))))));
			return xml.ToString(SaveOptions.DisableFormatting);
		}

		/// <summary>
		/// The role with its rights on each of the termbase's entry classes (none on a class the role doesn't name).
		/// </summary>
		public static RoleModel XmlToRole(string roleXml, string entryClassesXml)
		{
			XElement role = XDocument.Parse(roleXml).Root;
			var model = new RoleModel
			{
				Id = (int?)role.Element("id") ?? -1,
				Name = (string)role.Element("name") ?? string.Empty,
				Description = (string)role.Element("description") ?? string.Empty,
				EntryClassList = EntryClassXmlParser.XmlToEntryClassList(entryClassesXml),
				LanguageLevelList = role.Descendants("language").Select(language => new LanguageLevelModel
				{
					Name = (string)language.Element("name") ?? string.Empty,
					Read = IsSet(language.Element("read")),
					Write = IsSet(language.Element("write")),
				}).ToList(),
			};
			foreach (EntryClassModel entryClass in model.EntryClassList)
			{
				XElement rights = role.Descendants("entryClass").FirstOrDefault(e => (int?)e.Element("id") == entryClass.Id);
				entryClass.Read = rights != null && IsSet(rights.Element("read"));
				entryClass.Write = rights != null && IsSet(rights.Element("write"));
			}
			return model;
		}

		/// <summary>
		/// The termbase's languages (as the server lists them) with no rights given yet.
		/// </summary>
		public static List<LanguageLevelModel> XmlToLanguageList(string languagesXml)
		{
			return TermbaseData.ReadItems(languagesXml, "language")
				.Select(language => new LanguageLevelModel { Name = language.Name })
				.ToList();
		}

		private static string Flag(bool value)
		{
			return value ? "1" : "0";
		}

		private static bool IsSet(XElement element)
		{
			return element != null && (element.Value.Trim() == "1" || element.Value.Trim().ToLowerInvariant() == "true");
		}
	}
}
