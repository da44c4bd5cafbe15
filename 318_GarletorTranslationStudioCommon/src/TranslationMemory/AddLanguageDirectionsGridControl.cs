/*
 * Adds a leading checkbox column to the language direction grid so the user can tick language
 * pairs. Rows whose source culture differs from SourceLanguage cannot be ticked. Setting
 * SourceLanguage clears every tick and replays InitializeRow for each grid row, so IsEnabled
 * recomputes each row's read-only state and tooltip. Checkbox edits and select or unselect all
 * raise SelectedLanguageDirectionsByCheckBoxChanged, and listeners read the ticks back from
 * SelectedLanguageDirectionsByCheckBox.
 */
using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using Garletor.LanguagePlatform.Core;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
	public class AddLanguageDirectionsGridControl : LanguageDirectionGridControl
	{
		private const string SelectedColumnName = "Selected";

		/// <summary>
		/// Raised after a checkbox edit is committed and after select or unselect all, but not when
		/// setting SourceLanguage clears the ticks.
		/// </summary>
		public event EventHandler SelectedLanguageDirectionsByCheckBoxChanged;

		public AddLanguageDirectionsGridControl()
		{
			AddSelectedColumn();
			ultraGrid.InitializeRow += ultraGrid_InitializeRow;
			ultraGrid.CellChange += ultraGrid_CellChange;
		}

		private void AddSelectedColumn()
		{
			// Inserted at index 0 of the data band, so the checkbox is the first column. The grid
			// column of the same name is then looked up and given a blank header, and one click
			// puts it into edit mode.
			UltraDataColumn selectedColumn = dataSource.Band.Columns.Insert(0, SelectedColumnName, typeof(bool));
			selectedColumn.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
			ultraGrid.DisplayLayout.Bands[0].Columns[SelectedColumnName].Header.Caption = string.Empty;
			ultraGrid.DisplayLayout.Bands[0].Columns[SelectedColumnName].CellClickAction = CellClickAction.Edit;
		    ultraGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
		}

		private void ultraGrid_InitializeRow(object sender, InitializeRowEventArgs e)
		{
			// Rows whose source differs from SourceLanguage are made read-only and get a tooltip;
			// enabled rows have the tooltip cleared and their cells made editable again.
			if (!IsEnabled(e.Row))
			{
				e.Row.ToolTipText = StringResources.AddLanguageDirectionsGridControl_CannotAddLanguagePair_ToolTip;

				foreach (UltraGridCell cell in e.Row.Cells)
				{
					cell.Activation = Activation.NoEdit;
				}
			}
			else
			{
				e.Row.ToolTipText = string.Empty;

				foreach (UltraGridCell cell in e.Row.Cells)
				{
					cell.Activation = Activation.AllowEdit;
				}
			}
		}

		private bool IsEnabled(UltraGridRow gridRow)
		{
			// ListObject must be an UltraDataRow from dataSource, or this cast throws.
			UltraDataRow dataRow = (UltraDataRow)gridRow.ListObject;
			return IsEnabled(dataRow);
		}

		private bool IsEnabled(UltraDataRow dataRow)
		{
			// With no source language set, every row can be selected.
			if (SourceLanguage == null)
			{
				return true;
			}

			LanguagePair languageDirection = (LanguagePair)dataRow.Tag;
			return Equals(languageDirection.SourceCulture, SourceLanguage);
		}

		private void ultraGrid_CellChange(object sender, CellEventArgs e)
		{
			// CellChange fires while the checkbox is still being edited. Leaving edit mode commits
			// the new value to the data row, so listeners that read
			// SelectedLanguageDirectionsByCheckBox see it.
			ultraGrid.PerformAction(UltraGridAction.ExitEditMode);
			OnSelectedLanguageDirectionsByCheckBoxChanged();
		}

		private void OnSelectedLanguageDirectionsByCheckBoxChanged()
		{
            SelectedLanguageDirectionsByCheckBoxChanged?.Invoke(this, EventArgs.Empty);
		}

		public LanguagePair[] SelectedLanguageDirectionsByCheckBox
		{
			get
			{
				List<LanguagePair> selectedLanguageDirections = new List<LanguagePair>();
				foreach (UltraDataRow row in dataSource.Rows)
				{
					// The cast needs every row to hold a bool, which
					// InitializeLanguageDirectionRow ensures by writing false.
					bool selected = (bool)row[SelectedColumnName];
					if (selected)
					{
						LanguagePair languageDirection = GetLanguageDirection(row);
						selectedLanguageDirections.Add(languageDirection);
					}
				}

				return selectedLanguageDirections.ToArray();
			}
		}

		public void SelectAllLanguageDirections()
		{
			SetLanguageDirectionsSelected(true);
		}

		public void UnselectAllLanguageDirections()
		{
			SetLanguageDirectionsSelected(false);
		}

		private void SetLanguageDirectionsSelected(bool selected)
		{
			foreach (UltraDataRow dataRow in dataSource.Rows)
			{
				// Disabled rows always end up unchecked, so select all ticks only pairs whose
				// source matches SourceLanguage.
				dataRow[SelectedColumnName] = selected && IsEnabled(dataRow);
			}

			OnSelectedLanguageDirectionsByCheckBoxChanged();
		}

		private System.Globalization.CultureInfo _sourceLanguage = null;

		public System.Globalization.CultureInfo SourceLanguage
		{
			get
			{
				return _sourceLanguage;
			}
			set
			{
				_sourceLanguage = value;
				foreach (UltraDataRow dataRow in dataSource.Rows)
				{
					dataRow[SelectedColumnName] = false;
				}

				foreach (UltraGridRow gridRow in ultraGrid.Rows)
				{
					// Replays ultraGrid_InitializeRow, so read-only state and tooltips follow the
					// new language.
					gridRow.Refresh(RefreshRow.FireInitializeRow);
				}
			}
		}

		protected override void InitializeLanguageDirectionRow(LanguagePair languageDirection, UltraDataRow row)
		{
			base.InitializeLanguageDirectionRow(languageDirection, row);
			row[SelectedColumnName] = false;
		}
	}
}
