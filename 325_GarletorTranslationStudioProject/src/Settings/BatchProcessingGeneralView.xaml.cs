using System.Windows.Controls;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    /// <summary>
    /// The batch processing settings page's view, bound to its <see cref="BatchProcessingGeneralViewModel"/>.
    /// </summary>
    public partial class BatchProcessingGeneralView : UserControl
    {
        public BatchProcessingGeneralView()
        {
            InitializeComponent();
        }
    }
}
