using System.Windows.Controls;

namespace Garletor.TranslationStudio.Editor.TQE
{
    /// <summary>
    /// Interaction logic for TqeDataView.xaml
    /// </summary>
    public partial class TqeDataView : UserControl
    {
        /// <summary>
        /// Code-behind for a single quality-estimation entry.
        /// </summary>
        public TqeDataView()
        {
            InitializeComponent();
        }
    }
}
