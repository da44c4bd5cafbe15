/*
 * Hosts the change-file-type view model in a window: SetData first hands the window to the model
 * so it can set DialogResult, then binds the model as DataContext.
 */
using System.Windows;
using Microsoft.Extensions.Logging;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Dialogs;

namespace Garletor.TranslationStudio.Common.Files.ChangeFileType
{
	/// <summary>
	/// Interaction logic for ChangeFileTypeDialog.xaml
	/// </summary>
	public partial class ChangeFileTypeDialog : DisplayWindow, IWindow<IChangeFileTypeViewModel>
	{
		public ChangeFileTypeDialog(ILoggerFactory loggerFactory) : base(loggerFactory)
		{
			InitializeComponent();
		}

		public void SetData(IChangeFileTypeViewModel model)
		{
			model.SetWindow(this);
			DataContext = model;
		}
	}
}
