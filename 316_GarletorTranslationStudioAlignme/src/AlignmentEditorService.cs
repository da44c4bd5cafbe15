using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Globalization.LanguageRegistry;
using Garletor.Core.Processing.Alignment.Api;
using Garletor.Core.Processing.Alignment.Core;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.IntegrationApi;
using Garletor.Platform.Interfaces.UI;
using Garletor.TranslationStudio.AlignmentEditor.Commands;
using Garletor.TranslationStudio.AlignmentEditor.Jobs;

namespace Garletor.TranslationStudio.AlignmentEditor
{
	/// <summary>
	/// The alignment editor's service: it keeps the open alignment sessions and the active one, shows each session in
	/// a view part of the alignment editor view, and carries out the editor's actions on the active session (through
	/// its view part, so that each change can be undone). Documents are read through the installed file types.
	/// </summary>
	internal class AlignmentEditorService : IAlignmentEditorService
	{
		public const string AlignmentEditorViewId = "AlignmentEditorView";

		private readonly IMessageService _messageService;
		private readonly IJobService _jobService;
		private readonly IStudioWindow _studioWindow;
		private readonly List<IAlignmentSession> _sessions = new List<IAlignmentSession>();
		private readonly IOpenAlignmentSettings _openSettings = new OpenAlignmentSettings();
		private AlignmentService _alignmentService;
		private IAlignmentSession _activeSession;
		private int _initializing;

		public AlignmentEditorService(IMessageService messageService, IJobService jobService, IStudioWindow studioWindow)
		{
			_messageService = messageService;
			_jobService = jobService;
			_studioWindow = studioWindow;
			AlignmentGoToEventHandlersDictionary = new Dictionary<Guid, IDisposable>();
		}

		public event EventHandler<SessionChangedEventArgs> ActiveAlignmentSessionChanged;

		public IOpenAlignmentSettings OpenSettings => _openSettings;

		/// <summary>
		/// The alignment core over the installed file types; made when first needed.
		/// </summary>
		public AlignmentService AlignmentService
		{
			get
			{
				if (_alignmentService == null)
				{
					_alignmentService = new AlignmentService(DefaultFileTypeManager.CreateInstance(true), LanguageRegistryApi.Instance.CultureMetadataManager);
				}
				return _alignmentService;
			}
		}

		public Dictionary<Guid, IDisposable> AlignmentGoToEventHandlersDictionary { get; set; }

		public ReadOnlyCollection<IAlignmentSession> AlignmentSessions => _sessions.AsReadOnly();

		public IAlignmentSession ActiveAlignmentSession
		{
			get { return _activeSession; }
			set
			{
				if (_activeSession == value)
				{
					return;
				}
				IAlignmentSession old = _activeSession;
				_activeSession = value;
				ActiveAlignmentSessionChanged?.Invoke(this, new SessionChangedEventArgs(old, value));
			}
		}

		public bool IsInitializing => _initializing > 0;

		public void BeginInitialization()
		{
			_initializing++;
		}

		public void EndInitialization()
		{
			if (_initializing > 0)
			{
				_initializing--;
			}
		}

		#region Sessions

		/// <summary>
		/// Gives the session its document; a session already shown puts it in its view part.
		/// </summary>
		public void SetDocumentOnSession(IBilingualDocument document, IAlignmentSession alignmentSession)
		{
			alignmentSession.Document = document;
			if (alignmentSession.ViewPart is AlignmentEditorViewPart viewPart)
			{
				viewPart.SetDocument(document, alignmentSession.AlignmentList);
			}
		}

		/// <summary>
		/// Keeps the session and shows it in the alignment editor view.
		/// </summary>
		public void AddSession(IAlignmentSession alignmentSession)
		{
			if (!_sessions.Contains(alignmentSession))
			{
				_sessions.Add(alignmentSession);
			}
			IAlignmentEditorView view = AlignmentEditorView;
			if (alignmentSession.ViewPart == null && view != null)
			{
				view.AddAlignmentViewPart(alignmentSession, this);
			}
			OnAlignmentDocumentOpened();
		}

		public void ActivateAlignmentSession(IAlignmentSession session)
		{
			if (session == null)
			{
				return;
			}
			SwitchToAlignmentEditorView();
			if (session.ViewPart is AlignmentEditorViewPart viewPart && AlignmentEditorView is AlignmentEditorView view)
			{
				view.ActivateAlignmentViewPart(viewPart);
			}
			ActiveAlignmentSession = session;
		}

		public void SwitchToAlignmentEditorView()
		{
			IView view = AlignmentEditorView;
			if (view != null && _studioWindow.ActiveView != view)
			{
				_studioWindow.ActiveView = view;
			}
		}

		/// <summary>
		/// Closes the session, asking first to save changes it has; false when the user keeps it open.
		/// </summary>
		public bool CloseAlignmentSession(IAlignmentSession session)
		{
			if (session == null || !_sessions.Contains(session))
			{
				return true;
			}
			Buttons answer = AskToSaveChanges(session);
			if (answer == Buttons.Cancel)
			{
				return false;
			}
			if (answer == Buttons.Yes)
			{
				IJob job = ScheduleSave(session, false);
				if (job == null)
				{
					return false;
				}
				job.Finished += finished =>
				{
					if (finished.Status == JobStatus.Completed)
					{
						RemoveSession(session);
					}
				};
				return true;
			}
			RemoveSession(session);
			return true;
		}

		/// <summary>
		/// Asks whether to save the session's changes before it closes; No when it has none.
		/// </summary>
		private Buttons AskToSaveChanges(IAlignmentSession session)
		{
			if (session.Document == null || !session.Document.IsDirty)
			{
				return Buttons.No;
			}
			return _messageService.AskYesNoCancelQuestion(string.Format(StringResources.AlignmentDocument_SaveBeforeClose,
				Path.GetFileName(session.GarletorAlignFilePath)));
		}

		public bool CloseAllAlignmentSessions()
		{
			foreach (IAlignmentSession session in _sessions.ToList())
			{
				if (!CloseAlignmentSession(session))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Takes the session out of the editor: its view part goes, the next session becomes active.
		/// </summary>
		private void RemoveSession(IAlignmentSession session)
		{
			_sessions.Remove(session);
			UnsubscribeFromGoToAlignmentEvent(session);
			if (session.ViewPart is AlignmentEditorViewPart viewPart && AlignmentEditorView is AlignmentEditorView view)
			{
				view.RemoveAlignmentViewPart(viewPart);
			}
			if (ActiveAlignmentSession == session)
			{
				ActiveAlignmentSession = _sessions.LastOrDefault();
			}
			session.ViewPart?.Dispose();
			session.ViewPart = null;
			session.Dispose();
		}

		public void OnAlignmentDocumentOpened()
		{
			GlobalServices.Context?.GetService<IEventAggregator>()?.Publish(new Events.AlignmentEditorDocumentOpenedEvent());
		}

		/// <summary>
		/// Before the user closes a session's view part: the session is asked to close (saving its changes).
		/// </summary>
		public bool OnRemovingViewPart(IViewPart viewPart)
		{
			IAlignmentSession session = _sessions.FirstOrDefault(s => s.ViewPart == viewPart);
			if (session == null)
			{
				return true;
			}
			Buttons answer = AskToSaveChanges(session);
			if (answer == Buttons.Cancel)
			{
				return false;
			}
			if (answer == Buttons.Yes)
			{
				return ScheduleSave(session, false) != null;
			}
			return true;
		}

		/// <summary>
		/// The view has already let go of the view part, so taking the session out leaves the view as it is.
		/// </summary>
		public void OnViewPartRemoved(IViewWithParts view, IViewPart viewPart)
		{
			IAlignmentSession session = _sessions.FirstOrDefault(s => s.ViewPart == viewPart);
			if (session != null)
			{
				RemoveSession(session);
			}
		}

		public void OnActiveViewPartChanged(IViewWithParts view, IViewPart viewPart)
		{
			IAlignmentSession session = _sessions.FirstOrDefault(s => s.ViewPart == viewPart);
			if (session != null)
			{
				ActiveAlignmentSession = session;
			}
		}

		public void SubscribeToGoToAlignmentEvent(IAlignmentSession session, IDisposable handler)
		{
			UnsubscribeFromGoToAlignmentEvent(session);
			AlignmentGoToEventHandlersDictionary[session.Id] = handler;
		}

		public void UnsubscribeFromGoToAlignmentEvent(IAlignmentSession session)
		{
			IDisposable handler;
			if (session != null && AlignmentGoToEventHandlersDictionary.TryGetValue(session.Id, out handler))
			{
				handler.Dispose();
				AlignmentGoToEventHandlersDictionary.Remove(session.Id);
			}
		}

		private IAlignmentEditorView AlignmentEditorView
		{
			get
			{
				IView view;
				return _studioWindow != null && _studioWindow.Views.TryGetValue(AlignmentEditorViewId, out view) ? view as IAlignmentEditorView : null;
			}
		}

		#endregion

		#region Saving

		public void SaveAlignmnetSession()
		{
			if (ActiveAlignmentSession != null)
			{
				ScheduleSave(ActiveAlignmentSession, false);
			}
		}

		public void SaveAlignmnetSessionAs()
		{
			if (ActiveAlignmentSession != null)
			{
				ScheduleSave(ActiveAlignmentSession, true);
			}
		}

		/// <summary>
		/// Saves the session in a background job: a retrofit into its retrofit file, an alignment into its file, or into
		/// a file the user names when asked to or when the alignment is still in its temporary file. Null when the user
		/// names no file.
		/// </summary>
		private IJob ScheduleSave(IAlignmentSession session, bool saveAs)
		{
			if (session.SessionViewMode == AlignmentSessionViewMode.Retrofit)
			{
				return _jobService.ScheduleJob(new SaveRetrofitJobRequest(session, session.GarletorAlignFilePath, this));
			}
			if (!saveAs && !session.HasTemporaryGarletorAlignFile)
			{
				return _jobService.ScheduleJob(new SaveAlignmentJobRequest(session, session.GarletorAlignFilePath, false, this));
			}
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Title = StringResources.AlignmentDocument_SaveAs;
				dialog.Filter = StringResources.AlignmentReportFiles_Filter;
				dialog.DefaultExt = StringResources.AlignmentReportFiles_DefaultExtension;
				dialog.InitialDirectory = OpenSettings.GarletorAlignSourceFolder;
				dialog.FileName = Path.GetFileName(session.GarletorAlignFilePath);
				if (dialog.ShowDialog(_studioWindow?.DefaultOwnerWindow) != DialogResult.OK)
				{
					return null;
				}
				OpenSettings.GarletorAlignSourceFolder = Path.GetDirectoryName(dialog.FileName);
				return _jobService.ScheduleJob(new SaveAlignmentJobRequest(session, dialog.FileName, true, this));
			}
		}

		#endregion

		#region Editing the active session

		private AlignmentEditorViewPart ActiveViewPart => ActiveAlignmentSession?.ViewPart as AlignmentEditorViewPart;

		public void InsertSegment(bool beforeCurrentSegment)
		{
			AlignmentEditorViewPart viewPart = ActiveViewPart;
			if (viewPart == null)
			{
				return;
			}
			viewPart.AddUndoCommand(new InsertSegmentCommand(viewPart.AlignmentModel, viewPart.Control, ActiveAlignmentSession.Document,
				beforeCurrentSegment, viewPart.TelemetryRecorder) { AfterCommandExecuted = viewPart.Refresh });
		}

		public void SplitCurrentSegment()
		{
			AlignmentEditorViewPart viewPart = ActiveViewPart;
			if (viewPart == null)
			{
				return;
			}
			viewPart.AddUndoCommand(new SplitCurrentSegmentCommand(viewPart.AlignmentModel, viewPart.Control, ActiveAlignmentSession.Document,
				viewPart.TelemetryRecorder) { AfterCommandExecuted = viewPart.Refresh });
		}

		/// <summary>
		/// The selected segments become one alignment.
		/// </summary>
		public void AddAlignment()
		{
			AlignmentEditorViewPart viewPart = ActiveViewPart;
			if (viewPart == null)
			{
				return;
			}
			viewPart.AddUndoCommand(new ChangeAlignmentCommand(viewPart.AlignmentModel, viewPart.SourceSelectedSegments.ToList(),
				viewPart.TargetSelectedSegments.ToList(), AlignmentModel.UpdateMode.Add, StringResources.AddAlignmentCommand_Name) { AfterCommandExecuted = viewPart.Refresh });
		}

		public void ConnectOneToOne(IEnumerable<DocumentSegmentId> leftIds, IEnumerable<DocumentSegmentId> rightIds)
		{
			AlignmentEditorViewPart viewPart = ActiveViewPart;
			if (viewPart == null)
			{
				return;
			}
			viewPart.AddUndoCommand(new ChangeAlignmentCommand(viewPart.AlignmentModel, leftIds.ToList(), rightIds.ToList(),
				AlignmentModel.UpdateMode.ConnectOneToOne, StringResources.AddAlignmentCommand_Name) { AfterCommandExecuted = viewPart.Refresh });
		}

		/// <summary>
		/// The alignments of the selected segments are taken apart.
		/// </summary>
		public void RemoveAlignment()
		{
			AlignmentEditorViewPart viewPart = ActiveViewPart;
			if (viewPart == null)
			{
				return;
			}
			viewPart.AddUndoCommand(new ChangeAlignmentCommand(viewPart.AlignmentModel, viewPart.SourceSelectedSegments.ToList(),
				viewPart.TargetSelectedSegments.ToList(), AlignmentModel.UpdateMode.Remove, StringResources.RemoveAlignmentCommand_Name) { AfterCommandExecuted = viewPart.Refresh });
		}

		public void RemoveAllAlignments()
		{
			AlignmentEditorViewPart viewPart = ActiveViewPart;
			if (viewPart == null)
			{
				return;
			}
			viewPart.AddUndoCommand(new RemoveAllAlignmentsCommand(viewPart.AlignmentModel) { AfterCommandExecuted = viewPart.Refresh });
		}

		public void ConfirmAlignment()
		{
			SetConfirmation(true);
		}

		public void RejectAlignment()
		{
			SetConfirmation(false);
		}

		private void SetConfirmation(bool confirmed)
		{
			AlignmentEditorViewPart viewPart = ActiveViewPart;
			if (viewPart == null)
			{
				return;
			}
			List<AlignmentData> selected = viewPart.AlignmentModel.GetAlignments(viewPart.SourceSelectedSegments, viewPart.TargetSelectedSegments)
				.Where(a => a.LeftIds.Count > 0 && a.RightIds.Count > 0 && a.Confirmed != confirmed).ToList();
			if (selected.Count == 0 && viewPart.ActiveAlignment != null && viewPart.ActiveAlignment.Confirmed != confirmed)
			{
				selected.Add(viewPart.ActiveAlignment);
			}
			if (selected.Count > 0)
			{
				viewPart.AddUndoCommand(new ConfirmAlignmentCommand(viewPart.AlignmentModel, confirmed, selected) { AfterCommandExecuted = viewPart.Refresh });
			}
		}

		public void ConfirmAllAlignments()
		{
			AlignmentEditorViewPart viewPart = ActiveViewPart;
			if (viewPart == null)
			{
				return;
			}
			viewPart.AddUndoCommand(new ConfirmAllAlignmentsCommand(viewPart.AlignmentModel, true) { AfterCommandExecuted = viewPart.Refresh });
		}

		#endregion
	}
}
