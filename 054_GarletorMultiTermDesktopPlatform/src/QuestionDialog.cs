/*
 * Builds a fixed-size question box whose parts are stacked top to bottom by docking. Its
 * IQuestionDialog properties read and write those controls directly. The optional explanation and
 * check box start hidden and appear once their text is set. The button panel reports each click
 * through ButtonClicked, and the handler stores that button so SelectedButton can return it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Common;
using Garletor.MultiTerm.Desktop.Platform.InternalUI;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
    /// <summary>
    /// The message service's question box: the question, an optional explanation below it, an
    /// optional "don't ask again" check box and the buttons asked for. SelectedButton is the button
    /// pressed, Cancel when the box is closed otherwise.
    /// </summary>
    internal class QuestionDialog : Form, IQuestionDialog
    {
        private readonly Label _questionLabel;
        private readonly Label _dialogTextLabel;
        private readonly CheckBox _dontAskCheckBox;
        private readonly ButtonPanel _buttonPanel;
        /// <summary>
        /// Only the ButtonClicked handler assigns this, and nothing resets it, so a reused instance
        /// keeps reporting its last click.
        /// </summary>
        private Buttons _selectedButton = Buttons.Cancel;

        public QuestionDialog()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(440, 160);
            Padding = new Padding(12);

            // Capping the width at 416 with AutoSize makes long text wrap inside the client area:
            // 440 wide, less 12 of padding on each side.
            _questionLabel = new Label { AutoSize = true, MaximumSize = new Size(416, 0), Dock = DockStyle.Top };
            _dialogTextLabel = new Label { AutoSize = true, MaximumSize = new Size(416, 0), Dock = DockStyle.Top, Padding = new Padding(0, 8, 0, 0), Visible = false };
            _dontAskCheckBox = new CheckBox { AutoSize = true, Dock = DockStyle.Top, Padding = new Padding(0, 8, 0, 0), Visible = false };
            _buttonPanel = new ButtonPanel { Dock = DockStyle.Top, Height = 40, Buttons = Buttons.OK | Buttons.Cancel };
            _buttonPanel.ButtonClicked += (sender, buttonType) => _selectedButton = buttonType;

            // Controls docked to the top that are added later sit higher, so this order stacks the
            // question first, then the explanation, the check box and the buttons.
            Controls.Add(_buttonPanel);
            Controls.Add(_dontAskCheckBox);
            Controls.Add(_dialogTextLabel);
            Controls.Add(_questionLabel);
        }

        public string Question
        {
            get { return _questionLabel.Text; }
            set { _questionLabel.Text = value; }
        }

        /// <summary>
        /// Further text shown below the question; empty hides it.
        /// </summary>
        public string DialogText
        {
            get { return _dialogTextLabel.Text; }
            set
            {
                _dialogTextLabel.Text = value;
                _dialogTextLabel.Visible = !string.IsNullOrEmpty(value);
            }
        }

        public string DontAskAgainString
        {
            get { return _dontAskCheckBox.Text; }
            set
            {
                _dontAskCheckBox.Text = value;
                // Visibility follows the text here, and ShowDontAskAgain also sets it, so
                // whichever of the two is set last decides whether the box shows.
                _dontAskCheckBox.Visible = !string.IsNullOrEmpty(value);
            }
        }

        public bool DontAskAgain
        {
            get { return _dontAskCheckBox.Checked; }
            set { _dontAskCheckBox.Checked = value; }
        }

        public bool ShowDontAskAgain
        {
            get { return _dontAskCheckBox.Visible; }
            set { _dontAskCheckBox.Visible = value; }
        }

        public Buttons Buttons
        {
            get { return _buttonPanel.Buttons; }
            set { _buttonPanel.Buttons = value; }
        }

        public Buttons SelectedButton
        {
            get { return _selectedButton; }
        }

        public bool IsVisible
        {
            get { return Visible; }
        }

        public IWin32Window NativeWindow
        {
            get { return this; }
        }
    }
}
