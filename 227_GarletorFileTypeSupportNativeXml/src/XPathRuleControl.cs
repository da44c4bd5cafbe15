/*
 * A user control whose XPathText property reads and writes the designer-built text box directly,
 * so no separate copy of the value is kept.
 */
namespace Garletor.FileTypeSupport.Native.Xml
{
    using System.Windows.Forms;

    public partial class XPathRuleControl : UserControl
    {
        public XPathRuleControl()
        {
            InitializeComponent();
        }

        public string XPathText
        {
            get { return _xPathTextBox.Text; }
            set { _xPathTextBox.Text = value; }
        }
    }
}
