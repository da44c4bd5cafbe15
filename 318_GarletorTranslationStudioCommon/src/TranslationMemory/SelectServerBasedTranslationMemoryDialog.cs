using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Common.TranslationMemory.ServerBrowser;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
	/// <summary>
	/// Picks one or more memories on a translation memory server (of the language pairs given, when given) in a
	/// server memory browser; OK is taken only with a memory picked.
	/// </summary>
	public class SelectServerBasedTranslationMemoryDialog : Form
	{
		private readonly ServerTmBrowserControl _browserControl;

		public SelectServerBasedTranslationMemoryDialog(IServerConnectionService serverConnectionService, LanguagePair[] languagePairs)
		{
			Text = StringResources.ServerTmBrowserControl_SelectServer;
			Width = 600;
			Height = 450;
			StartPosition = FormStartPosition.CenterParent;
			_browserControl = new ServerTmBrowserControl
			{
				Dock = DockStyle.Fill,
				LanguagePairs = languagePairs,
				MultiSelect = true,
				ServerConnectionService = serverConnectionService
			};
			var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
			var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
			var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
			buttons.Controls.Add(okButton);
			buttons.Controls.Add(cancelButton);
			Controls.Add(_browserControl);
			Controls.Add(buttons);
			AcceptButton = okButton;
			CancelButton = cancelButton;
			FormClosing += (sender, e) => e.Cancel = DialogResult == DialogResult.OK && !_browserControl.ValidateChildren();
		}

		/// <summary>The first memory picked.</summary>
		public ServerBasedTranslationMemory SelectedTranslationMemory => SelectedTranslationMemoryList.FirstOrDefault();

		/// <summary>The memories picked.</summary>
		public IList<ServerBasedTranslationMemory> SelectedTranslationMemoryList => _browserControl.SelectedTranslationMemoryList;
	}
}
