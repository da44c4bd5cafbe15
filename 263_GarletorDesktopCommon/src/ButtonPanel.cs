// Written after the ButtonPanel of Garletor.MultiTerm.Desktop.Common (149), with this library's Buttons.
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	[DefaultEvent("ButtonClicked")]
	public class ButtonPanel : UserControl
	{
		private System.ComponentModel.Container components;

		public ButtonPanel()
		{
			this.InitializeComponent();
			this.AutoSizeChanged += new EventHandler(this.ButtonPanel_AutoSizeChanged);
		}

		private void ButtonPanel_AutoSizeChanged(object sender, EventArgs e)
		{
			if (this.AutoSize)
			{
				Size minSize = MinimumSize;
				if (AutoSizeMode == AutoSizeMode.GrowAndShrink)
				{
					// The Size is always the MinimumSize
					Size = minSize;
				}
				else if (Size.Width < minSize.Width || Size.Height < minSize.Height)
				{
					// The Size is always the MinimumSize, or larger
					Size = new Size(Math.Max(Size.Width, minSize.Width), Math.Max(Size.Height, minSize.Height));
				}
			}
		}

		public override Size GetPreferredSize(Size proposedSize)
		{
			if (AutoSize)
			{
				Size minSize = MinimumSize;
				// In GrowAndShrink mode the proposed size is ignored and the preferred size is
				// exactly MinimumSize.
				if( AutoSizeMode == AutoSizeMode.GrowAndShrink )
				{
					// The Size is always the MinimumSize
					proposedSize = minSize;
				}
				else if( proposedSize.Width < minSize.Width || proposedSize.Height < minSize.Height )
				{
					// The Size is always the MinimumSize, or larger
					proposedSize = new Size(Math.Max(proposedSize.Width, minSize.Width), Math.Max(proposedSize.Height, minSize.Height));
				}
			}
			return proposedSize;
		}

		public override Size MinimumSize
		{
			get
			{
				// Determine how big our suggested Size is
				int noOfButtons = NumberOfButtons;
				// Example: 3 buttons 75 wide with margins of 8 give 3*(75+8)+8 = 257 wide. The
				// height is 8+8+23 = 39.
				int minWidth = noOfButtons * (_maxAutoSizeButtonWidth + _buttonMargin) + _buttonRightMargin;
				return new System.Drawing.Size(minWidth, _buttonTopMargin + _buttonMargin + _maxAutoSizeButtonHeight);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "ButtonPanel";
			this.Size = new Size(216, 40);
		}
		#endregion

		private const string OK_BUTTON_NAME = "okButton";
		private const string IGNOREALL_BUTTON_NAME = "ignoreAllButton";
		private const string CANCEL_BUTTON_NAME = "cancelButton";
		private const string HELP_BUTTON_NAME = "helpButton";
		private const string YES_BUTTON_NAME = "yesButton";
		private const string NO_BUTTON_NAME = "noButton";
		private const string YESTOALL_BUTTON_NAME = "yesToAllButton";
		private const string NOTOALL_BUTTON_NAME = "noToAllButton";

		private Buttons _buttons = Buttons.OK | Buttons.Cancel | Buttons.Help;
		private Buttons _acceptButton = Buttons.OK | Buttons.Yes;
		private Buttons _cancelButton = Buttons.Cancel | Buttons.No;
		private bool _centerButtons = false;

		private int _buttonMargin = 8;
		private int _buttonWidth = INITIAL_BUTTON_WITH;
		private int _buttonHeight = INITIAL_BUTTON_HEIGHT;
		private int _buttonRightMargin = 8;
		private int _buttonTopMargin = 8;

		private const int INITIAL_BUTTON_WITH = 75;
		private const int INITIAL_BUTTON_HEIGHT = 23;
		private int _maxAutoSizeButtonWidth = INITIAL_BUTTON_WITH;
		private int _maxAutoSizeButtonHeight = INITIAL_BUTTON_HEIGHT;
		#region Public Methods

		/// <summary>
		/// Which buttons to show
		/// </summary>
		[Category("Appearance")]
		[Description("Specifies which buttons to show.")]
		[DefaultValue(Buttons.OK | Buttons.Cancel | Buttons.Help)]
		public Buttons Buttons
		{
			get
			{
				return _buttons;
			}
			set
			{
				// Buttons are rebuilt live only in the designer. At run time a new value takes
				// effect the next time the buttons are created.
				if (_buttons != value)
				{
					_buttons = value;
					if (DesignMode)
						CreateButtons();
				}
			}
		}

		/// <summary>
		/// Which buttons are accept buttons
		/// </summary>
		[Category("Appearance")]
		[Description("Specifies which button is the AcceptButton.")]
		[DefaultValue(Buttons.OK | Buttons.Yes)]
		public Buttons AcceptButton
		{
			get
			{
				return _acceptButton;
			}
			set
			{
				if (_acceptButton != value)
				{
					_acceptButton = value;
					if (DesignMode)
						CreateButtons();
				}
			}
		}

		/// <summary>
		/// Which buttons are cancel buttons
		/// </summary>
		[Category("Appearance")]
		[Description("Specifies which button is the CancelButton.")]
		[DefaultValue(Buttons.Cancel | Buttons.No)]
		public Buttons CancelButton
		{
			get
			{
				return _cancelButton;
			}
			set
			{
				if (_cancelButton != value)
				{
					_cancelButton = value;
					if (DesignMode)
						CreateButtons();
				}
			}
		}

		[Category("Appearance")]
		[Description("Indicates whether the buttons are centered.")]
		[DefaultValue(false)]
		public bool CenterButtons
		{
			get
			{
				return _centerButtons;
			}
			set
			{
				_centerButtons = value;
				if (DesignMode)
					CreateButtons();
			}
		}

		public int ButtonMargin
		{
			get
			{
				return _buttonMargin;
			}
			set
			{
				_buttonMargin = value;
				if (DesignMode)
					CreateButtons();
			}
		}

		public int ButtonWidth
		{
			get
			{
				return _buttonWidth;
			}
			set
			{
				_buttonWidth = value;
				if (DesignMode)
					CreateButtons();
			}
		}

		public int ButtonHeight
		{
			get
			{
				return _buttonHeight;
			}
			set
			{
				_buttonHeight = value;
				if (DesignMode)
					CreateButtons();
			}
		}

		public int ButtonRightMargin
		{
			get
			{
				return _buttonRightMargin;
			}
			set
			{
				_buttonRightMargin = value;
				if (DesignMode)
					CreateButtons();
			}
		}

		public int ButtonTopMargin
		{
			get
			{
				return _buttonTopMargin;
			}
			set
			{
				_buttonTopMargin = value;
				if (DesignMode)
					CreateButtons();
			}
		}

		public Button GetButton( Buttons buttonType )
		{
			// Matches one exact flag only. A combined value, or a
			// button that is not shown returns null.
			switch( buttonType )
			{
				case Buttons.OK :
					return (Button)GetControl(OK_BUTTON_NAME);
				case Buttons.IgnoreAll :
					return (Button)GetControl(IGNOREALL_BUTTON_NAME);
				case Buttons.Cancel :
					return (Button)GetControl(CANCEL_BUTTON_NAME);
				case Buttons.Help :
					return (Button)GetControl(HELP_BUTTON_NAME);
				case Buttons.Yes :
					return (Button)GetControl(YES_BUTTON_NAME);
				case Buttons.No :
					return (Button)GetControl(NO_BUTTON_NAME);
				case Buttons.YesToAll :
					return (Button)GetControl(YESTOALL_BUTTON_NAME);
				case Buttons.NoToAll :
					return (Button)GetControl(NOTOALL_BUTTON_NAME);
			}
			return null;
		}

		private Control GetControl( string name )
		{
			foreach( Control control in Controls )
			{
				if( control.Name == name ) 
					return control;
			}
			return null;
		}

		private int NumberOfButtons
		{
			get
			{
				int count = 0;
				// Counts the set bits of the Buttons flags, so each flag counts as one button.
				int bits = (int)_buttons;
				while( bits != 0 )
				{
					if( (bits & 0x01) != 0 ) 
						++count;
					bits >>= 1;
				}
				return count;
			}
		}

		#endregion

		protected override void OnCreateControl()
		{
			// The flag must be set before CreateButtons, because CreateButtons returns at once
			// while it is false.
			_creatingControl = true;
			CreateButtons();
			base.OnCreateControl();
		}

		private bool _creatingControl = false;
		public event ButtonClickEventHandler ButtonClicked;

		private void CreateButtons()
		{
			// Buttons are built only once OnCreateControl has run. Before that, the property
			// setters only store their values, even in design mode.
			if( !_creatingControl )
				return;
			
			this.SuspendLayout();

			int noOfButtons = NumberOfButtons;
			int minWidth = noOfButtons * (_maxAutoSizeButtonWidth + _buttonMargin) + _buttonRightMargin;
			// Start position of the first, rightmost button. It uses the widest-button value from
			// the previous pass, because that value is reset only after this line.
			// ProcessOnSizeChanged below moves every button again using the final widths. Centered
			// example: panel 300 wide, 3 buttons 75 wide, margin 8, right margin 8 gives minWidth
			// 257, so x = (300-257)/2 + 2*83 = 187.
			int newOffset = _centerButtons ? ((Size.Width - minWidth)/2) + ((noOfButtons-1) * (_buttonMargin+_maxAutoSizeButtonWidth)) :  (Size.Width - _buttonRightMargin - _maxAutoSizeButtonWidth);
			int tabIndex = NumberOfButtons - 1;
			Controls.Clear();

			_maxAutoSizeButtonWidth = _buttonWidth;;
			_maxAutoSizeButtonHeight = _buttonHeight;
			this.ResumeLayout(false);
			// The call order is the layout order from right to left. Help sits at the far right,
			// and each later button goes one slot further left. The tab index counts down, so the
			// leftmost button gets tab index 0.
			AddButton( Buttons.Help, ref tabIndex, ref newOffset );
			AddButton( Buttons.Cancel, ref tabIndex, ref newOffset );
			AddButton( Buttons.IgnoreAll, ref tabIndex, ref newOffset );
			AddButton( Buttons.OK, ref tabIndex, ref newOffset );
			AddButton( Buttons.NoToAll, ref tabIndex, ref newOffset );
			AddButton( Buttons.YesToAll, ref tabIndex, ref newOffset );
			AddButton( Buttons.No, ref tabIndex, ref newOffset );
			AddButton( Buttons.Yes, ref tabIndex, ref newOffset );
			// Lays the buttons out again now that every button has been added and the widest and
			// tallest sizes are known.
			ProcessOnSizeChanged();
			ButtonPanel_AutoSizeChanged(this, new EventArgs());
			this.ResumeLayout(true);

			if( ButtonsCreated != null )
				ButtonsCreated.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Occurs when the buttons are created
		/// </summary>
		public event EventHandler ButtonsCreated;

		private void AddButton( Buttons type, ref int tabIndex, ref int locationX )
		{
			if( (_buttons & type) != 0 )
			{
				// Create and set the default size;
				Button button = new Button();
				button.Size = new System.Drawing.Size(ButtonWidth, ButtonHeight);
				button.AutoSize = true;
				button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
				button.TabIndex = tabIndex--;
				button.Location = new System.Drawing.Point(locationX, Size.Height - _maxAutoSizeButtonHeight - _buttonMargin);
				locationX = locationX - ButtonMargin - ButtonWidth;

				button.Click += new EventHandler(Button_Click);
				button.FlatStyle = FlatStyle.System;

				Form parentForm = null;
				Control parent;
				// Walks up the parent chain and stops at the first Form. It stays null when the
				// panel is not yet on a form, and then no accept or cancel button is assigned.
				for (parent = Parent; parent != null && parentForm == null; parentForm = parent as Form, parent = parent.Parent)
					;

				switch( type )
				{
					case Buttons.OK :
						button.Name = OK_BUTTON_NAME;
						button.Text = ResourceHelper.GetCommonString("ButtonPanel.OkButton");
						button.DialogResult = DialogResult.OK;
						break;
					case Buttons.IgnoreAll :
						button.Name = IGNOREALL_BUTTON_NAME;
						button.Text = ResourceHelper.GetCommonString("ButtonPanel.IgnoreAllButton");
						button.DialogResult = DialogResult.OK;
						break;
					case Buttons.Cancel :
						button.Name = CANCEL_BUTTON_NAME;
						button.Text = ResourceHelper.GetCommonString("ButtonPanel.CancelButton");
						button.DialogResult = DialogResult.Cancel;
						// Lets Cancel close the dialog without first validating the focused
						// control.
						button.CausesValidation = false;
						break;
					case Buttons.Help :
						button.Name = HELP_BUTTON_NAME;
						button.Text = ResourceHelper.GetCommonString("ButtonPanel.HelpButton");
						// Help has no DialogResult, so it never closes the form. It raises
						// HelpRequested instead of ButtonClicked.
						break;
					case Buttons.Yes :
						button.Name = YES_BUTTON_NAME;
						button.Text = ResourceHelper.GetCommonString("ButtonPanel.YesButton");
						button.DialogResult = DialogResult.Yes;
						break;
					case Buttons.No :
						button.Name = NO_BUTTON_NAME;
						button.Text = ResourceHelper.GetCommonString("ButtonPanel.NoButton");
						button.DialogResult = DialogResult.No;
						break;
					case Buttons.YesToAll :
						button.Name = YESTOALL_BUTTON_NAME;
						button.Text = ResourceHelper.GetCommonString("ButtonPanel.YesToAllButton");
						button.DialogResult = DialogResult.Yes;
						break;
					case Buttons.NoToAll :
						button.Name = NOTOALL_BUTTON_NAME;
						button.Text = ResourceHelper.GetCommonString("ButtonPanel.NoToAllButton");
						button.DialogResult = DialogResult.No;
						break;
				}

				if( parentForm != null )
				{
					// If several shown buttons match the accept or cancel mask, the one added last
					// wins. With the default masks, Yes replaces OK as the accept button and No
					// replaces Cancel as the cancel button.
					if( (_acceptButton & type) != 0 )
						parentForm.AcceptButton = button;
					if( (_cancelButton & type) != 0 )
						parentForm.CancelButton = button;
				}

				Controls.Add(button);
				// Buttons auto-size to their text, so the largest button size is tracked and then
				// applied to all buttons. This keeps the buttons the same size.
				if (button.Width > _maxAutoSizeButtonWidth)
				{
					_maxAutoSizeButtonWidth = button.Width;
				}
                if (button.Height > _maxAutoSizeButtonHeight)
                {
                    _maxAutoSizeButtonHeight = button.Height;
                }
			}
		}

		protected void ProcessOnSizeChanged()
		{
			int noOfButtons = NumberOfButtons;
			int minWidth = noOfButtons * (_maxAutoSizeButtonWidth + _buttonMargin) + _buttonRightMargin;
			int xOffsetInsideControl = _centerButtons ? ((Size.Width - minWidth)/2) + ((noOfButtons-1) * (_buttonMargin+_maxAutoSizeButtonWidth)) :  (Size.Width - _buttonRightMargin - _maxAutoSizeButtonWidth);

			// Controls holds the buttons in the order they were added, so this pass keeps the
			// right-to-left order set by CreateButtons.
			foreach (Control control in Controls)
			{
				control.Location = new System.Drawing.Point(xOffsetInsideControl, Size.Height - _maxAutoSizeButtonHeight - _buttonMargin);
				xOffsetInsideControl = xOffsetInsideControl - _buttonMargin - _maxAutoSizeButtonWidth;
				
				control.Size = new Size(_maxAutoSizeButtonWidth, _maxAutoSizeButtonHeight);
			}
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			ProcessOnSizeChanged();
			base.OnSizeChanged( e );
		}

		private void Button_Click(object sender, EventArgs e)
		{
			Button button = (Button)sender;
			switch( button.Name )
			{
				case OK_BUTTON_NAME :
					OnButtonClicked( button, Buttons.OK );
					break;
				case IGNOREALL_BUTTON_NAME :
					OnButtonClicked( button, Buttons.IgnoreAll );
					break;
				case CANCEL_BUTTON_NAME :
					OnButtonClicked( button, Buttons.Cancel );
					break;
				case HELP_BUTTON_NAME :
					// Help is reported through the standard HelpRequested event with a zero point,
					// not through ButtonClicked.
					this.OnHelpRequested(new HelpEventArgs(new Point(0,0)));
					break;
				case YES_BUTTON_NAME :
					OnButtonClicked( button, Buttons.Yes );
					break;
				case NO_BUTTON_NAME :
					OnButtonClicked( button, Buttons.No );
					break;
				case YESTOALL_BUTTON_NAME :
					OnButtonClicked( button, Buttons.YesToAll );
					break;
				case NOTOALL_BUTTON_NAME :
					OnButtonClicked( button, Buttons.NoToAll );
					break;
			}
		}

		protected void OnButtonClicked( Button sender, Buttons buttonClicked )
		{
			// The button is passed as the sender, not this panel.
			if( ButtonClicked != null )
				ButtonClicked( sender, buttonClicked );
		}
	}
}
