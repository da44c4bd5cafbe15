/*
 * Shows a save dialog for catalogue objects and prepares the default termbase folder. The dialog's
 * remembered settings are loaded and saved under the key id + "Save". When no remembered directory
 * exists, a folder under the user's Personal folder becomes the starting directory, but only if
 * that folder exists.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Garletor.MultiTerm.Core.Common;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Client.UI;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Core.Settings;

namespace Garletor.MultiTerm.Studio.Common.Utilities
{
    public static class FileUtilities
    {
        public static bool ShowSaveCatalogueObjectDialog(string objectName, ref string fileName, string extension, string name, string id)
        {
            // The caption is the localized "Save" text, a space and the object name, for example
            // "<Save> Layout".
            return ShowSaveCatalogueObjectDialog(objectName, ref fileName, extension, name, id, ResourceLibrary.GetString("Save") + " " + objectName);
        }

        /// <summary>
        /// Displays a dialog for saving the catalog objects based upon a given string
        /// </summary>
        public static bool ShowSaveCatalogueObjectDialog(string objectName, ref string fileName, string extension, string name, string id, string saveCaption)
        {
            SaveFileDialog dialog = new SaveFileDialog();

            dialog.Title = saveCaption;
            // For example, name "Termbase" and extension "ext" produce the filter "Termbase
            // (*.ext)|*.ext".
            dialog.Filter = name + " (*." + extension + ")|*." + extension;
            dialog.DefaultExt = extension;
            dialog.FileName = objectName + "." + extension;
            GuiSettings.LoadFileDialog(dialog, id + "Save");

            // The fallback folder is used only when the loaded settings left InitialDirectory null
            // or empty.
            if ((dialog.InitialDirectory == null) || (dialog.InitialDirectory.Length == 0))
            {
                string dirName;

                // The comparison is an exact, case-sensitive match on "Termbase"; any other name
                // gets the parent MultiTerm folder.
                if (name.Equals("Termbase"))
                {
                    dirName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Drarovex\\MultiTerm\\Termbases");
                }
                else
                {
                    dirName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Drarovex\\MultiTerm\\");
                }
                // A folder that does not exist is left unset, so the dialog falls back to its own
                // default location.
                if (Directory.Exists(dirName))
                {
                    dialog.InitialDirectory = dirName;
                }
            }

            // On Cancel, fileName keeps its incoming value and the dialog settings are not saved.
            if (DialogResult.OK == dialog.ShowDialog())
            {
                fileName = dialog.FileName;
                GuiSettings.SaveFileDialog(dialog, id + "Save");
                return true;
            }

            return false;
        }

        public static void CreateTermbaseDirectory()
        {
            string dirName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Drarovex\\MultiTerm\\Termbases");
            if (!Directory.Exists(dirName))
            {
                try
                {
                    Directory.CreateDirectory(dirName);
                }
                catch (Exception) { }
            }
        }
    }
}
