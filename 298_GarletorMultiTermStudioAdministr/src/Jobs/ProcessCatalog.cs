/*
 * Opens the import or export wizard for a catalog object, set up from that object's stored
 * definition. Process only acts when the node type and the object type agree on Export or Import.
 * It then builds the matching interop class, connects it to the node's termbase, passes the
 * object's name, description and, when present, its XML, and returns the wizard's result. Any
 * other pairing, a null argument or an exception yields false, with the exception's message shown
 * as a warning.
 */
using System;
using System.Windows.Forms;
using Garletor.MultiTerm.Catalog.Interop;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Export.Interop;
using Garletor.MultiTerm.Import.Interop;
using Garletor.MultiTerm.Studio.Administrator.Nodes;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Studio.Administrator.Jobs
{
	internal class ProcessCatalog
	{
		public static bool Process(CatalogNode node, ICatalogObject catObj)
		{
			if (node == null || node.Data == null || catObj == null) return false;

			bool processed = false;

			try
			{
				if (CatalogNode.tType.Export == node.Type &&
					et_ObjectType.OT_EXPORT == catObj.Type)
				{
					ITermbase termbase = node.Data.Termbase;

					Garletor.MultiTerm.Export.Interop.IMtCommonAccess mt = new MtExportClass();

					// The connection uses the termbase's own connector and API name and is set up
					// first, before the definition name, description and XML are handed over.
					mt.InitConnection(termbase._TermbaseConnector, termbase._TermbaseAPIName, Garletor.MultiTerm.Export.Interop.et_Processing.mtProcessingNormal);

					mt.SetDefinitionName(catObj.Name);
					mt.SetDescription(catObj.Description);

					// Define a wizard that will reflect the processed object.
					if (!string.IsNullOrEmpty(catObj.XMLDescription))
					{
						mt.InitObject(catObj.XMLDescription);
					}

					return mt.ShowWizardIsOK();
				}

				else if (CatalogNode.tType.Import == node.Type &&
					et_ObjectType.OT_IMPORT == catObj.Type)
				{
					ITermbase termbase = node.Data.Termbase;

					Garletor.MultiTerm.Import.Interop.IMtCommonAccess mt = new MtImportClass();

					mt.InitConnection(termbase._TermbaseConnector, termbase._TermbaseAPIName, Garletor.MultiTerm.Import.Interop.et_Processing.mtProcessingNormal);

					mt.SetDefinitionName(catObj.Name);
					mt.SetDescription(catObj.Description);

					// Define a wizard that will reflect the processed object.
					if (!string.IsNullOrEmpty(catObj.XMLDescription))
					{
						mt.InitObject(catObj.XMLDescription);
					}

					return mt.ShowWizardIsOK();
				}
			}
			catch (Exception ex)
			{
				GlobalServices.MessageService.ShowWarning(null, ex.Message);
			}

			return processed;
		}
	}
}
