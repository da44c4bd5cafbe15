/*
 * Builds a row of standard dialog buttons chosen by a flags value, lays them out right to left
 * along the bottom edge of the panel, and turns their clicks into one ButtonClicked event. Buttons
 * are built only after OnCreateControl opens the gate checked by CreateButtons; from then on,
 * property changes made in design mode rebuild them. Each button's Name links its creation in
 * AddButton to the lookup in GetButton and the dispatch in Button_Click. AddButton records the
 * largest auto-sized button. ProcessOnSizeChanged then gives every button that common size, and
 * MinimumSize and GetPreferredSize use the same size to size the panel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.Platform.Interfaces.UI;

namespace Garletor.Platform.UI
{

	/// <summary>
	/// Makes ButtonClicked the event the designer wires up by default.
	/// </summary>
	[DefaultEvent("ButtonClicked")]
	public class ButtonPanel : UserControl
	{
		/// <summary>
		/// These names are also lookup keys: AddButton assigns them, and GetButton and Button_Click
		/// find or dispatch by them, so each must stay unique and identical in all three places.
		/// </summary>
		private const string OK_BUTTON_NAME = "okButton";
		private const string CLOSE_BUTTON_NAME = "closeButton";
		private const string APPLY_BUTTON_NAME = "applyButton";
		private const string IGNOREALL_BUTTON_NAME = "ignoreAllButton";
		private const string CANCEL_BUTTON_NAME = "cancelButton";
		private const string HELP_BUTTON_NAME = "helpButton";
		private const string YES_BUTTON_NAME = "yesButton";
		private const string NO_BUTTON_NAME = "noButton";
		private const string YESTOALL_BUTTON_NAME = "yesToAllButton";
		private const string NOTOALL_BUTTON_NAME = "noToAllButton";
		private const string AddNewReferenceButtonName = "addNewReferenceButton";
		private const string AddNewSourceButtonName = "addNewSourceButton";
		/// <summary>
		/// Default button size, and also the starting value of the auto-size maxima before any
		/// button has been measured.
		/// </summary>
		private const int INITIAL_BUTTON_WITH = 75;
		private const int INITIAL_BUTTON_HEIGHT = 23;
		/// <summary>
		/// _buttonMargin is both the gap between buttons and the gap below the row. The right and
		/// top margins only pad the outside of the row.
		/// </summary>
		private int _buttonMargin = 8;
		private int _buttonWidth = INITIAL_BUTTON_WITH;
		private int _buttonHeight = INITIAL_BUTTON_HEIGHT;
		private int _buttonRightMargin = 8;
		private int _buttonTopMargin = 8;
		private Buttons _buttons = Buttons.Ok | Buttons.Cancel | Buttons.Help;
		/// <summary>
		/// These are masks, not single buttons. Every shown button whose flag is in the mask is
		/// assigned to the form, so the last one added wins: with Ok and Yes both shown, Yes is
		/// added later and becomes the AcceptButton.
		/// </summary>
		private Buttons _acceptButton = Buttons.Ok | Buttons.Yes | Buttons.Close;
		private Buttons _cancelButton = Buttons.Cancel | Buttons.No;
		private bool _centerButtons;
		/// <summary>
		/// A one-way gate set by OnCreateControl. Until it is set, CreateButtons returns at once,
		/// so setters called before the control is created build nothing.
		/// </summary>
		private bool _creatingControl = false;

		/// <summary>
		/// Width and height of the largest button measured in the last build, seeded from
		/// ButtonWidth and ButtonHeight. Every layout formula uses these, so all buttons share one
		/// size.
		/// </summary>
		private int _maxAutoSizeButtonWidth = INITIAL_BUTTON_WITH;
		private int _maxAutoSizeButtonHeight = INITIAL_BUTTON_HEIGHT;

		public event ButtonClickEventHandler ButtonClicked;

		private readonly System.ComponentModel.Container components;

		public ButtonPanel()
		{
			InitializeComponent();
			AutoSizeChanged += ButtonPanel_AutoSizeChanged;
		}

		private void ButtonPanel_AutoSizeChanged(object sender, EventArgs e)
		{
			// In GrowOnly mode the panel is set to exactly MinimumSize, even when it was larger.
			// Otherwise it only grows in a dimension that is below the minimum: for example,
			// 300x30 with a minimum of 257x39 becomes 300x39.
			if (AutoSize)
			{
				Size minSize = MinimumSize;
				if (AutoSizeMode == AutoSizeMode.GrowOnly)
				{
					Size = minSize;
				}
				else if (Size.Width < minSize.Width || Size.Height < minSize.Height)
				{
					Size = new Size(Math.Max(Size.Width, minSize.Width), Math.Max(Size.Height, minSize.Height));
				}
			}
		}

		/// <summary>
		/// Applies the same rule as ButtonPanel_AutoSizeChanged to the size the layout engine
		/// proposes. With AutoSize off, the proposal passes through unchanged.
		/// </summary>
		public override Size GetPreferredSize(Size proposedSize)
		{
			if (AutoSize)
			{
				Size minSize = MinimumSize;
				if (AutoSizeMode == AutoSizeMode.GrowOnly)
				{
					proposedSize = minSize;
				}
				else if (proposedSize.Width < minSize.Width || proposedSize.Height < minSize.Height)
				{
					proposedSize = new Size(Math.Max(proposedSize.Width, minSize.Width), Math.Max(proposedSize.Height, minSize.Height));
				}
			}
			return proposedSize;
		}

		public override Size MinimumSize
		{
			get
			{
				int nNoOfButtons = NumberOfButtons;
				// Each shown button takes one slot (widest button plus margin), and the right
				// margin is added once. Three buttons at 75x23 with margins of 8 give 3 × 83 + 8 =
				// 257 by 8 + 8 + 23 = 39.
				int xPos = (nNoOfButtons) * (_maxAutoSizeButtonWidth + _buttonMargin) + _buttonRightMargin;
				return new Size(xPos, _buttonTopMargin + _buttonMargin + _maxAutoSizeButtonHeight);
			}
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Name = "ButtonPanel";
			Size = new Size(216, 40);
		}
		#endregion

		[Category("Appearance"), Description("Specifies which buttons to show."), DefaultValue(Buttons.Ok | Buttons.Cancel | Buttons.Help)]
		public Buttons Buttons
		{
			get { return _buttons; }
			set
			{
				if (_buttons != value)
				{
					_buttons = value;
					// The buttons are rebuilt only in design mode. At run time a new set is used
					// when CreateButtons next runs, which happens from OnCreateControl.
					if (DesignMode)
					{
						CreateButtons();
					}
				}
			}
		}

		[Category("Appearance"), Description("Specifies which button is the AcceptButton."), DefaultValue(Buttons.Ok | Buttons.Yes | Buttons.Close)]
		public Buttons AcceptButton
		{
			get { return _acceptButton; }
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
		}

		[Category("Appearance"), Description("Specifies which button is the CancelButton."), DefaultValue(Buttons.Cancel | Buttons.No)]
		public Buttons CancelButton
		{
			get { return _cancelButton; }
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
		}

		[Category("Appearance"), Description("Indicates whether the buttons are centered."), DefaultValue(false)]
		public bool CenterButtons
		{
			get { return _centerButtons; }
			set
			{
				// Unlike the three flag properties, this setter and the size setters below rebuild
				// even when the value has not changed.
				_centerButtons = value;
				if (DesignMode)
				{
					CreateButtons();
				}
			}
		}

		public int ButtonMargin
		{
			get { return _buttonMargin; }
			set
			{
				_buttonMargin = value;
				if (DesignMode)
				{
					CreateButtons();
				}
			}
		}

		public int ButtonWidth
		{
			get { return _buttonWidth; }
			set
			{
				_buttonWidth = value;
				if (DesignMode)
				{
					CreateButtons();
				}
			}
		}

		public int ButtonHeight
		{
			get { return _buttonHeight; }
			set
			{
				_buttonHeight = value;
				if (DesignMode)
				{
					CreateButtons();
				}
			}
		}

		public int ButtonRightMargin
		{
			get { return _buttonRightMargin; }
			set
			{
				_buttonRightMargin = value;
				if (DesignMode)
				{
					CreateButtons();
				}
			}
		}

		public int ButtonTopMargin
		{
			get { return _buttonTopMargin; }
			set
			{
				_buttonTopMargin = value;
				if (DesignMode)
				{
					CreateButtons();
				}
			}
		}

		public Button GetButton(Buttons buttonType)
		{
			// Only single flags match. A combined value, AddReferenceFile, AddSourceFile, or a
			// button that is not currently built all give null.
			switch (buttonType)
			{
				case Buttons.Ok:
					return (Button)GetControl(OK_BUTTON_NAME);

				case Buttons.Close:
					return (Button)GetControl(CLOSE_BUTTON_NAME);

				case Buttons.Apply:
					return (Button)GetControl(APPLY_BUTTON_NAME);

				case Buttons.IgnoreAll:
					return (Button)GetControl(IGNOREALL_BUTTON_NAME);

				case Buttons.Cancel:
					return (Button)GetControl(CANCEL_BUTTON_NAME);

				case Buttons.Help:
					return (Button)GetControl(HELP_BUTTON_NAME);

				case Buttons.Yes:
					return (Button)GetControl(YES_BUTTON_NAME);

				case Buttons.No:
					return (Button)GetControl(NO_BUTTON_NAME);

				case Buttons.YesToAll:
					return (Button)GetControl(YESTOALL_BUTTON_NAME);

				case Buttons.NoToAll:
					return (Button)GetControl(NOTOALL_BUTTON_NAME);

				default:
					return null;
			}
		}

		private Control GetControl(string name)
		{
			// Returns the first child with that Name, or null.
			foreach (Control control in Controls)
			{
				if (control.Name == name)
				{
					return control;
				}
			}
			return null;
		}

		private int NumberOfButtons
		{
			get
			{
				int cnt = 0;
				// Counts the set bits of the flags value, so three distinct flags give 3. Layout
				// reserves one slot for each set bit.
				for (int i = (int)_buttons; i != 0; i >>= 1)
				{
					if ((i & 1) != 0)
					{
						cnt++;
					}
				}
				return cnt;
			}
		}

		protected override void OnCreateControl()
		{
			// Must be set before the call, or CreateButtons returns without doing anything.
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

			int nButtons = NumberOfButtons;
			int minWidth = nButtons * (_maxAutoSizeButtonWidth + _buttonMargin) + _buttonRightMargin;
			// X of the first, rightmost button, computed from the previous build's maxima before
			// they are reset below. Right-aligned, a width of 300 gives 300 - 8 - 75 = 217.
			// Centered, the row of width minWidth is centered and x starts at its last slot: (300
			// - 257) / 2 + 2 × 83 = 21 + 166 = 187.
			int xPos = _centerButtons ? (Size.Width - minWidth) / 2 + (nButtons - 1) * (_buttonMargin + _maxAutoSizeButtonWidth) : Size.Width - _buttonRightMargin - _maxAutoSizeButtonWidth;
			// Tab indexes count down as buttons are placed from right to left, so the leftmost
			// button comes first in tab order.
			int nTabIndex = NumberOfButtons - 1;

			Controls.Clear();

			// Reset the maxima to the configured size. AddButton raises them when an auto-sized
			// button reports a larger size.
			_maxAutoSizeButtonWidth = _buttonWidth;
			_maxAutoSizeButtonHeight = _buttonHeight;

			ResumeLayout(false);

			// The call order fixes the on-screen order from right to left: Help is rightmost, then
			// Cancel, and so on leftward. A call only uses a slot when its flag is set.
			AddButton(Buttons.Help, ref nTabIndex, ref xPos);
			AddButton(Buttons.Cancel, ref nTabIndex, ref xPos);
			AddButton(Buttons.IgnoreAll, ref nTabIndex, ref xPos);
			AddButton(Buttons.Ok, ref nTabIndex, ref xPos);
			AddButton(Buttons.Close, ref nTabIndex, ref xPos);
			AddButton(Buttons.Apply, ref nTabIndex, ref xPos);
			AddButton(Buttons.NoToAll, ref nTabIndex, ref xPos);
			AddButton(Buttons.YesToAll, ref nTabIndex, ref xPos);
			AddButton(Buttons.No, ref nTabIndex, ref xPos);
			AddButton(Buttons.Yes, ref nTabIndex, ref xPos);
			AddButton(Buttons.AddReferenceFile, ref nTabIndex, ref xPos);
			AddButton(Buttons.AddSourceFile, ref nTabIndex, ref xPos);

			// Lays out all buttons again with the final maxima, because AddButton placed them
			// using ButtonWidth and the maxima as they stood partway through the build.
			ProcessOnSizeChanged();
			// Resizes the panel to the new MinimumSize when AutoSize is on.
			ButtonPanel_AutoSizeChanged(this, new EventArgs());

			ResumeLayout(true);
		}

		private void AddButton(Buttons type, ref int tabIndex, ref int locationX)
		{
			// A flag not in the Buttons mask uses neither a tab index nor an x slot.
			if ((_buttons & type) != 0)
			{
				Button btn = new Button();
				btn.Size = new Size(ButtonWidth, ButtonHeight);
				// AutoSize lets the button grow to fit its text. Its measured size feeds the
				// maxima at the end of this method.
				btn.AutoSize = true;
				btn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

				btn.TabIndex = tabIndex--;
				btn.Location = new Point(locationX, Size.Height - _maxAutoSizeButtonHeight - _buttonMargin);
				locationX = locationX - ButtonMargin - ButtonWidth;

				btn.Click += Button_Click;
				btn.FlatStyle = FlatStyle.System;

				Form form = null;
				// Walks up the parent chain to the nearest Form. With no Form ancestor, the
				// AcceptButton and CancelButton assignments below are skipped.
				for (Control parent = Parent; parent != null && form == null; parent = parent.Parent)
				{
					form = parent as Form;
				}

				switch (type)
				{
					case Buttons.Ok:
						btn.Name = OK_BUTTON_NAME;
						btn.Text = StringResources.ButtonPanel_OkButton;
						btn.DialogResult = DialogResult.OK;
						break;

					case Buttons.Close:
						btn.Name = CLOSE_BUTTON_NAME;
						btn.Text = StringResources.ButtonPanel_CloseButton;
						btn.DialogResult = DialogResult.OK;
						break;

					case Buttons.Apply:
						btn.Name = APPLY_BUTTON_NAME;
						btn.Text = StringResources.ButtonPanel_ApplyButton;
						btn.DialogResult = DialogResult.None;
						break;

					case Buttons.IgnoreAll:
						btn.Name = IGNOREALL_BUTTON_NAME;
						btn.Text = StringResources.ButtonPanel_IgnoreAllButton;
						btn.DialogResult = DialogResult.OK;
						break;

					case Buttons.Cancel:
						btn.Name = CANCEL_BUTTON_NAME;
						btn.Text = StringResources.ButtonPanel_CancelButton;
						btn.DialogResult = DialogResult.Cancel;
						// Clicking Cancel does not trigger validation of the focused control, so
						// an invalid field cannot block cancelling.
						btn.CausesValidation = false;
						break;

					case Buttons.Help:
						btn.Name = HELP_BUTTON_NAME;
						btn.Text = StringResources.ButtonPanel_HelpButton;
						// No DialogResult is set, so Help leaves a modal parent open.
						break;

					case Buttons.Yes:
						btn.Name = YES_BUTTON_NAME;
						btn.Text = StringResources.ButtonPanel_YesButton;
						btn.DialogResult = DialogResult.Yes;
						break;

					case Buttons.No:
						btn.Name = NO_BUTTON_NAME;
						btn.Text = StringResources.ButtonPanel_NoButton;
						btn.DialogResult = DialogResult.No;
						break;

					case Buttons.YesToAll:
						btn.Name = YESTOALL_BUTTON_NAME;
						btn.Text = StringResources.ButtonPanel_YesToAllButton;
						btn.DialogResult = DialogResult.Yes;
						break;

					case Buttons.NoToAll:
						btn.Name = NOTOALL_BUTTON_NAME;
						btn.Text = StringResources.ButtonPanel_NoToAllButton;
						btn.DialogResult = DialogResult.No;
						break;
					case Buttons.AddReferenceFile:
						btn.Name = AddNewReferenceButtonName;
						btn.Text = StringResources.ButtonPanel_AddNewReference;
						btn.DialogResult = DialogResult.Yes;
						break;
					case Buttons.AddSourceFile:
						btn.Name = AddNewSourceButtonName;
						btn.Text = StringResources.ButtonPanel_AddNewSource;
						btn.DialogResult = DialogResult.No;
						break;
				}

				if (form != null)
				{
					if ((_acceptButton & type) != 0)
					{
						form.AcceptButton = btn;
					}
				}

				if (form != null)
				{
					// The last added button wins here too: with Cancel and No both shown, No is
					// added later and becomes the CancelButton.
					if ((_cancelButton & type) != 0)
					{
						form.CancelButton = btn;
					}
				}

				Controls.Add(btn);

				// For example, a caption that widens one button to 90 makes every button 90 wide
				// once ProcessOnSizeChanged runs.
				if (btn.Width > _maxAutoSizeButtonWidth)
				{
					_maxAutoSizeButtonWidth = btn.Width;
				}

				if (btn.Height > _maxAutoSizeButtonHeight)
				{
					_maxAutoSizeButtonHeight = btn.Height;
				}
			}
		}

		protected void ProcessOnSizeChanged()
		{
			int nButtons = NumberOfButtons;
			int minWidth = nButtons * (_maxAutoSizeButtonWidth + _buttonMargin) + _buttonRightMargin;
			// Same start-x formula as CreateButtons, but using the current maxima.
			int xPos = _centerButtons ? (Size.Width - minWidth) / 2 + (nButtons - 1) * (_buttonMargin + _maxAutoSizeButtonWidth) : Size.Width - _buttonRightMargin - _maxAutoSizeButtonWidth;

			// Children are visited in the order they were added, which repeats the right-to-left
			// placement with Help first, and each one gets the common size.
			foreach (Control control in Controls)
			{
				control.Location = new Point(xPos, Size.Height - _maxAutoSizeButtonHeight - _buttonMargin);
				xPos = xPos - _buttonMargin - _maxAutoSizeButtonWidth;
				control.Size = new Size(_maxAutoSizeButtonWidth, _maxAutoSizeButtonHeight);
			}
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			// Repositions the buttons before SizeChanged subscribers run.
			ProcessOnSizeChanged();

			base.OnSizeChanged(e);
		}

		private void Button_Click(object sender, EventArgs e)
		{
			Button btn = (Button)sender;

			// Dispatches on the Name set in AddButton. Separately, a button's own DialogResult,
			// where set, closes a modal parent form.
			switch (btn.Name)
			{
				case OK_BUTTON_NAME:
					OnButtonClicked(btn, Buttons.Ok);
					break;

				case CLOSE_BUTTON_NAME:
					OnButtonClicked(btn, Buttons.Close);
					break;

				case APPLY_BUTTON_NAME:
					OnButtonClicked(btn, Buttons.Apply);
					break;

				case IGNOREALL_BUTTON_NAME:
					OnButtonClicked(btn, Buttons.IgnoreAll);
					break;

				case CANCEL_BUTTON_NAME:
					OnButtonClicked(btn, Buttons.Cancel);
					break;

				case HELP_BUTTON_NAME:
					// Help raises HelpRequested at point (0,0) instead of ButtonClicked.
					OnHelpRequested(new HelpEventArgs(new Point(0, 0)));
					break;

				case YES_BUTTON_NAME:
					OnButtonClicked(btn, Buttons.Yes);
					break;

				case NO_BUTTON_NAME:
					OnButtonClicked(btn, Buttons.No);
					break;

				case YESTOALL_BUTTON_NAME:
					OnButtonClicked(btn, Buttons.YesToAll);
					break;

				case NOTOALL_BUTTON_NAME:
					OnButtonClicked(btn, Buttons.NoToAll);
					break;
				case AddNewReferenceButtonName:
					OnButtonClicked(btn, Buttons.AddReferenceFile);
					break;
				case AddNewSourceButtonName:
					OnButtonClicked(btn, Buttons.AddSourceFile);
					break;
			}
		}

		protected void OnButtonClicked(Button sender, Buttons buttonClicked)
		{
			// Handlers receive the clicked Button as sender, not the panel. With no subscriber,
			// nothing happens.
			ButtonClicked?.Invoke(sender, buttonClicked);
		}
	}
}
