using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Framework.AdministrationUI
{
	/// <summary>
	/// A panel holding dialog buttons.
	/// </summary>
	[DefaultEvent("ButtonClicked")]
	public class ButtonPanel : UserControl
	{
		#region Control Names
		/// <summary>
		/// GetButton and Button_Click find a button by these names, so a renamed button must keep
		/// matching them.
		/// </summary>
		private const string OK_BUTTON_NAME = "okButton";
		private const string CANCEL_BUTTON_NAME = "cancelButton";
		#endregion

		#region Initial Settings
		private const int INITIAL_BUTTON_WIDTH = 75;
		private const int INITIAL_BUTTON_HEIGHT = 23;
		#endregion

		#region Private Fields
		private int _buttonMargin = 8;
		private int _buttonWidth = INITIAL_BUTTON_WIDTH;
		private int _buttonHeight = INITIAL_BUTTON_HEIGHT;
		private int _buttonRightMargin = 8;
		private int _buttonTopMargin = 8;
		private bool _centerButtons;
		private int _maxAutoSizeButtonWidth = INITIAL_BUTTON_WIDTH;
		private int _maxAutoSizeButtonHeight = INITIAL_BUTTON_HEIGHT;

		private Buttons _buttons = Buttons.OKCancel;
		private Buttons _acceptButton = Buttons.OK;
		private Buttons _cancelButton = Buttons.Cancel;
		/// <summary>
		/// Stays false until OnCreateControl runs, so CreateButtons does nothing for property
		/// values set before the control is created.
		/// </summary>
		private bool _creatingControl;
		private System.ComponentModel.Container components;
		#endregion

		#region Events
		/// <summary>
		/// Occurs when a button on the button panel is clicked.
		/// </summary>
		public event ButtonClickEventHandler ButtonClicked;

		/// <summary>
		/// Occurs when buttons have been instantiated.
		/// </summary>
		public event EventHandler ButtonsCreated;

		#endregion

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the ButtonPanel class.
		/// </summary>
		public ButtonPanel()
		{
			InitializeComponent();

			AutoSizeChanged += ButtonPanel_AutoSizeChanged;
		}
		#endregion

		#region Control Events

		/// <summary>
		/// Handles the AutoSizeChanged event of the ButtonPanel control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		private void ButtonPanel_AutoSizeChanged(object sender, EventArgs e)
		{
			if (AutoSize)
			{
				// Auto-sizing always uses MinimumSize. GrowAndShrink snaps to it, while other
				// modes only grow to reach it.
				var preferredSize = MinimumSize;
				if (AutoSizeMode == AutoSizeMode.GrowAndShrink)
				{
					Size = preferredSize;
				}
				else
				{
					if (Size.Width < preferredSize.Width || Size.Height < preferredSize.Height)
					{
						Size = new Size(Math.Max(Size.Width, preferredSize.Width), Math.Max(Size.Height, preferredSize.Height));
					}
				}
			}
		}

		/// <summary>
		/// Implement this method to return the preferred size of the control.
		/// </summary>
		/// <param name="proposedSize">The size to fit the preferred size into.</param>
		/// <returns>The preferred size of the control.</returns>
		public override Size GetPreferredSize(Size proposedSize)
		{
			if (AutoSize)
			{
				var preferredSize = MinimumSize;
				if (AutoSizeMode == AutoSizeMode.GrowAndShrink)
				{
					proposedSize = preferredSize;
				}
				else
				{
					if (proposedSize.Width < preferredSize.Width || proposedSize.Height < preferredSize.Height)
					{
						proposedSize = new Size(
							Math.Max(proposedSize.Width, preferredSize.Width),
							Math.Max(proposedSize.Height, preferredSize.Height));
					}
				}
			}
			return proposedSize;
		}

		/// <summary>
		/// Returns the smallest acceptable size for the control.
		/// </summary>
		public override Size MinimumSize
		{
			get
			{
				int numberOfButtons = NumberOfButtons;
				// Example with two buttons of 75x23 and margins of 8: width 2*(75+8)+8 = 174,
				// height 8+8+23 = 39.
				int totalWidth = numberOfButtons * (_maxAutoSizeButtonWidth + _buttonMargin) + _buttonRightMargin;
				return new Size(totalWidth, _buttonTopMargin + _buttonMargin + _maxAutoSizeButtonHeight);
			}
		}

		/// <summary>
		/// Releases the unmanaged resources used by the ButtonPanel and its child controls and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			Name = "ButtonPanel";
			Size = new Size(216, 40);

		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Gets or sets the button visibility in the panel.
		/// </summary>
		[Category("Appearance")]
		[Description("Specifies which buttons to show.")]
		[DefaultValue((Buttons.OKCancel))]
		public Buttons Buttons
		{
			// At run time a new value takes effect only when the control is created. Later changes
			// don't rebuild the buttons outside design mode.
			set
			{
				if (_buttons != value)
				{
					_buttons = value;
					if (DesignMode)
					{
						CreateButtons();
					}
				}
			}
			get { return _buttons; }
		}

		/// <summary>
		/// Gets or sets which button accepts the ENTER key.
		/// </summary>
		[Category("Appearance")]
		[Description("Specifies which button is the AcceptButton.")]
		[DefaultValue((Buttons.OK))]
		public Buttons AcceptButton
		{
			set
			{
				if (_acceptButton != value)
				{
					_acceptButton = value;
					if (DesignMode)
					{
						CreateButtons();
					}
				}
			}
			get { return _acceptButton; }
		}

		/// <summary>
		/// Gets or sets which button accepts the cancel key.
		/// </summary>
		[Category("Appearance")]
		[Description("Specifies which button is the CancelButton.")]
		[DefaultValue((Buttons.Cancel))]
		public Buttons CancelButton
		{
			set
			{
				if (_cancelButton != value)
				{
					_cancelButton = value;
					if (DesignMode)
					{
						CreateButtons();
					}
				}
			}
			get { return _cancelButton; }
		}

		/// <summary>
		/// Gets or sets whether the buttons are centered in the button panel.
		/// </summary>
		[Category("Appearance")]
		[Description("Indicates whether the buttons are centered.")]
		[DefaultValue((false))]
		public bool CenterButtons
		{
			// Unlike the other Appearance setters, this one has no change check, so in design mode
			// every assignment rebuilds the buttons.
			set
			{
				_centerButtons = value;
				if (DesignMode)
				{
					CreateButtons();
				}
			}
			get { return _centerButtons; }
		}

		/// <summary>
		/// Gets the number of pixels between the buttons.
		/// </summary>
		public int ButtonMargin
		{
			set
			{
				_buttonMargin = value;
				if (DesignMode)
				{
					CreateButtons();
				}
			}
			get { return _buttonMargin; }
		}

		/// <summary>
		/// Gets the width of the buttons.
		/// </summary>
		public int ButtonWidth
		{
			set
			{
				_buttonWidth = value;
				if (DesignMode)
				{
					CreateButtons();
				}
			}
			get { return _buttonWidth; }
		}

		/// <summary>
		/// Gets the height of the buttons.
		/// </summary>
		public int ButtonHeight
		{
			set
			{
				_buttonHeight = value;
				if (DesignMode)
				{
					CreateButtons();
				}
			}
			get { return _buttonHeight; }
		}

		/// <summary>
		/// Gets the number of pixels on the right of the rightmost button.
		/// </summary>
		public int ButtonRightMargin
		{
			set
			{
				_buttonRightMargin = value;
				if (DesignMode)
				{
					CreateButtons();
				}
			}
			get { return _buttonRightMargin; }
		}

		/// <summary>
		/// Gets the number of pixels above the buttons.
		/// </summary>
		public int ButtonTopMargin
		{
			set
			{
				_buttonTopMargin = value;
				if (DesignMode)
				{
					CreateButtons();
				}
			}
			get { return _buttonTopMargin; }
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Gets a reference to a button.
		/// </summary>
		public Button GetButton(Buttons buttonType)
		{
			switch (buttonType)
			{
				case Buttons.OK:
					return (Button)GetControl(OK_BUTTON_NAME);

				case Buttons.Cancel:
					return (Button)GetControl(CANCEL_BUTTON_NAME);
			}
			// Returns null for any other value, and also when the requested button was not
			// created.
			return null;
		}

		private Control GetControl(string name)
		{
			foreach (Control c in Controls)
			{
				if (c.Name == name)
				{
					return c;
				}
			}
			return null;
		}

		/// <summary>
		/// Number of buttons.
		/// </summary>
		private int NumberOfButtons
		{
			get
			{
				int count = 0;
				// Counts the set bits of the flags value, so OKCancel counts as one button per
				// flag it combines.
				int visibleButtons = (int)_buttons;
				while (visibleButtons != 0)
				{
					if ((visibleButtons & 1) != 0)
					{
						count++;
					}
					visibleButtons >>= 1;
				}
				return count;
			}
		}
		#endregion

		#region Protected Methods
		/// <summary>
		/// OnCreateControl method.
		/// </summary>
		protected override void OnCreateControl()
		{
			// Must be set before CreateButtons, whose guard otherwise returns. The flag is never
			// cleared, so later design-time setters rebuild.
			_creatingControl = true;
			CreateButtons();
			base.OnCreateControl();
		}

		private void CreateButtons()
		{
			if (!_creatingControl)
			{
				return;
			}
			SuspendLayout();

			int numberOfButtons = NumberOfButtons;
			int totalWidth = numberOfButtons*(_maxAutoSizeButtonWidth + _buttonMargin) + _buttonRightMargin;
			// X of the rightmost button, using the widest button measured by the previous build.
			// Example: panel 216 wide, not centred: 216-8-75 = 133. Centred: (216-174)/2 + 83 =
			// 104.
			int locationX = _centerButtons
				               ? (Size.Width - totalWidth)/2 + (numberOfButtons - 1)*(_buttonMargin + _maxAutoSizeButtonWidth)
				               : Size.Width - _buttonRightMargin - _maxAutoSizeButtonWidth;
			// Counts down because Cancel is added first. With two buttons Cancel gets 1 and OK
			// gets 0, so OK comes first in tab order.
			int tabIndex = NumberOfButtons - 1;

			Controls.Clear();
			// Reset to the configured size. AddButton raises these again if an auto-sized button
			// comes out larger.
			_maxAutoSizeButtonWidth = _buttonWidth;
			_maxAutoSizeButtonHeight = _buttonHeight;

			ResumeLayout(false);

			// Cancel is placed rightmost and OK to its left. ProcessOnSizeChanged relies on this
			// order in Controls.
			AddButton(Buttons.Cancel, ref tabIndex, ref locationX);
			AddButton(Buttons.OK, ref tabIndex, ref locationX);

			// Lays out every button again at the largest measured size, so all buttons end up the
			// same size.
			ProcessOnSizeChanged();
			ButtonPanel_AutoSizeChanged(this, new EventArgs());
			ResumeLayout(true);

			if (ButtonsCreated != null)
			{
				ButtonsCreated(this, EventArgs.Empty);
			}
		}

		private void AddButton(Buttons type, ref int tabIndex, ref int locationX)
		{
			if ((_buttons & type) != 0)
			{
				// Create button
				var button = new Button();
				button.Size = new Size(ButtonWidth, ButtonHeight);
				// Lets a button grow to fit its text. Its resulting size feeds the shared maximum
				// below.
				button.AutoSize = true;
				button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
				button.TabIndex = tabIndex--;
				// Bottom-aligned: with height 40, button height 23 and margin 8, Y = 9.
				button.Location = new Point(locationX, Size.Height - _maxAutoSizeButtonHeight - _buttonMargin);
				locationX = locationX - ButtonMargin - ButtonWidth;
				button.Click += Button_Click;
				button.FlatStyle = FlatStyle.System;
				
				Form form = null;
				// Walks up from Parent to the nearest Form. If the panel has no parent yet, the
				// form's accept and cancel buttons are not set.
				for (Control c = Parent; c != null && form == null; form = c as Form, c = c.Parent)
				{
				}

				switch (type)
				{
					case Buttons.OK:
						button.Name = OK_BUTTON_NAME;
						button.Text = StringResources.ButtonPanel_OkButton;
						button.DialogResult = DialogResult.OK;
						break;

					case Buttons.Cancel:
						button.Name = CANCEL_BUTTON_NAME;
						button.Text = StringResources.ButtonPanel_CancelButton;
						button.DialogResult = DialogResult.Cancel;
						// Lets Cancel close the dialog even while another control fails
						// validation.
						button.CausesValidation = false;
						break;
				}

				// AcceptButton and CancelButton are tested as flags, so one button can take both
				// roles.
				if (form != null && (_acceptButton & type) != 0)
				{
					form.AcceptButton = button;
				}

				if (form != null && (_cancelButton & type) != 0)
				{
					form.CancelButton = button;
				}
				Controls.Add(button);

				// Check whether the button is the largest one : it will be used for calculating the size of the control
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

		/// <summary>
		/// Process the OnSizeChanged event.
		/// </summary>
		protected void ProcessOnSizeChanged()
		{
			int numberOfButtons = NumberOfButtons;
			int totalWidth = numberOfButtons*(_maxAutoSizeButtonWidth + _buttonMargin) + _buttonRightMargin;
			int locationX = _centerButtons
				                       ? (Size.Width - totalWidth)/2 + (numberOfButtons - 1)*(_buttonMargin + _maxAutoSizeButtonWidth)
				                       : Size.Width - _buttonRightMargin - _maxAutoSizeButtonWidth;

			foreach (Control control in Controls)
			{
				// Controls holds Cancel first, so it goes rightmost and each following button
				// steps left by margin plus width.
				control.Location = new Point(locationX, Size.Height - _maxAutoSizeButtonHeight - _buttonMargin);
				locationX = locationX - _buttonMargin - _maxAutoSizeButtonWidth;
				control.Size = new Size(_maxAutoSizeButtonWidth, _maxAutoSizeButtonHeight);
			}
		}

		/// <summary>
		/// Override OnSizeChanged.
		/// </summary>
		/// <param name="e">An EventArgs instance that contains the event arguments.</param>
		protected override void OnSizeChanged(EventArgs e)
		{
			ProcessOnSizeChanged();
			base.OnSizeChanged(e);
		}

		private void Button_Click(object sender, EventArgs e)
		{
			var button = (Button)sender;
			// Only the two known names raise ButtonClicked. Any other sender is ignored.
			switch (button.Name)
			{
				case OK_BUTTON_NAME:
					OnButtonClicked(button, Buttons.OK);
					break;

				case CANCEL_BUTTON_NAME:
					OnButtonClicked(button, Buttons.Cancel);
					break;
			}
		}

		/// <summary>
		/// Fire the onButtonClicked event.
		/// </summary>
		protected void OnButtonClicked(Button sender, Buttons buttonClicked)
		{
			if (ButtonClicked != null)
			{
				ButtonClicked(sender, buttonClicked);
			}
		}
		#endregion
	}
}
