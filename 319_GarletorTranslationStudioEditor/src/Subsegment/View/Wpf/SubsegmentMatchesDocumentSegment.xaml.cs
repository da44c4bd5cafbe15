using System;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Windows.Input;

namespace Garletor.TranslationStudio.Editor.Subsegment.View.Wpf
{
	/// <summary>
	/// Interaction logic for SubsegmentMatchesDocumentSegment.xaml
	/// </summary>
	public partial class SubsegmentMatchesDocumentSegment : UserControl
	{
		public SubsegmentMatchesDocumentSegment()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Turns the whitespace markers back into real characters before copying, in the same way
		/// as the matches list: "·" to a space, " → " to a tab, "°" to a non-breaking space.
		/// </summary>
		private void Copy_CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			var richTextBox = sender as RichTextBox;
			var text = richTextBox.Selection.Text;
			text = text.Replace("·", " ");
			// At the start or end of the selection the space beside a tab's arrow may be cut off.
			text = Regex.Replace(text.Replace(" → ", "\t"), "^→ ?| ?→$", "\t");
			text = text.Replace("°", "\u00A0"); 
			System.Windows.Clipboard.SetText(text);
		}
	 
	}
}
