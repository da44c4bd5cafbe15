using System.Linq;
using Garletor.MultiTerm.Catalog.Interop;
using Garletor.MultiTerm.Studio.Administrator.Nodes;
using Garletor.MultiTerm.Studio.Common.Utilities;

namespace Garletor.MultiTerm.Studio.Administrator.Jobs
{
	/// <summary>
	/// Handles copying of catalog objects.
	/// </summary>
	internal class CopyCatalog
	{
		/// <summary>
		/// Adds a copy of the object to the node's catalog list: the same owner, type, description and definition, under
		/// the first name ("Name (Copy)", "Name (Copy 2)" …) no object of the list has.
		/// </summary>
		/// <param name="node">The node that contains the catalog object.</param>
		/// <param name="catObj">The catalog object to copy. This object must be of the node's kind.</param>
		/// <returns>True if the object was copied, otherwise false.</returns>
		public static bool Copy(CatalogNode node, ICatalogObject catObj)
		{
			if (null == node || null == node.Data || null == catObj || catObj.Type != GetObjectType(node.Type))
				return false;

			ICatalogObjects catObjs = node.GetCatalogObjects();
			object[] names = Enumerable.Range(0, catObjs.Count).Select(index => (object)catObjs.GetAt(index).Name).ToArray();
			string name = UniqueNameGenerator.Get(names, catObj.Name);

			ICatalogObject copy = catObjs.AddObject(node.Data.UserId, catObj.OwnerType, name, catObj.Type, catObj.Description, 0);
			copy.XMLDescription = catObj.XMLDescription;
			return true;
		}

		private static et_ObjectType GetObjectType(CatalogNode.tType type)
		{
			switch (type)
			{
				case CatalogNode.tType.Layout: return et_ObjectType.et_OT_Stylesheet;
				case CatalogNode.tType.Filter: return et_ObjectType.et_OT_Filter;
				case CatalogNode.tType.InputModel: return et_ObjectType.et_OT_InputModel;
				case CatalogNode.tType.Import: return et_ObjectType.et_OT_Import;
				default: return et_ObjectType.et_OT_Export;
			}
		}
	}
}
