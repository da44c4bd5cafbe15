/*
 * Settings page for quick inserts that holds element definitions, a show-tags flag and an edit
 * permission, and hands them to its QuickTagsSettingsPageControl. The Elements and AllowEdit
 * setters forward their values at once when the control exists. GetControl reapplies all three
 * values on every call, so values set before the control exists still reach it.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts;

namespace Garletor.FileTypeSupport.Framework.AdministrationUI.QuickTagsUI
{
    [FileTypeSettingsPage(Id = "QuickInserts_Settings", Name= "QuickInsertsSettingsPage_Name", Description= "QuickInsertsSettingsPage_Description", HelpTopic="QuickInsert")]
    public class QuickTagsSettingsPage : AbstractFileTypeSettingsPage<QuickTagsSettingsPageControl, QuickInsertsSettings>
    {
        #region Private Fields
        private IElementInfo[] _elements;
        private bool _allowEdit = true;
        #endregion

        #region Protected Fields
        /// <summary>
        /// Marked not CLS-compliant because a protected member whose name begins with an underscore
        /// breaks the CLS naming rules.
        /// </summary>
        [System.CLSCompliant(false)]
        protected bool _showTags;
        #endregion

        #region Public Properties
        public IElementInfo[] Elements
        {
            get { return _elements; }
            set
            {
                _elements = value;
                if (Control != null) Control.Elements = _elements;
            }
        }

        public bool ShowTags
        {
            get { return _showTags; }
            // Unlike the other setters this does not update an existing control; the value reaches
            // it only on the next GetControl call.
            set { _showTags = value; }
        }

        public bool AllowEdit
        {
            get { return _allowEdit; }
            set
            {
                _allowEdit = value;
                if(Control != null) Control.AllowEdit = _allowEdit;
            }
        }
    
        #endregion

        #region Public Methods
        public override object GetControl()
        {
            // The base call's return value is discarded and Control is read right after, so the
            // base call must leave Control set.
            if (Control == null) base.GetControl();
            Control.Elements = _elements;
            Control.ShowTags = _showTags;
            Control.AllowEdit = _allowEdit;
            return Control;
        }

        /// <summary>
        /// Control is used without a null check here and in Refresh, so GetControl must have run
        /// first. UpdateControl follows the base call so the control shows the state the base call
        /// left.
        /// </summary>
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            Control.UpdateControl();
        }

        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateControl();
        }
        #endregion
    }
}
