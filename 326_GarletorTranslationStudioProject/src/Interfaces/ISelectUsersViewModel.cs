/*
 * The sole member hands the view model its hosting Window.
 */
using System.Windows;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Interfaces
{
	public interface ISelectUsersViewModel
	{
		void SetWindow(Window window);
	}
}
