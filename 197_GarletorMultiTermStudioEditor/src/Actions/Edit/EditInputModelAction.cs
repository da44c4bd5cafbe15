/*
 * Registers a Ctrl+M toggle-style toolbar command, enabled only with an active termbase, that
 * flips the termbase service's FullFormInputModel flag each time it runs. A static DoNotExecute
 * switch is shared by every instance of the class. While it is set, Execute returns without
 * changing anything.
 */
#region Usings directives

using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Conditions;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using System.Windows.Forms;

#endregion

namespace Garletor.MultiTerm.Studio.Editor.Actions.Edit
{
    [StaticActionAttribute(Id = "MultiTerm.Studio.EditInputModelAction",
                     Name = "Menu_Edit_InputModel_Name",
                     Description = "Menu_Edit_InputModel_Description",
                     Style = ActionStyle.ToolbarToggle,
                     Icon = "Edit_InputModel_Icon",
                     Category = "Category_TermEditor",
                     TargetCommandBarSiteType = PluginTargetCommandBarSiteType.SimpleActionGroup,
                     TargetCommandBarSiteId = "MultiTerm.Studio.EditorView")]

    [Shortcut(Keys.M | Keys.Control)]
    [Condition(typeof(ActiveTermbaseCondition), ConditionResult.Disable)]

    internal class EditInputModelAction : AbstractStaticAction
    {
        #region Fields
        /// <summary>
        /// Because the field is static, setting it through DoNotExecute affects every instance of
        /// this action until it is cleared again.
        /// </summary>
        private static bool _DoNotExecute;

        #endregion

        public static bool DoNotExecute
        {
            get { return _DoNotExecute; }
            set { _DoNotExecute = value; }
        }

        #region Method
        public override void Execute()
        {
            if (DoNotExecute)
                return;
            var service = Window.ServiceContext.GetService<ITermbaseService>();            
            // The current value is read and its inverse written, so two runs return the flag to
            // its starting value: true becomes false, then true again.
            service.FullFormInputModel = !service.FullFormInputModel;            
        }
        #endregion
    }
}
