using System;
using System.Collections.ObjectModel;

namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// Combo box item for a command bar. Setting Text changes only the edit area and leaves
	/// SelectedItem and SelectedIndex unchanged, so code that reads the selection after typing must
	/// not assume the two match. SelectedIndex is zero-based, and Width is measured in pixels.
	/// Items is observable, so the host can follow additions and removals without a full rebuild.
	/// With AutoComplete set to Custom, completion is left to the add-in, usually in its
	/// TextChanged handler. Shortcut gives the combo box keyboard focus for input rather than
	/// running an action.
	/// </summary>
	public interface ICommandBarComboBox:ICommandBarItem
	{
		/// <summary>
		/// Combo box type
		/// </summary>
		CommandBarComboBoxDropDownStyle DropDownStyle { get; set; }

		/// <summary>
		/// Currently selected item
		/// </summary>
		object SelectedItem { get; set; }

		/// <summary>
		/// Index of currently selected item, zero-based
		/// </summary>
		int SelectedIndex { get; set; }

		/// <summary>
		/// Width of the combo box, in pixels
		/// </summary>
		int Width { get; set; }

		/// <summary>
		/// Gets or sets the text contained in the combo box text area
		/// Does not update selected item in the drop down list
		/// </summary>
		string Text { get; set; }

		/// <summary>
		/// The text displayed when mouse hovers over the combo box
		/// </summary>
		string ToolTipText { get; set; }

		/// <summary>
		/// The label used for the combo box
		/// </summary>
		string Caption { get; set; }

		/// <summary>
		/// The text by which the user can select the combo box by pressing the ALT key
		/// </summary>
		string KeyTip { get; set; }

		/// <summary>
		/// The key combination that when pressed invokes the combo box for text input
		/// </summary>
		System.Windows.Forms.Shortcut Shortcut { get; set; }

		/// <summary>
		/// Gets or sets the mode of auto completion used to search from the contained items when a user enters data
		/// </summary>
		AutoCompleteType AutoComplete { get; set; }

		/// <summary>
		/// Indicates whether the combo's items are sorted
		/// </summary>
		bool Sorted { get; set; }

		/// <summary>
		/// The text font
		/// </summary>
		System.Drawing.Font Font { get; }

		/// <summary>
		/// Selects a range of text in the editable portion of the combo box
		/// </summary>
		/// <param name="start">The position of the first character in the current text selection within the text box</param>
		/// <param name="lenght">The number of characters to select</param>
		void SetSelection(int start, int lenght);

		/// <summary>
		/// Gives keyboard focus to the combo box text area
		/// </summary>
		void SetFocus();

		/// <summary>
		/// The collection containing the items in the combo box
		/// </summary>
		ObservableCollection<Object> Items { get; }

		/// <summary>
		/// Notifies when the selected index changes
		/// </summary>
		event EventHandler SelectedIndexChanged;

		/// <summary>
		/// Notifies when the text in the combo box changes
		/// </summary>
		event EventHandler TextChanged;

		/// <summary>
		/// Notifies when a key is pressed while the combo box has focus
		/// </summary>
		event System.Windows.Forms.KeyEventHandler KeyDown;
	}
}
