/*
 * Registers the batch-delete action with the command bar framework. It shows BatchDeleteAction as
 * a small button in the TranslationMemoryManagerView view site, in the TM management category. The
 * entry is visible to users, has a rebindable shortcut and declares no extra locations.
 */
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
	internal class BatchDeleteActionMetaData : IActionMetaData
	{
		public string Id
		{
			get
			{
				return "BatchDeleteAction";
			}
		}

		public string Text
		{
			get
			{
				return StringResources.BatchDeleteAction_Text;
			}
		}

		public string TooltipText
		{
			get
			{
				return StringResources.BatchDeleteAction_ToolTip;
			}
		}

		public Icon Icon
		{
			get
			{
				return ImageResources.BatchDelete;
			}
		}

		public ActionSize Size
		{
			get
			{
				return ActionSize.Small;
			}
		}

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType
		{
			get
			{
				return PluginTargetCommandBarSiteType.View;
			}
		}

		public string TargetCommandBarSiteId
		{
			get
			{
				// Same site id as the other translation memory manager view actions, so this
				// button lands in the same view.
				return "TranslationMemoryManagerView";
			}
		}

		public string Category
		{
			get
			{
				return StringResources.Category_TMManagement;
			}
		}

		public bool CanChangeShortcut
		{
			get
			{
				return true;
			}
		}

		public bool VisibleToUsers
		{
			get
			{
				return true;
			}
		}

		public System.Type ActionType
		{
			get
			{
				// Links this metadata entry to BatchDeleteAction.
				return typeof(BatchDeleteAction);
			}
		}

		public IEnumerable<IActionLocation> Locations
		{
			get { return new IActionLocation[0]; }
		}
	}
}
