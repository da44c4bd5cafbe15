/*
 * Copies a catalog object, bound to Ctrl+Alt+U and placed in the catalog ribbon group under the
 * can-copy condition. Execute routes through the selected node's NotifyHandler, and only a catalog
 * node leads to any work. The copy job receives both the catalog tree node and the catalog object
 * currently selected in the service. The item copied therefore depends on that shared selection
 * and not on the node alone.
 */
using System.Windows.Forms;

using Garletor.MultiTerm.Core.Common;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Administrator;
using Garletor.MultiTerm.Studio.Administrator.Nodes;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Studio.Common.Utilities;

namespace Garletor.MultiTerm.Studio.Administrator.Actions
{
	[StaticAction(Id = "MultiTerm.Studio.AdministratorCopyAction", 
        Name = "Administrator_Copy_Name",
        Description = "Administrator_Copy_Description", 
        Icon = "Copy_Icon", 
        Category = "Category_Administrator", 
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.ActiveDocument, 
        TargetCommandBarSiteId = "MultiTerm.Studio.AdministratorView", 
        Size = ActionSize.Large)]

	[Shortcut(Keys.U | Keys.Control | Keys.Alt)]

	[Condition(typeof(Conditions.CanCopyCondition), ConditionResult.Enable)]
	[RibbonTabLocation(Path = @"MultiTerm.Studio.HomeRibbon/MultiTerm.Studio.AdministratorCatalogRibbonGroup")]
 	internal class CopyAction : AdministratorAction, INodeHandler
	{
		public override void Execute()
		{	
			BaseNode Node = AdministratorService.TreeNode as BaseNode;
			// Nothing happens when no BaseNode is selected.
			if (Node != null) 
			{
				Node.NotifyHandler(this);
			}
		}


		public void HandleNode(ServerNode node)
		{
		}


		public void HandleNode(TermbaseNode node)
		{
		}


 		public void HandleNode(DefinitionNode node)
		{
		}


		public void HandleNode(CatalogNode node)
		{
			AdministratorService.Unlocked = false;

			// A true result means the copy was made, and only then is a Copied change announced;
			// Unlocked is restored either way.
			if (Jobs.CopyCatalog.Copy(node, AdministratorService.CatalogObject))
			{
				AdministratorService.NotifyObjectChange(tAdminChangeType.Copied);
			}

			AdministratorService.Unlocked = true;
		}


		public void HandleNode(PublicObjectsNode node)
		{
		}


 		public void HandleNode(RoleObjectsNode node)
		{
		}


		public void HandleNode(RoleNode node)
		{
		}


		public void HandleNode(UserObjectsNode node)
		{
		}


		public void HandleNode(UserNode node)
		{
		}
	}
}
