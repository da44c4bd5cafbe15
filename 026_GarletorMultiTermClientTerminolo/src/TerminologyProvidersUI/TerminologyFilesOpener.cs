/*
 * Opens local termbase files chosen in a file dialog and turns them into MultiTerm terminology
 * providers. OpenTerminologyFiles gets the paths from OpenFilesCore, which starts in the folder
 * stored in the user settings and stores the new one. It skips read-only files and passes every
 * other path to GetTerminologyProvider. That method builds an sdltb URI with GetTermbaseUri, gets
 * and initializes the provider, and keeps it only if IsTermbaseUpToDate accepts it, which may
 * update the termbase after asking. Problems are reported per file through the message service, so
 * one bad file does not stop the others.
 */
namespace Garletor.MultiTerm.Client.TerminologyProvider.TerminologyProvidersUI
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.IO;
	using System.Windows.Forms;
	using MultiTerm.Core.Settings;
	using MultiTerm.Desktop.Platform.Services;
	using Garletor.Terminology.TerminologyProvider.Core;
	using TerminologyPrioviders;

	public static class TerminologyFilesOpener
	{
		/// <summary>
		/// Show the Open dialog for termbases.
		/// </summary>
		public static List<ITerminologyProvider> OpenTerminologyFiles(IWin32Window owner, IMessageService messageService, IUIHelper uiHelper)
		{
			List<ITerminologyProvider> providers = new List<ITerminologyProvider>();

			// Stores the folder of the first chosen file, not its parent, and allows several
			// files.
			String[] files = OpenFilesCore(owner, PluginResources.OpenTerminologyMemory_Title, PluginResources.AllTerminologyFileFilter, "RecentTerminologyMemoryFolder", Constants.MyStudioDocumentsDirectory, false, true);

			// null means the dialog was cancelled; an empty list means files were chosen but none
			// was opened.
			if (files == null) 
			{
				return null;
			}

			try
			{
				foreach (String path in files)
				{
					if (IsFileReadOnly(path))
					{
						String errMsg = PluginResources.Local_Termbase_Is_Read_Only_Message;
						errMsg = String.Format(CultureInfo.InvariantCulture, errMsg, path);
						messageService.ShowError(owner, errMsg);
					}
					else
					{
						try
						{
							ITerminologyProvider provider = TerminologyFilesOpener.GetTerminologyProvider(owner, messageService, uiHelper, path);
							if (provider != null)
							{
								providers.Add(provider);
							}
						}
						catch (AccessViolationException)
						{
							// A restricted location gets its own message; other errors show their
							// message plus any inner one, and the loop goes on.
							string errMsg = PluginResources.Local_Termbase_Is_In_Restricted_Location_Message;
							errMsg = String.Format(CultureInfo.InvariantCulture, errMsg, path);
							messageService.ShowError(owner, errMsg);
						}
						catch (Exception ex)
						{
							messageService.ShowError(ex.Message + (ex.InnerException != null? " " + ex.InnerException.Message: ""));
						}
					}
				}
			}
			finally
			{
				// The bar is hidden whatever happened, since the checks for each file may show it.
				uiHelper.HideActivityBar();
			}

			return providers;
		}

		private static ITerminologyProvider GetTerminologyProvider(IWin32Window owner, IMessageService messageService, IUIHelper uiHelper, String path)
		{
			Uri outputPath = TerminologyFilesOpener.GetTermbaseUri(path);

            IMultiTermTerminologyProvider prov = TerminologyProviderManager.Instance.GetTerminologyProvider(outputPath) as IMultiTermTerminologyProvider;
			prov.Initialize();

			TermbaseSettings termbaseSettings = new TermbaseSettings();
			// These settings carry the file path that the version check and UpdateTermbase
			// receive.
			termbaseSettings.Path = path;
			termbaseSettings.Local = true;

			if (TerminologyFilesOpener.IsTermbaseUpToDate(owner, prov, messageService, uiHelper, termbaseSettings))
			{
				return prov;
			}
			return null;
		}

		public static Uri GetTermbaseUri(String path)
		{
			Uri outputPath = new Uri(path);
			if (outputPath.IsUnc) outputPath = new Uri("sdltb." + outputPath.AbsoluteUri);
			else outputPath = new Uri("sdltb.file://" + TerminologyFilesOpener.SanitizePath(path));
			return outputPath;
		}

		public static bool IsTermbaseUpToDate(IWin32Window owner, ITerminologyProvider prov, IMessageService messageService, IUIHelper uiHelper, TermbaseSettings termbaseSetting)
		{
            // Providers that are not MultiTerm ones are accepted without a check.
            if (prov is IMultiTermTerminologyProvider)
            {
			    String appendMessage = "\r\n\r\n" + PluginResources.Termbase_Error_Continue_Opening;
			    String messageString = String.Format(CultureInfo.InvariantCulture, PluginResources.Termbase_Open_Outdated_Local_Tb, termbaseSetting.Path) + appendMessage;
			    try
			    {
				    IMultiTermTerminologyProvider mtTerminologyProvider = prov as IMultiTermTerminologyProvider;

				    bool canBeUpdated = false;
				    bool isNewerVersion = false;
				    bool upToDate = mtTerminologyProvider.IsTermbaseUpToDate(termbaseSetting.Path, ref canBeUpdated, ref isNewerVersion);
				    if (!upToDate)
				    {
					    // A termbase that cannot be updated is refused with an error, worded for a
					    // newer version when isNewerVersion is set.
					    if (!canBeUpdated)
					    {
						    uiHelper.HideActivityBar();
						    if (isNewerVersion)
							    messageService.ShowError(owner, PluginResources.Termbase_Error_NewerVersion_Local_Tb);
						    else
							    messageService.ShowError(owner, PluginResources.Termbase_Error_Unupdateable_Local_Tb);
						    uiHelper.ShowActivityBar();
						    return false;
					    }

					    uiHelper.HideActivityBar();

					    // Yes updates the termbase in place before it is accepted; No refuses it.
					    DialogResult result = messageService.AskYesNoQuestion(owner, messageString);
					    if (result == DialogResult.No)
                        {
                            return false;
                        }

					    uiHelper.ShowActivityBar();
					    mtTerminologyProvider.UpdateTermbase(termbaseSetting);
				    }
			    }
			    catch (Exception)
			    {
				    // Any exception, including one from UpdateTermbase, asks whether to go on; Yes
				    // accepts the provider anyway.
				    uiHelper.HideActivityBar();
				    String completeString = String.Format(CultureInfo.InvariantCulture, PluginResources.Termbase_Open_Error_Text, termbaseSetting.Path) + appendMessage;

				    DialogResult result = messageService.ShowYesNoError(owner, completeString);
				    if (result == DialogResult.No) return false;

				    uiHelper.ShowActivityBar();
			    }
			    finally
			    {
				    // Runs on every return, so the bar is hidden when this method ends, even after
				    // it was shown again above.
				    uiHelper.HideActivityBar();
			    }
                return true;
            }
            return true;
		}

		public static string SanitizePath(string path)
		{
			// Escapes # so the URI parser does not take the rest of the path as a fragment; no
			// other character is changed.
			return path.Replace("#", "%23");
		}

		public static bool IsFileReadOnly(String path)
		{
			FileInfo info = new FileInfo(path);
			return info.IsReadOnly;
		}

		private static String[] OpenFilesCore(IWin32Window owner, String dialogTitle, String fileFilter, String settingId, String defaultInitialFolder, bool storeParentFolder, bool multiSelect)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.CheckFileExists = true;
				dialog.Filter = fileFilter;
				dialog.Multiselect = multiSelect;
				dialog.Title = dialogTitle;

				Garletor.Core.Settings.ISettingsGroup settingsGroup = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup("MultitermTerminologyProviderSettings");
				// One setting per settingId in this group, holding defaultInitialFolder until a
				// folder is stored.
				Garletor.Core.Settings.Setting<string> setting = settingsGroup.GetSetting(settingId, defaultInitialFolder);

				dialog.InitialDirectory = setting.Value;

				if (dialog.ShowDialog(owner) == DialogResult.OK && dialog.FileNames.Length != 0)
				{
					String path = dialog.FileNames[0];
					// With storeParentFolder the folder above the file's folder is kept, so
					// C:\tb\x\a.sdltb stores C:\tb; a file directly in C:\ stores null.
					if (storeParentFolder)
					{
						DirectoryInfo parent = Directory.GetParent(Path.GetDirectoryName(path));
						setting.Value = parent == null ? null : parent.FullName;
					}
					else
					{
						setting.Value = Path.GetDirectoryName(path);
					}

					return dialog.FileNames;
				}

				// Cancel, or OK with no files, returns null and leaves the stored folder
				// unchanged.
				return null;
			}
		}
	}
}
