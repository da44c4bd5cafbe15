/*
 * Backs a WPF user control; its layout is declared in paired XAML markup.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.ScoringSettings
{
    public partial class ScoringView : UserControl
    {
        public ScoringView()
        {
            InitializeComponent();
        }
    }
}
