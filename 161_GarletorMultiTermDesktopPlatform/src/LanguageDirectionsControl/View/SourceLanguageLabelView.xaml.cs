/*
 * Code-behind whose only logic is loading the label's XAML through InitializeComponent.
 */
using System.Windows.Controls;

namespace Garletor.MultiTerm.Desktop.Platform.WPF.LanguageDirectionsControl.View
{
	/// <summary>
	/// Interaction logic for SourceLanguageLabelView.xaml
	/// </summary>
	public partial class SourceLanguageLabelView : UserControl
	{
		public SourceLanguageLabelView()
		{
			InitializeComponent();
		}
    }
}
