/*
 * WPF user control whose content comes entirely from its XAML markup.
 */
namespace Garletor.Verification.TagVerifier.Ui
{
    using System.Windows.Controls;

    public partial class TagVerifierView : UserControl
    {
        public TagVerifierView()
        {
            // Loads that markup; named elements are usable only after this runs.
            InitializeComponent();
        }
    }
}
