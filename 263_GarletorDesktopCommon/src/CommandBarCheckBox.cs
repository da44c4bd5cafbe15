/*
 * Adds a checked state to the button base. The created button or menu item has CheckOnClick set,
 * so WinForms toggles it before Click fires. The click overrides copy that new state into Checked
 * and then raise Click. The update methods push Checked back out to the item.
 */
namespace Garletor.Desktop.Common {
    
    
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    
    
    /// <summary>
    /// Toolbar or menu checkbox
    /// </summary>
    public class CommandBarCheckBox : CommandBarButtonBase {
        private bool _checked;
        
        public CommandBarCheckBox(IContainer container) : 
                base(container) {
        }
        
        public CommandBarCheckBox(string text) : 
                base(text) {
        }
        
        public CommandBarCheckBox(Icon icon, string text) : 
                base(icon, text) {
        }
        
        public CommandBarCheckBox(Icon icon, string text, string tooltip, string statusline) : 
                base(icon, text, tooltip, statusline) {
        }
        
        public bool Checked {
            get {
                return _checked;
            }
            set {
                // Only a real change raises PropertyChanged for "Checked".
                if ((value != _checked)) {
                    _checked = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Checked"));
                }
            }
        }
        
        /// <summary>
        /// For example, text "Bold" that is checked gives "CheckBox(Bold,True)".
        /// </summary>
        public override string ToString() {
            return ("CheckBox(" 
                        + (Text + ("," 
                        + (Checked + ")"))));
        }
        
        protected override ToolStripItem CreateToolStripItemImpl() {
            // Reuses the base so the Click wiring and property copy stay; the cast holds because
            // the base returns a ToolStripButton.
            ToolStripButton button = ((ToolStripButton)(base.CreateToolStripItemImpl()));
            button.CheckOnClick = true;
            return button;
        }
        
        protected override ToolStripMenuItem CreateToolStripMenuItemImpl() {
            ToolStripMenuItem menu = base.CreateToolStripMenuItemImpl();
            menu.CheckOnClick = true;
            return menu;
        }
        
        /// <summary>
        /// Calls the base first, then sets Checked, so the check state is applied on every update
        /// too.
        /// </summary>
        protected override void SetToolStripButtonProperties(ToolStripButton b) {
            base.SetToolStripButtonProperties(b);
            b.Checked = Checked;
        }
        
        protected override void SetToolStripMenuItemProperties(ToolStripMenuItem item) {
            base.SetToolStripMenuItemProperties(item);
            item.Checked = Checked;
        }
        
        /// <summary>
        /// Checked is updated, and PropertyChanged raised, before the base raises Click, so Click
        /// subscribers read the toggled value.
        /// </summary>
        protected override void ToolStripButton_Click(object sender, EventArgs e) {
            ToolStripButton button = ((ToolStripButton)(sender));
            Checked = button.Checked;
            base.ToolStripButton_Click(sender, e);
        }
        
        /// <summary>
        /// The same ordering as for the button: store the toggled menu state, then raise Click.
        /// </summary>
        protected override void ToolStripMenuItem_Click(object sender, EventArgs e) {
            ToolStripMenuItem menu = ((ToolStripMenuItem)(sender));
            Checked = menu.Checked;
            base.ToolStripMenuItem_Click(sender, e);
        }
    }
}
