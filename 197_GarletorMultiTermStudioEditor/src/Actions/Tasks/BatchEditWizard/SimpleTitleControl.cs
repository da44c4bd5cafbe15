/*
 * Shows an icon and a bold caption side by side. The caption copies the text of the form the
 * control is placed on and follows that form's later title changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard
{
    /// <summary>
    /// The title strip of an edit action's dialog: its icon and the dialog's caption.
    /// </summary>
    public class SimpleTitleControl : UserControl
    {
        private readonly PictureBox _iconBox = new PictureBox { Dock = DockStyle.Left, Width = 40, SizeMode = PictureBoxSizeMode.CenterImage };
        private readonly Label _titleLabel = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
        private Icon _titleIcon;

        public SimpleTitleControl()
        {
            BackColor = SystemColors.Window;
            _titleLabel.Font = new Font(Font, FontStyle.Bold);
            Controls.Add(_titleLabel);
            // The Fill label is added before the Left-docked icon box, so the icon takes its
            // 40-pixel strip and the label fills the rest.
            Controls.Add(_iconBox);
        }

        public Icon TitleIcon
        {
            get { return _titleIcon; }
            set
            {
                _titleIcon = value;
                // The 32×32 image closest to that size is taken from the icon and turned into a
                // bitmap for the PictureBox.
                _iconBox.Image = value == null ? null : new Icon(value, 32, 32).ToBitmap();
            }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // FindForm returns null while the control is not yet on a form, and the caption then
            // stays as it was.
            Form form = FindForm();
            if (form != null)
            {
                _titleLabel.Text = form.Text;
                form.TextChanged += (sender, args) => _titleLabel.Text = form.Text;
            }
        }
    }
}
