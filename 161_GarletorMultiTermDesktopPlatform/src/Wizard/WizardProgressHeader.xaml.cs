/*
 * Code-behind for a WPF user control with no logic of its own; its constructor only builds the
 * control's content from its XAML.
 */
using System.Windows.Controls;
using Garletor.MultiTerm.Desktop.Platform.MVVM;
using Garletor.MultiTerm.Desktop.Platform.Wizard;
using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.MultiTerm.Desktop.Platform.WPF.Wizard
{
	/// <summary>
	/// Interaction logic for WizardProgressHeader.xaml
	/// </summary>
	public partial class WizardProgressHeader : UserControl
	{
		public WizardProgressHeader()
		{
			InitializeComponent();
		}
	}
}
