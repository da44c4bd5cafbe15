/*
 * Editor-view command that imports into the active termbase by running ImportTermbaseDynamicAction
 * on it. The command is disabled when CanImportTermbaseCondition fails.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Conditions;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Studio.Editor.Actions.TermbasesView
{
    [StaticActionAttribute(Id = "MultiTerm.Studio.TermbaseImportAction",
    Name = "Menu_TermbaseImport_Name",
    Description = "Menu_TermbaseImport_Description",
    Icon = "Termbase_Import_Icon",
    Category = "Category_TermEditor",
    TargetCommandBarSiteType = PluginTargetCommandBarSiteType.SDLMTStudioView,
    TargetCommandBarSiteId = "MultiTerm.Studio.EditorView"),
    Shortcut(Keys.I | Keys.Control | Keys.Alt),
    ConditionAttribute(typeof(CanImportTermbaseCondition), ConditionResult.Disable)]
    public class ImportTermbaseAction : AbstractStaticAction
    {
        public override void Execute()
        {
            // Uses the static service accessor, as the close and export commands do.
            ITermbaseService termbaseService = MultiTermServices.TermbaseService;

            // Everything about the import is handled by the dynamic action; this command only
            // supplies the active termbase.
            ImportTermbaseDynamicAction action = new ImportTermbaseDynamicAction(termbaseService.ActiveTermbase);
            action.Execute();
        }
    }
}
