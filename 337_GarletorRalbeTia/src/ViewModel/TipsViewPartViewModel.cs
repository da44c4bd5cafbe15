/*
 * Keeps the tip list shown for one context and switches it between two filter modes, set by the
 * all-tips and new-tips commands. Each command flip and each refresh event asks the service's
 * provider for a whole new collection, which replaces FilteredTips. The two command guards are
 * then re-evaluated, so only the command for the other mode is enabled.
 */
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.RalbeTia.Events;
using Garletor.RalbeTia.Interfaces;
using Garletor.RalbeTia.Services;
using System;
using System.Collections.ObjectModel;

namespace Garletor.RalbeTia.ViewModel
{
	internal class TipsViewPartViewModel : ViewModelBase
	{
		private readonly IEventAggregator _eventAggregator;
		private ObservableCollection<IClickableTipViewModel> _filteredTips;
		private readonly IRalbeTiaService _ralbeTiaService;
		private readonly string _context;
		private readonly IRalbeTiaTelemetryRecorder _ralbeTiaTelemetryRecorder;
		private readonly IMessageService _messageService;
		/// <summary>
		/// Starts true, so at first only the new-tips command can execute.
		/// </summary>
		private bool _areAllTipsDisplayed = true;

		public TipsViewPartViewModel(
			IEventAggregator eventAggregator,
			IRalbeTiaService ralbeTiaService,
			string context,
			IRalbeTiaTelemetryRecorder ralbeTiaTelemetryRecorder,
			IMessageService messageService)
		{
			_ralbeTiaTelemetryRecorder = ralbeTiaTelemetryRecorder;
			_messageService = messageService;
			_context = context;
			_ralbeTiaService = ralbeTiaService;
			_eventAggregator = eventAggregator;
			// With no aggregator there is no subscription, and the list refreshes only through the
			// commands.
			_eventAggregator?.GetEvent<RefreshTipsOnViewPartEvent>().Subscribe(Refresh);
			// Starts empty, since nothing is fetched until a command runs or a refresh event
			// arrives.
			FilteredTips = new ObservableCollection<IClickableTipViewModel>();
		}

		public ObservableCollection<IClickableTipViewModel> FilteredTips
		{
			get => _filteredTips;
			// The whole collection is swapped, so the change notification is what makes bindings
			// pick up the new tips.
			set
			{
				_filteredTips = value;
				RaisePropertyChanged(nameof(FilteredTips));
			}
		}

		public void Execute_AllTipsCommand()
		{
			_areAllTipsDisplayed = true;
			UpdateFilteredList();
		}

		private void UpdateFilteredList()
		{
			Refresh();
			// Both guards must be re-queried, because one flag change enables one command and
			// disables the other.
			RaiseCanExecuteChangedEvent(nameof(CanExecute_AllTipsCommand));
			RaiseCanExecuteChangedEvent(nameof(CanExecute_NewTipsCommand));
		}

		public bool CanExecute_AllTipsCommand() => !_areAllTipsDisplayed;

		public void Execute_NewTipsCommand()
		{
			_areAllTipsDisplayed = false;
			UpdateFilteredList();
		}

		public bool CanExecute_NewTipsCommand() => _areAllTipsDisplayed;

		internal void Refresh()
		{
			// If the service or its provider is null, FilteredTips becomes null rather than empty;
			// a new WindowBuilder is built on every refresh.
			FilteredTips = _ralbeTiaService?.Provider?.GetContextSpecificTips(
				_context,
				_areAllTipsDisplayed,
				new WindowBuilder(_ralbeTiaService, _ralbeTiaTelemetryRecorder, _eventAggregator, _messageService),
				_ralbeTiaTelemetryRecorder);
		}

		/// <summary>
		/// This overload matches the event subscription signature and ignores the payload.
		/// </summary>
		private void Refresh(RefreshTipsOnViewPartEvent refreshEvent)
		{
			Refresh();
		}
	}
}
