using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Microsoft.Extensions.Logging;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Dialogs;

namespace Garletor.TranslationStudio.ProjectManagement.Templates
{
	/// <summary>
	/// Interaction logic for OpenServerTemplateWindow.xaml: a server, one of its project templates and the
	/// local folder to download it to.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public partial class OpenServerTemplateWindow : DisplayWindow, IWindow<IOpenServerTemplateWindowModel>
	{
		public OpenServerTemplateWindow(ILoggerFactory loggerFactory)
			: base(loggerFactory)
		{
			InitializeComponent();
		}

		public void SetData(IOpenServerTemplateWindowModel model)
		{
			model.SetWindow(this);
			DataContext = model;
			model.LoadAvailableServers();
		}

		private void OnOk(object sender, RoutedEventArgs e)
		{
			if (((IOpenServerTemplateWindowModel)DataContext).CanFinish)
			{
				DialogResult = true;
			}
		}
	}
}
