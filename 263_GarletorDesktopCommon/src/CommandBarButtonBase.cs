/*
 * Presents one command bar button as either a WinForms toolbar button or a menu item. The create
 * methods build the ToolStrip object, hook its Click and copy this item's state onto it. The
 * update methods copy the state again onto an existing object. A click from either one is
 * forwarded to OnClick, so subscribers see a single Click event whichever surface was used. A
 * keyboard shortcut is shown only on menu items.
 */
namespace Garletor.Desktop.Common {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    
    
    /// <summary>
    /// Base class for command bar buttons
    /// </summary>
    public abstract class CommandBarButtonBase : CommandBarControl {
        /// <summary>
        /// Keys.None means no shortcut, and menu items then hide their shortcut area.
        /// </summary>
        private Keys _shortcut = Keys.None;
        
        public CommandBarButtonBase(IContainer container) : 
                base(container) {
        }
        
        protected CommandBarButtonBase(string text) : 
                base(text) {
        }
        
        protected CommandBarButtonBase(Icon icon) : 
                base(icon) {
        }
        
        protected CommandBarButtonBase(Icon icon, string text) : 
                base(icon, text) {
        }
        
        protected CommandBarButtonBase(Icon icon, string text, string tooltip, string statusline) : 
                base(icon, text, tooltip, statusline) {
        }
        
        public Keys Shortcut {
            get {
                return _shortcut;
            }
            set {
                // Assigning the same value again raises no PropertyChanged.
                if ((value != _shortcut)) {
                    _shortcut = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Shortcut"));
                }
            }
        }
        
        public string ShortcutText {
            get {
                Keys k = Shortcut;
                // Only the exact Ctrl+Add combination gets this hand-written text; any other
                // value, Ctrl+Shift+Add for example, goes to the converter below.
                if ((k == (Keys.Add | Keys.Control))) {
                    return "Ctrl+Num +";
                }
                // Uses the Keys type converter under the current UI culture, so the modifier names
                // follow the interface language.
                return TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString(null, CultureInfo.CurrentUICulture, Shortcut);
            }
        }
        
        /// <summary>
        /// Subscribes before copying properties and returns the button so a subclass can adjust it
        /// further.
        /// </summary>
        protected override ToolStripItem CreateToolStripItemImpl() {
            ToolStripButton button = new ToolStripButton();
            button.Click += new EventHandler(ToolStripButton_Click);
            SetToolStripButtonProperties(button);
            return button;
        }
        
        /// <summary>
        /// The cast assumes the item came from CreateToolStripItemImpl; any other ToolStripItem
        /// type throws InvalidCastException.
        /// </summary>
        protected override void UpdateToolStripItemImpl(ToolStripItem item) {
            SetToolStripButtonProperties(((ToolStripButton)(item)));
        }

        /// <summary>
        /// Text is set to null unless ShowToolBarText is on, so the button shows only its image.
        /// Tag points back to this control. No shortcut is applied to toolbar buttons.
        /// </summary>
        protected virtual void SetToolStripButtonProperties(ToolStripButton b) {
            b.Text = this.ShowToolBarText ? Text : null;
            b.Image = GetImage(new Size(16, 16));
            b.Enabled = Enabled;
            b.Tag = this;
            b.MergeAction = MergeAction;
            b.MergeIndex = MergeIndex;
            b.Visible = Visible;
            b.ToolTipText = ToolTip;
        }
        
        /// <summary>
        /// Unlike the button, properties are copied before Click is hooked; either order works
        /// because setting properties raises no click.
        /// </summary>
        protected override ToolStripMenuItem CreateToolStripMenuItemImpl() {
            ToolStripMenuItem menu = new ToolStripMenuItem();
            SetToolStripMenuItemProperties(menu);
            menu.Click += new EventHandler(ToolStripMenuItem_Click);
            return menu;
        }
        
        protected override void UpdateToolStripMenuItemImpl(ToolStripMenuItem item) {
            SetToolStripMenuItemProperties(item);
        }
        
        protected virtual void SetToolStripMenuItemProperties(ToolStripMenuItem item) {
            item.Text = Text;
            item.Image = GetImage(new Size(16, 16));
            item.Enabled = Enabled;
            item.Tag = this;
            item.MergeAction = MergeAction;
            item.MergeIndex = MergeIndex;
            item.Visible = Visible;
            item.ToolTipText = ToolTip;
            // The display string comes from ShortcutText, so Ctrl+Add is shown as its special text
            // rather than the converter's.
            if ((Shortcut != Keys.None)) {
                item.ShowShortcutKeys = true;
                item.ShortcutKeys = Shortcut;
                item.ShortcutKeyDisplayString = ShortcutText;
            }
            else {
                item.ShowShortcutKeys = false;
            }
        }
        
        /// <summary>
        /// The sender and arguments are ignored; Click is always raised with EventArgs.Empty.
        /// </summary>
        protected virtual void ToolStripButton_Click(object sender, EventArgs e) {
            OnClick(EventArgs.Empty);
        }
        
        protected virtual void ToolStripMenuItem_Click(object sender, EventArgs e) {
            OnClick(EventArgs.Empty);
        }
    }
}
