/*
 * Code-behind for a WPF user control whose constructor just loads its XAML-defined content.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.Editor.Autopropagate
{
	public partial class AutopropagateSettingsPageView : UserControl
	{
		public AutopropagateSettingsPageView()
		{
			InitializeComponent();
		}
	}
}
