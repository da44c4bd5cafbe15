using System.Text.RegularExpressions;
using System.Windows;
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
        /// Replaces the default Copy for the RichTextBox in the XAML, so the clipboard gets real
        /// whitespace instead of the visible symbols drawn for spaces, tabs and non-breaking
        /// spaces.
        /// </summary>
        private void Copy_CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            RichTextBox richTextBox = sender as RichTextBox;

            string selection = richTextBox.Selection.Text;
            selection = selection.Replace("\u00B7", " "); // ·  to Space. Middle dot
            // A tab shows as an arrow with a space on each side; at the start or end of the
            // selection one of those spaces may be cut off.
            selection = Regex.Replace(selection.Replace(" \u2192 ", "\t"), "^\u2192 ?| ?\u2192$", "\t"); // → to Tab Space. Single right arrow
            selection = selection.Replace("\u00B0", "\u00A0"); // °  to Non Breaking Space. Degree sign


            Clipboard.SetText(selection);
        }
    }
}
