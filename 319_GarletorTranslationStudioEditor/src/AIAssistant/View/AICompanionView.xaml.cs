/*
 * Code-behind for the WPF control that shows one companion. It only loads its XAML and adds no
 * logic of its own.
 */
using Garletor.Desktop.Platform;
using System.Windows.Controls;

namespace Garletor.TranslationStudio.Editor.AIAssistant.View
{
    /// <summary>
    /// Interaction logic for AICompanionView.xaml
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Sonar", "S1694", Justification = "The advice from Sonar doesn't work here")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Roslyn", "S1694", Justification = "The advice from Sonar doesn't work here")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public partial class AICompanionView : UserControl, IInternalUIControl
    {
        public AICompanionView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Empty, because the code-behind holds nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
