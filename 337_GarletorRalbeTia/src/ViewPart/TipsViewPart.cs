using System;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.Services;
using Garletor.RalbeTia.Interfaces;
using Garletor.RalbeTia.ViewModel;
using Garletor.RalbeTia.ViewPart.View;

namespace Garletor.RalbeTia.ViewPart
{
	/// <summary>
	/// The useful tips panel: the tips for the view the user is in (the view's id is the tips'
	/// context), all of them or the new ones only. It follows the view activated.
	/// </summary>
	internal class TipsViewPart : AbstractViewPart
	{
		private readonly IEventAggregator _eventAggregator;
		private readonly IRalbeTiaService _ralbeTiaService;
		private readonly IRalbeTiaTelemetryRecorder _ralbeTiaTelemetryRecorder;
		private readonly IMessageService _messageService;
		private readonly IDisposable _viewActivatedSubscription;
		private TipInfoView _control;
		private TipsViewPartViewModel _viewModel;

		public TipsViewPart(IEventAggregator eventAggregator, IRalbeTiaService ralbeTiaService, IRalbeTiaTelemetryRecorder ralbeTiaTelemetryRecorder, IMessageService messageService)
		{
			_eventAggregator = eventAggregator;
			_ralbeTiaService = ralbeTiaService;
			_ralbeTiaTelemetryRecorder = ralbeTiaTelemetryRecorder;
			_messageService = messageService;
			_viewActivatedSubscription = eventAggregator.GetEvent<ViewActivatedEvent>().Subscribe(e => ShowTipsFor(e.ViewId));
		}

		public override IInternalUIControl GetControl()
		{
			if (_control == null)
			{
				_control = new TipInfoView();
				if (_viewModel != null)
				{
					_control.Show(_viewModel);
				}
			}
			return _control;
		}

		private void ShowTipsFor(string viewId)
		{
			_viewModel = new TipsViewPartViewModel(_eventAggregator, _ralbeTiaService, viewId, _ralbeTiaTelemetryRecorder, _messageService);
			_viewModel.Refresh();
			_control?.Show(_viewModel);
		}

		public override void Dispose()
		{
			_viewActivatedSubscription.Dispose();
			_control?.Dispose();
			base.Dispose();
		}
	}
}
