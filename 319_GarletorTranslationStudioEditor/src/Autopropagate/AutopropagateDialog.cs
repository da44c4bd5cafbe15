using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Common;

namespace Garletor.TranslationStudio.Editor.Autopropagate
{
	/// <summary>
	/// Asks the user which repetitions receive a confirmed translation (see <see cref="AutopropagateControl"/>). The
	/// dialog closes when the control finishes; closed otherwise, it finishes the control without filling anything.
	/// F1 opens the help on auto-propagation.
	/// </summary>
	public class AutopropagateDialog : Form
	{
		private readonly IHelpService _helpService;
		private bool _closed;

		public AutopropagateDialog(IUserSettingsService userSettingsService, IHelpService helpService, IList<AutopropagateMatchItem> autopropagationList)
		{
			_helpService = helpService;
			Text = StringResources.AutoPropagation_SettingsPage_Name;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(480, 260);

			Control = new AutopropagateControl(autopropagationList) { Dock = DockStyle.Fill };
			Control.AutopropagateFinished += (sender, e) =>
			{
				if (!_closed)
				{
					Close();
				}
			};
			Controls.Add(Control);
			AcceptButton = Control.ApplyButton;
			CancelButton = Control.CloseButton;
		}

		public AutopropagateControl Control { get; }

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			_closed = true;
			Control.Finish();
			base.OnFormClosed(e);
		}

		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			_helpService?.ShowContextHelp(HelpID.Editor_Settings_Autopropagate);
			hevent.Handled = true;
			base.OnHelpRequested(hevent);
		}
	}
}
