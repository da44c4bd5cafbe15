using System;
using System.Drawing;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.TranslationMemoryManager.ActionHandlers;
using Garletor.TranslationStudio.TranslationMemoryManager.FindAndReplace;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
	/// <summary>
	/// The translation memory manager's view: its explorer (<see cref="TranslationMemoryExplorerControl"/>) in the
	/// explorer bar, and a view part in its centre for each maintenance session open in the manager's service
	/// (<see cref="MaintenanceViewPart"/>), the active session's part the active one. Closing a session's part closes
	/// the session, unless it has changes not committed. While a session's part is active, the find and replace
	/// actions find and replace in its grid.
	/// </summary>
	internal class TranslationMemoryManagerView : AbstractDockingView, ITranslationMemoryManagerView
	{
		private readonly TranslationMemoryManagementService _service;
		private readonly IMessageService _messageService;
		private readonly IStudioWindow _studioWindow;
		private readonly MaintenanceFindAndReplaceProvider _findAndReplaceProvider;
		private FindActionHandler _findActionHandler;
		private ReplaceActionHandler _replaceActionHandler;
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
			SetFindAndReplaceHandlers(viewPartReference as MaintenanceViewPartReference);
		}

		protected override void OnActivate()
		{
			base.OnActivate();
			SetFindAndReplaceHandlers(ActiveViewPart as MaintenanceViewPartReference);
		}

		protected override bool OnDeactivate()
		{
			if (!base.OnDeactivate())
			{
				return false;
			}
			SetFindAndReplaceHandlers(null);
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
		/// The find and replace actions (318's retargetable actions) act on the session's grid, replace only where the
		/// session's memory can be written; with no session's part active they are taken back.
		/// </summary>
		private void SetFindAndReplaceHandlers(MaintenanceViewPartReference reference)
		{
			if (GlobalServices.Context == null || !GlobalServices.Context.TryGetService(out IActionService actionService))
			{
				return;
			}
			IRetargetableAction find = actionService.GetRetargetableAction("Find");
			IRetargetableAction replace = actionService.GetRetargetableAction("Replace");
			IMaintenanceSession session = reference?.TmLanguageDirectionManagementObject.CurrentMaintenanceSession;
			if (session == null)
			{
				if (find.Handler != null && find.Handler == _findActionHandler)
				{
					find.Handler = null;
				}
				if (replace.Handler != null && replace.Handler == _replaceActionHandler)
				{
					replace.Handler = null;
				}
				return;
			}
			_findActionHandler = _findActionHandler ?? new FindActionHandler(_service, _findAndReplaceProvider, _studioWindow);
			_replaceActionHandler = new ReplaceActionHandler(session.IsReadOnly, _findAndReplaceProvider, _service, _studioWindow);
			find.Handler = _findActionHandler;
			replace.Handler = _replaceActionHandler;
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
