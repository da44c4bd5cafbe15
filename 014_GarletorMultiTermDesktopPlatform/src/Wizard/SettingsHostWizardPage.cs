using System;
using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;
using Garletor.MultiTerm.Desktop.Platform.Settings;
using Garletor.Core.Settings;

namespace Garletor.MultiTerm.Desktop.Platform.Wizard
{
    /// <summary>
    /// Base class to derive from for creating a wizard page host that shows a settings UI and
    /// allows the user to enter settings for a settings bundle.
    /// </summary>
    public class SettingsHostWizardPage<TWizardData> : AbstractInternalWizardPage<TWizardData>
        where TWizardData : IWizardData
    {
        ISettingsUIFilter _filter;
        ISettingsBundle _settingsBundle;
        ISettingsPageCategoryReference _singleRootSettingsPageCategory;
        string _singleRootSettingsPageCategoryId;
        ISettingsControl _settingsControl;
        bool _alwaysRecreateSettingsControl;
        bool _hasGonePastThisPage;
        bool _displaySingleRootCategoryNode = true;
        bool _alwaysShowSettingsHierarchy = true;

        public SettingsHostWizardPage()
        {
        }

        /// <summary>
        /// Like SettingsBundle, DisplaySingleRootCategoryNode and AlwaysShowSettingsHierarchy, this
        /// throws once the control has been built, since only a new control would pick up the
        /// value.
        /// </summary>
        public ISettingsUIFilter Filter
        {
            get { return _filter; }
            set
            {
                if (_settingsControl != null)
                {
                    throw new InvalidOperationException(
                        "You should set the Filter property in OnInit, before the wizard page is shown.");
                }

                _filter = value;
            }
        }

        public ISettingsBundle SettingsBundle
        {
            get { return _settingsBundle; }
            set
            {
                if (_settingsControl != null)
                {
                    throw new InvalidOperationException(
                        "You should set the SettingsBundle property in OnInit, before the wizard page is shown.");
                }

                _settingsBundle = value;
            }
        }

        /// <summary>
        /// Unlike the other options these two are not guarded, but a change has no effect until the
        /// control is reset and rebuilt. When both are set, the category reference is used and the
        /// id is ignored.
        /// </summary>
        public ISettingsPageCategoryReference SingleRootSettingsPageCategory
        {
            get { return _singleRootSettingsPageCategory; }
            set { _singleRootSettingsPageCategory = value; }

        }

        public String SingleRootSettingsPageCategoryId
        {
            get { return _singleRootSettingsPageCategoryId; }
            set { _singleRootSettingsPageCategoryId = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a node should be displayed in the UI tree
        /// that represents the root category that we're showing the contents of (or the root category itself
        /// if no SingleRootSettingsPageCategory has been set).
        /// </summary>
        /// <remarks>
        /// If this is set to false, then only the 'child' settings pages and/or categories under the root category will be
        /// displayed. If this is set to true, then the root category is displayed in the UI tree.
        /// </remarks>
        /// <value><c>true</c> if [display single root category node]; otherwise, <c>false</c>.</value>
        public bool DisplaySingleRootCategoryNode
        {
            get { return _displaySingleRootCategoryNode; }
            set
            {
                if (_settingsControl != null)
                {
                    throw new InvalidOperationException(
                        "You should set the DisplaySingleRootCategoryNode property in OnInit, before the wizard page is shown.");
                }

                _displaySingleRootCategoryNode = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to always show the category hierarchy in the left handled tree control.
        /// </summary>
        public bool AlwaysShowSettingsHierarchy
        {
            get { return _alwaysShowSettingsHierarchy; }
            set
            {
                if (_settingsControl != null)
                {
                    throw new InvalidOperationException(
                        "You should set the AlwaysShowSettingsHierarchy property in OnInit, before the wizard page is shown.");
                }

                _alwaysShowSettingsHierarchy = value;
            }
        }

        /// <summary>
        /// A new host wrapper is created on every call, but it wraps the same cached settings
        /// control unless a reset has happened.
        /// </summary>
        public override IWizardControl GetControl()
        {
            // Recreate the settings (i.e. reset all loaded settings) if we need to go back to this wizardpage
            // (e.g. during scripting) and we've not gone past this wizard page - incidentally, this can involve
            // a wizard page jump 'backwards'...
            if ((AlwaysRecreateSettingsControl) && (!_hasGonePastThisPage))
            {
                ResetSettingsControl();
            }

            // access to Control property of settings control ensures control gets
            // created
            return new WinFormWizardPageHostControl(SettingsControl.Control);
        }

        ///<summary>
        /// Should the settings control be recreated when the wizard page is presented
        /// (e.g. during scripting and the user goes 'back' to this wizard page for the first time)? Optional.
        ///</summary>
        public bool AlwaysRecreateSettingsControl
        {
            get { return _alwaysRecreateSettingsControl; }
            set { _alwaysRecreateSettingsControl = value; }
        }

        /// <summary>
        /// Drops the cached control without disposing it; the next SettingsControl access builds a
        /// new one and clears unsaved edits. The old control's own cleanup is left to whoever still
        /// holds it.
        /// </summary>
        public void ResetSettingsControl()
        {
            _settingsControl = null;
        }

        /// <summary>
        /// Exposes the management of an ISettingsControl that wraps all the settings value storage and UI creation stuff.
        /// This settings control lazily gets created as needed.
        /// </summary>
        protected ISettingsControl SettingsControl
        {
            // Creation requires SettingsBundle, and runs on the active window of the studio
            // platform.
            get
            {
                if (_settingsControl == null)
                {
                    if (_settingsBundle == null)
                    {
                        throw new InvalidOperationException(
                            "You should assign a settings bundle to the SettingsBundle property before the wizard page is shown.");
                    }

                    // See if we want to filter things even further and give the new settings
                    // control the root category, so the pages/categories *above* the categories we need to
                    // show are not shown.
                    if (_singleRootSettingsPageCategory != null)
                    {
                        _settingsControl = StudioPlatform.Studio.ActiveWindow
                            .CreateSettingsControl(_settingsBundle, _singleRootSettingsPageCategory, _filter,
                                _settingsControl_InitializingSettingsPage,
                                _settingsControl_InitializingSettingsPageCategory);
                    }
                    else if (_singleRootSettingsPageCategoryId != null)
                    {
                        _settingsControl = StudioPlatform.Studio.ActiveWindow
                            .CreateSettingsControl(_settingsBundle, _singleRootSettingsPageCategoryId, _filter,
                                _settingsControl_InitializingSettingsPage,
                                _settingsControl_InitializingSettingsPageCategory);
                    }
                    else
                    {
                        // We don't really want to limit the root category that we use to present the settings pages and
                        // categories of.
                        _settingsControl = StudioPlatform.Studio.ActiveWindow.CreateSettingsControl(_settingsBundle,
                            _filter, _settingsControl_InitializingSettingsPage,
                            _settingsControl_InitializingSettingsPageCategory);
                    }

                    // Copies the display options before OnSettingsControlCreated runs, so
                    // overrides see the final settings and may change them; docking and padding
                    // are applied afterwards and would overwrite any change made to those two
                    // properties in the override.
                    _settingsControl.DisplaySingleRootCategoryNode = _displaySingleRootCategoryNode;
                    _settingsControl.AlwaysShowSettingsHierarchy = _alwaysShowSettingsHierarchy;
                    OnSettingsControlCreated();
                    _settingsControl.Control.Dock = System.Windows.Forms.DockStyle.Fill;

                    _settingsControl.Control.Padding = new System.Windows.Forms.Padding(0);
                }

                return _settingsControl;
            }
        }

        /// <summary>
        /// Called right after the settings control has been initialized, to allow the creator of this wizard
        /// page to do some post-processing on the resulting settings control.
        /// </summary>
        protected virtual void OnSettingsControlCreated()
        {
        }

        /// <summary>
        /// The hooks pass in this page, so pages and categories that implement
        /// ISettingsWizardPageAware can reach the wizard data; others are left as they are.
        /// </summary>
        private void _settingsControl_InitializingSettingsPageCategory(object sender, SettingsPageCategoryEventArgs e)
        {
            // If the created categories want to know about us, pass on the wizard page
            var wizardPageAware =
                e.SettingsPageCategoryReference.SettingsPageCategory as ISettingsWizardPageAware<TWizardData>;
            if (wizardPageAware != null)
            {
                wizardPageAware.WizardPage = this;
            }
        }

        private void _settingsControl_InitializingSettingsPage(object sender, SettingsPageEventArgs e)
        {
            // If the created pages want to know about us, pass on the wizard page
            var wizardPageAware = e.SettingsPageReference.SettingsPage as ISettingsWizardPageAware<TWizardData>;
            if (wizardPageAware != null)
            {
                wizardPageAware.WizardPage = this;
            }
        }

        /// <summary>
        /// Called when the host wizard is shown.
        /// </summary>
        /// <param name="first">if set to <c>true</c> [first].</param>
        /// <param name="back">if set to <c>true</c> [back].</param>
        public override void OnShow(bool first, bool back)
        {
        }

        /// <summary>
        /// Going back clears the flag, so a later GetControl rebuilds the settings control again
        /// when AlwaysRecreateSettingsControl is set.
        /// </summary>
        public override bool OnBack()
        {
            _hasGonePastThisPage = false;
            return true;
        }

        /// <summary>
        /// Help, Cancel, Next and Finish all assume GetControl has already built the settings
        /// control; the field is used directly and is not null-checked.
        /// </summary>
        public override void OnHelp()
        {
            base.OnHelp();
            _settingsControl.Help();
        }

        public override bool OnCancel()
        {
            _settingsControl.Cancel();
            return true;
        }

        /// <summary>
        /// The flag is set before saving, so it stays set even if Save returns false and the page
        /// does not advance.
        /// </summary>
        public override bool OnNext()
        {
            _hasGonePastThisPage = true;
            return _settingsControl.Save();
        }

        /// <summary>
        /// Finish saves without setting the flag, because the wizard closes afterwards.
        /// </summary>
        public override bool OnFinish()
        {
            return _settingsControl.Save();
        }

        public override void Dispose()
        {
            if (_settingsControl != null)
            {
                _settingsControl.Dispose();
            }
        }
    }
}
