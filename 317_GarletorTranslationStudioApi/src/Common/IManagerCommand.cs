/*
 * A WPF command for manager views, with descriptive info and a settable drawing icon.
 */
using System.Windows.Input;
using System.Windows.Media;
using Garletor.Desktop.Platform.Controls.Controls;

namespace Garletor.TranslationStudio.Api.Common
{
	public interface IManagerCommand : ICommand
	{
		IManagerCommandInfo Info { get; }
		DrawingImage Icon { get; set; }
	}
}
