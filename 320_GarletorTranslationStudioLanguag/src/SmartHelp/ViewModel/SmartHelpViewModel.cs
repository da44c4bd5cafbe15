/*
 * Drives the help panel. A question typed into CurrentQuestion is sent by SendCommand and shown at
 * once as a question message, and the service's answer follows when one comes back.
 * ShowCitationsCommand appends one citation message for each snippet of an answer. Sending needs
 * three things together, checked by UpdateSendButton: a signed-in user, an entitled account and a
 * question that is not blank. Login state is read at construction and again on each
 * LoginStatusChanged, and entitlement is only checked for a signed-in user.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Utils;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.LanguageCloud.SmartHelp.Model;

namespace Garletor.TranslationStudio.LanguageCloud.SmartHelp.ViewModel
{
	/// <summary>
	/// The help panel: the user's questions and the help service's answers, in order; an answer's citations are
	/// added below it on request. Questions can be sent only by a signed-in user whose account is entitled to
	/// the help.
	/// </summary>
	internal class SmartHelpViewModel : ViewModelBase, ISmartHelpViewModel
	{
		private readonly ISmartHelpService _smartHelpService;
		private readonly ILanguageCloudService _languageCloudService;

		public SmartHelpViewModel(ISmartHelpService smartHelpService, ILanguageCloudService languageCloudService, IProcessStarter processStarter)
		{
			_smartHelpService = smartHelpService;
			_languageCloudService = languageCloudService;
			Messages = new ObservableCollection<SmartHelpModel>();
			IsWelcomeImageVisible = true;
			// The command's CanExecute reads IsSendButtonEnabled, so whatever sets that flag
			// decides whether sending is possible.
			SendCommand = new DelegateCommand(async () => await SendAsync(), () => IsSendButtonEnabled);
			LogInCommand = new DelegateCommand(() => _languageCloudService.EnsureLoggedIn(new LoginInformation { ShowLoginDialog = true }));
			OpenLinkCommand = new DelegateCommand<object>(link => processStarter.StartBrowser(link?.ToString()));
			ShowCitationsCommand = new DelegateCommand<SmartHelpModel>(ShowCitations);
			// The returned task is discarded, so a login change refreshes the flags without the
			// event raiser waiting for the entitlement call.
			_languageCloudService.LoginStatusChanged += (sender, e) => _ = UpdateLoginStateAsync();
			_ = UpdateLoginStateAsync();
		}

		public string DefaultText => StringResources.SmartHelp_Description;

		public string CurrentQuestion
		{
			get => Get<string>();
			set
			{
				Set(value);
				// Each edit re-evaluates the send button, so a blank or whitespace-only question
				// keeps it disabled.
				UpdateSendButton();
			}
		}

		public bool IsResponsesViewerVisible { get => Get<bool>(); set => Set(value); }

		public bool IsSendButtonEnabled { get => Get<bool>(); set => Set(value); }

		public bool IsLoggedInWithoutEntitlement { get => Get<bool>(); set => Set(value); }

		public bool IsUserLoggedOn { get => Get<bool>(); set => Set(value); }

		public bool IsWelcomeImageVisible { get => Get<bool>(); set => Set(value); }

		public ICommand LogInCommand { get; set; }

		public ObservableCollection<SmartHelpModel> Messages { get; set; }

		public ICommand OpenLinkCommand { get; set; }

		public ICommand SendCommand { get; set; }

		public ICommand ShowCitationsCommand { get; set; }

		private async Task SendAsync()
		{
			var question = CurrentQuestion;
			if (string.IsNullOrWhiteSpace(question))
			{
				return;
			}

			// The question was captured first, so it is still sent after the box is cleared.
			// Clearing the box also disables sending until the user types again.
			CurrentQuestion = string.Empty;
			IsWelcomeImageVisible = false;
			IsResponsesViewerVisible = true;
			Messages.Add(new SmartHelpModel { Message = question, MessageType = MessageType.Question });
			// A null answer leaves only the question in the list.
			var answer = await _smartHelpService.AskQuestionAsync(question);
			if (answer != null)
			{
				Messages.Add(answer);
			}
		}

		private void ShowCitations(SmartHelpModel answer)
		{
			if (answer?.Snippets == null)
			{
				return;
			}

			// Each snippet becomes its own citation message that carries only that snippet. An
			// answer with three snippets adds three messages at the current end of the list.
			foreach (var snippet in answer.Snippets)
			{
				Messages.Add(new SmartHelpModel
				{
					Message = snippet.Title,
					MessageType = MessageType.Citations,
					IsCitation = true,
					Snippets = new List<Snippet> { snippet }
				});
			}
		}

		private async Task UpdateLoginStateAsync()
		{
			IsUserLoggedOn = _languageCloudService.IsLoggedIn();
			// The && stops before the await when signed out, so the entitlement service is only
			// asked for a signed-in user. When signed out, the flag stays false and IsUserLoggedOn
			// alone blocks sending.
			IsLoggedInWithoutEntitlement = IsUserLoggedOn && !await _smartHelpService.IsEntitledAsync();
			UpdateSendButton();
		}

		private void UpdateSendButton()
		{
			IsSendButtonEnabled = IsUserLoggedOn && !IsLoggedInWithoutEntitlement && !string.IsNullOrWhiteSpace(CurrentQuestion);
		}
	}
}
