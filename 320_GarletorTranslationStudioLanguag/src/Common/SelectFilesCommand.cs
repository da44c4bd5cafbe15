/*
 * Base class for WPF commands that let the user choose a location. Execute always delegates to the
 * subclass's ExecuteChooseLocation, and CanExecute always returns true. Subclasses receive the
 * location settings and an optional PostExecute callback, which may be null.
 */
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using System;
using System.Windows.Input;

namespace Garletor.TranslationStudio.LanguageCloud.Common
{
	abstract class SelectFilesCommand : ICommand
	{
		protected readonly Action<string[]> PostExecute;
		protected abstract void ExecuteChooseLocation ();

		public ILocationSettingsRetriever LocationSource { get; }

		protected SelectFilesCommand (ILocationSettingsRetriever locationSource, Action<string[]> postExecute = null)
		{
			LocationSource = locationSource;
			PostExecute = postExecute;
		}

		public event EventHandler CanExecuteChanged;

		public bool CanExecute (object parameter)
		{
			return true;
		}

		public void Execute (object parameter)
		{
			ExecuteChooseLocation ();
		}
	}
}
