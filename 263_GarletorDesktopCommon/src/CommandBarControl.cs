namespace Garletor.Desktop.Common {
    
    
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    
    
    /// <summary>
    ///  An arbitrary control on a command bar
    /// </summary>
    public abstract class CommandBarControl : CommandBarItem {
        /// <summary>
        /// Click handlers live in this private field instead of a field-like event, so
        /// ClearClickHandlers can drop all of them at once.
        /// </summary>
        private EventHandler _clickDelegate;
        
        private EventHandler _dropDownDelegate;
        
        /// <summary>
        /// A plain flag that defaults to false and raises no PropertyChanged, unlike Shortcut and
        /// Checked in the derived classes.
        /// </summary>
        private bool _isDropDown = false;
        
        public CommandBarControl(IContainer container) : 
                base(container) {
        }
        
        protected CommandBarControl(string text) : 
                base(text) {
        }
        
        protected CommandBarControl(Icon icon) : 
                base(icon) {
        }
        
        protected CommandBarControl(Icon icon, string text) : 
                base(icon, text) {
        }
        
        protected CommandBarControl(Icon icon, string text, string tooltip, string statusline) : 
                base(icon, text, tooltip, statusline) {
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether ths control is a drop down (<see cref="CommandBarButtonWithPopupMenu">toolbar with popup menu</see>eg)
        /// </summary>
        public bool IsDropDown {
            get {
                return _isDropDown;
            }
            set {
                _isDropDown = value;
            }
        }
        
        /// <summary>
        /// Clears all the click handlers attached to this control
        /// </summary>
        public void ClearClickHandlers() {
            // Only Click subscribers are removed; DropDown subscribers stay attached.
            _clickDelegate = null;
        }
        
        /// <summary>
        /// Occurs when this <c>CommandBarControl</c> is clicked
        /// </summary>
        public event EventHandler Click {
            // Synchronized locks on the instance, so two threads subscribing at once cannot
            // overwrite each other's combined delegate.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                _clickDelegate = ((EventHandler)(System.Delegate.Combine(_clickDelegate, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                _clickDelegate = ((EventHandler)(System.Delegate.Remove(_clickDelegate, value)));
            }
        }
        
        /// <summary>
        /// Occurs when this <c>CommandBarControl</c> drops down
        /// </summary>
        public event EventHandler DropDown {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                _dropDownDelegate = ((EventHandler)(System.Delegate.Combine(_dropDownDelegate, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                _dropDownDelegate = ((EventHandler)(System.Delegate.Remove(_dropDownDelegate, value)));
            }
        }
        
        /// <summary>
        /// Raises the <see cref="Click">Click</see> event
        /// </summary>
        protected virtual void OnClick(EventArgs e) {
            // With no subscriber the click is silently ignored.
            if ((_clickDelegate != null)) {
                _clickDelegate(this, e);
            }
        }
        
        /// <summary>
        /// Performs the Click action associated with this <c>CommandBarControl</c> item
        /// </summary>
        internal void PerformClick(EventArgs e) {
            // Goes through the virtual OnClick, so a derived override runs for programmatic clicks
            // as well as user clicks.
            OnClick(e);
        }
        
        /// <summary>
        /// Raises the <see cref="DropDown">DropDown</see> event
        /// </summary>
        protected virtual void OnDropDown(EventArgs e) {
            if ((_dropDownDelegate != null)) {
                _dropDownDelegate(this, e);
            }
        }
        
        /// <summary>
        /// Performs the DropDown action associated with this <c>CommandBarControl</c> item
        /// </summary>
        internal void PerformDropDown(EventArgs e) {
            // Like PerformClick, this routes through the virtual raiser so overrides are honoured.
            OnDropDown(e);
        }
    }
}
