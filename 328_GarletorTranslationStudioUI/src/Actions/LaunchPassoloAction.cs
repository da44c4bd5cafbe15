/*
 * Starts an external desktop application from one of three installations found under
 * HKEY_LOCAL_MACHINE. Three lookup methods each return an executable path only if the file exists,
 * and null otherwise. The constructor enables the action when any lookup succeeds. `Execute`
 * re-runs all three and launches the first hit in a fixed order, asking for confirmation first in
 * one case, or shows a dialog when none is found.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Garletor.Desktop.Platform.Services.Licensing;
using Garletor.Platform.Interfaces.UI;


namespace Garletor.TranslationStudio.UI.Actions
{
	/// <summary>
	/// The action that launches the Passolo application.
	/// </summary>
	internal class LaunchPassoloAction : AbstractAction
	{
		#region Private Members

		private readonly IMessageService _messageService;
		private readonly IPerpetualLicense _perpetualLicense;

		#endregion

		#region Public constructors

		public LaunchPassoloAction(IMessageService messageService, IPerpetualLicense perpetualLicense)
		{
			// Computed once at construction, so an install or uninstall afterwards does not change
			// `Enabled` on this instance.
			Enabled = GetPassolo2011FullVersionExeFilePath() != null ||
					GetPassolo2011EssentialExeFilePath() != null ||
					GetPassolo2015FullVersionFilePath() != null;

			_messageService = messageService;
			_perpetualLicense = perpetualLicense;
		}

		#endregion

		#region AbstractAction Members

		/// <summary>
		/// Invoked when the action is executed.
		/// </summary>
		public override void Execute()
		{
			// First check for Passolo 2015, then for a full version of Passolo 2011, then for the essential version
			string passoloFullExe = GetPassolo2011FullVersionExeFilePath();
			// All three lookups run eagerly, although only the first non-empty one in the order
			// below is launched.
			string passoloEssentialExe = GetPassolo2011EssentialExeFilePath();
			string passolo2015FullExe = GetPassolo2015FullVersionFilePath();

			// Order is `GetPassolo2015FullVersionFilePath`, then
			// `GetPassolo2011FullVersionExeFilePath`, then `GetPassolo2011EssentialExeFilePath`.
			if (!string.IsNullOrEmpty(passolo2015FullExe))
			{
				Process.Start(passolo2015FullExe);
			}
			else if (!string.IsNullOrEmpty(passoloFullExe))
			{
				Process.Start(passoloFullExe);
			}
			else if (!string.IsNullOrEmpty(passoloEssentialExe))
			{
				// Check if its trial
				if (_perpetualLicense.IsTrial)
				{
					// Under a trial license the user is asked first; only an explicit No cancels,
					// and any other answer launches.
					if (_messageService.ShowYesNoInformation(StringResources.LaunchPassoloAction_NotAvailableInTrial) == Buttons.No)
					{
						return;
					}
				}

				// Otherwise proceed
				Process.Start(passoloEssentialExe);
			}
			else
			{
				DirectToOOS();
			}
		}

		/// <summary>
		/// Reads `InstallDir` from the key, appends the executable name, and returns the path only
		/// if the file exists. A missing key gives null.
		/// </summary>
		private string GetPassolo2011FullVersionExeFilePath()
		{
			const string sicCheckLocalMachine = @"SOFTWARE\GARLETOR Passolo GmbH\Passolo 2011\System";

			RegistryKey instPath = Registry.LocalMachine.OpenSubKey(sicCheckLocalMachine);
			if (instPath == null)
			{
				return null;
			}

			string installDir = instPath.GetValue("InstallDir").ToString();
			// The key is closed as soon as the value is read.
			instPath.Close();

			string passolo2011FullVersionFilePath = Path.Combine(installDir, "Psl.exe");

			// Check if the file exists
			return File.Exists(passolo2011FullVersionFilePath) ? passolo2011FullVersionFilePath : null;
		}

		private string GetPassolo2011EssentialExeFilePath()
		{
			const string sicCheckLocalMachine = @"SOFTWARE\GARLETOR\Passolo Essential 2011\System";
			RegistryKey instPath = Registry.LocalMachine.OpenSubKey(sicCheckLocalMachine);
			if (instPath == null)
			{
				return null;
			}

			string installDir = instPath.GetValue("InstallDir").ToString();
			instPath.Close();

			string passolo2011EssentialFilePath = Path.Combine(installDir, "Psl.exe");

			// Check if the file exists
			return File.Exists(passolo2011EssentialFilePath) ? passolo2011EssentialFilePath : null;
		}

		private string GetPassolo2015FullVersionFilePath()
		{
			const string caicCheckLocalMachine = @"SOFTWARE\Wow6432Node\Passolo\Capabilities\shell\Open\command";
			RegistryKey keyCap = Registry.LocalMachine.OpenSubKey(caicCheckLocalMachine);
			if (keyCap == null)
			{
				return null;
			}

			// Uses the command key's default value, dropping its first character and its last six
			// characters. For example, a 20-character value leaves 13 characters, starting at
			// index 1.
			string passolo2015FullVersionFilePath = keyCap.GetValue("").ToString();
			passolo2015FullVersionFilePath = passolo2015FullVersionFilePath.Remove(0, 1);
			string passolo2015FullVersionPath =
				passolo2015FullVersionFilePath.Remove(passolo2015FullVersionFilePath.Length - 6, 6);

			keyCap.Close();

			// If trimming leaves an empty string, the path is taken instead from the
			// `ApplicationIcon` value with its last two characters removed.
			if (String.IsNullOrEmpty(passolo2015FullVersionPath))
			{
				RegistryKey instPath = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Passolo\Capabilities");
				if (instPath == null)
				{
					return null;
				}

				string installDir = instPath.GetValue("ApplicationIcon").ToString();
				passolo2015FullVersionPath = installDir.Remove(installDir.Length - 2, 2);
				instPath.Close();
			}

			// Check if the file exist. 
			return File.Exists(passolo2015FullVersionPath) ? passolo2015FullVersionPath : null;
		}

		/// <summary>
		/// Shows a modal dialog instead of launching anything.
		/// </summary>
		private void DirectToOOS()
		{
			MessageBoxWithClickableLink messageBox = new MessageBoxWithClickableLink();
			messageBox.ShowDialog();
		}
		
		#endregion

	}
}
