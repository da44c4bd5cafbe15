/*
 * Static window action that opens the application log file, first creating the folder and an empty
 * file when they are missing, so the open call gets an existing path.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Implementation.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Actions
{
    [StaticAction(
        Id = "viewlogfileaction",
        Name = "ViewLogFileAction",
        Description = "ViewLogFileAction_ToolTip",
        Category = "Category_Window",
        Icon = "ViewLogFile", 
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Window)]
    internal class ViewLogFileAction : AbstractStaticAction
    {
        public override void Execute()
        {
            var fileName = LocalUserAppDataFileAppender.LogFilePath;

            if (!System.IO.File.Exists(fileName))
            {
                if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(fileName)))
                {
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(fileName));
                }

                // File.Create returns an open stream; closing it at once releases the new file
                // before Util.OpenFile uses it.
                var f = System.IO.File.Create(fileName);
                f.Close();
            }

            Util.OpenFile(fileName);
        }
    }
}
