/*
 * Hosts the template-management view. SetData first hands this window to the model through
 * SetWindow and then makes the model the DataContext, so the model can later close the window by
 * setting DialogResult.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.Logging;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Dialogs;

namespace Garletor.TranslationStudio.ProjectManagement.Templates
{
	/// <summary>
	/// Interaction logic for ManageTemplatesWindow.xaml
	/// </summary>
	[ExcludeFromCodeCoverage]
	public partial class ManageTemplatesWindow : DisplayWindow, IWindow<IManageTemplatesWindowModel>
	{
		public ManageTemplatesWindow(ILoggerFactory loggerFactory)
			: base(loggerFactory)
		{
			InitializeComponent();
		}

		public void SetData(IManageTemplatesWindowModel model)
		{
			model.SetWindow(this);
			DataContext = model;
		}
	}
}
