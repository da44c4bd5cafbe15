/*
 * Edits a date-time cell with a DateTimePicker whose check box lets the user clear the value.
 * SetValue loads a DateTime into the picker, or unchecks it for any other value, and GetValue
 * returns the picked time, or DBNull.Value when unchecked. With ConvertToLocalTime set, stored
 * values are treated as UTC: they are shown in local time and converted back to universal time
 * when read.
 */
namespace Garletor.MultiTerm.Desktop.Common
{
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    public class DateTimeCellEditor2 : IDataListCellEditor
    {
		private Panel _panel;
        private DateTimePicker _picker;
        /// <summary>
        /// Short date plus short time of the current culture; the picker uses a custom format, so
        /// this string controls what it displays.
        /// </summary>
        private string _format = DateTimeFormatInfo.CurrentInfo?.ShortDatePattern + " " + DateTimeFormatInfo.CurrentInfo?.ShortTimePattern;
        private bool _convertToLocalTime;

        public event DataListSaveDataEventHandler SaveData;

        public string Format
        {
            get { return _format; }
            set
            {
                _format = value;
                // A picker created earlier takes the new format at once; otherwise the format is
                // applied when the picker is first built.
                if (_picker != null)
                {
                    _picker.CustomFormat = _format;
                }
            }
        }

        public bool ConvertToLocalTime
        {
            get { return _convertToLocalTime; }
            set { _convertToLocalTime = value; }
        }

        #region IDataListCellEditor Members

        public virtual Control GetCellEditorControl(DataList list, DataListRow row, DataListColumn column, object data)
        {
            // The panel and picker are built on first use and reused for every later cell.
            if (_picker == null)
            {
                _panel = new Panel();

                _picker = new DateTimePicker();
                _picker.Format = DateTimePickerFormat.Custom;
                _picker.CustomFormat = Format;
                _picker.ShowCheckBox = true;
                _picker.Location = new Point(-2, -2);

                _panel.Controls.Add(_picker);
            }

            SetValue(data);

            return _picker;
        }

        public bool FinishEditing()
        {
            return true;
        }

        public virtual object GetValue()
        {
            if (_picker.Checked)
            {
                DateTime dateTime = _picker.Value;

                // Reverses the local conversion made in SetValue, so an unchanged value
                // round-trips to the same stored UTC time.
                if (ConvertToLocalTime)
                {
                    dateTime = dateTime.ToUniversalTime();
                }

                return dateTime;
            }

            return DBNull.Value;
        }

        public virtual void SetValue(object value)
        {
            if (value is DateTime)
            {
                _picker.Checked = true;
                DateTime dateTime = (DateTime)value;

                if (ConvertToLocalTime)
                {
                    dateTime = dateTime.ToLocalTime();
                }

                _picker.Value = dateTime;
            }
            else
            {
                // Values such as DBNull leave the picker's previous date in place but unchecked,
                // so GetValue reports no value.
                _picker.Checked = false;
            }
        }

        public void CancelEditing()
        {
        }

        #endregion
    }
}
