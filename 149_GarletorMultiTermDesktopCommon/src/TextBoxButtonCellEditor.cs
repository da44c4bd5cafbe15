/*
 * Edits a cell as text in a text box with a "..." button beside it, both held in one panel that is
 * returned as the editor control. SetValue formats the cell data into the text box with the row's
 * font and colors, and FinishEditing parses the text back into the column's data type for
 * GetValue. The formatter and parser default to the list's own and can be replaced, and the button
 * is exposed so callers can attach their own click handling.
 */
namespace Garletor.MultiTerm.Desktop.Common
{
    using System;
    using System.Windows.Forms;
    using System.Security.Permissions;
    using Garletor.MultiTerm.Desktop.Platform;

    public class TextBoxButtonCellEditor : IDataListCellEditor
    {
		private Panel _panel;
        private TextBox _textBox;
        private Button _button;

        private ICellDataFormatter _dataFormatter;
        private ICellDataParser _dataParser;
        private DataList _list;
        private DataListRow _row;
        private DataListColumn _column;
        private object _result;

        public event DataListSaveDataEventHandler SaveData;

        public TextBoxButtonCellEditor()
        {
            _panel = new Panel();
            
            // Add text box
            _textBox = new TextBox();
            _textBox.BorderStyle = BorderStyle.FixedSingle;
            _textBox.Dock = DockStyle.Fill;
            _textBox.TabIndex = 0;
            _textBox.AutoSize = false;

            // Add button
            _button = new Button();
            // The button is docked right at a fixed 30 pixels, and the text box fills the rest of
            // the panel.
            _button.Dock = DockStyle.Right;
            _button.Text = "...";
            _button.Width = 30;
            _button.BackColor = System.Drawing.SystemColors.Control;
            _button.TabIndex = 1;

            _panel.Controls.AddRange(new Control[] { _textBox, _button });

            DataFormatter = new DataList.DefaultCellDataFormatter();
            DataParser = new DataList.DefaultCellDataParser();
        }

        public Button Button
        {
            get { return _button; }
        }

        public TextBox TextBox
        {
            get { return _textBox; }
        }

        #region IDataListCellEditor Members

        public Control GetCellEditorControl(DataList list, DataListRow row, DataListColumn column, object data)
        {
            // These must be stored before SetValue, which reads the list's row formatter for this
            // row, and before FinishEditing, which uses the column's type and the list's form.
            _list = list;
            _row = row;
            _column = column;
            SetValue(data);
            return _panel;
        }

        public ICellDataFormatter DataFormatter
        {
            get { return _dataFormatter; }
            set { _dataFormatter = value; }
        }

        public ICellDataParser DataParser
        {
            get { return _dataParser; }
            set { _dataParser = value; }
        }

        public virtual bool FinishEditing()
        {
            try
            {
                _result = _dataParser.ParseInput(_column.DataType, _textBox.Text);
                return true;
            }
            catch (Exception ex)
            {
                // Any parse failure is shown over the list's form; returning false leaves _result
                // at its earlier value.
                Platform.Services.GlobalServices.MessageService.ShowError(_list.FindForm(), ex);
                return false;
            }
        }

        public object GetValue()
        {
            return _result;
        }

        public void SetValue(object data)
        {
            _textBox.Font = _list.RowFormatter.GetFont(_row);
            _textBox.BackColor = _list.RowFormatter.GetBackColor(_row);
            _textBox.ForeColor = _list.RowFormatter.GetForeColor(_row);
            _textBox.Text = DataFormatter.FormatData(data);
        }

        public void CancelEditing()
        {
        }

        #endregion
    }
}
