/*
 * A drop-down entry that shows the given text, keeps the caller's tag, and displays the bitmap or,
 * when none is given, a search icon from the resource library; ImageSource hands that picture to
 * the button.
 */
using System.Windows.Controls;
using Garletor.MultiTerm.Core.Resources;

namespace Garletor.MultiTerm.Client.UI.WPF.Controls
{
    public partial class SplitButtonItem : UserControl
    {
        public SplitButtonItem(string text, object tag, System.Drawing.Bitmap bitmap)
        {
            InitializeComponent();

            Content = text;
            Tag = tag;

            if (bitmap == null)
            {
                providerImage.Source = SharedUi.SourceFromIcon(ResourceLibrary.GetIcon("Search_Icon"));
            }
            else
            {
                providerImage.Source = SharedUi.SourceFromBitmap(bitmap);
            }
        }

        public System.Windows.Media.ImageSource ImageSource
        {
            get
            {
                return providerImage.Source;
            }
        }
    }
}
