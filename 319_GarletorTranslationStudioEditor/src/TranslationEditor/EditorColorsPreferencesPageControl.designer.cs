using System.Drawing;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    partial class EditorColorsPreferencesPageControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditorColorsPreferencesPageControl));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this._documentBackgroundColorComboBox = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this._documentTextColorComboBox = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this._activeSegmentColorComboBox = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.label9 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this._documentCommentTypeComboBox = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this._segmentShadingRatioTrackBar = new System.Windows.Forms.TrackBar();
            this._documentTagTypeComboBox = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this._documentCommentColorComboBox = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.label8 = new System.Windows.Forms.Label();
            this._documentTagColorComboBox = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this._formattingHighlightColorComboBox = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this._TMPlaceableColorComboBox = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.label12 = new System.Windows.Forms.Label();
            this._spellingErrorColorComboBox = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this._selectedSegmentColorComboBox = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label10 = new System.Windows.Forms.Label();
            this._lockedContentColorComboBox = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.label11 = new System.Windows.Forms.Label();
            this._lockedContentTextColorComboBox = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this._translationStatusComboBox = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.label13 = new System.Windows.Forms.Label();
            this._translationOriginComboBox = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.label14 = new System.Windows.Forms.Label();
            this._translationStatusColorComboBox = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this._translationOriginColorComboBox = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._documentBackgroundColorComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._documentTextColorComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._activeSegmentColorComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._documentCommentTypeComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._segmentShadingRatioTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._documentTagTypeComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._documentCommentColorComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._documentTagColorComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._formattingHighlightColorComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._TMPlaceableColorComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spellingErrorColorComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._selectedSegmentColorComboBox)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._lockedContentColorComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._lockedContentTextColorComboBox)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._translationStatusComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._translationOriginComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._translationStatusColorComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._translationOriginColorComboBox)).BeginInit();
            this.tableLayoutPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this._documentBackgroundColorComboBox, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this._documentTextColorComboBox, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this._activeSegmentColorComboBox, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.label9, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this._documentCommentTypeComboBox, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this._segmentShadingRatioTrackBar, 2, 9);
            this.tableLayoutPanel1.Controls.Add(this._documentTagTypeComboBox, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this._documentCommentColorComboBox, 2, 8);
            this.tableLayoutPanel1.Controls.Add(this.label8, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this._documentTagColorComboBox, 2, 7);
            this.tableLayoutPanel1.Controls.Add(this.label7, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.label6, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this._formattingHighlightColorComboBox, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this._TMPlaceableColorComboBox, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.label12, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this._spellingErrorColorComboBox, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this._selectedSegmentColorComboBox, 2, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.tableLayoutPanel1.SetColumnSpan(this.label1, 2);
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.tableLayoutPanel1.SetColumnSpan(this.label2, 2);
            this.label2.Name = "label2";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.tableLayoutPanel1.SetColumnSpan(this.label5, 2);
            this.label5.Name = "label5";
            // 
            // _documentBackgroundColorComboBox
            // 
            resources.ApplyResources(this._documentBackgroundColorComboBox, "_documentBackgroundColorComboBox");
            this._documentBackgroundColorComboBox.Name = "_documentBackgroundColorComboBox";
            // 
            // _documentTextColorComboBox
            // 
            resources.ApplyResources(this._documentTextColorComboBox, "_documentTextColorComboBox");
            this._documentTextColorComboBox.Name = "_documentTextColorComboBox";
            // 
            // _activeSegmentColorComboBox
            // 
            resources.ApplyResources(this._activeSegmentColorComboBox, "_activeSegmentColorComboBox");
            this._activeSegmentColorComboBox.Name = "_activeSegmentColorComboBox";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.tableLayoutPanel1.SetColumnSpan(this.label9, 2);
            this.label9.Name = "label9";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // _documentCommentTypeComboBox
            // 
            resources.ApplyResources(this._documentCommentTypeComboBox, "_documentCommentTypeComboBox");
            this._documentCommentTypeComboBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this._documentCommentTypeComboBox.LimitToList = true;
            this._documentCommentTypeComboBox.Name = "_documentCommentTypeComboBox";
            this._documentCommentTypeComboBox.SelectionChangeCommitted += new System.EventHandler(this._documentCommentTypeComboBox_SelectionChangeCommitted);
            // 
            // _segmentShadingRatioTrackBar
            // 
            resources.ApplyResources(this._segmentShadingRatioTrackBar, "_segmentShadingRatioTrackBar");
            this._segmentShadingRatioTrackBar.LargeChange = 6;
            this._segmentShadingRatioTrackBar.Maximum = 20;
            this._segmentShadingRatioTrackBar.Name = "_segmentShadingRatioTrackBar";
            this._segmentShadingRatioTrackBar.SmallChange = 2;
            this._segmentShadingRatioTrackBar.TickFrequency = 2;
            // 
            // _documentTagTypeComboBox
            // 
            resources.ApplyResources(this._documentTagTypeComboBox, "_documentTagTypeComboBox");
            this._documentTagTypeComboBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this._documentTagTypeComboBox.Name = "_documentTagTypeComboBox";
            this._documentTagTypeComboBox.SelectionChangeCommitted += new System.EventHandler(this._documentTagTypeComboBox_SelectionChangeCommitted);
            // 
            // _documentCommentColorComboBox
            // 
            resources.ApplyResources(this._documentCommentColorComboBox, "_documentCommentColorComboBox");
            this._documentCommentColorComboBox.Name = "_documentCommentColorComboBox";
            this._documentCommentColorComboBox.ColorChanged += new System.EventHandler(this._documentCommentColorComboBox_ColorChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.tableLayoutPanel1.SetColumnSpan(this.label8, 2);
            this.label8.Name = "label8";
            // 
            // _documentTagColorComboBox
            // 
            resources.ApplyResources(this._documentTagColorComboBox, "_documentTagColorComboBox");
            this._documentTagColorComboBox.Name = "_documentTagColorComboBox";
            this._documentTagColorComboBox.ColorChanged += new System.EventHandler(this._documentTagColorComboBox_ColorChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.tableLayoutPanel1.SetColumnSpan(this.label7, 2);
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.tableLayoutPanel1.SetColumnSpan(this.label6, 2);
            this.label6.Name = "label6";
            // 
            // _formattingHighlightColorComboBox
            // 
            resources.ApplyResources(this._formattingHighlightColorComboBox, "_formattingHighlightColorComboBox");
            this._formattingHighlightColorComboBox.Name = "_formattingHighlightColorComboBox";
            // 
            // _TMPlaceableColorComboBox
            // 
            resources.ApplyResources(this._TMPlaceableColorComboBox, "_TMPlaceableColorComboBox");
            this._TMPlaceableColorComboBox.Name = "_TMPlaceableColorComboBox";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.tableLayoutPanel1.SetColumnSpan(this.label12, 2);
            this.label12.Name = "label12";
            // 
            // _spellingErrorColorComboBox
            // 
            resources.ApplyResources(this._spellingErrorColorComboBox, "_spellingErrorColorComboBox");
            this._spellingErrorColorComboBox.Name = "_spellingErrorColorComboBox";
            // 
            // _selectedSegmentColorComboBox
            // 
            resources.ApplyResources(this._selectedSegmentColorComboBox, "_selectedSegmentColorComboBox");
            this._selectedSegmentColorComboBox.Name = "_selectedSegmentColorComboBox";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.tableLayoutPanel2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.label10, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this._lockedContentColorComboBox, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.label11, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this._lockedContentTextColorComboBox, 2, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // _lockedContentColorComboBox
            // 
            resources.ApplyResources(this._lockedContentColorComboBox, "_lockedContentColorComboBox");
            this._lockedContentColorComboBox.Name = "_lockedContentColorComboBox";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // _lockedContentTextColorComboBox
            // 
            resources.ApplyResources(this._lockedContentTextColorComboBox, "_lockedContentTextColorComboBox");
            this._lockedContentTextColorComboBox.Name = "_lockedContentTextColorComboBox";
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.tableLayoutPanel3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this._translationStatusComboBox, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.label13, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this._translationOriginComboBox, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.label14, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this._translationStatusColorComboBox, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this._translationOriginColorComboBox, 2, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // _translationStatusComboBox
            // 
            resources.ApplyResources(this._translationStatusComboBox, "_translationStatusComboBox");
            this._translationStatusComboBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this._translationStatusComboBox.LimitToList = true;
            this._translationStatusComboBox.Name = "_translationStatusComboBox";
            this._translationStatusComboBox.SelectionChangeCommitted += new System.EventHandler(this._translationStatusComboBox_SelectionChangeCommitted);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // _translationOriginComboBox
            // 
            resources.ApplyResources(this._translationOriginComboBox, "_translationOriginComboBox");
            this._translationOriginComboBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this._translationOriginComboBox.LimitToList = true;
            this._translationOriginComboBox.Name = "_translationOriginComboBox";
            this._translationOriginComboBox.SelectionChangeCommitted += new System.EventHandler(this._translationOriginComboBox_SelectionChangeCommitted);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // _translationStatusColorComboBox
            // 
            resources.ApplyResources(this._translationStatusColorComboBox, "_translationStatusColorComboBox");
            this._translationStatusColorComboBox.Name = "_translationStatusColorComboBox";
            this._translationStatusColorComboBox.ColorChanged += new System.EventHandler(this._translationStatusColorComboBox_ColorChanged);
            // 
            // _translationOriginColorComboBox
            // 
            resources.ApplyResources(this._translationOriginColorComboBox, "_translationOriginColorComboBox");
            this._translationOriginColorComboBox.Name = "_translationOriginColorComboBox";
            this._translationOriginColorComboBox.ColorChanged += new System.EventHandler(this._translationOriginColorComboBox_ColorChanged);
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.groupBox3, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.groupBox2, 0, 1);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // EditorColorsPreferencesPageControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel4);
            this.Name = "EditorColorsPreferencesPageControl";
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._documentBackgroundColorComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._documentTextColorComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._activeSegmentColorComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._documentCommentTypeComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._segmentShadingRatioTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._documentTagTypeComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._documentCommentColorComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._documentTagColorComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._formattingHighlightColorComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._TMPlaceableColorComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spellingErrorColorComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._selectedSegmentColorComboBox)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._lockedContentColorComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._lockedContentTextColorComboBox)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._translationStatusComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._translationOriginComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._translationStatusColorComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._translationOriginColorComboBox)).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker _documentBackgroundColorComboBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker _documentTextColorComboBox;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker _documentTagColorComboBox;
        private System.Windows.Forms.Label label3;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor _documentTagTypeComboBox;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker _documentCommentColorComboBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker _activeSegmentColorComboBox;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor _documentCommentTypeComboBox;
        private System.Windows.Forms.Label label6;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker _spellingErrorColorComboBox;
        private System.Windows.Forms.Label label7;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker _TMPlaceableColorComboBox;
        private System.Windows.Forms.Label label8;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker _formattingHighlightColorComboBox;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TrackBar _segmentShadingRatioTrackBar;
        private System.Windows.Forms.GroupBox groupBox2;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker _lockedContentTextColorComboBox;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker _lockedContentColorComboBox;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker _translationStatusColorComboBox;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker _translationOriginColorComboBox;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor _translationOriginComboBox;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor _translationStatusComboBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label12;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker _selectedSegmentColorComboBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
    }
}
