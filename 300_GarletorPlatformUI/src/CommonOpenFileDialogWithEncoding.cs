/*
 * Wraps a Windows API Code Pack open-file dialog and adds a combo box for choosing the encoding of
 * the selected files. The combo's first item is an automatic choice. The remaining items are the
 * system encodings sorted by display name, so item i maps to _availableEncodings[i - 1]. The other
 * properties pass straight through to the inner dialog, and results are translated to Windows
 * Forms DialogResult values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.WindowsAPICodePack.Dialogs;
using Microsoft.WindowsAPICodePack.Dialogs.Controls;
using Garletor.Core.Globalization;
using IWin32Window = System.Windows.Forms.IWin32Window;

namespace Garletor.Platform.UI
{
	public class CommonOpenFileDialogWithEncoding : IDisposable
	{
		private readonly List<System.Text.EncodingInfo> _availableEncodings;
		private readonly CommonOpenFileDialog _innerDialog;

		public CommonOpenFileDialogWithEncoding()
		{
			_innerDialog = new CommonOpenFileDialog();
			// Sorted once here. The combo items are added in the same order, and FilesCodepage
			// relies on that order to map indexes back.
			_availableEncodings = System.Text.Encoding.GetEncodings()
								 .OrderBy(e => e.DisplayName).ToList();

			AddEncodingsCombo();
		}

		public IEnumerable<string> FileNames => _innerDialog.FileNames;

		public Codepage FilesCodepage
		{
			get
			{
				// Found by the same "comboBox" key that AddEncodingsCombo assigns. Index 0 is the
				// automatic entry and gives null; SelectedIndex 3, for example, gives the encoding
				// at list position 2.
				var item = _innerDialog.Controls["comboBox"] as CommonFileDialogComboBox;
				int index = item.SelectedIndex;
				if (index != 0)
				{
					return new Codepage(_availableEncodings[index - 1].GetEncoding());
				}
				return null;
			}
		}

		public Guid CookieIdentifier
		{
			get { return _innerDialog.CookieIdentifier; }
			set { _innerDialog.CookieIdentifier = value; }
		}

		public bool Multiselect
		{
			get { return _innerDialog.Multiselect; }
			set { _innerDialog.Multiselect = value; }
		}

		public string Title
		{
			get { return _innerDialog.Title; }
			set { _innerDialog.Title = value; }
		}

		public bool IsFolderPicker
		{
			get { return _innerDialog.IsFolderPicker; }
			set { _innerDialog.IsFolderPicker = value; }
		}

		public System.Windows.Forms.DialogResult ShowDialog(IntPtr ownerWindowHandle)
		{
			return ConverResult(_innerDialog.ShowDialog(ownerWindowHandle));

		}

		public void AddFilter(string displayName, string extensionList)
		{
			_innerDialog.Filters.Add(new CommonFileDialogFilter(displayName, extensionList));
		}

		public void AddFilters(IEnumerable<KeyValuePair<string, string>> filters)
		{
			foreach (var filter in filters)
			{
				AddFilter(filter.Key, filter.Value);
			}
		}

		private void AddEncodingsCombo()
		{
			var item = new CommonFileDialogComboBox("comboBox");
			// add auto item
			item.Items.Add(new CommonFileDialogComboBoxItem(StringResources.SaveFileDialogWithEncoding_AutoEncoding));
			// add encodings available
			foreach (var encoding in _availableEncodings)
			{
				item.Items.Add(new CommonFileDialogComboBoxItem(encoding.DisplayName));
			}
			// Preselects the automatic entry, so FilesCodepage stays null unless the user picks an
			// encoding.
			item.SelectedIndex = 0;
			_innerDialog.Controls.Add(item);
		}

		private System.Windows.Forms.DialogResult ConverResult(CommonFileDialogResult commonFileDialogResult)
		{
			// Ok maps to OK, and both Cancel and None map to Cancel.
			var map = new Dictionary<CommonFileDialogResult, System.Windows.Forms.DialogResult>
					  {
						  { CommonFileDialogResult.Ok, System.Windows.Forms.DialogResult.OK },
						  { CommonFileDialogResult.Cancel, System.Windows.Forms.DialogResult.Cancel },
						  { CommonFileDialogResult.None, System.Windows.Forms.DialogResult.Cancel }
					  };
			return map[commonFileDialogResult];
		}

		public void Dispose()
		{
			// Releases the wrapped dialog.
			_innerDialog?.Dispose();
			GC.SuppressFinalize(this);
		}
	}
}
