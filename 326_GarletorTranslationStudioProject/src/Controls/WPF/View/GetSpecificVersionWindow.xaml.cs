/*
 * Window for choosing a specific version. SetData first hands the model this window, then binds
 * the model as DataContext, so the bound model can also drive its window.
 */
using Microsoft.Extensions.Logging;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Dialogs;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Controls.WPF.View
{
	public partial class GetSpecificVersionWindow : DisplayWindow, IWindow<IGetSpecificVersionViewModel>
	{
		public GetSpecificVersionWindow(ILoggerFactory loggerFactory) : base(loggerFactory)
		{
			InitializeComponent();
		}

		#region Public Methods

		public void SetData(IGetSpecificVersionViewModel model)
		{
			model.SetWindow(this);
			DataContext = model;
		}
		#endregion
	}
}
