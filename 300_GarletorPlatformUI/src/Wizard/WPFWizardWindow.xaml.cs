/*
 * Shows one wizard page at a time in pageHolder, wrapping Windows Forms pages in a
 * WindowsFormsHost and adding WPF pages directly.
 */
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.Platform.UI.Wizard
{
	public partial class WPFWizardWindow
	{
		public WPFWizardWindow()
		{
			InitializeComponent();
		}

		public void LoadPage(IWizardControl page)
		{
			// The old page is removed first, so pageHolder only ever holds the latest page.
			pageHolder.Children.Clear();
			if (page is System.Windows.Forms.Control)
			{
				WindowsFormsHost host = new WindowsFormsHost();
				host.Child = page as System.Windows.Forms.Control;

				pageHolder.Children.Add(host);
			}
			else
			{
				pageHolder.Children.Clear();
				pageHolder.Children.Add(page as System.Windows.UIElement);
			}
		}
	}
}
