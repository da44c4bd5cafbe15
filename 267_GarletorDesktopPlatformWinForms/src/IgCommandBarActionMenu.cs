/*
 * Wraps one action as a command bar menu item whose sub-actions go to the base class. Enabled,
 * Text and Icon come from the wrapped action unless a local override is set, and each setter
 * records its override and calls Update with the matching property flag. Change notifications from
 * the action go through the same Update path. Visibility always mirrors the action's availability.
 * Execute runs the action through the window's action service, and OnExecuted runs even if that
 * call throws.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.WinForms
{
    using System.Drawing;
    using CommandBars;
    using Garletor.Desktop.Platform.CommandBars;

    internal class IgCommandBarActionMenu : IgAbstractCommandBarActionMenu, ICommandBarActionMenu, IRibbonCustomizationItem, ICommandBarAction
    {
        #region Private variables
        private readonly IAction _action;
        /// <summary>
        /// Once any value is assigned to Enabled this stays true, so the item stops following the
        /// action's own Enabled state.
        /// </summary>
        private bool _overrideEnabled;
        private bool _overrideEnabledValue;
        private string _overrideText;
        private Icon _overrideIcon;
        #endregion

        public IgCommandBarActionMenu(IStudioWindow window, string id, IAction action, IEnumerable<IAction> subActions)
            : base(window, id, subActions)
        {
            _action = action;
            // Any property change the action reports is passed straight to Update, which keeps the
            // displayed item in sync.
            _action.PropertyChanged += ActionPropertyChanged;
        }

        public override bool Enabled
        {
            get => _overrideEnabled ? _overrideEnabledValue : Action.Enabled;
            set
            {
                _overrideEnabled = true;
                _overrideEnabledValue = value;
                Update(ActionProperties.Enabled);
            }
        }

        public override bool Visible
        {
            get => Action.Available;

            // Visibility cannot be set on this item because it is read only from Action.Available.
            set => throw new InvalidOperationException();
        }

        public override string Text
        {
            // Setting Text to null or an empty string brings back the action's text.
            get => string.IsNullOrEmpty(_overrideText) ? Action.Text : _overrideText;
            set
            {
                _overrideText = value;
                Update(ActionProperties.Text);
            }
        }

        public override Icon Icon
        {
            // Setting Icon to null brings back the action's icon.
            get => _overrideIcon ?? Action.Icon;
            set
            {
                _overrideIcon = value;
                Update(ActionProperties.Icon);
            }
        }

        public override bool UseLargeSubMenus { get; set; }

        public override IAction Action => _action;

        public override void Execute()
        {
            try
            {
                Window.ActionService.ExecuteAction(Action, ActionOrigin.Ui, false);
            }
            finally
            {
                OnExecuted();
            }
        }

        private void ActionPropertyChanged(object sender, ActionPropertyChangedEventArgs e)
        {
            Update(e.Properties);
        }

        /// <summary>
        /// These explicit interface members only forward to the inherited CustomizationType and
        /// IsCustomItem properties.
        /// </summary>
        CustomizationType? IRibbonCustomizationItem.CustomizationType
        {
            get => CustomizationType;

            set => CustomizationType = value;
        }

        bool? IRibbonCustomizationItem.IsCustomItem
        {
            get => IsCustomItem;
            set => IsCustomItem = value;
        }
    }
}
