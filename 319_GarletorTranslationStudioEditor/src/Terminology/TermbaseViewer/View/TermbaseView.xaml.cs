/*
 * Code-behind for a WPF user control whose layout comes entirely from its XAML.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.Editor.Terminology.TermbaseViewer.View
{
	public sealed partial class TermbaseView : UserControl
	{
		#region Constructors (Public)

		public TermbaseView()
		{
			InitializeComponent();
		}

		#endregion
	}
}
