/*
 * Context action that aligns translated documents into the language direction selected in the
 * explorer. The base class keeps it available only while the selection is an
 * IMaintainableManagementObject. On execute it first looks for an open maintenance session on that
 * same language direction. If one exists, it delegates to the active-session routine, which checks
 * for pending changes and refreshes results. Otherwise it aligns directly on the selection's
 * maintenance object.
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
	internal class AlignTranslatedDocumentsContextActionMetaData : IActionMetaData
	{
		public string Id
		{
			get
			{
				return "AlignTranslatedDocumentsContextAction";
			}
		}

		public string Text
		{
			get
			{
				return StringResources.AlignTranslatedDocumentsContextAction_Text;
			}
		}

		public string TooltipText
		{
			get
			{
				return StringResources.AlignTranslatedDocumentsContextAction_ToolTip;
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
				return ActionSize.Large;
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
				// The shortcut of this context entry cannot be rebound.
				return false;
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
				return typeof(AlignTranslatedDocumentsContextAction);
			}
		}

		public IEnumerable<IActionLocation> Locations
		{
			get { return new IActionLocation[0]; }
		}
	}

	internal class AlignTranslatedDocumentsContextAction : AbstractSelectedManagementObjectAction<IMaintainableManagementObject>
	{
		private readonly IStudioWindow _studioWindow;
		private readonly IMessageService _messageService;
		private readonly ITranslationMemoryManagementService _translationMemoryManagementService;

		public AlignTranslatedDocumentsContextAction(IStudioWindow studioWindow,
													  IMessageService messageService,
													  ITranslationMemoryManagementService translationMemoryManagementService)
			: base(studioWindow, translationMemoryManagementService)
		{
			_studioWindow = studioWindow;
			_messageService = messageService;
			// A separate copy of the service reference is kept because the base class's field is
			// private.
			_translationMemoryManagementService = translationMemoryManagementService;
		}

		public override void Execute()
		{
			// A null session list skips the search and falls through to direct alignment.
			if (_translationMemoryManagementService.MaintenanceSessions != null)
			{
				foreach (var session in _translationMemoryManagementService.MaintenanceSessions)
				{
					// Sessions are matched by reference equality with the selection's maintenance
					// object. The first match is used and the method returns, so alignment runs
					// once.
					if (session.TmLanguageDirectionManagementObject == SelectedManagementObject.MaintenanceObject)
					{
						// Routing through the session path refuses alignment while that session
						// has pending changes and reloads its first page after success.
						AlignTranslatedDocumentsToActiveMaintenanceSessionAction.Execute(session, _messageService, _studioWindow);
						return;
					}
				}
			}

			var tmLangMo = SelectedManagementObject.MaintenanceObject;
			// With no matching session and no maintenance object on the selection, nothing
			// happens.
			if (tmLangMo == null) return;
			tmLangMo.AlignTranslatedDocuments(_studioWindow.NativeWindow);
		}
	}
}
