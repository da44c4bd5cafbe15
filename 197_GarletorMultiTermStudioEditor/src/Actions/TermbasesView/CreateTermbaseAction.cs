/*
 * Editor-view command that creates a new termbase. It asks for a catalogue file path, builds a
 * termbase at that path and registers it with the termbase service. Cancelling the save dialog
 * ends the command before anything is created.
 */
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using System.Windows.Forms;
using Garletor.MultiTerm.Studio.Common.Utilities;
using Garletor.MultiTerm.Core.Common.Utilities;

namespace Garletor.MultiTerm.Studio.Editor.Actions.TermbasesView
{
    [StaticActionAttribute(Id = "MultiTerm.Studio.TermbaseCreateAction",
    Name = "Menu_TermbaseCreate_Name",
    Description = "Menu_TermbaseCreate_Description",
    Icon = "termbase_new_icon",
    Category = "Category_TermEditor",
    TargetCommandBarSiteType = PluginTargetCommandBarSiteType.SDLMTStudioView,
    TargetCommandBarSiteId = "MultiTerm.Studio.EditorView"),
    Shortcut(Keys.T | Keys.Control | Keys.Alt)]
    public class CreateTermbaseAction : AbstractStaticAction
    {
        public override void Execute()
        {
            ITermbaseService termbaseService = Window.ServiceContext.GetService<ITermbaseService>();

            string path = null;
            // The dialog fills path through ref and returns false when the user cancels, so path
            // is only used after a confirmed choice. The .sdltb extension and the catalogue object
            // names select the termbase file type.
            if (!FileUtilities.ShowSaveCatalogueObjectDialog(ResourceLibrary.GetString("New_Termbase"), ref path, "sdltb", 
                "Termbase", "TermbaseCatalogueObject", ResourceLibrary.GetString("Save_New_Termbase")))
            {
                return;// file not specified, so cancel
            }

            // Creates the termbase at the chosen path first, and only then does the service get
            // the resulting info to add to its list.
            var termbaseInfo = TermbaseUtilities.CreateTermbase(path);

            termbaseService.CreateTermbase(termbaseInfo);
        }
    }
}
