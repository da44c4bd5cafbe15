/*
 * Code-behind for a status bar user control that only loads its XAML layout and adds no logic.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.Editor.Subsegment.View.Wpf
{
    /// <summary>
    /// Interaction logic for SubsegmentMatchesStatusbar.xaml
    /// </summary>
    public partial class SubsegmentMatchesStatusbar : UserControl
    {
        public SubsegmentMatchesStatusbar()
        {
            // Builds the child elements declared in the XAML; without this call the control shows
            // nothing.
            InitializeComponent();
        }
    }

}
