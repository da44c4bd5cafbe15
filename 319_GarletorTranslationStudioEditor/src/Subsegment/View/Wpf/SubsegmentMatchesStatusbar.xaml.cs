using System.Windows.Controls;

namespace Garletor.TranslationStudio.Editor.Subsegment.View.Wpf
{
	/// <summary>
	/// Interaction logic for SubsegmentMatchesStatusbar.xaml
	/// </summary>
	public partial class SubsegmentMatchesStatusbar : UserControl
	{
		/// <summary>
		/// The status bar has no code behind; its text blocks and image are filled by the code that
		/// owns it.
		/// </summary>
		public SubsegmentMatchesStatusbar()
		{
			InitializeComponent();

		}

	}
}
