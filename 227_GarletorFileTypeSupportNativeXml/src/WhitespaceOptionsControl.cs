/*
 * Lets the user choose how the whitespace normalizing processor of a filter definition's extractor
 * treats whitespace. Setting FilterDefinitionAdministrator finds that processor by class name or
 * adds one. It binds the processor to a WhitespaceProcessorSettings object and checks the radio
 * button whose tag equals the stored setting. Each radio button's CheckedChanged handler writes
 * its tag into the settings and marks the control dirty, and Save hands the settings back for
 * storing. The radio buttons reflect the stored state only after the property has been set.
 */
namespace Garletor.FileTypeSupport.Native.Xml
{
    #region Using Directives

    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    using Garletor.Desktop.Common;
    using Garletor.FileTypeSupport.Framework.BilingualApi;
    using Garletor.FileTypeSupport.Framework.IntegrationApi;
    using Garletor.FileTypeSupport.Framework.NativeApi;
    using Garletor.FileTypeSupport.Framework.AdministrationApi;
    using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

    #endregion    

    public class WhitespaceOptionsControl : System.Windows.Forms.UserControl
    {
        private IFilterDefinitionAdministrator _FilterDefinitionAdministrator;
        private WhitespaceProcessorSettings _WhitespaceProcessorSettings = new WhitespaceProcessorSettings();
        private bool _IsDirty;

        #region UI components
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        #endregion
        private System.Windows.Forms.RadioButton _alwaysNormalizeRadioButton;
        private System.Windows.Forms.RadioButton _normalizeUnlessXmlSpaceOverrideRadioButton;
        private System.Windows.Forms.RadioButton _alwaysPreserveRadioButton;

        public WhitespaceOptionsControl()
        {
            InitializeComponent();
            // These tags are the exact strings stored as WhitespaceSetting. The setter compares
            // against them and the handlers copy them into the settings, so changing a tag changes
            // both what is matched and what is saved.
            _alwaysPreserveRadioButton.Tag = "AlwaysPreserve";
            _normalizeUnlessXmlSpaceOverrideRadioButton.Tag = "NormalizeWithXmlSpaceOverride";
            _alwaysNormalizeRadioButton.Tag = "AlwaysNormalize";
        }


        public IFilterDefinitionAdministrator FilterDefinitionAdministrator
        {
            // Write-only. If the extractor is null, nothing else happens and IsDirty keeps its
            // previous value.
            set
            {
                _FilterDefinitionAdministrator = value;
                IExtractorAdministrator extractorAdministrator = value.Extractor;
                if (extractorAdministrator != null)
                {
                    bool newly_created = false;
                    // look for an existing whitespace processor
                    ISpringFrameworkObject[] processors = extractorAdministrator.NativeProcessors;
                    ISpringFrameworkObject whitespace_processor = null;
                    foreach (ISpringFrameworkObject native_processor in processors)
                    {
                        // The first native processor whose class name matches is used; later
                        // matches are ignored.
                        if (((IClassInfo)native_processor).ClassName == 
                            XmlFilterNames.WhitespaceNormalizingProcessorClass)
                        {
                            whitespace_processor = native_processor;
                            break;
                        }
                    }
                    // there's no whitespace normalization processor already, add one
                    if (whitespace_processor == null)
                    {
                        // With no match found, a new processor is added to the extractor. The flag
                        // below then gives it the default setting and makes the control report an
                        // unsaved change.
                        whitespace_processor = 
                            extractorAdministrator.AddNativeProcessor(
                                XmlFilterNames.WhitespaceNormalizingProcessorClass, 
                                XmlFilterNames.WhitespaceNormalizingProcessorAssembly
                                );
                        newly_created = true;
                    }
                    // Binds the settings to the found or new processor before WhitespaceSetting is
                    // read or written below.
                    _WhitespaceProcessorSettings.WhitespaceProcessorObject = 
                        whitespace_processor;
                    if (newly_created)
                    {
                        _WhitespaceProcessorSettings.WhitespaceSetting = "AlwaysPreserve";
                        _alwaysPreserveRadioButton.Checked = true; // the default setting
                    }
                    // Checks the button whose tag equals the setting; a value matching no tag
                    // leaves every button as it was. Checking a button raises its CheckedChanged
                    // handler, which sets _IsDirty.
                    if (((string)_alwaysPreserveRadioButton.Tag) == 
                        _WhitespaceProcessorSettings.WhitespaceSetting)
                    {
                        _alwaysPreserveRadioButton.Checked = true;
                    }
                    if (((string)_normalizeUnlessXmlSpaceOverrideRadioButton.Tag) == 
                        _WhitespaceProcessorSettings.WhitespaceSetting)
                    {
                        _normalizeUnlessXmlSpaceOverrideRadioButton.Checked = true;
                    }
                    if (((string)_alwaysNormalizeRadioButton.Tag) == 
                        _WhitespaceProcessorSettings.WhitespaceSetting)
                    {
                        _alwaysNormalizeRadioButton.Checked = true;
                    }
                    // _IsDirty is assigned last because the handlers raised above set it to true
                    // even when the stored value was only being displayed. Only a newly added
                    // processor counts as an unsaved change.
                    if (newly_created)
                    {
                        _IsDirty = true;
                    }
                    else
                    {
                        _IsDirty = false;
                    }
                }                
            }
        }

        public bool IsDirty
        {
            // True after the setter added a processor, or after any radio button changed state
            // since the last binding.
            get { return _IsDirty; }
        }

        public void Save()
        {
            // Persisting goes entirely through the settings object; _IsDirty is not cleared here.
            _WhitespaceProcessorSettings.Save();
        }

        private void _alwaysPreserveRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            // Runs on every change of Checked, including when this button is unchecked because
            // another one was chosen.
            _WhitespaceProcessorSettings.WhitespaceSetting = (string)_alwaysPreserveRadioButton.Tag;
            _IsDirty = true;
        }

        private void _normalizeUnlessXmlSpaceOverrideRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            _WhitespaceProcessorSettings.WhitespaceSetting = (string)_normalizeUnlessXmlSpaceOverrideRadioButton.Tag;
            _IsDirty = true;
        }

        private void _alwaysNormalizeRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            _WhitespaceProcessorSettings.WhitespaceSetting = (string)_alwaysNormalizeRadioButton.Tag;
            _IsDirty = true;
        }
        #region UI Code

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Texts, positions and sizes come from the control's resources through
        /// ComponentResourceManager. The three CheckedChanged handlers are wired here, so the
        /// setter's Checked assignments raise them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WhitespaceOptionsControl));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._alwaysNormalizeRadioButton = new System.Windows.Forms.RadioButton();
            this._normalizeUnlessXmlSpaceOverrideRadioButton = new System.Windows.Forms.RadioButton();
            this._alwaysPreserveRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this._alwaysNormalizeRadioButton);
            this.groupBox1.Controls.Add(this._normalizeUnlessXmlSpaceOverrideRadioButton);
            this.groupBox1.Controls.Add(this._alwaysPreserveRadioButton);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // _alwaysNormalizeRadioButton
            // 
            resources.ApplyResources(this._alwaysNormalizeRadioButton, "_alwaysNormalizeRadioButton");
            this._alwaysNormalizeRadioButton.Name = "_alwaysNormalizeRadioButton";
            this._alwaysNormalizeRadioButton.TabStop = true;
            this._alwaysNormalizeRadioButton.UseVisualStyleBackColor = true;
            this._alwaysNormalizeRadioButton.CheckedChanged += new System.EventHandler(this._alwaysNormalizeRadioButton_CheckedChanged);
            // 
            // _normalizeUnlessXmlSpaceOverrideRadioButton
            // 
            resources.ApplyResources(this._normalizeUnlessXmlSpaceOverrideRadioButton, "_normalizeUnlessXmlSpaceOverrideRadioButton");
            this._normalizeUnlessXmlSpaceOverrideRadioButton.Name = "_normalizeUnlessXmlSpaceOverrideRadioButton";
            this._normalizeUnlessXmlSpaceOverrideRadioButton.TabStop = true;
            this._normalizeUnlessXmlSpaceOverrideRadioButton.UseVisualStyleBackColor = true;
            this._normalizeUnlessXmlSpaceOverrideRadioButton.CheckedChanged += new System.EventHandler(this._normalizeUnlessXmlSpaceOverrideRadioButton_CheckedChanged);
            // 
            // _alwaysPreserveRadioButton
            // 
            resources.ApplyResources(this._alwaysPreserveRadioButton, "_alwaysPreserveRadioButton");
            this._alwaysPreserveRadioButton.Name = "_alwaysPreserveRadioButton";
            this._alwaysPreserveRadioButton.TabStop = true;
            this._alwaysPreserveRadioButton.UseVisualStyleBackColor = true;
            this._alwaysPreserveRadioButton.CheckedChanged += new System.EventHandler(this._alwaysPreserveRadioButton_CheckedChanged);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "WhitespaceOptionsControl";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
