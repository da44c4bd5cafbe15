/*
 * Code-behind for the final page view; it only loads its XAML.
 */
namespace Garletor.TranslationStudio.Common.BatchProcessing.New
{
    public partial class FinalPageView
    {
        public FinalPageView()
        {
            InitializeComponent();
        }
    }
}
