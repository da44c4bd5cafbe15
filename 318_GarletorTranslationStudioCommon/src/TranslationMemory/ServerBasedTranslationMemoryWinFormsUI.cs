using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Common.TranslationMemory.ServerBrowser;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
	/// <summary>
	/// The user interface of server-based translation memories: picks memories on a server the server connection
	/// knows (signing the user in), signs in again for a memory's server and names a memory by its path.
	/// </summary>
	[TranslationProviderWinFormsUi(Id = "ServerBasedTranslationMemoryWinFormsUI", Name = "ServerBasedTranslationMemoryWinFormsUI",
		Description = "ServerBasedTranslationMemoryWinFormsUI")]
	public class ServerBasedTranslationMemoryWinFormsUI : ITranslationProviderWinFormsUI
	{
		public string TypeName => StringResources.ServerBasedTranslationMemoryWinFormsUI_TypeName;

		public string TypeDescription => StringResources.ServerBasedTranslationMemoryWinFormsUI_TypeDescription;

		public bool SupportsEditing => false;

		public bool SupportsTranslationProviderUri(Uri translationProviderUri)
		{
			return ServerBasedTranslationMemory.IsServerBasedTranslationMemory(translationProviderUri);
		}

		/// <summary>
		/// The memories the user picks in the server browser, of the language pairs given (when any is valid); null
		/// when the user cancels or picks none.
		/// </summary>
		public ITranslationProvider[] Browse(IWin32Window owner, LanguagePair[] languagePairs, ITranslationProviderCredentialStore credentialStore)
		{
			var browser = new ServerTmBrowserControl
			{
				Dock = DockStyle.Fill,
				MultiSelect = true,
				LanguagePairs = languagePairs?.Where(pair => pair.SourceCulture != null && pair.TargetCulture != null).ToArray() is LanguagePair[] pairs && pairs.Length > 0 ? pairs : null,
				ServerConnectionService = GlobalServices.Context.GetService<IServerConnectionService>()
			};
			using (var form = new Form { Text = TypeName, Width = 500, Height = 400, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
			{
				var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
				var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
				var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 35 };
				buttons.Controls.Add(cancel);
				buttons.Controls.Add(ok);
				form.Controls.Add(browser);
				form.Controls.Add(buttons);
				form.AcceptButton = ok;
				form.CancelButton = cancel;
				form.FormClosing += (sender, e) => e.Cancel = form.DialogResult == DialogResult.OK && !browser.ValidateChildren();
				if (form.ShowDialog(owner) != DialogResult.OK)
				{
					return null;
				}
			}

			var memories = browser.SelectedTranslationMemoryList.Cast<ITranslationProvider>().ToArray();
			browser.Dispose();
			return memories.Length == 0 ? null : memories;
		}

		public bool Edit(IWin32Window owner, ITranslationProvider translationProvider, LanguagePair[] languagePairs, ITranslationProviderCredentialStore credentialStore)
		{
			return false;
		}

		/// <summary>Signs the user in to the memory's server again (asking for the credentials); false when that fails.</summary>
		public bool GetCredentialsFromUser(IWin32Window owner, Uri translationProviderUri, string translationProviderState, ITranslationProviderCredentialStore credentialStore)
		{
			var serverConnectionService = GlobalServices.Context.GetService<IServerConnectionService>();
			var server = new Uri(translationProviderUri.AbsoluteUri.Substring("sdltm.".Length).Split('?')[0]);
			serverConnectionService.ClearServerUserCredentials(server);
			return serverConnectionService.EnsureUserLoggedOn(server) == LogonStatus.LoggedOn;
		}

		public TranslationProviderDisplayInfo GetDisplayInfo(Uri translationProviderUri, string translationProviderState)
		{
			return new TranslationProviderDisplayInfo
			{
				Name = LanguagePlatformUtilities.GetServerBasedTranslationMemoryName(translationProviderUri),
				TooltipText = ServerBasedTranslationMemory.GetServerBasedTranslationMemoryPath(translationProviderUri)
			};
		}
	}
}
