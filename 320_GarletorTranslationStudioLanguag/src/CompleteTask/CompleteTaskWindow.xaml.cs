/*
 * WPF dialog for completing a task. SetData gives the view model this window, which its Complete
 * command needs to set DialogResult, and then binds the model.
 */
using Microsoft.Extensions.Logging;
using Garletor.Platform.UI.Dialogs;
using IWindow = Garletor.Platform.Interfaces.UI.IWindow<Garletor.TranslationStudio.LanguageCloud.CompleteTask.ICompleteTaskWindowViewModel>;

namespace Garletor.TranslationStudio.LanguageCloud.CompleteTask
{
	public partial class CompleteTaskWindow : DisplayWindow, IWindow
	{
		public CompleteTaskWindow(ILoggerFactory loggerFactory) : base(loggerFactory)
		{
			InitializeComponent();
		}

		public void SetData(ICompleteTaskWindowViewModel model)
		{
			model.SetWindow(this);

			DataContext = model;
		}
	}
}
