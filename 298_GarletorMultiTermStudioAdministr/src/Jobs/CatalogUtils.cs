using System.Xml;
using Garletor.MultiTerm.Catalog.Interop;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Studio.Administrator.Nodes;

namespace Garletor.MultiTerm.Studio.Administrator.Jobs
{
	/// <summary>
	/// The kinds of catalog objects as their files go (the name file dialogs keep their folders by, the extension,
	/// the kind's name), and loading an object from its file into a termbase's catalog.
	/// </summary>
	internal static class CatalogUtils
	{
		internal class CatalogInfo
		{
			public CatalogInfo(string id, string extension, string name)
			{
				Id = id;
				Extension = extension;
				Name = name;
			}

			public string Id { get; }

			public string Extension { get; }

			public string Name { get; }
		}

		public static CatalogInfo GetLayoutObjectInfo()
		{
			return new CatalogInfo("LayoutCatalogueObject", "xdl", ResourceLibrary.GetString("Layout_Definition"));
		}

		public static CatalogInfo GetFilterObjectInfo()
		{
			return new CatalogInfo("FilterCatalogueObject", "xdf", ResourceLibrary.GetString("Filter_Definition"));
		}

		public static CatalogInfo GetInputModelObjectInfo()
		{
			return new CatalogInfo("InputModelCatalogueObject", "xdm", ResourceLibrary.GetString("Input_Model_Definition"));
		}

		public static CatalogInfo GetImportObjectInfo()
		{
			return new CatalogInfo("ImportCatalogueObject", "xdi", ResourceLibrary.GetString("Import_Definition"));
		}

		public static CatalogInfo GetExportObjectInfo()
		{
			return new CatalogInfo("ExportCatalogueObject", "xdx", ResourceLibrary.GetString("Export_Definition"));
		}

		public static CatalogInfo GetDefinitionObjectInfo()
		{
			return new CatalogInfo("TermbaseDefinitionCatalogueObject", "xdt", ResourceLibrary.GetString("Termbase_Definition"));
		}

		/// <summary>
		/// The object's XML as its file holds it; a file that isn't XML throws.
		/// </summary>
		public static string LoadXmlFromFile(string path, et_ObjectType type)
		{
			var document = new XmlDocument { XmlResolver = null };
			document.Load(path);
			return document.DocumentElement.OuterXml;
		}

		/// <summary>
		/// Adds the object to the node's catalog list, as a public object the signed-in administrator made.
		/// </summary>
		public static void AddObject(CatalogNode node, et_ObjectType type, string name, string xml, string description)
		{
			ICatalogObject added = node.GetCatalogObjects().AddObject(node.Data.UserId, EnumOwnerType.eotPublic, name, type, description, 0);
			added.XMLDescription = xml;
		}
	}
}
