/*
 * Shows a wizard page header built from three docked child controls, with text and icon set
 * through properties and an optional bottom line painted by the control itself.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
    /// <summary>
    /// Header strip of a wizard window: the page title in bold, the page subtitle below it, the
    /// page icon on the right and, when ShowLine is set, a line along the bottom edge.
    /// </summary>
    public class WizardTitleControl : UserControl
    {
        private readonly Label _titleLabel;
        private readonly Label _subTitleLabel;
        private readonly PictureBox _iconPictureBox;
        private Icon _titleIcon;
        private bool _showLine;

        public WizardTitleControl()
        {
            _iconPictureBox = new PictureBox { Dock = DockStyle.Right, Width = 48, SizeMode = PictureBoxSizeMode.CenterImage };
            _subTitleLabel = new Label { Dock = DockStyle.Fill, AutoEllipsis = true, Padding = new Padding(16, 2, 0, 0) };
            _titleLabel = new Label { Dock = DockStyle.Top, AutoEllipsis = true, Height = 24, Padding = new Padding(4, 6, 0, 0) };
            // A bold copy of the control's font at construction time; it is set on the label
            // itself, so a later change to this control's Font does not reach the title.
            _titleLabel.Font = new Font(Font, FontStyle.Bold);
            // Docking lays out the last added control first. The icon box takes the full height on
            // the right, the title takes the top 24 pixels of the remaining width, and the
            // subtitle fills the rest.
            Controls.Add(_subTitleLabel);
            Controls.Add(_titleLabel);
            Controls.Add(_iconPictureBox);
        }

        public string TitleText
        {
            get { return _titleLabel.Text; }
            set { _titleLabel.Text = value; }
        }

        public string SubTitleText
        {
            get { return _subTitleLabel.Text; }
            set { _subTitleLabel.Text = value; }
        }

        /// <summary>
        /// Null shows no icon.
        /// </summary>
        [DefaultValue(null)]
        public Icon TitleIcon
        {
            get { return _titleIcon; }
            set
            {
                _titleIcon = value;
                _iconPictureBox.Image = value != null ? value.ToBitmap() : null;
            }
        }

        [DefaultValue(false)]
        public bool ShowLine
        {
            get { return _showLine; }
            set
            {
                _showLine = value;
                // Repaints so that the line appears or disappears at once.
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_showLine)
            {
                // Height - 1 is the last pixel row inside the control; a line drawn at Height
                // would fall outside it.
                e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height - 1, Width, Height - 1);
            }
        }
    }
}
