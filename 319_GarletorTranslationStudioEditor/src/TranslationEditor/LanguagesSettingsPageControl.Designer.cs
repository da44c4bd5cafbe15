namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
	partial class LanguagesSettingsPageControl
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LanguagesSettingsPageControl));
			_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			_defaultLanguagesGroupBox = new System.Windows.Forms.GroupBox();
			_tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			_defaultLanguagesLabel = new System.Windows.Forms.Label();
			_languagesPictureBox = new System.Windows.Forms.PictureBox();
			_languageChoiceControl = new Common.Files.LanguageChoiceControl();
			_prompCheckBox = new System.Windows.Forms.CheckBox();
			_tableLayoutPanel.SuspendLayout();
			_defaultLanguagesGroupBox.SuspendLayout();
			_tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(_languagesPictureBox)).BeginInit();
			SuspendLayout();
			// 
			// _tableLayoutPanel
			// 
			resources.ApplyResources(_tableLayoutPanel, "_tableLayoutPanel");
			_tableLayoutPanel.Controls.Add(_defaultLanguagesGroupBox, 0, 0);
			_tableLayoutPanel.Name = "_tableLayoutPanel";
			// 
			// _defaultLanguagesGroupBox
			// 
			_defaultLanguagesGroupBox.Controls.Add(_tableLayoutPanel2);
			resources.ApplyResources(_defaultLanguagesGroupBox, "_defaultLanguagesGroupBox");
			_defaultLanguagesGroupBox.Name = "_defaultLanguagesGroupBox";
			_defaultLanguagesGroupBox.TabStop = false;
			// 
			// _tableLayoutPanel2
			// 
			resources.ApplyResources(_tableLayoutPanel2, "_tableLayoutPanel2");
			_tableLayoutPanel2.Controls.Add(_defaultLanguagesLabel, 1, 0);
			_tableLayoutPanel2.Controls.Add(_languagesPictureBox, 0, 0);
			_tableLayoutPanel2.Controls.Add(_languageChoiceControl, 0, 1);
			_tableLayoutPanel2.Controls.Add(_prompCheckBox, 0, 2);
			_tableLayoutPanel2.Name = "_tableLayoutPanel2";
			// 
			// _defaultLanguagesLabel
			// 
			resources.ApplyResources(_defaultLanguagesLabel, "_defaultLanguagesLabel");
			_tableLayoutPanel2.SetColumnSpan(_defaultLanguagesLabel, 2);
			_defaultLanguagesLabel.Name = "_defaultLanguagesLabel";
			// 
			// _languagesPictureBox
			// 
			resources.ApplyResources(_languagesPictureBox, "_languagesPictureBox");
			_languagesPictureBox.Name = "_languagesPictureBox";
			_languagesPictureBox.TabStop = false;
			// 
			// _languageChoiceControl
			// 
			_languageChoiceControl.AllowChangeSourceLanguage = true;
			_languageChoiceControl.AllowChangeTargetLanguage = true;
			_languageChoiceControl.AllowNoTargetLanguage = true;
			_tableLayoutPanel2.SetColumnSpan(_languageChoiceControl, 3);
			resources.ApplyResources(_languageChoiceControl, "_languageChoiceControl");
			_languageChoiceControl.Name = "_languageChoiceControl";
			_languageChoiceControl.SourceLanguage = ((Core.Globalization.Language)(resources.GetObject("_languageChoiceControl.SourceLanguage")));
			_languageChoiceControl.SourceLanguageInfo = Common.Files.LanguageChoiceControl.LanguageInfo.ShowEditor;
			_languageChoiceControl.TargetLanguage = ((Core.Globalization.Language)(resources.GetObject("_languageChoiceControl.TargetLanguage")));
			_languageChoiceControl.TargetLanguageInfo = Common.Files.LanguageChoiceControl.LanguageInfo.ShowReadOnly;
			// 
			// _prompCheckBox
			// 
			resources.ApplyResources(_prompCheckBox, "_prompCheckBox");
			_tableLayoutPanel2.SetColumnSpan(_prompCheckBox, 3);
			_prompCheckBox.Name = "_prompCheckBox";
			_prompCheckBox.UseVisualStyleBackColor = true;
			// 
			// LanguagesSettingsPageControl
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(_tableLayoutPanel);
			Name = "LanguagesSettingsPageControl";
			_tableLayoutPanel.ResumeLayout(false);
			_defaultLanguagesGroupBox.ResumeLayout(false);
			_tableLayoutPanel2.ResumeLayout(false);
			_tableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(_languagesPictureBox)).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
		private System.Windows.Forms.GroupBox _defaultLanguagesGroupBox;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel2;
		private Garletor.TranslationStudio.Common.Files.LanguageChoiceControl _languageChoiceControl;
		private System.Windows.Forms.Label _defaultLanguagesLabel;
		private System.Windows.Forms.PictureBox _languagesPictureBox;
		private System.Windows.Forms.CheckBox _prompCheckBox;
	}
}
