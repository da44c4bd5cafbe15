using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.TranslationMemoryManager.ActionHandlers;
using Garletor.TranslationStudio.TranslationMemoryManager.FindAndReplace;
using Garletor.TranslationStudio.TranslationMemoryManager.Pagination;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
	/// <summary>
	/// The translation memory manager's view: its explorer (<see cref="TranslationMemoryExplorerControl"/>) in the
	/// explorer bar, and a view part in its centre for each maintenance session open in the manager's service
	/// (<see cref="MaintenanceViewPart"/>), the active session's part the active one. Closing a session's part closes
	/// the session, unless it has changes not committed. While a session's part is active, the edit actions (copy,
	/// cut, paste, undo, redo, find and replace) act on its grid.
	/// </summary>
	internal class TranslationMemoryManagerView : AbstractDockingView, ITranslationMemoryManagerView
	{
		private readonly TranslationMemoryManagementService _service;
		private readonly IMessageService _messageService;
		private readonly IStudioWindow _studioWindow;
		private readonly MaintenanceFindAndReplaceProvider _findAndReplaceProvider;
		private readonly Dictionary<string, IRetargetableActionHandler> _actionHandlers = new Dictionary<string, IRetargetableActionHandler>();
		private FindActionHandler _findActionHandler;
		private TranslationMemoryExplorerControl _explorer;
		private IViewPartReference _viewPartToActivate;
		private bool _isControlCreated;

		public TranslationMemoryManagerView(ILoggerFactory loggerFactory, IStudioWindow studioWindow, IEventAggregator eventAggregator,
			ITranslationMemoryManagementService service, IMessageService messageService)
			: base(loggerFactory, studioWindow, eventAggregator)
		{
			_service = (TranslationMemoryManagementService)service;
			_messageService = messageService;
			_studioWindow = studioWindow;
			_findAndReplaceProvider = new MaintenanceFindAndReplaceProvider(service);
			_service.TranslationMemoryManagerView = this;
			_service.ActiveMaintenanceSessionChanged += Service_ActiveMaintenanceSessionChanged;
			_service.MaintenanceSessionsChanged += Service_ActiveMaintenanceSessionChanged;
			ShowMaintenanceSessions();
		}

		public override string Id => "TranslationMemoryManagerView";

		public override string Name => StringResources.TranslationMemoryManagerView_Name;

		public override string Description => StringResources.TranslationMemoryManagerView_Name;

		public override Icon Icon => ImageResources.TranslationMemory;

		public override string InsertAfter => "EditorView";

		public ITranslationMemoryExplorer TranslationMemoryExplorer => Explorer;

		private TranslationMemoryExplorerControl Explorer => _explorer ?? (_explorer = new TranslationMemoryExplorerControl(_service));

		public override IInternalUIControl GetExplorerBarControl()
		{
			return Explorer;
		}

		/// <summary>
		/// Adds a part of a plug-in or of the manager to the view.
		/// </summary>
		public void AddViewPart(IViewPart viewPart)
		{
			BaseAddViewPart(viewPart);
		}

		public void RemoveViewPart(IViewPart viewPart)
		{
			IViewPartReference reference = ViewParts.FirstOrDefault(r => ReferenceEquals(r.ViewPart, viewPart));
			if (reference != null)
			{
				RemoveViewPart(reference);
			}
		}

		/// <summary>
		/// The explorer lists the service's memories again.
		/// </summary>
		public override void Refresh()
		{
			base.Refresh();
			Explorer.Refresh();
		}

		protected override void OnInit(ISettingsGroup settings)
		{
			base.OnInit(settings);
			CreatePaginationGroup(ViewSite.CommandBars);
		}

		/// <summary>
		/// The view's pagination group on the home ribbon: the page size box and the paging actions.
		/// </summary>
		internal void CreatePaginationGroup(ICommandBars commandBars)
		{
			IRibbonTab tab = commandBars?.Ribbon?.FindRibbonTabByPath("TranslationStudio.HomeRibbon");
			if (tab == null)
			{
				return;
			}
			IRibbonGroup group = tab.CreateRibbonGroup(TranslationStudioConstants.TMPaginationGroup, StringResources.TranslationMemoryManagerView_PaginationGroup);
			group.Add(new MaintenancePageSizeControl(_service));
			group.Add("Maintenance_SearchFirstPageAction");
			group.Add("Maintenance_SearchPreviousPageAction");
			group.Add("Maintenance_SearchNextPageAction");
			group.Add("Maintenance_SearchLastPageAction");
			tab.Add(group);
		}

		protected override void OnInitControl()
		{
			base.OnInitControl();
			_isControlCreated = true;
			if (_viewPartToActivate != null)
			{
				IViewPartReference reference = _viewPartToActivate;
				_viewPartToActivate = null;
				Activate(reference);
			}
		}

		/// <summary>
		/// A session's part closes with its session; a session with changes not committed stays open.
		/// </summary>
		protected override bool OnRemovingViewPart(IViewPartReference viewPartReference)
		{
			if (!(viewPartReference is MaintenanceViewPartReference reference)
				|| !(reference.TmLanguageDirectionManagementObject.CurrentMaintenanceSession is MaintenanceSession session))
			{
				return true;
			}
			if (_service.CloseMaintenanceSession(session, false))
			{
				return true;
			}
			_messageService.ShowInformation(StringResources.Maintenance_CannotPerformAction_PendingChanges);
			return false;
		}

		/// <summary>
		/// The active part's session becomes the service's active one.
		/// </summary>
		protected override void OnActiveViewPartChanged(IViewPartReference viewPartReference)
		{
			base.OnActiveViewPartChanged(viewPartReference);
			if (viewPartReference is MaintenanceViewPartReference reference && reference.TmLanguageDirectionManagementObject.CurrentMaintenanceSession != null)
			{
				_service.ActiveMaintenanceSession = reference.TmLanguageDirectionManagementObject.CurrentMaintenanceSession;
			}
			SetActionHandlers(viewPartReference as MaintenanceViewPartReference);
		}

		protected override void OnActivate()
		{
			base.OnActivate();
			SetActionHandlers(ActiveViewPart as MaintenanceViewPartReference);
		}

		protected override bool OnDeactivate()
		{
			if (!base.OnDeactivate())
			{
				return false;
			}
			SetActionHandlers(null);
			return true;
		}

		public override void Dispose()
		{
			_service.ActiveMaintenanceSessionChanged -= Service_ActiveMaintenanceSessionChanged;
			_service.MaintenanceSessionsChanged -= Service_ActiveMaintenanceSessionChanged;
			if (ReferenceEquals(_service.TranslationMemoryManagerView, this))
			{
				_service.TranslationMemoryManagerView = null;
			}
			_explorer?.Dispose();
			_findActionHandler?.Dispose();
			base.Dispose();
		}

		private void Service_ActiveMaintenanceSessionChanged(object sender, EventArgs e)
		{
			ShowMaintenanceSessions();
		}

		/// <summary>
		/// A part for each open session (parts of closed sessions go), the active session's part activated.
		/// </summary>
		private void ShowMaintenanceSessions()
		{
			foreach (MaintenanceViewPartReference closed in ViewParts.OfType<MaintenanceViewPartReference>()
				.Where(r => r.TmLanguageDirectionManagementObject.CurrentMaintenanceSession == null).ToList())
			{
				base.RemoveViewPart(closed);
			}
			foreach (IMaintenanceSession session in _service.MaintenanceSessions)
			{
				if (FindReference(session) == null)
				{
					AddViewPart(new MaintenanceViewPartReference(new MaintenanceViewPart(session)));
				}
			}
			IMaintenanceSession active = _service.ActiveMaintenanceSession;
			MaintenanceViewPartReference activeReference = active == null ? null : FindReference(active);
			if (activeReference != null && !ReferenceEquals(ActiveViewPart, activeReference))
			{
				if (_isControlCreated)
				{
					Activate(activeReference);
				}
				else
				{
					_viewPartToActivate = activeReference;
				}
			}
		}

		/// <summary>
		/// While a session's part is active, the edit actions (318's retargetable copy, cut, paste, undo, redo, find and
		/// replace actions) act on its grid, replace only where the session's memory can be written; with no session's
		/// part active the handlers set here are taken back.
		/// </summary>
		private void SetActionHandlers(MaintenanceViewPartReference reference)
		{
			if (GlobalServices.Context == null || !GlobalServices.Context.TryGetService(out IActionService actionService))
			{
				return;
			}
			foreach (KeyValuePair<string, IRetargetableActionHandler> handler in _actionHandlers)
			{
				IRetargetableAction action = actionService.GetRetargetableAction(handler.Key);
				if (action.Handler == handler.Value)
				{
					action.Handler = null;
				}
			}
			_actionHandlers.Clear();
			IMaintenanceSession session = reference?.TmLanguageDirectionManagementObject.CurrentMaintenanceSession;
			if (!(session?.GetControl() is MaintenanceTranslationMemoryControl grid))
			{
				return;
			}
			_findActionHandler = _findActionHandler ?? new FindActionHandler(_service, _findAndReplaceProvider, _studioWindow);
			_actionHandlers["Find"] = _findActionHandler;
			_actionHandlers["Replace"] = new ReplaceActionHandler(session.IsReadOnly, _findAndReplaceProvider, _service, _studioWindow);
			_actionHandlers["Copy"] = grid.CopyActionHandler;
			_actionHandlers["Cut"] = grid.CutActionHandler;
			_actionHandlers["Paste"] = grid.PasteActionHandler;
			_actionHandlers["Undo"] = grid.UndoActionHandler;
			_actionHandlers["Redo"] = grid.RedoActionHandler;
			foreach (KeyValuePair<string, IRetargetableActionHandler> handler in _actionHandlers)
			{
				actionService.GetRetargetableAction(handler.Key).Handler = handler.Value;
			}
		}

		private MaintenanceViewPartReference FindReference(IMaintenanceSession session)
		{
			return ViewParts.OfType<MaintenanceViewPartReference>().FirstOrDefault(r => ReferenceEquals(r.TmLanguageDirectionManagementObject, session.TmLanguageDirectionManagementObject));
		}

		private void Activate(IViewPartReference reference)
		{
			if (ViewParts.Contains(reference))
			{
				ActiveViewPart = reference;
			}
		}
	}
}
