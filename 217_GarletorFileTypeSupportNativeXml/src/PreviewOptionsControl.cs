/*
 * Lets the user pick one transform file and a list of additional files for preview, and keeps a
 * PreviewSettings object in step with the text box and grid. Each handler changes _settings and
 * the controls together. Choosing the transform sets BaseDirectory, and each additional file gets
 * a relative path measured from that folder. Grid rows stay in the same order as DependencyFiles,
 * so a row index is also a list index. UpdateUI rebuilds the controls whenever Settings is
 * assigned or the host page resets or refreshes, and UpdateButtons recomputes the enabled buttons
 * after each change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.IO;
using Garletor.FileTypeSupport.Framework.Core.Utilities;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.WinUI.Properties;

namespace Garletor.FileTypeSupport.Native.Xml.WinUI
{
    /// <summary>
    /// Every handler and UpdateUI read _settings, so Settings must be given a non-null value before
    /// the user can act; until then the buttons stay disabled because the text box and grid are
    /// empty.
    /// </summary>
    public class PreviewOptionsControl : UserControl,
        IFileTypeSettingsAware<PreviewSettings>
	{
        public PreviewOptionsControl()
		{
			InitializeComponent();
			UpdateButtons();
		}

		/// <summary>
		/// Rebuilds the display from _settings: the transform's file name goes to the text box, and
		/// each DependencyFile becomes one grid row in list order. With no transform it stops right
		/// after clearing, so the grid stays empty even if DependencyFiles has entries.
		/// </summary>
		public void UpdateUI()
		{
			ResetUI();
			if (_settings.BaseTransform == null)
			{
				return;
			}

			AddTransformRow(_settings.BaseTransform);

			_additionalFiles_dataGridView.Rows.Clear();
			foreach (DependencyFile df in _settings.DependencyFiles)
			{
				AddAdditionalFileRow(df);
			}

			UpdateButtons();
		}

		private void ResetUI()
		{
			_additionalFiles_dataGridView.Rows.Clear();
			_baseTransform_textBox.Text = string.Empty;
		}

		#region event handlers

		/// <summary>
		/// On OK the old transform is dropped first, so an empty or missing file name leaves no
		/// transform in the settings. A valid choice stores the path, its serialized content and
		/// its folder as BaseDirectory; relative paths of additional files are measured from that
		/// folder.
		/// </summary>
		private void _selectTransformButton_Click(object sender, EventArgs e)
		{
			_selectFilesDialog.Multiselect = false;
			_selectFilesDialog.Filter = Resources.PreviewOptionsControl_TransformFileTypes;
			if (DialogResult.OK == _selectFilesDialog.ShowDialog())
			{
				_settings.BaseTransform = null;
				if (!string.IsNullOrEmpty(_selectFilesDialog.FileName) && File.Exists(_selectFilesDialog.FileName))
				{
					DependencyFile dependency = new DependencyFile();
					dependency.Filename = _selectFilesDialog.FileName;
					dependency.FileType = "transform";
					dependency.File = FileSerializer.SerializeFile(dependency.Filename);
					_settings.BaseTransform = dependency;
					_settings.BaseDirectory = Path.GetDirectoryName(dependency.Filename);
					AddTransformRow(dependency);
				}

				UpdateButtons();
			}
		}

		/// <summary>
		/// Adds each picked file unless a grid row already has the same file name and relative
		/// path, compared without regard to case. Any skipped duplicates produce one warning after
		/// the loop. Files outside BaseDirectory keep an empty relative path.
		/// </summary>
		private void _addAdditionalFileButton_Click(object sender, EventArgs e)
		{
			_selectFilesDialog.Multiselect = true;
			_selectFilesDialog.Filter = Resources.PreviewOptionsControl_AllFileTypes;

			if (DialogResult.OK == _selectFilesDialog.ShowDialog() && _selectFilesDialog.FileNames.Length != 0)
			{
				bool fileExists = false;
				bool existingFiles = false;

				foreach (string filePath in _selectFilesDialog.FileNames)
				{
					string relativePath = string.Empty;

					if (IsWithinBasePath(filePath))
					{
						relativePath = GetRelativeToBasePath(filePath);
					}

					foreach (System.Windows.Forms.DataGridViewRow row in _additionalFiles_dataGridView.Rows)
					{
						string fileName = string.Empty;
						string rPath = string.Empty;

						if (row.Cells[0].Value != null || !string.IsNullOrEmpty((string)row.Cells[0].Value))
						{
							fileName = (string)row.Cells[0].Value;
						}

						if (row.Cells[1].Value != null || !string.IsNullOrEmpty((string)row.Cells[1].Value))
						{
							rPath = (string)row.Cells[1].Value;
						}

						if (fileName.ToLower() == Path.GetFileName(filePath).ToLower() && rPath.ToLower() == relativePath.ToLower())
						{
							fileExists = true;
							break;
						}
					}

					if (fileExists)
					{
						existingFiles = true;
						// Resets the flag so the next picked file starts its own duplicate search.
						fileExists = false;
					}
					else
					{
                        DependencyFile dependency = new DependencyFile();
                        dependency.Filename = filePath;
                        dependency.RelativePath = relativePath;
                        dependency.FileType = "additional";
                        dependency.File = FileSerializer.SerializeFile(filePath);
						// The list item and the grid row are appended together, which keeps the
						// row index equal to the list index.
						_settings.DependencyFiles.Add(dependency);
						AddAdditionalFileRow(dependency);
					}
				}

				if (existingFiles)
				{
					MessageBox.Show(XmlFilterResources.PreviewAdditionalFileAlreadyExists,
						XmlFilterResources.PreviewAdditionalFileAlreadyExistsTitle,
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation
					);
				}

				UpdateButtons();
			}
		}

		private void AddTransformRow(DependencyFile dependency)
		{
			_baseTransform_textBox.Text = Path.GetFileName(dependency.Filename);
		}

		private void AddAdditionalFileRow(DependencyFile dependency)
		{
            DataGridViewRow row = new DataGridViewRow();
			row.CreateCells(_additionalFiles_dataGridView);
			UpdateRow(row, dependency);

			_additionalFiles_dataGridView.Rows.Add(row);
		}

		private void UpdateRow(DataGridViewRow row, DependencyFile dependency)
		{
			row.Cells[0].Value = Path.GetFileName(dependency.Filename);
			row.Cells[1].Value = dependency.RelativePath;
		}

		private void _removeAdditionalFilesButton_Click(object sender, EventArgs e)
		{
			DataGridViewSelectedRowCollection selectedRows = _additionalFiles_dataGridView.SelectedRows;

			// The grid has MultiSelect off, so the count is 0 or 1; the selected row's index is
			// also its position in DependencyFiles.
			if (selectedRows.Count == 1)
			{
				_settings.DependencyFiles.RemoveAt(selectedRows[0].Index);
				_additionalFiles_dataGridView.Rows.Remove(selectedRows[0]);
                UpdateButtons();
			}
			else
			{
				MessageBox.Show(Resources.PreviewOptionsControl_NoFileSelectedMsg, Resources.PreviewOptionsControl_NoFileCaption);
			}
		}

		private void _removeAllAdditionalFilesButton_Click(object sender, EventArgs e)
		{
			_settings.DependencyFiles.Clear();
			_additionalFiles_dataGridView.Rows.Clear();
            UpdateButtons();
		}

		/// <summary>
		/// The transform is always cleared, but the additional files go only if the user answers
		/// Yes. Either way the add button ends up disabled, because the text box is now empty.
		/// </summary>
		private void _clearTransformButton_Click(object sender, EventArgs e)
		{
			_settings.BaseTransform = null;
			_baseTransform_textBox.Text = string.Empty;

			if (DialogResult.Yes == MessageBox.Show(XmlFilterResources.ClearAdditionalPreviewFiles,
					XmlFilterResources.ClearAdditionalPreviewFilesTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question)
				)
			{
				_additionalFiles_dataGridView.Rows.Clear();
				_settings.DependencyFiles.Clear();
			}
			UpdateButtons();
		}

        /// <summary>
        /// Clear and add are enabled only while a transform name is shown, so relative paths are
        /// computed only while a transform is in place. The remove buttons need at least one row.
        /// </summary>
        private void UpdateButtons()
        {
			if (!string.IsNullOrEmpty(_baseTransform_textBox.Text))
            {
				_clearTransformButton.Enabled = true;
				_addAdditionalFileButton.Enabled = true;
			}
            else
            {
				_clearTransformButton.Enabled = false;
				_addAdditionalFileButton.Enabled = false;
			}
			
			if (_additionalFiles_dataGridView.Rows.Count > 0) 
			{
				_removeAdditionalFilesButton.Enabled = true;
				_removeAllAdditionalFilesButton.Enabled = true;
			}
            else
            {
				_removeAdditionalFilesButton.Enabled = false;
				_removeAllAdditionalFilesButton.Enabled = false;
			}
		}

		private string GetRelativeToBasePath(string location)
		{
			return ConvertToRelativePath(Path.GetDirectoryName(location));
		}

		/// <summary>
		/// Adds one trailing separator before the prefix test, so a sibling folder such as C:\proj2
		/// does not count as inside C:\proj.
		/// </summary>
		private bool IsWithinBasePath(string location)
		{
			string basePath = _settings.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			if (location.StartsWith(basePath, true, CultureInfo.CurrentCulture))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Example with BaseDirectory C:\proj: a file in C:\proj\sub gives the directory
		/// C:\proj\sub. Cutting the prefix leaves \sub, and dropping the leading backslash gives
		/// sub. A file directly in C:\proj gives an empty string. A path that is not under the base
		/// is returned whole.
		/// </summary>
		private string ConvertToRelativePath(string location)
		{
			string absolutePath = Path.GetFullPath(location);

			if (absolutePath.StartsWith(_settings.BaseDirectory, true, CultureInfo.CurrentCulture))
			{
				string relativePath = absolutePath.Substring(_settings.BaseDirectory.Length);

				if (relativePath.StartsWith("\\"))
				{
					return relativePath.Substring(1);
				}

				return relativePath;
			}

			return absolutePath;
		}

		/// <summary>
		/// Only the RelativePath column can be edited, so the edit is copied to the DependencyFile
		/// at the same index, which relies on rows matching list order.
		/// </summary>
		private void _additionalFiles_dataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			_settings.DependencyFiles[e.RowIndex].RelativePath = Convert.ToString(_additionalFiles_dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
		}

		#endregion

		#region IFileTypeSettingsAware Members

		public PreviewSettings Settings
		{
			get { return _settings; }
			set
			{
				_settings = value;
				UpdateUI();
			}
		}

		#endregion

		#region Fields

        private PreviewSettings _settings;
        #endregion

        #region WinForms Designer generated code

        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid blocks user row adds and deletes and allows one selected row. Its FileName
        /// column and the transform text box are read-only, so RelativePath is the only value the
        /// user types.
        /// </summary>
        private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreviewOptionsControl));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this._selectTransformButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this._clearTransformButton = new System.Windows.Forms.Button();
            this._addAdditionalFileButton = new System.Windows.Forms.Button();
            this._removeAdditionalFilesButton = new System.Windows.Forms.Button();
            this._removeAllAdditionalFilesButton = new System.Windows.Forms.Button();
            this._baseTransform_textBox = new System.Windows.Forms.TextBox();
            this._additionalFiles_dataGridView = new System.Windows.Forms.DataGridView();
            this.FileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RelativePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._selectFilesDialog = new System.Windows.Forms.OpenFileDialog();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._additionalFiles_dataGridView)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._selectTransformButton, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this._clearTransformButton, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this._addAdditionalFileButton, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this._removeAdditionalFilesButton, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this._removeAllAdditionalFilesButton, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this._baseTransform_textBox, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this._additionalFiles_dataGridView, 0, 7);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.tableLayoutPanel1.SetColumnSpan(this.label1, 2);
            this.label1.Name = "label1";
            // 
            // _selectTransformButton
            // 
            resources.ApplyResources(this._selectTransformButton, "_selectTransformButton");
            this._selectTransformButton.Name = "_selectTransformButton";
            this._selectTransformButton.UseVisualStyleBackColor = true;
            this._selectTransformButton.Click += new System.EventHandler(this._selectTransformButton_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.tableLayoutPanel1.SetColumnSpan(this.label2, 2);
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.tableLayoutPanel1.SetColumnSpan(this.label3, 2);
            this.label3.Name = "label3";
            // 
            // _clearTransformButton
            // 
            resources.ApplyResources(this._clearTransformButton, "_clearTransformButton");
            this._clearTransformButton.Name = "_clearTransformButton";
            this._clearTransformButton.UseVisualStyleBackColor = true;
            this._clearTransformButton.Click += new System.EventHandler(this._clearTransformButton_Click);
            // 
            // _addAdditionalFileButton
            // 
            resources.ApplyResources(this._addAdditionalFileButton, "_addAdditionalFileButton");
            this._addAdditionalFileButton.Name = "_addAdditionalFileButton";
            this._addAdditionalFileButton.UseVisualStyleBackColor = true;
            this._addAdditionalFileButton.Click += new System.EventHandler(this._addAdditionalFileButton_Click);
            // 
            // _removeAdditionalFilesButton
            // 
            resources.ApplyResources(this._removeAdditionalFilesButton, "_removeAdditionalFilesButton");
            this._removeAdditionalFilesButton.Name = "_removeAdditionalFilesButton";
            this._removeAdditionalFilesButton.UseVisualStyleBackColor = true;
            this._removeAdditionalFilesButton.Click += new System.EventHandler(this._removeAdditionalFilesButton_Click);
            // 
            // _removeAllAdditionalFilesButton
            // 
            resources.ApplyResources(this._removeAllAdditionalFilesButton, "_removeAllAdditionalFilesButton");
            this._removeAllAdditionalFilesButton.Name = "_removeAllAdditionalFilesButton";
            this._removeAllAdditionalFilesButton.UseVisualStyleBackColor = true;
            this._removeAllAdditionalFilesButton.Click += new System.EventHandler(this._removeAllAdditionalFilesButton_Click);
            // 
            // _baseTransform_textBox
            // 
            resources.ApplyResources(this._baseTransform_textBox, "_baseTransform_textBox");
            this._baseTransform_textBox.Name = "_baseTransform_textBox";
            this._baseTransform_textBox.ReadOnly = true;
            // 
            // _additionalFiles_dataGridView
            // 
            this._additionalFiles_dataGridView.AllowUserToAddRows = false;
            this._additionalFiles_dataGridView.AllowUserToDeleteRows = false;
            this._additionalFiles_dataGridView.AllowUserToResizeRows = false;
            resources.ApplyResources(this._additionalFiles_dataGridView, "_additionalFiles_dataGridView");
            this._additionalFiles_dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._additionalFiles_dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FileName,
            this.RelativePath});
            this._additionalFiles_dataGridView.MultiSelect = false;
            this._additionalFiles_dataGridView.Name = "_additionalFiles_dataGridView";
            this.tableLayoutPanel1.SetRowSpan(this._additionalFiles_dataGridView, 6);
            this._additionalFiles_dataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this._additionalFiles_dataGridView_CellEndEdit);
            // 
            // FileName
            // 
            this.FileName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.FileName, "FileName");
            this.FileName.Name = "FileName";
            this.FileName.ReadOnly = true;
            this.FileName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // RelativePath
            // 
            this.RelativePath.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.RelativePath, "RelativePath");
            this.RelativePath.Name = "RelativePath";
            this.RelativePath.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // PreviewOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "PreviewOptionsControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._additionalFiles_dataGridView)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

		}

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button _selectTransformButton;
        private System.Windows.Forms.Button _addAdditionalFileButton;
        private System.Windows.Forms.Button _removeAdditionalFilesButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.OpenFileDialog _selectFilesDialog;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button _removeAllAdditionalFilesButton;
        private System.Windows.Forms.Button _clearTransformButton;
        private System.Windows.Forms.DataGridView _additionalFiles_dataGridView;
        private System.Windows.Forms.TextBox _baseTransform_textBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn RelativePath;
		#endregion
	}

    /// <summary>
    /// Hosts PreviewOptionsControl. After the base ResetToDefaults or Refresh runs, the control is
    /// rebuilt from its settings so the screen matches them.
    /// </summary>
    [FileTypeSettingsPage(
    Name = "XmlPreviewSettings_Name",
    Id = "Xml_PreviewSettings",
    Description = "XmlPreviewSettings_Description",
    HelpTopic = "Generic_XML_Preview_Options")]
    public class PreviewOptionsPage : AbstractFileTypeSettingsPage<PreviewOptionsControl, PreviewSettings>
    {
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            Control.UpdateUI();
        }

        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateUI();
        }
    }
}
