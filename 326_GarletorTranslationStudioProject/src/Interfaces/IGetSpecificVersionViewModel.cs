/*
 * View model for picking one file revision to download. It holds the selected IFileRevision,
 * DownloadCommand, help, title, info text and CanFinish. It is IDisposable, so its owner disposes
 * it.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Interfaces
{
	public interface IGetSpecificVersionViewModel : IDisposable
	{
		bool CanFinish { get; }

		string HelpId { get; }

		string InfoText { get; }

		ICommand DownloadCommand { get; }

		ICommand HelpCommand { get; }

		IFileRevision SelectedLanguageFileVersion { get; set; }

		string Title { get; }

		void SetWindow(Window window);
	}
}
