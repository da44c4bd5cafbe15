/*
 * Wraps a Windows API Code Pack open-file dialog and adds a combo box listing every encoding
 * installed on the system, preceded by an automatic-detection entry. Callers set the title,
 * multiselect, cookie and filters, call ShowDialog, and then read FileNames and FilesCodepage. The
 * combo items after the first share their order with the sorted encoding list, so the selected
 * combo index minus one indexes that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.WindowsAPICodePack.Dialogs;
using Microsoft.WindowsAPICodePack.Dialogs.Controls;
using Garletor.Core.Globalization;

namespace Garletor.MultiTerm.Desktop.Common
{
    public class CommonOpenFileDialogWithEncoding
    {
        /// <summary>
        /// Sorted by display name once in the constructor; its order must match the combo items
        /// after the first, which GetCodepageFromSelectedEncoding relies on.
        /// </summary>
        private readonly List<EncodingInfo> _availableEncodings;

        private readonly CommonOpenFileDialog _innerDialog;

        public CommonOpenFileDialogWithEncoding()
        {
            _innerDialog = new CommonOpenFileDialog();
            _availableEncodings = Encoding.GetEncodings().OrderBy(e => e.DisplayName).ToList();
            // Must run after _availableEncodings is filled, because the combo is built from it.
            AddEncodingsCombo();
        }

        public IEnumerable<string> FileNames
        {
            get { return _innerDialog.FileNames; }
        }

        public Codepage FilesCodepage
        {
            // Null when the automatic entry is selected, otherwise a Codepage for the chosen
            // encoding; meaningful once ShowDialog has returned.
            get { return GetCodepageFromSelectedEncoding(); }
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

        public DialogResult ShowDialog(IntPtr ownerWindowHandle)
        {
            return ConverResult(_innerDialog.ShowDialog(ownerWindowHandle));
        }

        public void AddFilter(string displayName, string extensionList)
        {
            _innerDialog.Filters.Add(new CommonFileDialogFilter(displayName, extensionList));
        }

        public void AddFilters(IEnumerable<KeyValuePair<string, string>> filters)
        {
            foreach (KeyValuePair<string, string> fl in filters)
            {
                AddFilter(fl.Key, fl.Value);
            }
        }

        private void AddEncodingsCombo()
        {
            // The name "comboBox" is the key that GetCodepageFromSelectedEncoding uses to find
            // this control again.
            var encodingsCombo = new CommonFileDialogComboBox(@"comboBox");
            encodingsCombo.Items.Add(new CommonFileDialogComboBoxItem(StringResources.SaveFileDialogWithEncoding_AutoEncoding));
            foreach (var enc in _availableEncodings)
            {
                encodingsCombo.Items.Add(new CommonFileDialogComboBoxItem(enc.DisplayName));
            }
            // Preselects the automatic entry, so FilesCodepage stays null unless the user picks an
            // encoding.
            encodingsCombo.SelectedIndex = 0;

            _innerDialog.Controls.Add(encodingsCombo);
        }

        private Codepage GetCodepageFromSelectedEncoding()
        {
            var encodingsCombo = _innerDialog.Controls["comboBox"] as CommonFileDialogComboBox;

            var encodingIndex = encodingsCombo.SelectedIndex;

            //0 is auto encoding item
            if (encodingIndex == 0) return null;
            // Skips the automatic entry: combo index 3 selects _availableEncodings[2], the third
            // encoding by display name.
            var enc = _availableEncodings[encodingIndex - 1];
            return new Codepage(enc.GetEncoding());
        }

        private DialogResult ConverResult(CommonFileDialogResult commonFileDialogResult)
        {
            // None is treated as Cancel; any other dialog result is absent from the map, and the
            // indexer below throws KeyNotFoundException.
            var resultMap = new Dictionary<CommonFileDialogResult, DialogResult>
            {
                { CommonFileDialogResult.Ok, DialogResult.OK },
                { CommonFileDialogResult.Cancel, DialogResult.Cancel },
                { CommonFileDialogResult.None, DialogResult.Cancel }
            };
            return resultMap[commonFileDialogResult];
        }
    }
}
