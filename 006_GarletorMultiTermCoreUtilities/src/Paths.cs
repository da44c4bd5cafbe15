/*
 * Finds the program registered to open .sdltb files by following the file association in
 * HKEY_CLASSES_ROOT to its shell open command, and reports that program's folder. It also reads
 * the machine-wide temp folder from the registry. Any missing key or value yields null rather than
 * an exception.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace Garletor.MultiTerm.Core.Utilities
{
	public class Paths
	{
		public string MultiTermClientLocation 
		{
			get
			{
				RegistryKey keyAssocSdltb = Registry.ClassesRoot.OpenSubKey(".sdltb");

				if (keyAssocSdltb == null)
					return null;

				// The default value of the extension key names the class whose open command is
				// read next.
				string sClass = keyAssocSdltb.GetValue("") as string;
				if (sClass == null) 
					return null;

				RegistryKey keyClassShellOpenCommand = Registry.ClassesRoot.OpenSubKey(sClass + @"\shell\open\command");

				if (keyClassShellOpenCommand == null) 
					return null;

				string sProgPath = keyClassShellOpenCommand.GetValue("") as string;
				if (sProgPath == null) 
					return null;

				try 
				{
					// The command is expected to start with a quoted path: "C:\App\tool.exe" "%1"
					// yields C:\App\tool.exe; with no closing quote the length turns negative,
					// Substring throws and null is returned.
					return sProgPath.Substring(1, sProgPath.IndexOf("\"", 1) - 1);
				}
				catch (Exception) 
				{
					return null; 
				}
			}
		}

		public string MultiTermClientPath
		{
			get
			{
				string sMultiTermLocation = MultiTermClientLocation;

				if (!string.IsNullOrEmpty(sMultiTermLocation))
				{
					// For C:\App\tool.exe this gives C:\App.
					return Path.GetDirectoryName(MultiTermClientLocation);                    
				}
				return null;
			}
		}

		public static string SystemTempDirectory
		{
			get
			{
				// TMP is tried before TEMP, both from the machine environment key rather than the
				// current process.
				string tempFolder = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Control\Session Manager\Environment", "TMP", null);
				
				if (string.IsNullOrEmpty(tempFolder)) {
					tempFolder = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Control\Session Manager\Environment", "TEMP", null);
				}
				
				if (String.IsNullOrEmpty(tempFolder)) {
					//if we don't find a "proper" system temp folder, return this
					return "C:";
				}

				return tempFolder;
			}
		}
	}
}
