/*
 * Wraps one IAction as a command bar menu, with sub-items built by the base class from the
 * sub-actions passed in. Enabled state, text and icon come from that action until a local value is
 * set. The constructor subscribes to the action's PropertyChanged, so changes raised by the action
 * and local overrides both reach Update with the affected properties. Execute hands the action to
 * the window's action service as a UI-originated call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
    internal class IgCommandBarActionMenu : IgAbstractCommandBarActionMenu, ICommandBarActionMenu, IMenu, ICommandBar, ICommandBarItem, IRibbonCustomizationItem, ICommandBarAction
    {
        #region Fields

        private readonly IAction _action;
        private bool _overrideEnabled;
        private bool _overrideEnabledValue;
        private string _overrideText;
        private Icon _overrideIcon;

        #endregion


        #region Construction

        public IgCommandBarActionMenu(IStudioWindow window, string id, IAction action, IEnumerable<IAction> subActions)
            : base(window, id, subActions)
        {
            _action = action;
            _action.PropertyChanged += ActionPropertyChanged;
        }

        #endregion


        #region Properties
        public override bool Enabled
        {
            // Once Enabled has been set, the stored value is used from then on; no path here
            // returns to following Action.Enabled.
            get { return _overrideEnabled ? _overrideEnabledValue : Action.Enabled; }
            set
            {
                _overrideEnabled = true;
                _overrideEnabledValue = value;
                Update(ActionProperties.Enabled);
            }
        }

        public override bool Visible
        {
            get { return Action.Available; }
            // Visibility always follows Action.Available, and assigning it always throws.
            set { throw new InvalidOperationException(); }
        }

        public override string Text
        {
            // A null or empty override falls back to Action.Text, so clearing the override
            // restores the action's own text.
            get { return string.IsNullOrEmpty(_overrideText) ? Action.Text : _overrideText; }
            set
            {
                _overrideText = value;
                Update(ActionProperties.Text);
            }
        }

        public override Icon Icon
        {
            // Assigning null restores the action's own icon.
            get { return _overrideIcon ?? Action.Icon; }
            set
            {
                _overrideIcon = value;
                Update(ActionProperties.Icon);
            }
        }

        public override bool UseLargeSubMenus { get; set; }

        public override IAction Action
        {
            get { return _action; }
        }
        #endregion


        #region Methods

        public override void Execute()
        {
            // OnExecuted runs even if the action service throws, and the exception still
            // propagates to the caller.
            try
            {
                Window.ActionService.ExecuteAction(Action, ActionOrigin.Ui, false);
            }
            finally
            {
                OnExecuted();
            }

        }
        #endregion


        #region Private methods

        private void ActionPropertyChanged(object sender, ActionPropertyChangedEventArgs e)
        {
            Update(e.Properties);
        }

        #endregion

        /// <summary>
        /// These explicit interface members pass straight through to the base class's properties of
        /// the same name.
        /// </summary>
        CustomizationType? IRibbonCustomizationItem.CustomizationType
        {
            get
            {
                return base.CustomizationType;
            }

            set
            {
                base.CustomizationType = value;
            }
        }

        bool? IRibbonCustomizationItem.IsCustomItem
        {
            get
            {
                return base.IsCustomItem;
            }

            set
            {
                base.IsCustomItem = value;
            }
        }
    }
}
