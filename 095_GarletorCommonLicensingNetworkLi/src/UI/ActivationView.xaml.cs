/*
 * Code-behind for the activation view, which keeps non-digit characters out of the quantity input.
 */
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Windows.Input;

namespace Garletor.Common.Licensing.NetworkLicenseServer.UI
{
	public partial class ActivationView
	{

		public ActivationView()
		{
			InitializeComponent();
		}

		private void qtyToActivate_PreviewTextInput(object sender, TextCompositionEventArgs e)
		{
			var regex = new Regex("[^0-9]+");
			// Input is blocked whenever it contains a non-digit, so "5" passes while "-" or "5a"
			// is rejected.
			e.Handled = regex.IsMatch(e.Text);
		}
	}
}
