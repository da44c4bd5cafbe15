/*
 * A modal message form that shows a text, an optional system icon and a row of buttons from a
 * ButtonPanel, then returns the button type the user clicked. The static Show overloads each build
 * a dialog, set text, caption, buttons and icon, show it modally and dispose it after reading
 * ButtonResult. The panel's ButtonClicked event records the clicked button type in _buttonResult.
 * On load the form grows to fit the text, which is measured with a wrap width of half the primary
 * screen. When the icon is None, the picture column collapses during its first paint.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	public class ButtonDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds the button type from the last ButtonClicked event. If the dialog closes without a
		/// click, it keeps its default value.
		/// </summary>
		private Buttons _buttonResult;
		/// <summary>
		/// Read only by the picture box Paint handler, so it must be set before the dialog is
		/// shown.
		/// </summary>
		private MessageBoxIcon _icon;

		private ButtonPanel _buttonPanel;
		private System.Windows.Forms.PictureBox _pictureBox;
		private System.Windows.Forms.Label _label;
		private Panel _picturePanel;
		private Panel _labelPanel;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ButtonDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            Init();
        }

        /// <summary>
        /// Unlike the static Show overloads, this neither sets a caption or icon nor disposes the
        /// form, so the caller owns the instance.
        /// </summary>
        public Buttons ShowMessage(string message, Buttons options)
        {
            LabelText = message;
            Buttons = options;
            ShowDialog();
            return ButtonResult;
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this._buttonPanel = new Garletor.Desktop.Common.ButtonPanel();
			this._pictureBox = new System.Windows.Forms.PictureBox();
			this._label = new System.Windows.Forms.Label();
			this._picturePanel = new Panel();
			this._labelPanel = new Panel();

			((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();

			this._picturePanel.SuspendLayout();
			this._labelPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _buttonPanel
			// 
			this._buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._buttonPanel.Location = new System.Drawing.Point(0, 48);
			this._buttonPanel.Name = "_buttonPanel";
            this._buttonPanel.Size = new System.Drawing.Size(506, 40);
			this._buttonPanel.TabIndex = 0;
			this._buttonPanel.ButtonClicked += new Garletor.Desktop.Common.ButtonClickEventHandler(this._buttonPanel_ButtonClicked);
			// 
			// _pictureBox
			// 
            this._pictureBox.Location = new System.Drawing.Point(16, 8);
			this._pictureBox.Name = "_pictureBox";
			this._pictureBox.Size = new System.Drawing.Size(32, 32);
			this._pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this._pictureBox.TabIndex = 1;
			this._pictureBox.TabStop = false;
			this._pictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this._pictureBox_Paint);
			// 
			// _label
			// 
			this._label.Location = new System.Drawing.Point(4, 4);
			this._label.Name = "_label";
			this._label.Size = new System.Drawing.Size(434, 40);
			this._label.TabIndex = 2;
			this._label.Text = "This is an error.";
			this._label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this._picturePanel.Controls.Add(this._pictureBox);
			this._picturePanel.Dock = DockStyle.Left;
			this._picturePanel.Location = new Point(0, 0);
			this._picturePanel.Name = "_picturePanel";
			this._picturePanel.Size = new System.Drawing.Size(64, 48);
			this._picturePanel.TabIndex = 4;

			this._labelPanel.Controls.Add(this._label);
			this._labelPanel.Dock = DockStyle.Fill;
			this._labelPanel.Location = new System.Drawing.Point(64, 0);
			this._labelPanel.Name = "_labelPanel";
			this._labelPanel.Padding = new System.Windows.Forms.Padding(4);
			this._labelPanel.Size = new System.Drawing.Size(442, 48);
			this._labelPanel.TabIndex = 5;


			// 
			// ButtonDialog
			// 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(506, 88);
			this.Controls.Add(this._labelPanel);
			this.Controls.Add(this._picturePanel);
			this.Controls.Add(this._buttonPanel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ButtonDialog";
			this.ShowInTaskbar = true;
			this.StartPosition = FormStartPosition.CenterScreen;
			((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
			this._picturePanel.ResumeLayout(false);
			this._labelPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

        private void Init()
		{
			// Runs after InitializeComponent because _buttonPanel does not exist until then.
			_buttonPanel.CenterButtons = true;
		}

        /// <summary>
        /// Worked example: if the text measures 500x60 against the designer label of 434x40, then
        /// heightAdd is 20, the label becomes 502x60, the form width is 64 + 502 + 4 + 4 + 20 =
        /// 594, and the form height grows by 20.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            Graphics g = this.CreateGraphics();
            // The third argument caps the wrap width, so on a 1920-pixel-wide screen long text
            // wraps at 960 pixels and grows taller instead of wider.
            SizeF size = g.MeasureString(_label.Text, _label.Font, Screen.PrimaryScreen.Bounds.Width / 2);
            
            g.Dispose();

            int height = (int)size.Height;
            // Math.Max keeps the label at its designer height or taller, so short text never
            // shrinks the form.
            int heightAdd = Math.Max(height - _label.Height, 0);
            _label.Size = new Size((int) size.Width + 2, _label.Height + heightAdd);
            Width = _picturePanel.Width + _label.Width +
                _labelPanel.DockPadding.All + _labelPanel.DockPadding.All + 20;
            Height = Height + heightAdd;
            base.OnLoad(e);
        }

		public MessageBoxIcon MessageBoxIcon
		{
			get
			{
				return _icon;
			}
			set
			{
				_icon = value;
			}
		}

		public string LabelText
		{
			get
			{
				return _label.Text;
			}
			set
			{
				_label.Text = value;
			}
		}

		public Buttons Buttons
		{
			get
			{
				return _buttonPanel.Buttons;
			}
			set
			{
				_buttonPanel.Buttons = value;
			}
		}


		public Buttons ButtonResult
		{
			get
			{
				return _buttonResult;
			}
			set
			{
				_buttonResult = value;
			}
		}

		/// <summary>
		/// This handler only records the result and does not close the form. If several clicks
		/// happen before it closes, the last one wins.
		/// </summary>
		private void _buttonPanel_ButtonClicked(System.Windows.Forms.Button sender, Buttons buttonType)
		{
			_buttonResult = buttonType;
		}

		/// <summary>
		/// The cast is needed because a bare null would match both Show(IWin32Window, string) and
		/// Show(string, string).
		/// </summary>
		public static Buttons Show(string text)
		{
			return Show((IWin32Window)null, text);
		}

		/// <summary>
		/// The icon is drawn at 0,0 inside the 32x32 box. Error, Stop, Information and Warning are
		/// enum aliases of Hand, Hand, Asterisk and Exclamation, so they match these cases too. Any
		/// other value sets the left panel's width to 0, and the Fill-docked label panel takes the
		/// space.
		/// </summary>
		private void _pictureBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			switch (MessageBoxIcon)
			{
				case MessageBoxIcon.Asterisk:
					e.Graphics.DrawIcon(SystemIcons.Asterisk, 0, 0);
					break;
				case MessageBoxIcon.Hand:
					e.Graphics.DrawIcon(SystemIcons.Error, 0, 0);
					break;
				case MessageBoxIcon.Exclamation:
					e.Graphics.DrawIcon(SystemIcons.Warning, 0, 0);
					break;
				case MessageBoxIcon.Question:
					e.Graphics.DrawIcon(SystemIcons.Question, 0, 0);
					break;
                case MessageBoxIcon.None:
                default:
			        _picturePanel.Width = 0;
			        break;
			}
		}
		public static Buttons Show(IWin32Window owner, string text)
		{
			// The using block disposes the form after ButtonResult is read. A null owner shows the
			// dialog without an owner window.
			using (ButtonDialog dialog = new ButtonDialog())
			{
				dialog.LabelText = text;
				dialog.ShowDialog(owner);
				return dialog.ButtonResult;
			}
		}

		public static Buttons Show(string text, string caption)
		{
			return Show(null, text, caption);
		}
		public static Buttons Show(IWin32Window owner, string text, string caption)
		{
			using (ButtonDialog dialog = new ButtonDialog())
			{
				dialog.LabelText = text;
				dialog.Text = caption;
				dialog.ShowDialog(owner);
				return dialog.ButtonResult;
			}
		}

		public static Buttons Show(string text, string caption, Buttons buttons)
		{
			return Show(null, text, caption, buttons);
		}
		public static Buttons Show(IWin32Window owner, string text, string caption, Buttons buttons)
		{
			using (ButtonDialog dialog = new ButtonDialog())
			{
				dialog.LabelText = text;
				dialog.Text = caption;
				dialog.Buttons = buttons;
				dialog.ShowDialog(owner);
				return dialog.ButtonResult;
			}
		}
		public static Buttons Show(string text, string caption, Buttons buttons, MessageBoxIcon icon)
		{
			return Show(null, text, caption, buttons, icon);
		}
		public static Buttons Show(IWin32Window owner, string text, string caption, Buttons buttons, MessageBoxIcon icon)
		{
			using (ButtonDialog dialog = new ButtonDialog())
			{
				dialog.LabelText = text;
				dialog.Text = caption;
				dialog.Buttons = buttons;
				dialog.MessageBoxIcon = icon;
				dialog.ShowDialog(owner);
				return dialog.ButtonResult;
			}
		}
	}
}
