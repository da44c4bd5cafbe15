using System;
using System.Collections.Generic;
using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.RalbeTia.Commands;
using Garletor.RalbeTia.Events;
using Garletor.RalbeTia.Interfaces;

namespace Garletor.RalbeTia.ViewModel
{
	/// <summary>
	/// Shows tips one at a time, with the previous and next ones a step away. The time tracker learns
	/// which tip is on screen, so that tips looked at long enough count as seen. Another list of tips
	/// comes with <see cref="CurrentTipEvent"/>.
	/// </summary>
	public class TipsWizardViewModel : ViewModelBase, IRalbeTiaViewModel, IDisposable
	{
		private readonly ITimeTracker _timeTracker;
		private readonly IDisposable _currentTipSubscription;
		private List<ITipViewModel> _tips = new List<ITipViewModel>();
		private int _currentIndex;

		public TipsWizardViewModel(IEventAggregator eventAggregator, ICommand closeCommand, ITimeTracker timeTracker, List<ITipViewModel> tips, int currentIndex)
		{
			_timeTracker = timeTracker;
			CloseCommand = closeCommand;
			ViewAllTipsCommand = new ViewAllTipsCommand(eventAggregator);
			NextCommand = new DelegateCommand(() => MoveTo(_currentIndex + 1), () => _currentIndex < _tips.Count - 1);
			PreviousCommand = new DelegateCommand(() => MoveTo(_currentIndex - 1), () => _currentIndex > 0);
			_currentTipSubscription = eventAggregator.GetEvent<CurrentTipEvent>().Subscribe(OnCurrentTip);
			SetTips(tips, currentIndex);
		}

		public string Id => nameof(TipsWizardViewModel);

		public ICommand CloseCommand { get; set; }

		public ICommand ViewAllTipsCommand { get; }

		public DelegateCommand NextCommand { get; }

		public DelegateCommand PreviousCommand { get; }

		/// <summary>
		/// Whether the page offers the list of all tips.
		/// </summary>
		public bool ShowAllTips
		{
			get => Get<bool>();
			private set => Set(value);
		}

		public ITipViewModel CurrentTip
		{
			get => Get<ITipViewModel>();
			private set => Set(value);
		}

		/// <summary>
		/// "2 / 5" for the second of five tips.
		/// </summary>
		public string Position => _tips.Count == 0 ? string.Empty : string.Format(StringResources.TipsWizard_Position, _currentIndex + 1, _tips.Count);

		private void OnCurrentTip(CurrentTipEvent currentTip)
		{
			ShowAllTips = currentTip.ShowAllTips;
			SetTips(currentTip.Tips, currentTip.Tips.FindIndex(t => t.TipInfo.Id == currentTip.TipId));
		}

		/// <summary>
		/// An index outside the list shows its first tip.
		/// </summary>
		private void SetTips(List<ITipViewModel> tips, int currentIndex)
		{
			_tips = tips ?? new List<ITipViewModel>();
			_currentIndex = currentIndex >= 0 && currentIndex < _tips.Count ? currentIndex : 0;
			CurrentTip = _tips.Count == 0 ? null : _tips[_currentIndex];
			_timeTracker.SetCurrentTip(CurrentTip?.TipInfo.Id);
			OnMoved();
		}

		private void MoveTo(int index)
		{
			if (index < 0 || index >= _tips.Count)
			{
				return;
			}

			_currentIndex = index;
			CurrentTip = _tips[index];
			_timeTracker.TrackTipTime(CurrentTip.TipInfo.Id);
			OnMoved();
		}

		private void OnMoved()
		{
			OnPropertyChanged(nameof(Position));
			NextCommand.RaiseCanExecuteChanged();
			PreviousCommand.RaiseCanExecuteChanged();
		}

		public void Dispose()
		{
			_currentTipSubscription.Dispose();
		}
	}
}
