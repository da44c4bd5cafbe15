/*
 * Starts an external desktop executable as a command-bar action. The path comes from the Windows
 * registry association for a file extension, or from a fixed folder under Program Files when the
 * registry lookup yields nothing. The process is started only if the file exists; otherwise an
 * error message is shown through `_messageService`.
 */
using Microsoft.Win32;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using System;
using System.Diagnostics;
using System.IO;

namespace Garletor.TranslationStudio.UI.Actions
{
	/// <summary>
	/// The action that launches the MultiTerm application.
	/// </summary>
	internal class LaunchMultiTermAction : AbstractAction
	{
		#region Private Members

		private readonly IMessageService _messageService;

		#endregion

		#region Public constructors

		public LaunchMultiTermAction(IMessageService messageService)
		{
			_messageService = messageService;
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Follows HKEY_CLASSES_ROOT from the extension key's default value, which names another
		/// key, to that key's shell\open\command default value. It returns null as soon as any key
		/// or value is missing.
		/// </summary>
		private static string GetMultiTermExeFilePathFromRegistry()
		{
			var rkRoot = Registry.ClassesRoot;
			var rkResSet = rkRoot.OpenSubKey(".sdltb");
			if (rkResSet == null) return null;
			var sSubKeyName = rkResSet.GetValue("") as string;
			if (sSubKeyName == null) return null;
			var rkResSetApp = Registry.ClassesRoot.OpenSubKey(sSubKeyName + "\\shell\\open\\command");
			if (rkResSetApp == null) return null;
			var sResMUExe = rkResSetApp.GetValue("") as string;
			if (sResMUExe == null) return null;

			try
			{
				// Takes the text between the leading character and the next quote. For example,
				// `"C:\App\Tool.exe" "%1"` gives `C:\App\Tool.exe`. If no second quote exists,
				// `IndexOf` returns -1, `Substring` throws, and null is returned.
				return sResMUExe.Substring(1, sResMUExe.IndexOf("\"", 1) - 1);
			}
			catch (Exception)
			{
				return null;
			}
		}
		#endregion

		#region AbstractAction Members

		/// <summary>
		/// Invoked when the action is executed.
		/// </summary>
		public override void Execute()
		{
			// First get the MultiTerm executable path from the registry
			string multiTermExeFilePath = GetMultiTermExeFilePathFromRegistry();

			// A missing association, or one parsed to null, falls back to the fixed install folder
			// under Program Files.
			if (string.IsNullOrEmpty(multiTermExeFilePath))
			{
				string pflocation = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
				string spPath = Path.Combine(pflocation, "Drarovex\\MultiTerm\\MultiTerm19");
				multiTermExeFilePath = Path.Combine(spPath, "MultiTerm.exe");
			}

			// The existence check applies to both the registry path and the fallback path.
			if (File.Exists(multiTermExeFilePath))
			{
				Process.Start(multiTermExeFilePath);
			}
			else
			{
				DirectToOOS();
			}
		}

		/// <summary>
		/// Only reports the error message; nothing is launched.
		/// </summary>
		private void DirectToOOS()
		{
			_messageService.ShowError(StringResources.LaunchMultiTermAction_NotInstalled);
		}
		#endregion

	}
}
