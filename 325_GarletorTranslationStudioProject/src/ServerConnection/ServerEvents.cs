/*
 * Answers server callbacks about missing translation memories, missing language resources and
 * failing translation providers by asking the user through the studio window. Message prompts are
 * moved onto the window's thread through _studioWindow.Invoke when InvokeRequired is set, using
 * the private delegate types below. A missing-file request first asks an OK/Cancel question. Only
 * after OK does it open a picker seeded with the old file name and its nearest existing folder; a
 * null result means the user declined or cancelled. Provider failures are reported under a display
 * name looked up from the registered provider UIs, and may disable the provider item.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.ServerConnection;

public class ServerEvents : IServerEvents
{
	private readonly ILogger<ServerEvents> _log;
	private readonly IStudioWindow _studioWindow;
	private readonly IMessageService _messageService;

	/// <summary>
	/// Delegate shapes that let private methods be passed to _studioWindow.Invoke; Invoke returns
	/// object, so callers cast the result back.
	/// </summary>
	private delegate string SelectPathDelegate(string invalidTranslationMemoryFilePath);
	private delegate bool ShowOkCancelErrorDelegate(string message);
	private delegate void ShowInformationMessageDelegate(string message);
	private delegate void ShowWarningMessageDelegate(string message);

	public ServerEvents(IMessageService messageService, ILogger<ServerEvents> log, IStudioWindow studioWindow)
	{
		_messageService = messageService;
		_log = log;
		_studioWindow = studioWindow;
	}

	public string GetLocalTranslationMemoryLocation(string invalidTranslationMemoryFilePath)
	{
		// Cancel on the prompt returns null at once and no picker is shown; only OK goes on to the
		// file dialog.
		if (!InvokeShowOkCancelError(string.Format(StringResources.ServerEvents_TmNotFound, invalidTranslationMemoryFilePath)))
		{
			return null;
		}
		// Invoke is called here without an InvokeRequired check, so the dialog always runs through
		// the window; the as-cast gives null when the dialog returned null.
		return _studioWindow.Invoke(new SelectPathDelegate(SelectTranslationMemory), invalidTranslationMemoryFilePath) as string;
	}

	public string GetLanguagesResourcesLocation(string invalidLanguageResourcesFilePath)
	{
		if (!InvokeShowOkCancelError(string.Format(StringResources.ServerEvents_LanguageResourcesNotFound, invalidLanguageResourcesFilePath)))
		{
			return null;
		}

		return _studioWindow.Invoke(new SelectPathDelegate(SelectLanguageResources), invalidLanguageResourcesFilePath) as string;
	}

	public void HandleTranslationProviderException(ITranslationProviderItem translationProviderItem, Exception exception)
	{
		string str = GetTranslationProviderDescription(translationProviderItem);
		InvokeShowWarning(string.Format(StringResources.ServerEvents_TranslationProviderException, str));
        // The item is disabled after the warning, so callers see Enabled as false on return.
        translationProviderItem.Enabled = false;
    }

	public void HandleTranslationProviderAuthenticationException(ITranslationProviderItem translationProviderItem, TranslationProviderAuthenticationException exception, bool performUpdate)
	{
		string str = GetTranslationProviderDescription(translationProviderItem);
		// Without an update request the item is disabled; with one, only a message is shown and
		// Enabled is left unchanged.
		if (!performUpdate)
		{
			ShowInformation(string.Format(StringResources.ServerEvents_TranslationProviderAuthenticationException, str));
			translationProviderItem.Enabled = false;
            return;
        }

        ShowInformation(string.Format(StringResources.ServerEvents_TranslationProviderAuthenticationException_Update, str));
    }

	private string GetTranslationProviderDescription(ITranslationProviderItem translationProviderItem)
	{
		try
		{
			var translationProviderWinFormsUis = TranslationProviderManager.GetTranslationProviderWinFormsUIs();
			if (translationProviderWinFormsUis != null)
			{
				// The name comes from the first registered UI whose SupportsTranslationProviderUri
				// is true for the item's URI; null entries are skipped by the ?. check.
				foreach (var translationProviderWinFormsUi in translationProviderWinFormsUis)
				{
					if (translationProviderWinFormsUi?.SupportsTranslationProviderUri(translationProviderItem.Uri) == true)
					{
						var displayInfo = translationProviderWinFormsUi.GetDisplayInfo(translationProviderItem.Uri, translationProviderItem.State);
						return displayInfo.Name;
					}
				}
			}
		}
		catch (Exception ex)
		{
			// A failure during the lookup is logged rather than propagated, and control falls
			// through to the URI fallback below.
			_log.LogWarning(new StackTrace().GetFrame(0).GetMethod().Name, ex);
		}
		// Used when no UI matches or the lookup failed: an item URI u is shown as "(u)".
		return $"({translationProviderItem.Uri})";
	}

	private bool InvokeShowOkCancelError(string message)
	{
		if (_studioWindow.InvokeRequired)
		{
			return (bool)_studioWindow.Invoke(new ShowOkCancelErrorDelegate(ShowOkCancelError), message);
		}
		return ShowOkCancelError(message);
	}

	private bool ShowOkCancelError(string message)
	{
		try
		{
			// Only OK counts as consent. If the first call throws InvalidOperationException it is
			// made once more; an exception from that second attempt reaches the caller.
			return _messageService.ShowOkCancelError(message) == Buttons.OK;
		}
		catch (InvalidOperationException)
		{
			return _messageService.ShowOkCancelError(message) == Buttons.OK;
		}
	}

	private string SelectTranslationMemory(string invalidTranslationMemoryFilePath)
	{
		using (var openFileDialog = new System.Windows.Forms.OpenFileDialog())
		{
			openFileDialog.Title = StringResources.ServerEvents_SpecifyTM;
			openFileDialog.Filter = FileTypes.TranslationMemoryFileFilter;
			// Pre-fills the missing file's name so the user can pick a file of the same name
			// elsewhere.
			openFileDialog.FileName = Path.GetFileName(invalidTranslationMemoryFilePath);

			try
			{
				// Path.GetDirectoryName can return null, and DirectoryInfo then throws; the empty
				// catch leaves InitialDirectory unset so the dialog still opens.
				openFileDialog.InitialDirectory = GetInitialDirectory(Path.GetDirectoryName(invalidTranslationMemoryFilePath));
			}
			catch
			{
			}

			// Only OK yields a path; any other dialog result returns null, which the public caller
			// passes on.
			if (openFileDialog.ShowDialog(StudioPlatform.Studio.DefaultOwnerWindow) == System.Windows.Forms.DialogResult.OK)
			{
				return openFileDialog.FileName;
			}

			return null;
		}
	}

	private string SelectLanguageResources(string invalidLanguageResourcesFilePath)
	{
		using (var openFileDialog = new System.Windows.Forms.OpenFileDialog())
		{
			openFileDialog.Title = StringResources.ServerEvents_SpecifyLanguageResources;
			openFileDialog.Filter = CommonPaths.LanguageResourceGroupFileFilter;
			openFileDialog.FileName = Path.GetFileName(invalidLanguageResourcesFilePath);

			try
			{
				openFileDialog.InitialDirectory = GetInitialDirectory(Path.GetDirectoryName(invalidLanguageResourcesFilePath));
			}
			catch
			{
			}

			if (openFileDialog.ShowDialog(StudioPlatform.Studio.DefaultOwnerWindow) == System.Windows.Forms.DialogResult.OK)
			{
				return openFileDialog.FileName;
			}

			return null;
		}
	}

	/// <summary>
	/// Walks from dir up through its parents and returns the first that exists, e.g. for C:\a\b\c
	/// where only C:\a exists it returns C:\a; if no level exists it falls back to the process's
	/// current directory.
	/// </summary>
	private string GetInitialDirectory(string dir)
	{
		var directoryInfo = new DirectoryInfo(dir);
		while (directoryInfo != null)
		{
			if (directoryInfo.Exists)
			{
				return directoryInfo.FullName;
			}

			directoryInfo = directoryInfo.Parent;
		}

		return Environment.CurrentDirectory;
	}

	private void InvokeShowWarning(string message)
	{
		if (_studioWindow.InvokeRequired)
		{
			_studioWindow.Invoke(new ShowWarningMessageDelegate(ShowWarningMessage), message);
		}
		else
		{
			ShowWarningMessage(message);
		}
	}

	private void ShowWarningMessage(string message)
	{
		_messageService.ShowWarning(message);
	}

	public void ShowInformation(string message)
	{
		if (_studioWindow.InvokeRequired)
		{
			// Off the window thread this method re-invokes itself through Invoke; on that thread
			// InvokeRequired is false, so the else branch shows the message.
			_studioWindow.Invoke(new ShowInformationMessageDelegate(ShowInformation), message);
		}
		else
		{
			_messageService.ShowInformation(message);
		}
	}
}
