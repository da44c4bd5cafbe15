/*
 * Starts editing a new entry from the editor view ribbon or with F3. It takes the term and
 * termbase services from the window's service context. It opens a term window only when the active
 * termbase's connection check returns true. Then it begins a new edit for the target language and
 * afterwards for the source language.
 */
using System.Windows.Forms;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Conditions;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Edit
{
    [StaticAction("MultiTerm.Studio.EditAddAction", 
        Name = "Menu_Edit_Add_Name", 
        Description = "Menu_Edit_Add_Description",
        Icon = "Edit_Add_Icon", 
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Ribbon,
        TargetCommandBarSiteId = "MultiTerm.Studio.EditorView",
        Size = ActionSize.Large
    )]
    [ShortcutAttribute(Keys.F3)]
    [Condition(typeof(AddAllowedCondition))] 
    [RibbonQuickAccessToolbarLocation(Path = "")] 
    internal class EditAddAction : AbstractStaticAction
    {
        public override void Execute()
        {
            var termService = Window.ServiceContext.GetService<ITermService>();
            var termbaseService = Window.ServiceContext.GetService<ITermbaseService>();

            // Ensure that we're connected to a termbase.
            if (termbaseService.ActiveTermbase.CheckTermbaseConnection(false))
            {
                // Runs only when CheckTermbaseConnection(false) returns true. The two NewEdit
                // calls below run whether or not this branch was taken.
                termService.RequestOpenTermWindow(null, true);
            }

            // Start editing new terms.
            termService.NewEdit(tEditModeLanguage.emTarget);
            // The source-language edit is requested after the target one, so it is the last edit
            // the service receives.
            termService.NewEdit(tEditModeLanguage.emSource);
        }
    }
}
