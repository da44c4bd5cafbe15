/*
 * Registers a window action that opens a printable HTML table of every action whose shortcuts can
 * be changed. During init it captures the host's action collection and empties the temp icon
 * folder. Execute groups the actions by category and writes each icon as a PNG into that folder.
 * It sorts each group, then passes the finished HTML to ShowShortcutsDialog, which displays it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Common;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Threading;

namespace Garletor.TranslationStudio.Plugins.ShowShortcuts
{
    [StaticActionAttribute(
        Id = "ShowShortCutsSystemAction",
        Name = "Plugin_Name",
        Description = "Plugin_Description",
        Icon = "ShowShortcuts",
        Category = "Category_Window",
        Size = ActionSize.Large
    )]
    class ShowShortCutsAction : AbstractAction
    {
        /// <summary>
        /// Filled in OnInit; Execute does nothing while this is null.
        /// </summary>
        private ActionInfoCollection _actions;

        /// <summary>
        /// Cached folder path ending in a directory separator, so file names can be appended
        /// directly.
        /// </summary>
        private string _tempDirectoryPath;
  
        /// <summary>
        /// The action list and the emptied temp folder are ready before the base init runs.
        /// </summary>
        protected override void OnInit(IStudioWindow window)
        {
            _actions = window.ServiceContext.GetService<IActionService>().Actions;
            PrepareTempDirectory();
            base.OnInit(window);
        }

        /// <summary>
        /// Deletes only the files in the folder, not subfolders. Getting the path also creates the
        /// folder if it is missing.
        /// </summary>
        private void PrepareTempDirectory()
        {
            foreach (string s in Directory.GetFiles(GetTempDirectoryPath()))
            {
                File.Delete(s);
            }
        }

        public override void Execute()
        {
            string html_style = @"<style type=""text/css""> 
                                    table.reference
                                    {
                                    background-color:#ffffff;
                                    border:1px solid #c3c3c3;
                                    border-collapse:collapse;
                                    }

                                    table.reference th
                                    {
                                    background-color:#e5eecc;
                                    border:1px solid #c3c3c3;
                                    padding:3px;
                                    vertical-align:top;
                                    }

                                    table.reference td 
                                    {
                                    border:1px solid #c3c3c3;
                                    padding:3px;
                                    vertical-align:top;
                                    }
                                </style>";

            StringBuilder content = new StringBuilder("<html>");
            content.Append(html_style);
            content.Append(@"<body><table class=reference style=""font-size: smaller; font-family: 'Microsoft Sans Serif, MS UI Gothic, Arial, Arial Unicode MS';"">");

            List<ActionCategory> categories = new List<ActionCategory>();

            // Returns before any dialog is shown, so the partly built HTML is discarded.
            if (_actions == null)
            {
                return;
            }

            foreach (IActionInfo actionInfo in _actions)
            {
                if (actionInfo.CanChangeShortcuts)
                {
                    // Categories keep the order in which they first appear; Sort later reorders
                    // only the rows inside each category.
                    int i = GetCategory(categories, actionInfo.Category); 

                    if (i == -1)
                    {
                        categories.Add(new ActionCategory(actionInfo.Category));
                        i = categories.Count - 1;
                    }

                    StringBuilder keySequence = new StringBuilder();

                    ShortcutDetail sd = new ShortcutDetail();

                    sd.Name = CleanActionName(actionInfo.Name);

                    // The icon is saved as <Id>.png in the temp folder. Any failure is swallowed
                    // and IconPath stays null, so that row gets an empty icon cell.
                    if (actionInfo.Icon != null)
                    {
                        try
                        {
                            using (Bitmap bitmap = IconUtil.IconToBitmap(actionInfo.Icon))
                            {
                                bitmap.Save(GetTempDirectoryPath() + actionInfo.Id + ".png", ImageFormat.Png);
                                sd.IconPath = GetTempDirectoryPath() + actionInfo.Id + ".png";
                            }
                        }
                        catch 
                        {
                        }
                    }

                    // Joins every non-None key with ", ". For example, Ctrl+S and F12 give
                    // "Ctrl+S, F12", and an action with no keys gets an empty string.
                    int count = 0;
                    foreach (Keys key in actionInfo.Shortcuts)
                    {
                        if (key != Keys.None)
                        {
                            KeysConverter kc = new KeysConverter();
                            if (count > 0)
                                keySequence.Append(", ");
                            keySequence.Append(kc.ConvertToString(key));
                            count++;
                        }
                    }

                    sd.KeySequence = keySequence.ToString();

                    categories[i].Shortcuts.Add(sd);
                }
            }


            // Each category produces a bold header row across the first two columns, followed by
            // one row per shortcut: icon, name, key sequence.
            foreach (ActionCategory ac in categories)
            {
                ac.Sort();
                content.Append("<tr><td colspan=2><span style=\"font-weight: bold;\">" + ac.Name + "</span></td><td></td></tr>");

                foreach (ShortcutDetail actionShortcut in ac.Shortcuts)                
                {
                    // The img src is the local PNG path written above, which the browser control
                    // loads from disk.
                    if (actionShortcut.IconPath != null)
                    {
                        content.Append("<tr><td><img src=\"" + actionShortcut.IconPath + "\" border=\"0\" height=\"16\" width=\"16\"/></td><td>" + actionShortcut.Name + "</td><td>" + actionShortcut.KeySequence + "</td></tr>");
                    }
                    else
                        content.Append("<tr><td></td><td>" + actionShortcut.Name + "</td><td>" + actionShortcut.KeySequence + "</td></tr>");
                }

            }

            content.Append("</table></body></html>");

            ShowShortcutsDialog ssdialog = new ShowShortcutsDialog(content.ToString());
            ssdialog.Show();
        }

        /// <summary>
        /// Reuses the cached path only while that folder still exists. Otherwise it builds the
        /// system temp path plus "showshortcuttemp", creating the folder if needed, and caches it
        /// with a trailing separator.
        /// </summary>
        private string GetTempDirectoryPath()
        {
            if (!String.IsNullOrEmpty(_tempDirectoryPath) && Directory.Exists(_tempDirectoryPath))
            {
               return _tempDirectoryPath;
            }

            string tempPath = Path.GetTempPath();
            string dirPath = tempPath + Path.DirectorySeparatorChar + "showshortcuttemp";
            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }

            this._tempDirectoryPath = dirPath + Path.DirectorySeparatorChar;
            return _tempDirectoryPath;
        }

        /// <summary>
        /// Strips menu markup from a display name, removing only the first occurrence of each
        /// pattern. Under ja-JP or zh-CN it removes four characters starting at "(&amp;", so
        /// "Save(&amp;S)" becomes "Save". It then drops the first "&amp;" ("&amp;Open" becomes
        /// "Open") and the first "..." ("Find..." becomes "Find").
        /// </summary>
        private string CleanActionName(string actionName)
        {
            string s = actionName;

            if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "ja-JP" || System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "zh-CN")
            {
                int index1 = actionName.IndexOf("(&");
                if (index1 >= 0)
                {
                    s = actionName.Remove(index1, 4);
                }
            }

            int index = s.IndexOf("&");
            if (index >= 0)
            {
                s = s.Remove(index, 1);
            }

            int index2 = s.IndexOf("...");
            if (index2 >= 0)
            {
                s = s.Remove(index2, 3);
            }

            return s;
        }

        /// <summary>
        /// Linear search by exact ordinal string equality; returns -1 when no category has this
        /// name, which tells Execute to add a new one.
        /// </summary>
        private int GetCategory(List<ActionCategory> categories, string name)
        {
            for (int i = 0; i < categories.Count; i++)
            {
                if (name == categories[i].Name)
                {
                    return i;
                }
            }

            return -1;
        }
    }
}
