/*
 * Code-behind for the flag pairs view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls
{
	public partial class FlagPairsView : UserControl
	{
		public FlagPairsView()
		{
			InitializeComponent();
		}
	}
}
