using System.Windows.Controls;

namespace Garletor.TranslationStudio.Common.Licensing.View.Subscription
{
	/// <summary>
	/// The subscription tab of the licensing window: shows the page its view model's CurrentPage holds.
	/// </summary>
	public partial class SubscriptionMainView : UserControl
	{
		public SubscriptionMainView()
		{
			InitializeComponent();
		}
	}
}
