/*
 * Base class for wizard pages, holding the owning Wizard, a link to the following page, an action
 * description and a shown flag. The virtual hooks have permissive defaults: back, next and cancel
 * are allowed and validation passes. Finishing is off unless a page overrides CanFinish.
 * _hasBeenShown is internal and is never set inside this class, so code elsewhere in the assembly
 * must maintain it. Following NextPage from page to page gives a singly linked sequence.
 */
namespace Garletor.Desktop.Common {
    
    using System.Windows.Forms;
    
    /// <summary>
    /// A page of a Wizard.
    /// </summary>
    public class WizardPage : UserControl {
        /// <summary>
        /// Protected so derived pages can read it directly or override NextPage with their own
        /// logic.
        /// </summary>
        protected WizardPage _nextPage;
        
        private Wizard _wizard;
        
        private string _actionDescription;
        
        /// <summary>
        /// True if the page has already been shown on screen.
        /// </summary>
        internal bool _hasBeenShown = false;
        
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        
        public WizardPage(Wizard wizard) : 
                this(wizard, null) {
        }
        
        /// <summary>
        /// Chains to the parameterless constructor first, so InitializeComponent runs before the
        /// fields are set. NextPage is assigned through the virtual property, so an overriding
        /// setter takes effect.
        /// </summary>
        public WizardPage(Wizard wizard, WizardPage nextPage) : 
                this() {
            this._wizard = wizard;
            this.NextPage = nextPage;
        }
        
        /// <summary>
        /// Leaves Wizard null; a page built this way needs Wizard set before use.
        /// </summary>
        public WizardPage() {
            InitializeComponent();
        }
        
        public bool HasBeenShown {
            get {
                return this._hasBeenShown;
            }
        }
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if ((disposing && (this.components != null))) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardPage));
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "WizardPage";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
        }
        
        #region Functions to be overridden in derived classes
        
        public Wizard Wizard {
            get {
                return this._wizard;
            }
            set {
                this._wizard = value;
            }
        }
        
        /// <summary>
        /// The three Validate methods default to true, so navigation is never blocked unless a page
        /// overrides them.
        /// </summary>
        public virtual bool ValidateBack() {
            return true;
        }
        
        public virtual bool ValidateNext() {
            return true;
        }
        
        public virtual bool ValidateFinish() {
            return true;
        }
        
        /// <summary>
        /// Defaults to false, so each page that can end the wizard must opt in.
        /// </summary>
        public virtual bool CanFinish() {
            return false;
        }
        
        public virtual bool CanBack() {
            return true;
        }
        
        public virtual bool CanCancel() {
            return true;
        }
        
        public virtual void Back() {
        }
        
        public virtual void Next() {
        }
        
        public virtual void Finish() {
        }
        
        public virtual void Cancel() {
        }
        
        public virtual void Help() {
        }
        
        /// <summary>
        /// Not virtual and empty, so derived classes cannot give it behaviour.
        /// </summary>
        public void Reset() {
        }
        
        /// <summary>
        /// Gets/sets a description of the action that has taken place on this page.
        /// This is used to generate a Wizard finish summary.
        /// </summary>
        public string ActionDescription {
            get {
                return this._actionDescription;
            }
            set {
                this._actionDescription = value;
            }
        }
        
        public virtual WizardPage NextPage {
            get {
                return this._nextPage;
            }
            set {
                this._nextPage = value;
            }
        }
        
        /// <summary>
        /// Reads the NextPage property rather than the field, so an override of NextPage also
        /// changes this result.
        /// </summary>
        public virtual bool HasNextPage {
            get {
                return !((this.NextPage == null));
            }
        }
        
        public virtual bool HasHelp {
            get {
                return true;
            }
        }
        
        public virtual void OnShow() {
        }
        
        /// <summary>
        /// The default ignores the back flag; derived pages override this to prepare their state.
        /// </summary>
        public virtual void Init(bool back) {
        }
        #endregion
    }
}
