/*
 * Reads the telemetry settings group once, presets the two radio buttons from it, and writes the
 * choice back to that same settings object only when OK succeeds. Cancel closes without touching
 * the settings. The buttons are built in the constructor, so OkButton_Click can rely on both
 * fields being set.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.Common.CustomerExperienceFeedback
{
	/// <summary>
	/// Asks whether the user takes part in the customer experience feedback (the program's telemetry), starting
	/// from the user's setting; OK keeps the choice in the user's telemetry settings. Where a machine policy turns the
	/// feedback off, taking part can't be chosen.
	/// </summary>
	public class CustomerExperienceFeedbackOptionsDialog : Form
	{
		private readonly RadioButton _participateRadioButton;
		private readonly RadioButton _doNotParticipateRadioButton;
		private readonly TelemetrySettings _settings;

		/// <summary>
		/// Takes the current user's telemetry group from the global settings service. The other
		/// constructor lets a caller supply the group instead.
		/// </summary>
		public CustomerExperienceFeedbackOptionsDialog()
			: this(GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<TelemetrySettings>())
		{
		}

		public CustomerExperienceFeedbackOptionsDialog(TelemetrySettings settings)
		{
			_settings = settings;
			Text = StringResources.CustomerExperienceFeedbackOptionsAction_Name;
			var descriptionLabel = new Label { Location = new Point(12, 12), Size = new Size(400, 40), Text = StringResources.CustomerExperienceFeedbackOptionsAction_Description };
			// Enabled follows whether feedback is allowed at all, and Checked follows the user's
			// current choice. The decline button below starts with the opposite value, so exactly
			// one of the two starts checked.
			_participateRadioButton = new RadioButton { Location = new Point(12, 56), Size = new Size(400, 20), Text = "Yes, take part in the customer experience feedback",
				Enabled = settings.EnableCustomerExperienceFeedback, Checked = settings.EnableTelemetrics };
			_doNotParticipateRadioButton = new RadioButton { Location = new Point(12, 80), Size = new Size(400, 20), Text = "No, do not take part",
				Checked = !settings.EnableTelemetrics };
			var privacyPolicyLink = new LinkLabel { Location = new Point(12, 108), Size = new Size(400, 20), Text = StringResources.CustomerExperienceFeedback_PrivacyPolicyUrl };
			privacyPolicyLink.LinkClicked += (sender, e) => Process.Start(StringResources.CustomerExperienceFeedback_PrivacyPolicyUrl);
			var okButton = new Button { Text = "OK", Location = new Point(256, 140), Size = new Size(75, 23) };
			// Cancel closes through its DialogResult alone. OK has no DialogResult, so its click
			// handler decides whether the dialog closes.
			var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(337, 140), Size = new Size(75, 23) };
			okButton.Click += OkButton_Click;

			Controls.AddRange(new Control[] { descriptionLabel, _participateRadioButton, _doNotParticipateRadioButton, privacyPolicyLink, okButton, cancelButton });
			AcceptButton = okButton;
			CancelButton = cancelButton;
			ClientSize = new Size(424, 175);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}

		/// <summary>Keeps the choice; with no choice made, says so and stays open.</summary>
		private void OkButton_Click(object sender, EventArgs e)
		{
			if (!_participateRadioButton.Checked && !_doNotParticipateRadioButton.Checked)
			{
				// Returning without setting DialogResult keeps the dialog open for another choice.
				GlobalServices.MessageService.ShowWarning(StringResources.CustomerExperienceFeedback_NoOptionSelected);
				return;
			}

			// The participate button's state alone decides the stored value. Setting DialogResult
			// afterwards closes the modal dialog with OK.
			_settings.EnableTelemetrics = _participateRadioButton.Checked;
			DialogResult = DialogResult.OK;
		}
	}
}
