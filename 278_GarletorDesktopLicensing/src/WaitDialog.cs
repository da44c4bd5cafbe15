using System.Drawing;
using System.Windows.Forms;

namespace Garletor.DesktopLicensing
{
    /// <summary>
    /// A small modal window with an icon and a line of text, shown while licensing work runs.
    /// </summary>
    public class WaitDialog : Form
    {
        private readonly PictureBox _icon = new PictureBox { Size = new Size(32, 32), Location = new Point(12, 12), SizeMode = PictureBoxSizeMode.Zoom };
        private readonly Label _label = new Label { Location = new Point(56, 20), AutoSize = true };

        public WaitDialog()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 56);
            Controls.Add(_icon);
            Controls.Add(_label);
        }

        public string DialogTitle
        {
            get => Text;
            set => Text = value;
        }

        public string LabelText
        {
            get => _label.Text;
            set => _label.Text = value;
        }

        public Image IconImage
        {
            get => _icon.Image;
            set => _icon.Image = value;
        }
    }
}
