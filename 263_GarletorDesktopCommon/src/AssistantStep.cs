namespace Garletor.Desktop.Common {
    using System.Collections;
    
    /// <summary>
    /// One page of an AssistantControl. Subclasses supply the page through GetControl and may
    /// override the hooks. Returning false from Back, Next, Finish or Cancel vetoes that action.
    /// </summary>
    public abstract class AssistantStep {

        #region Constructor

        public AssistantStep(string name) {
            _name = name;
        }

        #endregion

        #region Public properties (bindable)

        private string _name;
        public string Name {
            get {
                return _name;
            }
            set {
                _name = value;
            }
        }

        private string _description;
        public string Description {
            get {
                return _description;
            }
            set {
                _description = value;
            }
        }

        /// <summary>
        /// The Can flags are read when the step becomes active. Changing one while the step is
        /// active does not update the buttons.
        /// </summary>
        private bool _canBack = true;
        /// <summary>
        /// Wheter or not the back button of the assistant should be enabled 
        /// when this step is active.
        /// </summary>
        public bool CanBack {
            get {
                return _canBack;
            }
            set {
                _canBack = value;
            }
        }
        
        private bool _canNext = true;
        /// <summary>
        /// Wheter or not the next button of the assistant should be enabled 
        /// when this step is active.
        /// </summary>
        public bool CanNext {
            get {
                return _canNext;
            }
            set {
                _canNext = value;
            }
        }
        
        /// <summary>
        /// Unlike the other flags this defaults to false, so Finish stays disabled until the step
        /// sets it.
        /// </summary>
        private bool _canFinish;
        /// <summary>
        /// Wheter or not the finish button of the assistant should be enabled 
        /// when this step is active.
        /// </summary>
        public bool CanFinish {
            get {
                return _canFinish;
            }
            set {
                _canFinish = value;
            }
        }
        
        private bool _canCancel = true;
        /// <summary>
        /// Wheter or not the cancel button of the assistant should be enabled 
        /// when this step is active.
        /// </summary>
        public bool CanCancel {
            get {
                return _canCancel;
            }
            set {
                _canCancel = value;
            }
        }

        private ArrayList _menus = new ArrayList();
        public ArrayList Menus {
            get {
                return _menus;
            }
        }

        private ArrayList _toolBars = new ArrayList();
        public ArrayList ToolBars {
            get {
                return _toolBars;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// back is true only when the step was entered from the step directly after it.
        /// </summary>
        public virtual void Init(bool back) {
        }

        public virtual bool Back() {
            return true;
        }

        public virtual bool Next() {
            return true;
        }

        public virtual bool Finish() {
            return true;
        }

        public virtual bool Cancel() {
            return true;
        }

        public virtual void Help() {
        }

        /// <summary>
        /// Called on every activation. The result is docked to fill the content panel.
        /// </summary>
        public abstract System.Windows.Forms.Control GetControl();

        #endregion
    }
}
