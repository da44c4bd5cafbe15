using System.Windows.Controls;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard.Views
{
	/// <summary>
	/// The open server project wizard's first page: a server and the project browser over it.
	/// </summary>
	public partial class SelectProjectView : UserControl, IWizardControl
	{
		public SelectProjectView()
		{
			InitializeComponent();
		}

		public void Dispose()
		{
		}
	}
}
