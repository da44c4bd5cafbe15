using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Framework.AdministrationUI
{
	/// <summary>
	/// Represents a combolist that provides embedded processors to the user.
	/// </summary>
	public class EmbeddedProcessorIdComboBox : ComboBox
	{
		/// <summary>
		/// Marks a current selection that is not in the available list, built once from the
		/// localized text.
		/// </summary>
		private static readonly string NotAvailableSuffix = string.Format(" ({0})", StringResources.EmbeddedProcessorComboBox_NotAvailable);

		/// <summary>
		/// List of processor options. The current selection must be there even if not available
		/// </summary>
		private IList<string> _availableOptions;

		/// <summary>
		/// Gets the file type id of the currently selected processor.
		/// </summary>
		public string SelectedFileTypeId { get; private set; }

		/// <summary>
		/// Initializes the combolist with the list of embedded processors available, 
		/// the default option and the current selection.
		/// </summary>
		/// <param name="availableIds">List of available file type IDs.</param>
		/// <param name="currentSelection">File type ID of the current selection. If not available, it will stay selected but greyed.</param>
		public void Initialize(IList<string> availableIds, string currentSelection)
		{
			// DropDownList allows only listed items and no free text.
			DropDownStyle = ComboBoxStyle.DropDownList;

			// Initialize the combolist
			if (availableIds != null && availableIds.Count > 0)
			{
				// Kept by reference, so changes the caller makes to the list appear on the next
				// LoadOptions.
				_availableOptions = availableIds;

				// A null or empty current selection falls back to the first available ID. A null
				// or empty ID list loads nothing.
				SelectedFileTypeId = string.IsNullOrEmpty(currentSelection) ? availableIds[0] : currentSelection;
				LoadOptions();
				// Subscribed after loading, so setting the initial selection does not run the
				// handler. Each call to Initialize adds it again.
				SelectedIndexChanged += OnSelectedIndexChanged;
			}
		}

		private void OnSelectedIndexChanged(object sender, EventArgs e)
		{
			if (SelectedIndex >= 0)
			{
				// Unsuffix the processor name (if it is the not available one)
				var newSelectedItem = (string)Items[SelectedIndex];
				if (newSelectedItem.EndsWith(NotAvailableSuffix))
				{
					newSelectedItem = newSelectedItem.Substring(0, newSelectedItem.Length - NotAvailableSuffix.Length);
				}

				string previousSelectedItem = SelectedFileTypeId;
				SelectedFileTypeId = newSelectedItem.EndsWith(NotAvailableSuffix) ?
				                     	newSelectedItem.Substring(0, newSelectedItem.Length - NotAvailableSuffix.Length) :
				                     	newSelectedItem;

				// Once the user leaves an unavailable entry, reloading drops it from the list. The
				// SelectedIndex set during the reload raises this handler again, but the ID no
				// longer changes, so it stops there.
				if (SelectedFileTypeId != previousSelectedItem)
				{
					// Reload options if the previously selected item was the "not available" one.
					if (!_availableOptions.Contains(previousSelectedItem))
					{
						LoadOptions();
					}
				}
			}
		}

		/// <summary>
		/// Loads the processor options into the combobox.
		/// </summary>
		private void LoadOptions()
		{
			Items.Clear();

			foreach (string s in _availableOptions)
			{
				Items.Add(s);
			}

			int selectedIndex = _availableOptions.IndexOf(SelectedFileTypeId);
			if (selectedIndex >= 0)
			{
				SelectedIndex = selectedIndex;
			}
			else
			{
				// The unavailable current selection is appended last with the suffix and selected.
				Items.Add(SelectedFileTypeId + NotAvailableSuffix);
				SelectedIndex = Items.Count - 1;
			}
		}
	}
}
