/*
 * Backs the welcome page with fixed texts and injected commands. Its only behaviour of its own is
 * the show-tips command, which publishes an event naming the tips wizard view model so the flow
 * changes page.
 */
using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.RalbeTia.Events;
using Garletor.RalbeTia.Interfaces;

namespace Garletor.RalbeTia.ViewModel
{
	/// <summary>
	/// Welcome page of the ralbetia flow. Close and open-link behaviour comes from the caller.
	/// </summary>
	public class WelcomeViewModel : ViewModelBase, IRalbeTiaViewModel
	{
		private readonly IEventAggregator _eventAggregator;

		public WelcomeViewModel(IEventAggregator eventAggregator, ICommand closeCommand, ICommand openLinkCommand, string welcomeText, string welcomeLinkText, string welcomeTitle)
		{
			_eventAggregator = eventAggregator;
			WelcomeText = welcomeText;
			// The welcome link text is exposed under the LearnStudioText name, which bindings must
			// use.
			LearnStudioText = welcomeLinkText;
			CloseCommand = closeCommand;
			ShowTipsCommand = new DelegateCommand(ShowTips);
			OpenLinkCommand = openLinkCommand;
			WelcomeTitle = welcomeTitle;
		}
		public string Id { get { return "WelcomeViewModel"; } }
		public string WelcomeTitle { get; }
		public string WelcomeText { get; }
		public string LearnStudioText { get; }
		public DelegateCommand ShowTipsCommand { get; set; }
		public ICommand CloseCommand { get; set; }
		public ICommand OpenLinkCommand { get; set; }

		private void ShowTips()
		{
			// The page is identified by the view model's class name, the same name TipSelector
			// publishes, so both routes reach the same wizard page.
			_eventAggregator.Publish(new ShowPageEvent(nameof(TipsWizardViewModel)));
		}
	}
}
