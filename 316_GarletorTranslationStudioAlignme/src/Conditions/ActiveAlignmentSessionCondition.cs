using System;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.PluginManagement;

namespace Garletor.TranslationStudio.AlignmentEditor.Conditions
{
	/// <summary>
	/// True while an alignment session is active. The value is worked out again when another session becomes active
	/// and when the active session's document, alignments, selection or active alignment change; the conditions built
	/// on it narrow the value down.
	/// </summary>
	internal class ActiveAlignmentSessionCondition : AbstractCondition, IActiveAlignmentSessionCondition
	{
		private readonly IAlignmentEditorService _service;
		private IAlignmentSession _session;
		private IAlignmentEditorViewPart _viewPart;
		private AlignmentModel _alignmentModel;

		/// <summary>
		/// Conditions are made by the container, which has the alignment editor service.
		/// </summary>
		public ActiveAlignmentSessionCondition()
			: this(StudioPluginManager.Resolve<IAlignmentEditorService>())
		{
		}

		internal ActiveAlignmentSessionCondition(IAlignmentEditorService service)
		{
			_service = service;
			if (_service != null)
			{
				_service.ActiveAlignmentSessionChanged += ServiceOnActiveAlignmentSessionChanged;
				_session = _service.ActiveAlignmentSession;
				RegisterEvents();
			}
		}

		protected IAlignmentSession ActiveAlignmentSession => _service?.ActiveAlignmentSession;

		protected override bool GetValue()
		{
			return ActiveAlignmentSession != null;
		}

		/// <summary>
		/// Listens to the active session, its view part and its alignments.
		/// </summary>
		protected virtual void RegisterEvents()
		{
			if (_session == null)
			{
				return;
			}
			_session.DocumentChanged += OnSessionChanged;
			_session.AlignmentListChanged += OnSessionChanged;
			_viewPart = _session.ViewPart;
			if (_viewPart != null)
			{
				_viewPart.SelectedSegmentsChanged += OnSessionChanged;
				_viewPart.ActiveAlignmentChanged += OnSessionChanged;
				_viewPart.IsDirtyChanged += ViewPartOnIsDirtyChanged;
				_alignmentModel = _viewPart.AlignmentModel;
				if (_alignmentModel != null)
				{
					_alignmentModel.AlignmentsChanged += OnSessionChanged;
				}
			}
		}

		protected virtual void UnregisterEvents()
		{
			if (_session == null)
			{
				return;
			}
			_session.DocumentChanged -= OnSessionChanged;
			_session.AlignmentListChanged -= OnSessionChanged;
			if (_viewPart != null)
			{
				_viewPart.SelectedSegmentsChanged -= OnSessionChanged;
				_viewPart.ActiveAlignmentChanged -= OnSessionChanged;
				_viewPart.IsDirtyChanged -= ViewPartOnIsDirtyChanged;
			}
			if (_alignmentModel != null)
			{
				_alignmentModel.AlignmentsChanged -= OnSessionChanged;
			}
			_viewPart = null;
			_alignmentModel = null;
		}

		/// <summary>
		/// Only the conditions that depend on the dirty state look at it.
		/// </summary>
		protected virtual void OnActiveViewPartIsDirtyChanged()
		{
		}

		private void ServiceOnActiveAlignmentSessionChanged(object sender, SessionChangedEventArgs e)
		{
			UnregisterEvents();
			_session = _service.ActiveAlignmentSession;
			RegisterEvents();
			UpdateValue();
		}

		/// <summary>
		/// A session's view part and its model come after the session; once they are there they are listened to.
		/// </summary>
		private void OnSessionChanged(object sender, EventArgs e)
		{
			if (_session != null && (_viewPart != _session.ViewPart || (_viewPart != null && _alignmentModel != _viewPart.AlignmentModel)))
			{
				UnregisterEvents();
				RegisterEvents();
			}
			UpdateValue();
		}

		private void ViewPartOnIsDirtyChanged(object sender, EventArgs e)
		{
			OnActiveViewPartIsDirtyChanged();
		}
	}
}
