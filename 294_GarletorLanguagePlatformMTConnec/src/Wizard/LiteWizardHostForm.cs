/*
 * Runs a wizard in a fixed-size modal dialog, where the wizard object drives navigation and the
 * form only shows the page control it is handed and passes each button click back to the wizard.
 * The wizard sets each button's enabled state and the finish button's text through the properties.
 * It ends the dialog through Close with a result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.LanguagePlatform.MTConnectors.BeGlobalCommunity.Wizard
{
	/// <summary>
	/// The window a lite wizard runs in: the current page's control above a row of Back, Next, Finish and
	/// Cancel buttons, which hand on to the wizard; the wizard enables them and names the finish button.
	/// </summary>
	public class LiteWizardHostForm : Form, ILiteWizardHostForm
	{
		private readonly IWizard _wizard;
		private readonly Panel _pagePanel = new Panel { Dock = DockStyle.Fill };
		private readonly Button _backButton = new Button { Text = "< Back", AutoSize = true };
		private readonly Button _nextButton = new Button { Text = "Next >", AutoSize = true };
		private readonly Button _finishButton = new Button { AutoSize = true };
		private readonly Button _cancelButton = new Button { Text = "Cancel", AutoSize = true };

		public LiteWizardHostForm(IWizard wizard)
		{
			// Every button handler and the title read the wizard, so a null one would otherwise
			// fail only later, on a click or when the form loads.
			_wizard = wizard ?? throw new ArgumentNullException(nameof(wizard));
			_finishButton.Text = StringResources.WizardButton_Finish;

			FlowLayoutPanel buttons = new FlowLayoutPanel
			{
				Dock = DockStyle.Bottom,
				FlowDirection = FlowDirection.RightToLeft,
				AutoSize = true,
				Padding = new Padding(6)
			};
			// With right-to-left flow, the first control added sits at the far right, so the row
			// reads Back, Next, Finish, Cancel from left to right.
			buttons.Controls.AddRange(new Control[] { _cancelButton, _finishButton, _nextButton, _backButton });
			// Adding the fill panel before the bottom-docked row lets the row take its space
			// first, so the page panel fills only the area above it.
			Controls.Add(_pagePanel);
			Controls.Add(buttons);

			_backButton.Click += (sender, e) => _wizard.Back();
			_nextButton.Click += (sender, e) => _wizard.Next();
			_finishButton.Click += (sender, e) => _wizard.FinishClose();
			_cancelButton.Click += (sender, e) => _wizard.Cancel();

			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			ClientSize = new Size(560, 420);
		}

		protected override void OnLoad(EventArgs e)
		{
			// The title is read on load rather than in the constructor, so a title the wizard sets
			// before the form is shown still appears.
			Text = _wizard.Title;
			base.OnLoad(e);
		}

		/// <summary>Shows a page's control in place of the one before it.</summary>
		public void DisplayControl(Control control)
		{
			// Clearing detaches the previous page's control without disposing it, so the same
			// control can be shown again, for example after Back.
			_pagePanel.Controls.Clear();
			if (control != null)
			{
				control.Dock = DockStyle.Fill;
				_pagePanel.Controls.Add(control);
			}
		}

		public bool BackButtonEnabled
		{
			get => _backButton.Enabled;
			set => _backButton.Enabled = value;
		}

		public bool NextButtonEnabled
		{
			get => _nextButton.Enabled;
			set => _nextButton.Enabled = value;
		}

		public bool FinishButtonEnabled
		{
			get => _finishButton.Enabled;
			set => _finishButton.Enabled = value;
		}

		public bool CancelButtonEnabled
		{
			get => _cancelButton.Enabled;
			set => _cancelButton.Enabled = value;
		}

		public string FinishButtonText
		{
			get => _finishButton.Text;
			set => _finishButton.Text = value;
		}

		public void Close(DialogResult result)
		{
			// Setting DialogResult before closing makes ShowDialog return the given result.
			DialogResult = result;
			Close();
		}
	}
}
