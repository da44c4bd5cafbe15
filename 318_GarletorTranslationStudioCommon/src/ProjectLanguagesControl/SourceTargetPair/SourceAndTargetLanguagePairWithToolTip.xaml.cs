/*
 * Code-behind for a WPF user control; the constructor only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.Common.ProjectLanguagesControl.SourceTargetPair
{
  public partial class SourceAndTargetLanguagePairWithToolTip : UserControl
  {
	  public SourceAndTargetLanguagePairWithToolTip()
	  {
		  InitializeComponent();
	  }
  }
}
