/*
 * Implements a drop-down sub menu on top of IgAbstractCommandBarActionMenu, keeping its own
 * presentation state in a private placeholder action instead of a real command. The constructors
 * chain from the shortest, and each one adds a single property to the placeholder (text, then
 * icon, tooltip and size) after the previous constructor has run. Property setters write to the
 * placeholder and then call the inherited Update with the property that changed. Action hands the
 * placeholder to the base.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Infragistics.Win.UltraWinToolbars;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
    /// <summary>
    /// Implements command bar action sub menu using <see cref="PopupMenuTool"/>.
    /// </summary>
    internal class IgCommandBarMenu : IgAbstractCommandBarActionMenu, ICommandBarMenu
    {
        /// <summary>
        /// Placeholder holding the menu's id, text, icon, tooltip, size and enabled and available
        /// flags; it is created once per instance and never replaced.
        /// </summary>
        private readonly DummyStaticAction _action;

        public IgCommandBarMenu(IStudioWindow window, string id, IEnumerable<IAction> subActions)
            : base(window, id, subActions)
        {
            // The id given to the base also becomes the placeholder's Id.
            _action = new DummyStaticAction(id);
        }

        public IgCommandBarMenu(IStudioWindow window, string id, string text, IEnumerable<IAction> subActions)
            : this(window, id, subActions)
        {
            _action.Text = text;
        }

        public IgCommandBarMenu(IStudioWindow window, string id, string text, Icon icon,
            IEnumerable<IAction> subActions)
            : this(window, id, text, subActions)
        {
            _action.Icon = icon;
        }

        public IgCommandBarMenu(IStudioWindow window, string id, string text, string tooTip, Icon icon,
            IEnumerable<IAction> subActions)
            : this(window, id, text, icon, subActions)
        {
            _action.ToolTipText = tooTip;
        }

        public IgCommandBarMenu(IStudioWindow window, string id, string text, string tooTip, Icon icon,
            ActionSize size, IEnumerable<IAction> subActions)
            : this(window, id, text, tooTip, icon, subActions)
        {
            _action.Size = size;
        }

        public override string Text
        {
            get { return _action.Text; }
            set
            {
                _action.Text = value;
                // The value is stored first and Update is then told which property changed;
                // Enabled, Visible and Icon follow the same store-then-Update order.
                Update(ActionProperties.Text);
            }
        }

        /// <summary>
        /// Gets or sets when if the action is enabled.
        /// </summary>
        public override bool Enabled
        {
            get { return _action.Enabled; }
            set
            {
                _action.Enabled = value;
                Update(ActionProperties.Enabled);
            }
        }

        /// <summary>
        /// Gets or sets when the action is visible.
        /// Same value as Available on the action.
        /// </summary>
        public override bool Visible
        {
            get { return _action.Available; }
            set
            {
                _action.Available = value;
                Update(ActionProperties.Available);
            }
        }

        public override Icon Icon
        {
            get { return _action.Icon; }
            set
            {
                _action.Icon = value;
                Update(ActionProperties.Icon);
            }
        }

        public override IAction Action
        {
            get { return _action; }
        }

        public override void Execute()
        {
            /* Do nothing; sub-menu expand only */
        }

        public override void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, Int32 index)
        {
            base.Create(nativeCommandBarItemCollection, index);
            // Must follow base.Create, since _menu is used right after it; the standard arrow is
            // applied to the menu tool.
            _menu.DropDownArrowStyle = DropDownArrowStyle.Standard;
        }

        /// <summary>
        /// These explicit interface members forward to the base's CustomizationType and
        /// IsCustomItem, so the interface view and the class view read and write the same value.
        /// </summary>
        CustomizationType? IRibbonCustomizationItem.CustomizationType
        {
            get { return base.CustomizationType; }
            set { base.CustomizationType = value; }
        }

        bool? IRibbonCustomizationItem.IsCustomItem
        {
            get { return base.IsCustomItem; }
            set { base.IsCustomItem = value; }
        }

        /// <summary>
        /// Minimal IAction used as a property bag: Init is a no-op, Execute throws
        /// NotImplementedException, and PropertyChanged is never raised.
        /// </summary>
        private class DummyStaticAction : IAction
        {
            public DummyStaticAction(string id)
            {
                Id = id;
                // New menus start enabled and visible, because Visible maps to Available.
                Enabled = true;
                Available = true;
            }

            public void Init(IStudioWindow window)
            {
                /* Does nothing */
            }

            public void Execute()
            {
                throw new NotImplementedException();
            }

            #pragma warning disable 67
            /// <summary>
            /// Declared to satisfy IAction; warning 67 (event never used) is suppressed because
            /// nothing raises it.
            /// </summary>
            public event EventHandler<ActionPropertyChangedEventArgs> PropertyChanged;
            #pragma warning restore 67

            public string Id { get; set; }
            public string Text { get; set; }
            public string ToolTipText { get; set; }
            public Icon Icon { get; set; }
            public bool Enabled { get; set; }
            public bool Available { get; set; }
            public ActionStyle Style { get; set; }
            public ActionSize Size { get; set; }
            public bool Checked { get; set; }
            public string ActionGroup { get; set; }
            public Color FontColor { get; set; }
            public Color BackgroundColor { get; set; }
            public Color HoverBackgroundColor { get; set; }
            public bool Bold { get; set; }
        }
    }
}
