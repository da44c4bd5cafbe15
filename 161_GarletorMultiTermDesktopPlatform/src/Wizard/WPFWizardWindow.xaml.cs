using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using Garletor.MultiTerm.Desktop.Platform.MVVM;
using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.MultiTerm.Desktop.Platform.WPF.Wizard
{
	/// <summary>
	/// Interaction logic for WPFWizardWindow.xaml
	/// </summary>
	public partial class WPFWizardWindow : Window
	{
		#region Constructors

		public WPFWizardWindow()
		{
			InitializeComponent();
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Method used to create new page/load page.
		/// <param name="page">
		/// Interface to the page.
		/// </param>
		/// </summary>
		public void LoadPage (IWizardControl page)
		{
			// Only one page is ever hosted, so the previous page is removed before the new one is
			// added.
			pageHolder.Children.Clear();
			
			//because MultiTerm component library is WPF based, and the wizard framework is Windows.Form based,
			//the GUI controls have to be embedded into WindowsFormHost control in order to be dispalyed
			if (page is System.Windows.Forms.Control)
			{
				// Windows Forms pages cannot be placed in a WPF panel directly and must be wrapped
				// in a WindowsFormsHost.
				var host = new WindowsFormsHost { Child = page as System.Windows.Forms.Control };
				pageHolder.Children.Add(host);
			}
			else
			{
				pageHolder.Children.Clear();
				// A page that is neither a Windows Forms control nor a UIElement becomes null
				// here.
				pageHolder.Children.Add(page as UIElement);
			}
		}

		#endregion
	}
}
