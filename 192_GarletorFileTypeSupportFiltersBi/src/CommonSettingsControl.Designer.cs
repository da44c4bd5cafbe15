namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.WinUI
{
	partial class CommonSettingsControl
	{
		private System.ComponentModel.IContainer components = null;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommonSettingsControl));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.processRefFormatCheckBox = new System.Windows.Forms.CheckBox();
			this.processExtCrossRefCheckBox = new System.Windows.Forms.CheckBox();
			this.processWithoutCompatibilityCheck = new System.Windows.Forms.CheckBox();
			this.processElementDefCheckbox = new System.Windows.Forms.CheckBox();
			this.processAutoNumCheckBox = new System.Windows.Forms.CheckBox();
			this.processElementAttributeValuesCheckBox = new System.Windows.Forms.CheckBox();
			this.processHiddenConditionalCheckBox = new System.Windows.Forms.CheckBox();
			this.displaySpecialCharactersAsTextCheckBox = new System.Windows.Forms.CheckBox();
			this.processMasterPagesCheck = new System.Windows.Forms.CheckBox();
			this.processFileInfoCheckBox = new System.Windows.Forms.CheckBox();
			this.removeDiscretionaryHyphensCheckBox = new System.Windows.Forms.CheckBox();
			this.segmentForEntryLevelCheck = new System.Windows.Forms.CheckBox();
			this.excludeIndexMarkersCheck = new System.Windows.Forms.CheckBox();
			this.skipAdvancedFontFormattingCheckBox = new System.Windows.Forms.CheckBox();
			this.processTextInsetsCheckBox = new System.Windows.Forms.CheckBox();
			this.segmentTextAtForcedLineBreakCheckBox = new System.Windows.Forms.CheckBox();
			this.applyTrackChangesCheckBox = new System.Windows.Forms.CheckBox();
			this.processVariablesComboBox = new System.Windows.Forms.ComboBox();
			this.processReferencePagesComboBox = new System.Windows.Forms.ComboBox();
			this.processVariablesCheckBox = new System.Windows.Forms.CheckBox();
			this.processReferencePagesCheckBox = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.tableLayoutPanel1);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.processRefFormatCheckBox, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.processExtCrossRefCheckBox, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.processWithoutCompatibilityCheck, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.processElementDefCheckbox, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.processAutoNumCheckBox, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.processElementAttributeValuesCheckBox, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.processHiddenConditionalCheckBox, 0, 6);
			this.tableLayoutPanel1.Controls.Add(this.displaySpecialCharactersAsTextCheckBox, 0, 7);
			this.tableLayoutPanel1.Controls.Add(this.processMasterPagesCheck, 0, 13);
			this.tableLayoutPanel1.Controls.Add(this.processFileInfoCheckBox, 0, 14);
			this.tableLayoutPanel1.Controls.Add(this.removeDiscretionaryHyphensCheckBox, 0, 15);
			this.tableLayoutPanel1.Controls.Add(this.segmentForEntryLevelCheck, 0, 16);
			this.tableLayoutPanel1.Controls.Add(this.excludeIndexMarkersCheck, 0, 17);
			this.tableLayoutPanel1.Controls.Add(this.skipAdvancedFontFormattingCheckBox, 0, 18);
			this.tableLayoutPanel1.Controls.Add(this.processTextInsetsCheckBox, 0, 19);
			this.tableLayoutPanel1.Controls.Add(this.segmentTextAtForcedLineBreakCheckBox, 0, 20);
			this.tableLayoutPanel1.Controls.Add(this.applyTrackChangesCheckBox, 0, 21);
			this.tableLayoutPanel1.Controls.Add(this.processVariablesComboBox, 1, 22);
			this.tableLayoutPanel1.Controls.Add(this.processReferencePagesComboBox, 1, 23);
			this.tableLayoutPanel1.Controls.Add(this.processVariablesCheckBox, 0, 22);
			this.tableLayoutPanel1.Controls.Add(this.processReferencePagesCheckBox, 0, 23);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// processRefFormatCheckBox
			// 
			resources.ApplyResources(this.processRefFormatCheckBox, "processRefFormatCheckBox");
			this.processRefFormatCheckBox.Name = "processRefFormatCheckBox";
			this.processRefFormatCheckBox.UseVisualStyleBackColor = true;
			this.processRefFormatCheckBox.CheckedChanged += new System.EventHandler(this.processRefFormatCheckBox_CheckedChanged);
			// 
			// processExtCrossRefCheckBox
			// 
			resources.ApplyResources(this.processExtCrossRefCheckBox, "processExtCrossRefCheckBox");
			this.processExtCrossRefCheckBox.Name = "processExtCrossRefCheckBox";
			this.processExtCrossRefCheckBox.UseVisualStyleBackColor = true;
			this.processExtCrossRefCheckBox.CheckedChanged += new System.EventHandler(this.processExtCrossRefCheckBox_CheckedChanged);
			// 
			// processWithoutCompatibilityCheck
			// 
			resources.ApplyResources(this.processWithoutCompatibilityCheck, "processWithoutCompatibilityCheck");
			this.processWithoutCompatibilityCheck.Name = "processWithoutCompatibilityCheck";
			this.processWithoutCompatibilityCheck.UseVisualStyleBackColor = true;
			this.processWithoutCompatibilityCheck.CheckedChanged += new System.EventHandler(this.processWithoutCompatibilityCheck_CheckedChanged);
			// 
			// processElementDefCheckbox
			// 
			resources.ApplyResources(this.processElementDefCheckbox, "processElementDefCheckbox");
			this.processElementDefCheckbox.Name = "processElementDefCheckbox";
			this.processElementDefCheckbox.UseVisualStyleBackColor = true;
			this.processElementDefCheckbox.CheckedChanged += new System.EventHandler(this.processElementDefCheckbox_CheckedChanged);
			// 
			// processAutoNumCheckBox
			// 
			resources.ApplyResources(this.processAutoNumCheckBox, "processAutoNumCheckBox");
			this.processAutoNumCheckBox.Name = "processAutoNumCheckBox";
			this.processAutoNumCheckBox.UseVisualStyleBackColor = true;
			this.processAutoNumCheckBox.CheckedChanged += new System.EventHandler(this.processAutoNumCheckBox_CheckedChanged);
			// 
			// processElementAttributeValuesCheckBox
			// 
			resources.ApplyResources(this.processElementAttributeValuesCheckBox, "processElementAttributeValuesCheckBox");
			this.processElementAttributeValuesCheckBox.Name = "processElementAttributeValuesCheckBox";
			this.processElementAttributeValuesCheckBox.UseVisualStyleBackColor = true;
			this.processElementAttributeValuesCheckBox.CheckedChanged += new System.EventHandler(this.processElementAttributeValuesCheckBox_CheckedChanged);
			// 
			// processHiddenConditionalCheckBox
			// 
			resources.ApplyResources(this.processHiddenConditionalCheckBox, "processHiddenConditionalCheckBox");
			this.processHiddenConditionalCheckBox.Name = "processHiddenConditionalCheckBox";
			this.processHiddenConditionalCheckBox.UseVisualStyleBackColor = true;
			this.processHiddenConditionalCheckBox.CheckedChanged += new System.EventHandler(this.processHiddenConditionalCheckBox_CheckedChanged);
			// 
			// displaySpecialCharactersAsTextCheckBox
			// 
			resources.ApplyResources(this.displaySpecialCharactersAsTextCheckBox, "displaySpecialCharactersAsTextCheckBox");
			this.displaySpecialCharactersAsTextCheckBox.Name = "displaySpecialCharactersAsTextCheckBox";
			this.displaySpecialCharactersAsTextCheckBox.UseVisualStyleBackColor = true;
			this.displaySpecialCharactersAsTextCheckBox.CheckedChanged += new System.EventHandler(this.displaySpecialCharactersAsTextCheckBox_CheckedChanged);
			// 
			// processMasterPagesCheck
			// 
			resources.ApplyResources(this.processMasterPagesCheck, "processMasterPagesCheck");
			this.processMasterPagesCheck.Name = "processMasterPagesCheck";
			this.processMasterPagesCheck.UseVisualStyleBackColor = true;
			this.processMasterPagesCheck.CheckedChanged += new System.EventHandler(this.processMasterPages_CheckedChanged);
			// 
			// processFileInfoCheckBox
			// 
			resources.ApplyResources(this.processFileInfoCheckBox, "processFileInfoCheckBox");
			this.processFileInfoCheckBox.Name = "processFileInfoCheckBox";
			this.processFileInfoCheckBox.UseVisualStyleBackColor = true;
			this.processFileInfoCheckBox.CheckedChanged += new System.EventHandler(this.processFileInfoCheckBox_CheckedChanged);
			// 
			// removeDiscretionaryHyphensCheckBox
			// 
			resources.ApplyResources(this.removeDiscretionaryHyphensCheckBox, "removeDiscretionaryHyphensCheckBox");
			this.removeDiscretionaryHyphensCheckBox.Name = "removeDiscretionaryHyphensCheckBox";
			this.removeDiscretionaryHyphensCheckBox.UseVisualStyleBackColor = true;
			this.removeDiscretionaryHyphensCheckBox.CheckedChanged += new System.EventHandler(this.removeDiscretionaryHyphensCheckBox_CheckedChanged);
			// 
			// segmentForEntryLevelCheck
			// 
			resources.ApplyResources(this.segmentForEntryLevelCheck, "segmentForEntryLevelCheck");
			this.segmentForEntryLevelCheck.Name = "segmentForEntryLevelCheck";
			this.segmentForEntryLevelCheck.UseVisualStyleBackColor = true;
			this.segmentForEntryLevelCheck.CheckedChanged += new System.EventHandler(this.segmentForEntryLevelCheck_CheckedChanged);
			// 
			// excludeIndexMarkersCheck
			// 
			resources.ApplyResources(this.excludeIndexMarkersCheck, "excludeIndexMarkersCheck");
			this.excludeIndexMarkersCheck.Name = "excludeIndexMarkersCheck";
			this.excludeIndexMarkersCheck.UseVisualStyleBackColor = true;
			this.excludeIndexMarkersCheck.CheckedChanged += new System.EventHandler(this.excludeIndexMarkersCheck_CheckedChanged);
			// 
			// skipAdvancedFontFormattingCheckBox
			// 
			resources.ApplyResources(this.skipAdvancedFontFormattingCheckBox, "skipAdvancedFontFormattingCheckBox");
			this.skipAdvancedFontFormattingCheckBox.Name = "skipAdvancedFontFormattingCheckBox";
			this.skipAdvancedFontFormattingCheckBox.UseVisualStyleBackColor = true;
			this.skipAdvancedFontFormattingCheckBox.CheckedChanged += new System.EventHandler(this.skipAdvancedFontFormattingCheckBox_CheckedChanged);
			// 
			// processTextInsetsCheckBox
			// 
			resources.ApplyResources(this.processTextInsetsCheckBox, "processTextInsetsCheckBox");
			this.processTextInsetsCheckBox.Name = "processTextInsetsCheckBox";
			this.processTextInsetsCheckBox.UseVisualStyleBackColor = true;
			this.processTextInsetsCheckBox.CheckedChanged += new System.EventHandler(this.processTextInsetsText_CheckedChanged);
			// 
			// segmentTextAtForcedLineBreakCheckBox
			// 
			resources.ApplyResources(this.segmentTextAtForcedLineBreakCheckBox, "segmentTextAtForcedLineBreakCheckBox");
			this.segmentTextAtForcedLineBreakCheckBox.Name = "segmentTextAtForcedLineBreakCheckBox";
			this.segmentTextAtForcedLineBreakCheckBox.UseVisualStyleBackColor = true;
			this.segmentTextAtForcedLineBreakCheckBox.CheckedChanged += new System.EventHandler(this.segmentTextAtForcedLineBreakCheckBox_CheckedChanged);
			// 
			// applyTrackChangesCheckBox
			// 
			resources.ApplyResources(this.applyTrackChangesCheckBox, "applyTrackChangesCheckBox");
			this.applyTrackChangesCheckBox.Name = "applyTrackChangesCheckBox";
			this.applyTrackChangesCheckBox.UseVisualStyleBackColor = true;
			this.applyTrackChangesCheckBox.CheckedChanged += new System.EventHandler(this.applyTrackChangesCheck_CheckedChanged);
			// 
			// processVariablesComboBox
			// 
			resources.ApplyResources(this.processVariablesComboBox, "processVariablesComboBox");
			this.processVariablesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.processVariablesComboBox.FormattingEnabled = true;
			this.processVariablesComboBox.Items.AddRange(new object[] {
			resources.GetString("processVariablesComboBox.Items"),
			resources.GetString("processVariablesComboBox.Items1")});
			this.processVariablesComboBox.Name = "processVariablesComboBox";
			this.processVariablesComboBox.SelectedIndexChanged += new System.EventHandler(this.processVariablesComboBox_SelectedIndexChanged);
			// 
			// processReferencePagesComboBox
			// 
			resources.ApplyResources(this.processReferencePagesComboBox, "processReferencePagesComboBox");
			this.processReferencePagesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.processReferencePagesComboBox.FormattingEnabled = true;
			this.processReferencePagesComboBox.Items.AddRange(new object[] {
			resources.GetString("processReferencePagesComboBox.Items"),
			resources.GetString("processReferencePagesComboBox.Items1"),
			resources.GetString("processReferencePagesComboBox.Items2")});
			this.processReferencePagesComboBox.Name = "processReferencePagesComboBox";
			this.processReferencePagesComboBox.SelectedIndexChanged += new System.EventHandler(this.processReferencePagesComboBox_SelectedIndexChanged);
			// 
			// processVariablesCheckBox
			// 
			resources.ApplyResources(this.processVariablesCheckBox, "processVariablesCheckBox");
			this.processVariablesCheckBox.Name = "processVariablesCheckBox";
			this.processVariablesCheckBox.UseVisualStyleBackColor = true;
			this.processVariablesCheckBox.CheckedChanged += new System.EventHandler(this.processVariablesCheckBox_CheckedChanged);
			// 
			// processReferencePagesCheckBox
			// 
			resources.ApplyResources(this.processReferencePagesCheckBox, "processReferencePagesCheckBox");
			this.processReferencePagesCheckBox.Name = "processReferencePagesCheckBox";
			this.processReferencePagesCheckBox.UseVisualStyleBackColor = true;
			this.processReferencePagesCheckBox.CheckedChanged += new System.EventHandler(this.processReferencePagesCheckBox_CheckedChanged);
			// 
			// CommonSettingsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Name = "CommonSettingsControl";
			this.groupBox1.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox processWithoutCompatibilityCheck;
		private System.Windows.Forms.CheckBox skipAdvancedFontFormattingCheckBox;
		private System.Windows.Forms.CheckBox removeDiscretionaryHyphensCheckBox;
		private System.Windows.Forms.CheckBox segmentTextAtForcedLineBreakCheckBox;
		private System.Windows.Forms.CheckBox displaySpecialCharactersAsTextCheckBox;
		private System.Windows.Forms.CheckBox excludeIndexMarkersCheck;
		private System.Windows.Forms.CheckBox processVariablesCheckBox;
		private System.Windows.Forms.CheckBox processMasterPagesCheck;
		private System.Windows.Forms.ComboBox processVariablesComboBox;
		private System.Windows.Forms.CheckBox segmentForEntryLevelCheck;
		private System.Windows.Forms.CheckBox processFileInfoCheckBox;
		private System.Windows.Forms.CheckBox processAutoNumCheckBox;
		private System.Windows.Forms.CheckBox processElementDefCheckbox;
		private System.Windows.Forms.CheckBox processElementAttributeValuesCheckBox;
		private System.Windows.Forms.CheckBox processHiddenConditionalCheckBox;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.CheckBox processRefFormatCheckBox;
		private System.Windows.Forms.CheckBox processExtCrossRefCheckBox;
		private System.Windows.Forms.CheckBox processTextInsetsCheckBox;
		private System.Windows.Forms.CheckBox applyTrackChangesCheckBox;
		private System.Windows.Forms.ComboBox processReferencePagesComboBox;
		private System.Windows.Forms.CheckBox processReferencePagesCheckBox;
	}
}
