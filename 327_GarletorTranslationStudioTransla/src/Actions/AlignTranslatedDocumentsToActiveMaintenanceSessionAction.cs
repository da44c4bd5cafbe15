/*
 * Aligns translated documents into the language direction of a maintenance session. The static
 * Execute is shared by two callers. This action's own Execute passes the service's active session.
 * The context action passes the session it matched to the explorer selection. A null session does
 * nothing, pending changes bring up an information message instead, and a successful alignment
 * reloads the session's first page of results.
 */
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
	internal class AlignTranslatedDocumentsToActiveMaintenanceSessionActionMetaData : IActionMetaData
	{
		public string Id
		{
			get
			{
				return "Maintenance_AlignTranslatedDocumentsToActiveMaintenanceSessionAction";
			}
		}

		public string Text
		{
			get
			{
				return StringResources.Maintenance_AlignTranslatedDocumentsToActiveMaintenanceSessionAction_Text;
			}
		}

		public string TooltipText
		{
			get
			{
				return StringResources.Maintenance_AlignTranslatedDocumentsToActiveMaintenanceSessionAction_ToolTip;
			}
		}

		public Icon Icon
		{
			get
			{
				return ImageResources.AlignTranslatedDocumentsAction;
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
				return typeof(AlignTranslatedDocumentsToActiveMaintenanceSessionAction);
			}
		}

		public IEnumerable<IActionLocation> Locations
		{
			get { return new IActionLocation[0]; }
		}
	}

	internal class AlignTranslatedDocumentsToActiveMaintenanceSessionAction : AbstractAction
	{
		private readonly ITranslationMemoryManagementService _tmmService;
		private readonly IStudioWindow _studioWindow;
		private readonly IMessageService _messageService;

		public AlignTranslatedDocumentsToActiveMaintenanceSessionAction(ITranslationMemoryManagementService tmmService, IStudioWindow studioWindow, IMessageService messageService)
		{
			_tmmService = tmmService;
			_studioWindow = studioWindow;
			_messageService = messageService;
		}

		/// <summary>
		/// Static so the context action can reuse the same checks and refresh without an instance
		/// of this action.
		/// </summary>
		public static void Execute(IMaintenanceSession maintenanceSession, IMessageService messageService, IStudioWindow studioWindow)
		{
			if (maintenanceSession == null) return;

			// Alignment is refused while the session has unsaved changes; the user is told and
			// nothing is aligned.
			if (maintenanceSession.HasPendingChanges)
			{
				messageService.ShowInformation(StringResources.Maintenance_CannotPerformAction_PendingChanges);
				return;
			}

			// The session's own language-direction object performs the alignment, with the studio
			// window as dialog owner.
			var aligned = maintenanceSession.TmLanguageDirectionManagementObject.AlignTranslatedDocuments(studioWindow.NativeWindow);
			// Only a true result reloads the first page; a false result leaves the displayed
			// results as they are.
			if (aligned)
			{
				maintenanceSession.SearchFirstPage();
			}
		}

		public override void Execute()
		{
			// A null service or no active session passes null, which the static method returns on
			// at once.
			var maintenanceSession = _tmmService?.ActiveMaintenanceSession;
			Execute(maintenanceSession, _messageService, _studioWindow);
		}
	}
}
