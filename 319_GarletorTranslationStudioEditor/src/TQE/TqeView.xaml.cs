/*
 * Hosts the quality estimate panel's XAML as a platform UI control whose Dispose does nothing.
 */
using System.Windows.Controls;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Editor.TQE
{
    public partial class TqeView : UserControl, IInternalUIControl
    {
        public TqeView()
        {
            InitializeComponent();
        }

        public void Dispose()
        {
            
        }
    }
}
