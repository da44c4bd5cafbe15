/*
 * A user control that stacks two group boxes: one holds a numeric box for the alignment quality
 * value, which starts at 70, and the other hosts a general options wizard page control for TM
 * import settings. Callers read and write the quality through AlignmentQualityValue and hide the
 * TM settings box through ShowGeneralOptions. Validation is passed entirely to the embedded
 * general options control, and text and sizes come from resources.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.TranslationMemoryManager.ImportWizard;

namespace Garletor.TranslationStudio.TranslationMemoryManager.AlignmentWizard
{
	public class AlignmentGeneralOptionsControl : UserControl, IWizardControl
	{
		private IContainer components;
		private TableLayoutPanel tableLayoutPanel;
		private GeneralOptionsWizardPageControl _generalOptionsWizardPageControl;
		private GroupBox _alignmentSettingsGroupBox;
		private GroupBox _tmSettingsGroupBox;
		private NumericUpDown _alignmentQualityValueNumericUpDown;
		private Label _alignmentQualityValueLabel;
		private TableLayoutPanel _alignmentTableLayoutPanel;

		public GeneralOptionsWizardPageControl GeneralOptionsWizardPageControl
		{
			get { return _generalOptionsWizardPageControl; }
		}

		public int AlignmentQualityValue
		{
			// The decimal is cast to int, so any fractional part is dropped; a value set outside
			// the NumericUpDown's Minimum to Maximum range throws ArgumentOutOfRangeException.
			get { return (int) _alignmentQualityValueNumericUpDown.Value; }
			set { _alignmentQualityValueNumericUpDown.Value = value; }
		}

		/// <summary>
		/// This property is write-only and hides only the TM settings group, leaving the alignment
		/// quality box visible.
		/// </summary>
		public bool ShowGeneralOptions
		{
			set { _tmSettingsGroupBox.Visible = value; }
		}

		public AlignmentGeneralOptionsControl()
		{
			InitializeComponent();
		}

		public bool ValidateInput()
		{
			return _generalOptionsWizardPageControl.ValidateInput();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlignmentGeneralOptionsControl));
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._alignmentSettingsGroupBox = new System.Windows.Forms.GroupBox();
			this._alignmentTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._alignmentQualityValueLabel = new System.Windows.Forms.Label();
			this._alignmentQualityValueNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this._tmSettingsGroupBox = new System.Windows.Forms.GroupBox();
			this._generalOptionsWizardPageControl = new Garletor.TranslationStudio.TranslationMemoryManager.ImportWizard.GeneralOptionsWizardPageControl();
			this.tableLayoutPanel.SuspendLayout();
			this._alignmentSettingsGroupBox.SuspendLayout();
			this._alignmentTableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._alignmentQualityValueNumericUpDown)).BeginInit();
			this._tmSettingsGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
			this.tableLayoutPanel.Controls.Add(this._alignmentSettingsGroupBox, 0, 0);
			this.tableLayoutPanel.Controls.Add(this._tmSettingsGroupBox, 0, 1);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			// 
			// _alignmentSettingsGroupBox
			// 
			this._alignmentSettingsGroupBox.Controls.Add(this._alignmentTableLayoutPanel);
			resources.ApplyResources(this._alignmentSettingsGroupBox, "_alignmentSettingsGroupBox");
			this._alignmentSettingsGroupBox.Name = "_alignmentSettingsGroupBox";
			this._alignmentSettingsGroupBox.TabStop = false;
			// 
			// _alignmentTableLayoutPanel
			// 
			resources.ApplyResources(this._alignmentTableLayoutPanel, "_alignmentTableLayoutPanel");
			this._alignmentTableLayoutPanel.Controls.Add(this._alignmentQualityValueLabel, 0, 0);
			this._alignmentTableLayoutPanel.Controls.Add(this._alignmentQualityValueNumericUpDown, 1, 0);
			this._alignmentTableLayoutPanel.Name = "_alignmentTableLayoutPanel";
			// 
			// _alignmentQualityValueLabel
			// 
			resources.ApplyResources(this._alignmentQualityValueLabel, "_alignmentQualityValueLabel");
			this._alignmentQualityValueLabel.Name = "_alignmentQualityValueLabel";
			// 
			// _alignmentQualityValueNumericUpDown
			// 
			resources.ApplyResources(this._alignmentQualityValueNumericUpDown, "_alignmentQualityValueNumericUpDown");
			this._alignmentQualityValueNumericUpDown.Name = "_alignmentQualityValueNumericUpDown";
			this._alignmentQualityValueNumericUpDown.Value = new decimal(new int[] {
            70,
            0,
            0,
            0});
			// 
			// _tmSettingsGroupBox
			// 
			resources.ApplyResources(this._tmSettingsGroupBox, "_tmSettingsGroupBox");
			this._tmSettingsGroupBox.Controls.Add(this._generalOptionsWizardPageControl);
			this._tmSettingsGroupBox.Name = "_tmSettingsGroupBox";
			this._tmSettingsGroupBox.TabStop = false;
			// 
			// _generalOptionsWizardPageControl
			// 
			resources.ApplyResources(this._generalOptionsWizardPageControl, "_generalOptionsWizardPageControl");
			this._generalOptionsWizardPageControl.Name = "_generalOptionsWizardPageControl";
			// 
			// AlignmentGeneralOptionsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel);
			this.Name = "AlignmentGeneralOptionsControl";
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this._alignmentSettingsGroupBox.ResumeLayout(false);
			this._alignmentTableLayoutPanel.ResumeLayout(false);
			this._alignmentTableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._alignmentQualityValueNumericUpDown)).EndInit();
			this._tmSettingsGroupBox.ResumeLayout(false);
			this._tmSettingsGroupBox.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
