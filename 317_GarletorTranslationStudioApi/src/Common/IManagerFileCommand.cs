/*
 * A WPF command for file lists, with info, an icon and a visibility flag; OnCanExecuteChanged lets
 * callers ask for its enabled state to be re-queried.
 */
using System.Windows.Input;
using System.Windows.Media;

namespace Garletor.TranslationStudio.Api.Common
{
	public interface IManagerFileCommand : ICommand
	{
		IManagerFilesCommandInfo Info { get; }
		DrawingImage Icon { get; set; }
		bool IsVisible { get; }
		void OnCanExecuteChanged();
	}
}
