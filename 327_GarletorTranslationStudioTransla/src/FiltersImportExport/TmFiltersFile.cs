using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Garletor.TranslationStudio.TranslationMemoryManager.FiltersImportExport
{
	/// <summary>
	/// A file of a memory's filters, each its name and its expression as text:
	/// <c>&lt;TmFilters&gt;&lt;Filter Name="…"&gt;expression&lt;/Filter&gt;…&lt;/TmFilters&gt;</c>.
	/// </summary>
	internal static class TmFiltersFile
	{
		private const string RootElement = "TmFilters";
		private const string FilterElement = "Filter";
		private const string NameAttribute = "Name";

		public static void Write(string filePath, IEnumerable<KeyValuePair<string, string>> filters)
		{
			new XDocument(new XElement(RootElement,
				filters.Select(filter => new XElement(FilterElement, new XAttribute(NameAttribute, filter.Key), filter.Value ?? string.Empty)))).Save(filePath);
		}

		/// <summary>
		/// The file's filters, their names and expressions, in the file's order.
		/// </summary>
		/// <exception cref="System.IO.InvalidDataException">The file is no filters file.</exception>
		public static List<KeyValuePair<string, string>> Read(string filePath)
		{
			XDocument document;
			try
			{
				document = XDocument.Load(filePath);
			}
			catch (System.Xml.XmlException ex)
			{
				throw new System.IO.InvalidDataException(string.Format(StringResources.TmFiltersFile_NotAFiltersFile, filePath), ex);
			}
			if (document.Root?.Name != RootElement)
			{
				throw new System.IO.InvalidDataException(string.Format(StringResources.TmFiltersFile_NotAFiltersFile, filePath));
			}
			return document.Root.Elements(FilterElement)
				.Select(filter => new KeyValuePair<string, string>((string)filter.Attribute(NameAttribute) ?? string.Empty, filter.Value))
				.ToList();
		}
	}
}
