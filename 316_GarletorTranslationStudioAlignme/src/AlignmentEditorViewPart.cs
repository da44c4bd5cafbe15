/*
 * Adapts one alignment session's editor control to the platform's view part model. The constructor
 * ties the session to this part and re-raises the control's three events with the part as sender.
 * It also subscribes to go-to requests through the service, listens for changes to the session's
 * alignment list, and loads the document and alignments. On activation the part tells the service
 * that its session is the active one, then assigns the retargetable action handlers. Deactivation
 * and Dispose unassign those handlers, and Dispose also undoes both subscriptions and disposes the
 * control.
 */
using System;
using System.Collections.Generic;
using Garletor.Core.Processing.Alignment.Core;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.AlignmentEditor.EditorControl;
using Garletor.TranslationStudio.Common.RetargetableActions;

namespace Garletor.TranslationStudio.AlignmentEditor
{
	/// <summary>
	/// The view part of one alignment session in the alignment editor view: its control shows the session's document
	/// and alignments; the cut, copy and paste actions act on its editor while it is active.
	/// </summary>
	internal class AlignmentEditorViewPart : AbstractViewPart, IAlignmentEditorViewPart
	{
		private readonly IAlignmentSession _session;
		private readonly IAlignmentEditorService _service;
		private readonly AlignmentEditorViewPartControl _control;
		private readonly IRetargetableActionHandlersManager _actionHandlersManager;
		private readonly IActionService _actionService;
		/// <summary>
		/// Resolved on first read and then cached.
		/// </summary>
		private IAlignmentTelemetryRecorder _telemetryRecorder;

		public AlignmentEditorViewPart(IAlignmentSession session, IAlignmentEditorService service, AlignmentEditorViewPartControl control,
			IRetargetableActionHandlersManager actionHandlersManager, IActionService actionService)
		{
			_actionService = actionService;
			_session = session;
			_service = service;
			_control = control;
			_actionHandlersManager = actionHandlersManager;
			// The session points back to this part from construction onward.
			_session.ViewPart = this;
			// The control's events are re-raised with this part as sender, so listeners receive
			// the view part and not the control.
			_control.SelectedSegmentsChanged += (sender, e) => SelectedSegmentsChanged?.Invoke(this, e);
			_control.ActiveAlignmentChanged += (sender, e) => ActiveAlignmentChanged?.Invoke(this, e);
			_control.IsDirtyChanged += (sender, e) => IsDirtyChanged?.Invoke(this, e);
			// The control returns the subscription and the service keeps it under the session.
			// Dispose ends it through UnsubscribeFromGoToAlignmentEvent.
			_service.SubscribeToGoToAlignmentEvent(_session, _control.SubscribeToGoTo(_service));
			_session.AlignmentListChanged += SessionOnAlignmentListChanged;
			// The initial load wraps the session's own alignment list, so edits in the editor
			// change that list.
			SetDocument(_session.Document, _session.AlignmentList);
		}

		/// <summary>
		/// The session got other alignments (a realignment): the editor shows them.
		/// </summary>
		private void SessionOnAlignmentListChanged(object sender, EventArgs e)
		{
			// The event can arrive on another thread. In that case the handler re-posts itself to
			// the control's UI thread and returns.
			if (_control.InvokeRequired)
			{
				_control.BeginInvoke(new EventHandler(SessionOnAlignmentListChanged), sender, e);
				return;
			}
			// The model is rebuilt only when it does not already wrap this exact list instance. A
			// list the control itself wrote back to the session therefore does not reset the model
			// or the active alignment.
			if (_control.AlignmentModel == null || !ReferenceEquals(_session.AlignmentList, _control.AlignmentModel.Alignments))
			{
				// A null list becomes an empty model, so the control never holds a null model
				// after this call.
				_control.SetAlignmentModel(_session.AlignmentList ?? new List<AlignmentData>());
				_control.Refresh();
			}
		}

		public event EventHandler SelectedSegmentsChanged;

		public event EventHandler ActiveAlignmentChanged;

		public event EventHandler IsDirtyChanged;

		/// <summary>
		/// The part's id is the session id as a string, so each session's part has its own id.
		/// </summary>
		public override string Id => _session.Id.ToString();

		/// <summary>
		/// Becomes true once the platform has called OnInit.
		/// </summary>
		public bool IsInitialized { get; private set; }

		public AlignmentEditorViewPartControl Control => _control;

		/// <summary>
		/// The editor's telemetry recorder, which the application's container has (the session's has not).
		/// </summary>
		public IAlignmentTelemetryRecorder TelemetryRecorder => _telemetryRecorder ?? (_telemetryRecorder = StudioPluginManager.Resolve<IAlignmentTelemetryRecorder>());

		public AlignmentModel AlignmentModel => _control.AlignmentModel;

		public IEnumerable<DocumentSegmentId> SourceSelectedSegments => _control.SourceSelectedSegments;

		public IEnumerable<DocumentSegmentId> TargetSelectedSegments => _control.TargetSelectedSegments;

		public AlignmentData ActiveAlignment => _control.ActiveAlignment;

		public IAlignmentSession AlignmentSession => _session;

		public SelectionInfo SelectionInfo => _control.SelectionInfo;

		/// <summary>
		/// Shows the document with the alignments; the session's alignment list is the model the editor changes.
		/// </summary>
		public void SetDocument(IBilingualDocument document, List<AlignmentData> alignments)
		{
			// The document is set first: this clears the selection. Setting the model then clears
			// the active alignment, and Refresh redraws both.
			_control.SetDocument(document);
			_control.SetAlignmentModel(alignments ?? new List<AlignmentData>());
			_control.Refresh();
		}

		public void AddUndoCommand(IUndoCommand command)
		{
			_control.AddUndoCommand(command);
		}

		public void SetEditorDocumentIsDirty(bool isDirty)
		{
			_control.SetIsDirty(isDirty);
		}

		protected override void OnInit(ISettingsGroup settings)
		{
			base.OnInit(settings);
			IsInitialized = true;
		}

		public override IInternalUIControl GetControl()
		{
			return _control;
		}

		public override void OnActivate()
		{
			base.OnActivate();
			// The service learns the active session before the handlers are assigned.
			_service.ActivateAlignmentSession(_session);
			// Handlers are assigned only when an action service was injected.
			if (_actionService != null)
			{
				_actionHandlersManager?.AssignHandlers(_actionService);
			}
		}

		public override bool OnDeactivate()
		{
			// Handlers are unassigned before the base deactivation runs.
			if (_actionService != null)
			{
				_actionHandlersManager?.UnassignHandlers(_actionService);
			}
			return base.OnDeactivate();
		}

		public override void Refresh()
		{
			base.Refresh();
			_control.Refresh();
		}

		public override void Dispose()
		{
			// Teardown runs in this order: go-to subscription, list handler, action handlers, then
			// the control.
			_service.UnsubscribeFromGoToAlignmentEvent(_session);
			_session.AlignmentListChanged -= SessionOnAlignmentListChanged;
			if (_actionService != null)
			{
				_actionHandlersManager?.UnassignHandlers(_actionService);
			}
			_control.Dispose();
			base.Dispose();
		}
	}
}
