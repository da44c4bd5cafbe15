/*
 * Goes to the search field from the editor view ribbon or with Ctrl+Shift+S, through the termbase
 * service's GotoSearchField. It depends only on ActiveTermbaseCondition.
 */
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Conditions;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Navigation
{
    /// <summary>
    /// Reuses GotoEntry_Icon. Its Name and Description keys have no Menu_ prefix, unlike the keys
    /// of the other actions here.
    /// </summary>
    [StaticAction("MultiTerm.Studio.GotoSearchAction", 
        Name = "GotoSearch_Name", 
        Description = "GotoSearch_Description",
        Icon = "GotoEntry_Icon", 
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Ribbon,
        TargetCommandBarSiteId = "MultiTerm.Studio.EditorView"
    )]
    [ShortcutAttribute(Keys.Control | Keys.Shift | Keys.S)]
    [Condition(typeof(ActiveTermbaseCondition))] 
    internal class GotoSearchAction : AbstractStaticAction
    {
        /// <summary>
        /// Resolves the termbase service fresh on each run and calls GotoSearchField with no
        /// arguments.
        /// </summary>
        public override void Execute()
        {
            var termbaseService = Window.ServiceContext.GetService<ITermbaseService>();
            termbaseService.GotoSearchField();
        }
    }
}
