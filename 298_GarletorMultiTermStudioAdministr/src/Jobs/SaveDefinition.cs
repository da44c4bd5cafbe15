/*
 * Saves a termbase's definition to a file the user picks, suggesting a file name built from a
 * localized prefix and the termbase name.
 */
using System.Windows.Forms;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Core.Settings;
using Garletor.MultiTerm.Core.Utilities;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Administrator.Nodes;
using Garletor.MultiTerm.Studio.Common.Utilities;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Studio.Administrator.Jobs
{
	internal class SaveDefinition
	{
		public static bool Save(DefinitionNode node)
		{
			if (node == null || node.Data == null) return false;

			bool saved = false;

			// Example: for a termbase named Medical the text is the DefinitionFor string, a space,
			// then Medical, which GetSafeFileName then turns into the suggested name.
			string def = ResourceLibrary.GetString("DefinitionFor") + " " + node.Data.Termbase.Name;

			string safeFileName = IOUtilities.GetSafeFileName(def);

			CatalogUtils.CatalogInfo object_info = CatalogUtils.GetDefinitionObjectInfo();

			string pathToObject = null;

			if (FileUtilities.ShowSaveCatalogueObjectDialog(safeFileName, ref pathToObject, object_info.Extension, object_info.Name, object_info.Id))
			{
				node.Data.Termbase.Definition.Save(pathToObject);
				saved = true;
			}

			return saved;
		}
	}
}
