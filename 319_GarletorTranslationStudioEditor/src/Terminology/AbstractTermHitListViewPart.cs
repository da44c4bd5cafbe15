using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;
using Microsoft.Extensions.Logging;
using HitList = Garletor.TranslationStudio.Terminology.HitList.HitList;

namespace Garletor.TranslationStudio.Editor.Terminology
{
	/// <summary>
	/// What the editor's term windows share: a control over the terminology hit list (172), laid out by the editor's hit
	/// list settings, and the searches of the project's termbases (<see cref="ProjectTermbaseSearch"/>) run as jobs, a new
	/// one cancelling the one before it; their hits (and those of a recognition) are shown on the window's thread.
	/// </summary>
	internal abstract class AbstractTermHitListViewPart<TControl> : AbstractViewPart where TControl : UserControl, IInternalUIControl
	{
		private readonly IEditorPreferences _editorPreferences;
		private readonly IEventAggregator _eventAggregator;
		private readonly ILogger _logger;
		private readonly TermBaseJobQueue _jobQueue = new TermBaseJobQueue();
		private readonly string _failure;
		private HitList _hitList;
		private TControl _control;
		private SynchronizationContext _windowContext;

		protected AbstractTermHitListViewPart(IEditorPreferences editorPreferences, IEventAggregator eventAggregator, ILogger logger, string failure)
		{
			_editorPreferences = editorPreferences;
			_eventAggregator = eventAggregator;
			_logger = logger;
			_failure = failure;
		}

		/// <summary>
		/// The hit list that shows the terms found.
		/// </summary>
		public HitList HitList
		{
			get
			{
				GetControl();
				return _hitList;
			}
		}

		/// <summary>
		/// The window's control once it is made (else null).
		/// </summary>
		protected TControl MadeControl => _control;

		public override IInternalUIControl GetControl()
		{
			if (_control == null)
			{
				// The fields each termbase shows are picked on the hit list settings page, which waits with the rest of
				// the folder: until then the terms and their translations are shown without fields.
				_hitList = new HitList(_eventAggregator)
				{
					HitListSettings = _editorPreferences.HitListSettings,
					VisibleFieldsByProvider = new List<Garletor.TranslationStudio.Terminology.HitList.VisibleProviderFields>()
				};
				_control = CreateControl(_hitList);
			}
			return _control;
		}

		/// <summary>
		/// Makes the window's control over the hit list.
		/// </summary>
		protected abstract TControl CreateControl(HitList hitList);

		/// <summary>
		/// Raised on the window's thread once hits are shown.
		/// </summary>
		protected abstract void OnHitsShown();

		protected override void OnInit(ISettingsGroup settings)
		{
			_windowContext = SynchronizationContext.Current;
		}

		public override void Dispose()
		{
			_jobQueue.Cancel();
			_control?.Dispose();
			base.Dispose();
		}

		/// <summary>
		/// Runs a search (handed the job's cancel check and the logger) as the newest job.
		/// </summary>
		protected void AddSearch(Func<Func<bool>, ILogger, ProjectTermbaseSearch.TermSearchResult> search)
		{
			_jobQueue.Add(new TermSearchJob(this, search));
		}

		/// <summary>
		/// Cancels the running search and empties the list.
		/// </summary>
		protected void Clear()
		{
			_jobQueue.Cancel();
			Show(null);
		}

		/// <summary>
		/// Shows the hits of a search or a recognition (none: an empty list) on the window's thread.
		/// </summary>
		protected void Show(ProjectTermbaseSearch.TermSearchResult result)
		{
			void ShowResult()
			{
				ProjectTermbaseSearch.Show(HitList, result);
				OnHitsShown();
			}

			if (_windowContext == null || _windowContext == SynchronizationContext.Current)
			{
				ShowResult();
			}
			else
			{
				_windowContext.Post(state => ShowResult(), null);
			}
		}

		/// <summary>
		/// One search; its hits are shown unless a newer search cancelled it.
		/// </summary>
		private sealed class TermSearchJob : ITermBaseJob
		{
			private readonly AbstractTermHitListViewPart<TControl> _viewPart;
			private readonly Func<Func<bool>, ILogger, ProjectTermbaseSearch.TermSearchResult> _search;

			public TermSearchJob(AbstractTermHitListViewPart<TControl> viewPart, Func<Func<bool>, ILogger, ProjectTermbaseSearch.TermSearchResult> search)
			{
				_viewPart = viewPart;
				_search = search;
			}

			public bool Cancelled { get; set; }

			public void Execute()
			{
				try
				{
					var result = _search(() => Cancelled, _viewPart._logger);
					if (!Cancelled)
					{
						_viewPart.Show(result);
					}
				}
				catch (Exception exception)
				{
					_viewPart._logger?.LogError(exception, _viewPart._failure);
				}
			}
		}
	}
}
