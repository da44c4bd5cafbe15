/*
 * Code-behind for the assistant panel's WPF control, which the view part creates, binds and
 * returns through the platform's control interface.
 */
using Garletor.Desktop.Platform;
using System.Windows.Controls;
using System.Windows.Input;

namespace Garletor.TranslationStudio.Editor.AIAssistant.View
{
    /// <summary>
    /// Interaction logic for AIAssistantView.xaml
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Sonar", "S1694", Justification = "The advice from Sonar doesn't work here")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Roslyn", "S1694", Justification = "The advice from Sonar doesn't work here")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public partial class AIAssistantView : UserControl, IInternalUIControl
    {
        public AIAssistantView()
        {
            InitializeComponent();
        }

        public void ClearFocus()
        {
            // Clears keyboard focus from whatever element holds it, not only elements inside this
            // control; the view part calls this when the panel is hidden.
            Keyboard.ClearFocus();
        }

        /// <summary>
        /// Releases nothing and only satisfies the interface.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
