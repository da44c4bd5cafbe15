/*
 * User control whose designer-built layout shows one resource-localized label inside a table
 * panel.
 */
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview
{
    public partial class ExternalWordNotificationControl : UserControl
    {
        public ExternalWordNotificationControl()
        {
            InitializeComponent();
        }
    }
}
