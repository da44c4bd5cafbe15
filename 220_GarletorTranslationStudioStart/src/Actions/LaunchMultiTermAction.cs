/*
 * Launches the MultiTerm executable from a command-bar action. It first looks up the path through
 * the file-type association registered in HKEY_CLASSES_ROOT, and falls back to a fixed folder
 * under Program Files. Execute uses the registry path unless the lookup returns null or empty. It
 * then starts the process if the file exists, and otherwise shows a not-installed error.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.Start.Actions
{
    [StaticAction(Id = "LaunchMultiTermAction",
                  Name = "LaunchMultiTermAction_Name",
                  Description = "LaunchMultiTermAction_Description",
                  Icon = "LaunchMultiTermAction",
                  TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Default,
				  Category = "Category_Window", 
				  Size = ActionSize.Large)]
    [LicensedFeature("AllowLaunchMultiTerm")]
    class LaunchMultiTermAction : AbstractStaticAction
    {
        /// <summary>
        /// Reads the extension key's default value to get a type name, then reads the default value
        /// of that type's shell\open\command key; any missing key or non-string value returns null.
        /// </summary>
        static string GetMultiTermExeFilePathFromRegistry()
        {
            var sdltb = Registry.ClassesRoot.OpenSubKey(".sdltb");
            if (sdltb == null) return null;

            var multiterm11Type = sdltb.GetValue("") as string;
            if (multiterm11Type == null) return null;

            var multiterm11Handler = Registry.ClassesRoot.OpenSubKey(multiterm11Type + "\\shell\\open\\command");
            if (multiterm11Handler == null) return null;

            var multiterm11CommandOpen = multiterm11Handler.GetValue("") as string;
            if (multiterm11CommandOpen == null) return null;

            try
            {
                // Takes the text between index 0 and the next quote, e.g.
                // "\"C:\Tools\MultiTerm.exe\" \"%1\"" gives C:\Tools\MultiTerm.exe; with no
                // closing quote IndexOf returns -1, the length becomes -2, and the Substring
                // exception ends as null below.
                return multiterm11CommandOpen.Substring(1, multiterm11CommandOpen.IndexOf("\"", 1) - 1);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public override void Execute()
        {
            var multiTermExeFilePath = GetMultiTermExeFilePathFromRegistry();
            if (string.IsNullOrEmpty(multiTermExeFilePath))
            {
                var programFilesFolder = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                var multiTermFolder = Path.Combine(programFilesFolder, @"GARLETOR\GARLETOR MultiTerm\MultiTerm11");
                multiTermExeFilePath = Path.Combine(multiTermFolder, "MultiTerm.exe");
            }

            // The check covers both the registry path and the fallback path, so a stale
            // association also leads to the error message.
            if (File.Exists(multiTermExeFilePath))
            {
                Process.Start(multiTermExeFilePath);
            }
            else
            {
                DirectToOOS();
            }
        }

        void DirectToOOS()
        {
            GlobalServices.MessageService.ShowError(StringResources.LaunchMultiTermAction_NotInstalled);
        }
    }
}
