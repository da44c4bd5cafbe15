/*
 * Lets the user pick one transform file and any number of additional files, and keeps each choice
 * in two places at once: the supplied dependency file manager and the two grid data sources. Every
 * button handler updates the manager first and then the matching grid rows, so the additional
 * files grid and the manager's dependency file list stay in the same order; the remove and edit
 * handlers rely on that order to turn a grid row index into a list index. After each change
 * UpdateButtons resets which buttons are enabled from the grid row counts.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Infragistics.Win.UltraWinDataSource;
using Garletor.FileTypeSupport.Native.Xml;
using Garletor.Desktop.Common;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.FileTypeSupport.Native.Xml.Properties;

namespace Garletor.FileTypeSupport.Native.Xml
{
	/// <summary>
	/// User control for preview options - used in XML filter configuration dialog.
	/// </summary>
	public partial class PreviewOptionsControl : UserControl
	{
		private DependencyFileManager _dependencyFileManager;

		/// <summary>
		/// The manager must not be null, because UpdateSettingsFromDependencyFileManager reads it
		/// at the end of the constructor; the earlier UpdateButtons call only reads the still empty
		/// grids, so it is fine to run before the field is assigned.
		/// </summary>
		public PreviewOptionsControl(DependencyFileManager dependencyFileManager)
		{
			InitializeComponent();
			UpdateButtons();

			_dependencyFileManager = dependencyFileManager;

			// Resize the columns in the grids to fit
			_ultraGridTransform.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			_ultraGridAdditionalFiles.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			UpdateSettingsFromDependencyFileManager();
		}

		public DependencyFileManager DependencyFileManager
		{
			get
			{
				return _dependencyFileManager;
			}
		}

		/// <summary>
		/// Rebuilds both grids from the manager. When no base transform file name is set it returns
		/// at once and leaves both grids and the buttons as they were.
		/// </summary>
		public void UpdateSettingsFromDependencyFileManager()
		{
			if (String.IsNullOrEmpty(DependencyFileManager.BaseTransformFileName))
			{
				// no base transform, don't do any updating
				return;
			}

			this.AddTransformRow(DependencyFileManager.BaseTransform);

			this._ultraDataSourceAdditionalFiles.Rows.Clear();
			foreach (DependencyFile dependencyFile in DependencyFileManager.DependencyFiles)
			{
				this.AddAdditionalFileRow(dependencyFile);
			}

			UpdateButtons();
		}

		private void _selectTransformButton_Click(object sender, EventArgs e)
		{
			_selectFilesDialog.Multiselect = false;
			_selectFilesDialog.Filter = Resources.PreviewOptionsControl_TransformFileTypes;
			// Once the dialog returns OK, the manager's transform is cleared even if the chosen
			// file turns out to be missing, but a new transform is added, and the grid row
			// replaced, only when the file exists.
			if (DialogResult.OK == _selectFilesDialog.ShowDialog())
			{
				// Clear the base transform
				this.DependencyFileManager.ClearTransform();

				// Create base transform and add to file manager
				if (!String.IsNullOrEmpty(_selectFilesDialog.FileName) && File.Exists(_selectFilesDialog.FileName))
				{
					DependencyFile transform = new DependencyFile();
					transform.Filename = _selectFilesDialog.FileName;
					transform.FileType = "transform";
					DependencyFileManager.Add(transform);
					this.AddTransformRow(transform);
				}
				UpdateButtons();
			}
		}

		private void _addAdditionalFileButton_Click(object sender, EventArgs e)
		{
			_selectFilesDialog.Multiselect = true;
			_selectFilesDialog.Filter = Resources.PreviewOptionsControl_AllFileTypes;
			if (DialogResult.OK == _selectFilesDialog.ShowDialog() && _selectFilesDialog.FileNames.Length > 0)
			{
				string relativePath;
				DependencyFile dependencyFile;

				foreach (string fileName in _selectFilesDialog.FileNames)
				{
					relativePath = string.Empty;

					// A file outside the base path keeps an empty relative path, which the user
					// can then type into the grid.
					if (this.DependencyFileManager.IsWithinBasePath(fileName))
					{
						relativePath = this.DependencyFileManager.GetRelativeToBasePath(fileName);
					}

					// Create dependency file also add to file manager
					dependencyFile = new DependencyFile();
					dependencyFile.Filename = fileName;
					dependencyFile.RelativePath = relativePath;
					dependencyFile.FileType = "additional";
					DependencyFileManager.Add(dependencyFile);
					this.AddAdditionalFileRow(dependencyFile);
				}
				UpdateButtons();
			}
		}

		/// <summary>
		/// Adds a transform to the first row
		/// </summary>
		private UltraDataRow AddTransformRow(DependencyFile dependency)
		{
			// Clearing first means the transform grid never holds more than one row.
			this._ultraDataSourceTransform.Rows.Clear();

			UltraDataRow dataRow = this._ultraDataSourceTransform.Rows.Add();
			UpdateRow(dataRow, dependency);

			return dataRow;
		}

		/// <summary>
		/// Adds an additional file to the grid
		/// </summary>
		private UltraDataRow AddAdditionalFileRow(DependencyFile dependency)
		{
			UltraDataRow dataRow = this._ultraDataSourceAdditionalFiles.Rows.Add();
			UpdateRow(dataRow, dependency);

			return dataRow;
		}

		private void UpdateRow(UltraDataRow row, DependencyFile dependency)
		{
			row["FileName"] = DependencyFileManager.GetFileName(dependency.Filename);
			row["RelativePath"] = dependency.RelativePath;
		}

		/// <summary>
		/// Uses the active row's list index for both lists. The manager entry is removed before the
		/// grid row so that the index is read while the grid still matches the manager. For
		/// example, with rows 0, 1 and 2, removing row 1 shifts the old row 2 to index 1 in both
		/// lists.
		/// </summary>
		private void _removeAdditionalFilesButton_Click(object sender, EventArgs e)
		{
			Infragistics.Win.UltraWinGrid.UltraGridRow activeRow = this._ultraGridAdditionalFiles.ActiveRow;
			if (activeRow != null)
			{
				this.DependencyFileManager.RemoveDependencyFileAt(activeRow.ListIndex);
				this._ultraDataSourceAdditionalFiles.Rows.RemoveAt(activeRow.ListIndex);
				UpdateButtons();
			}
			else
			{
				MessageBox.Show(Resources.PreviewOptionsControl_NoFileSelectedMsg, Resources.PreviewOptionsControl_NoFileCaption);
			}
		}

		private void _removeAllAdditionalFilesButton_Click(object sender, EventArgs e)
		{
			this.DependencyFileManager.ClearDependencyFilesOnly();
			this._ultraDataSourceAdditionalFiles.Rows.Clear();
			this.UpdateButtons();
		}

		private void _clearTransformButton_Click(object sender, EventArgs e)
		{
			this.DependencyFileManager.ClearTransform();
			this._ultraDataSourceTransform.Rows.Clear();
			// The transform is always cleared; the additional files are cleared as well only when
			// the user answers Yes.
			DialogResult dialogResult = MessageBox.Show(XmlFilterResources.ClearAdditionalPreviewFiles, 
				XmlFilterResources.ClearAdditionalPreviewFilesTitle, 
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question);
			if (dialogResult == DialogResult.Yes)
			{
				this.DependencyFileManager.ClearDependencyFilesOnly();
				this._ultraDataSourceAdditionalFiles.Rows.Clear(); 
			}
			UpdateButtons();
		}

		/// <summary>
		/// Adding additional files is allowed only while a transform row exists, and both remove
		/// buttons need at least one additional file row.
		/// </summary>
		private void UpdateButtons()
		{
			if (this._ultraDataSourceTransform.Rows.Count > 0)
			{
				this._clearTransformButton.Enabled = true;
				this._addAdditionalFileButton.Enabled = true;
			}
			else
			{
				this._clearTransformButton.Enabled = false;
				this._addAdditionalFileButton.Enabled = false;
			}

			if (this._ultraDataSourceAdditionalFiles.Rows.Count > 0)
			{
				this._removeAdditionalFilesButton.Enabled = true;
				this._removeAllAdditionalFilesButton.Enabled = true;
			}
			else
			{
				this._removeAdditionalFilesButton.Enabled = false;
				this._removeAllAdditionalFilesButton.Enabled = false;
			}
		}

		/// <summary>
		/// Only RelativePath can fire this event, since the FileName column is set to NoEdit, so
		/// the edit text is written straight to the base transform.
		/// </summary>
		private void _ultraGridTransform_CellChange(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
		{
			string currentEditText = e.Cell.EditorResolved.CurrentEditText;

			if (this.DependencyFileManager.BaseTransform != null)
			{
				this.DependencyFileManager.BaseTransform.RelativePath = currentEditText;
			}
		}

		/// <summary>
		/// The row's list index is used directly as an index into the manager's dependency file
		/// list, which holds only because rows are added and removed in the same order as that
		/// list.
		/// </summary>
		private void _ultraGridAdditionalFiles_CellChange(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
		{
			Infragistics.Win.UltraWinGrid.UltraGridRow activeRow = e.Cell.Row;
			if (activeRow != null)
			{
				string currentEditText = e.Cell.EditorResolved.CurrentEditText;
				int index = activeRow.ListIndex;
				this.DependencyFileManager.DependencyFiles[index].RelativePath = currentEditText;
			}
		}
	}
}
