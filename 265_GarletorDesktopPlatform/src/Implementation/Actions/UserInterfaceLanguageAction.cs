/*
 * Lets the user pick the interface language: Execute fills a dialog with the supported languages,
 * preselects the current one, and on OK with a different choice stores it, updates the shared
 * language and offers a restart.
 */
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.UI;

namespace Garletor.Desktop.Platform.Implementation.Actions
{
    class UserInterfaceLanguageAction : AbstractAction
	{
		readonly IResourceService _resourceService;
		readonly IStudio _studio;
		private readonly IInternalUIFactory _internalUIFactory;
		private readonly ISharedUiLanguageUpdater _sharedUiLanguageUpdater;
		private readonly IMessageService _messageService;
	    private readonly IHelpService _helpService;
	    private readonly IStudioWindow _studioWindow;

	    public UserInterfaceLanguageAction(IResourceService resourceService, IStudio studio, IInternalUIFactory internalUIFactory, ISharedUiLanguageUpdater sharedUiLanguageUpdater, IMessageService messageService, IHelpService helpService, IStudioWindow studioWindow)
		{
			_resourceService = resourceService;
			_studio = studio;
			_internalUIFactory = internalUIFactory;
			_sharedUiLanguageUpdater = sharedUiLanguageUpdater;
			_messageService = messageService;
		    _helpService = helpService;
		    _studioWindow = studioWindow;
		}

		public override void Execute()
		{
			// Deferred LINQ: codes are wrapped in Language objects only when the sequence is
			// enumerated.
			var languages = _resourceService
				.SupportedLanguages
			.Select(languageCode => new Language(languageCode));

		    // The using block disposes the dialog however it closes.
		    using (var dialog = _internalUIFactory.CreateUserInterfaceLanguageDialog(_helpService))
			{
				dialog.SetAvailableUILanguages(languages);
				dialog.SelectedUICultureInfo = _resourceService.UILanguage;

				// OK with the same culture changes nothing, so no restart question appears.
				if (dialog.ShowDialog(_studioWindow.DefaultOwnerWindow) == DialogResult.OK &&
				    !dialog.SelectedUICultureInfo.Equals(_resourceService.UILanguage))
				{
					// The local setting is saved before the shared one is updated, and both happen
					// before the restart question.
					_resourceService.UILanguage = dialog.SelectedUICultureInfo;
					_sharedUiLanguageUpdater.UpdateSharedDrarovexLanguage(dialog.SelectedUICultureInfo);

				    var result = _messageService.AskYesNoQuestion(StringResources.UserInterfaceLanguageAction_RestartQuestion);

					// Only Yes restarts; any other answer returns with the language already
					// stored.
					if (result == Buttons.Yes)
						_studio.Restart();
				}
			}
		}
	}
}
