/*
 * A fixed-border dialog that asks for one line of text: a label shows the question, a text box
 * holds the answer (initially "new"), and a ButtonPanel is docked at the bottom. Setting Question
 * resizes the form to fit the label.
 */
#region
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// Summary description for InputDialog.
	/// </summary>
	public class InputDialog : Form
	{

        #region Constructor

        private ButtonPanel buttonPanel1;
        private Label _questionLabel;
        private TextBox _inputTextBox;
        private Container components;

        /// <summary>
        /// Creates a new Instance.
        /// </summary>
        public InputDialog()
		{
			InitializeComponent();
		}

		#endregion

		#region Public Properties
		
		/// <summary>
		/// The question to display
		/// </summary>
		public string Question
		{
			get
			{
				return _questionLabel.Text;
			}
			set
			{
				// The label is AutoSize, so setting Text resizes it. The form grows by the label's
				// height change and widens to the larger of 350 or the label width plus 40.
				// Example: a label going from 16 to 48 pixels high adds 32 to Height, and a
				// 400-pixel-wide label makes the form 440 wide.
				int oldHeight = _questionLabel.Height;
				_questionLabel.Text = value;
				int diff = _questionLabel.Height - oldHeight;
				Height += diff;
				Width = Math.Max( 350, _questionLabel.Width + 40 );
			}
		}

		/// <summary>
		/// The current input value
		/// </summary>
		public string Input
		{
			get
			{
				return _inputTextBox.Text;
			}
			set
			{
				_inputTextBox.Text = value;
			}
		}

        #endregion

        #region Disposer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if ( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonPanel1 = new ButtonPanel();
            this._questionLabel = new Label();
            this._inputTextBox = new TextBox();
            this.SuspendLayout();
            // 
            // buttonPanel1
            // 
            this.buttonPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanel1.Location = new System.Drawing.Point(0, 62);
            this.buttonPanel1.Name = "buttonPanel1";
            this.buttonPanel1.Size = new System.Drawing.Size(342, 40);
            this.buttonPanel1.TabIndex = 2;
            // 
            // _questionLabel
            // 
            this._questionLabel.AutoSize = true;
            this._questionLabel.Location = new Point(8, 8);
            this._questionLabel.Name = "_questionLabel";
            this._questionLabel.Size = new Size(71, 16);
            this._questionLabel.TabIndex = 0;
            this._questionLabel.Text = "Please enter:";
            this._questionLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _inputTextBox
            // 
            this._inputTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._inputTextBox.Location = new Point(8, 32);
            this._inputTextBox.Name = "_inputTextBox";
            this._inputTextBox.Size = new Size(326, 20);
            this._inputTextBox.TabIndex = 1;
            this._inputTextBox.Text = "new";
            // 
            // InputDialog
            // 
            this.AutoScaleBaseSize = new Size(5, 13);
            this.ClientSize = new Size(342, 102);
            this.Controls.Add((System.Windows.Forms.Control) this._inputTextBox);
            this.Controls.Add((System.Windows.Forms.Control) this._questionLabel);
            this.Controls.Add((System.Windows.Forms.Control) this.buttonPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputDialog";
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "InputDialog";
            this.ResumeLayout(false);
        }

        #endregion
	}
}
