using System.Windows.Controls;

namespace Garletor.RalbeTia.ViewPart.View
{
	/// <summary>
	/// Interaction logic for TipInfoView.xaml
	/// </summary>
	public partial class TipInfoView : UserControl
	{
		/// <summary>
		/// Holds no logic; the view's behaviour comes from its bound view model.
		/// </summary>
		public TipInfoView()
		{
			InitializeComponent();
		}
	}
}
