using System;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.AlignmentEditor.GoTo
{
	/// <summary>
	/// The go-to pane of the alignment editor view: the criteria of the alignments to go to, and buttons to go to the
	/// previous or next one. The go-to action shows it.
	/// </summary>
	internal class GoToViewPart : AbstractViewPart
	{
		private readonly GoToViewControl _control;
		private readonly IDisposable _showSubscription;

		public GoToViewPart(IAlignmentGoToViewModel viewModel, IEventAggregator eventAggregator)
		{
			_control = new GoToViewControl(viewModel);
			_showSubscription = eventAggregator?.GetEvent<ShowAlignmentGoToViewEvent>().Subscribe(OnShowRequested);
		}

		public override IInternalUIControl GetControl()
		{
			return _control;
		}

		private void OnShowRequested(ShowAlignmentGoToViewEvent showEvent)
		{
			IViewPartSite site = ViewPartSite;
			site.View.ShowViewPart(site.ViewPartReference);
			if (showEvent.SetFocus)
			{
				site.View.ActiveViewPart = site.ViewPartReference;
				_control.Focus();
			}
		}

		public override void Dispose()
		{
			_showSubscription?.Dispose();
			_control.Dispose();
			base.Dispose();
		}
	}
}
