/*
 * Backs the adaptive engines management window by holding the project's language pairs and an
 * adaptive engines view model, both supplied by the caller. It exposes commands for context help,
 * for closing the window and for opening the account, the last of which the caller also provides.
 */
using System.Collections.Generic;
using Garletor.BestMatchService.Common;
using Garletor.BestMatchService.Common.Domain;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.WPF.Command;
using System.Windows;
using System.Windows.Input;

namespace Garletor.BestMatchService.TranslationProvider.Settings.ViewModel
{
	public class EnginesManagementViewModel
	{
		private readonly AdaptiveEnginesViewModel _adaptiveEnginesViewModel;
		public ICommand ShowHelpCommand { get; private set; }
		public ICommand OpenLanguageCloudAccountCommand { get; private set; }
		public ICommand CloseWindowCommand { get; set; }

		public EnginesManagementViewModel(List<LanguagePair> projectLanguagePairs, 
			ICommand openLanguageCloudCommand,
			AdaptiveEnginesViewModel adaptiveEnginesViewModel)
		{
			ShowHelpCommand = new RelayCommand(ShowHelp);
			OpenLanguageCloudAccountCommand = openLanguageCloudCommand;
			// The view must pass the owning Window as the command parameter, since CloseWindow
			// dereferences it without a null check.
			CloseWindowCommand = new RelayCommand<Window>(CloseWindow);

			ProjectLanguagePairs = projectLanguagePairs;
			_adaptiveEnginesViewModel = adaptiveEnginesViewModel;
		}

		public AdaptiveEnginesViewModel AdaptiveEnginesViewModel
		{
			get { return _adaptiveEnginesViewModel; }
		}

		public List<LanguagePair> ProjectLanguagePairs { get; private set; }


		private void CloseWindow(Window window)
		{
			// A true DialogResult tells a ShowDialog caller the window was accepted; WPF only
			// allows setting it on a window opened with ShowDialog.
			window.DialogResult = true;
			window.Close();
		}

		private void ShowHelp()
		{
			// Opens help by topic key rather than by page.
			GlobalServices.HelpService.ShowContextHelp("BestMatch_Resources_AdaptiveEngines");
		}
	}
}
