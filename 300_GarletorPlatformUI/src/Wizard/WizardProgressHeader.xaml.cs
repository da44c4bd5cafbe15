/*
 * Each time the header is resized, the new width and the ItemIconSize resource are passed to the
 * view model's ResizeItems.
 */
using System.Windows;
using System.Windows.Controls;
using Garletor.Platform.UI.Wizard.Framework;

namespace Garletor.Platform.UI.Wizard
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

		private void WizardProgressHeaderControl_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			var context = DataContext as WizardProgressHeaderViewModel;
			// Resizing is skipped when the DataContext is not a WizardProgressHeaderViewModel.
			if (context != null)
			{
				// FindResource throws if ItemIconSize cannot be found. The cast below requires the
				// resource to be a double.
				var size = FindResource("ItemIconSize");
				context.ResizeItems(e.NewSize.Width, (double)size);
			}
		}
	}
}
