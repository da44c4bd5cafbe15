/*
 * Wraps a DateTimePicker as a data-list cell editor. GetCellEditorControl sets the picker to a
 * custom format with a check box, loads the cell value through SetValue and returns this control.
 * The check box stands for whether a value is present, so an unchecked picker reads back as DBNull
 * and any non-DateTime input unchecks it. Value changes and key releases raise SaveData, except
 * while SetValue is writing to the picker, which the _settingValue flag suppresses.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace Garletor.Platform.UI.DataListControl
{
    public class DateTimeCellEditor : System.Windows.Forms.UserControl, IDataListCellEditor
    {
        /// <summary>
        /// True only inside SetValue's try block, so the picker handlers do not raise SaveData for
        /// values loaded by code; the finally resets it even if assigning the value throws.
        /// </summary>
        private bool _settingValue = false;
        private System.Windows.Forms.DateTimePicker _picker;
        /// <summary>
        /// Defaults to the current culture's short date pattern, a space, then its short time
        /// pattern.
        /// </summary>
        private string _format = DateTimeFormatInfo.CurrentInfo.ShortDatePattern + " " + DateTimeFormatInfo.CurrentInfo.ShortTimePattern;

        public event DataListSaveDataEventHandler SaveData;

        #region Construction

        public DateTimeCellEditor()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            Init();
        }
        #endregion

        #region Initialization
        
        private void Init()
        {
            _picker.ValueChanged += new EventHandler(_picker_ValueChanged);
            _picker.KeyUp += new KeyEventHandler(_picker_KeyUp);
        }

        #endregion

        #region Public Interface
        public string Format
        {
            get
            {
                return _format;
            }
            set
            {
                _format = value;
                // The picker is only created in InitializeComponent, so the format is pushed to it
                // only once it exists.
                if (_picker != null)
                    _picker.CustomFormat = _format;
            }
        }

        /// <summary>
        /// When true, SetValue converts incoming DateTime values to local time for display, and
        /// GetValue converts the edited value back to UTC.
        /// </summary>
        public bool ConvertToLocalTime { get; set; } = false;

        #endregion

        #region List Cell Editor Interface

        public virtual Control GetCellEditorControl(
            DataList list,
            DataListRow row,
            DataListColumn column,
            object data)
        {
            // The custom format is reapplied on every call, so a change to Format takes effect the
            // next time an editor is requested.
            _picker.Format = DateTimePickerFormat.Custom;
            _picker.CustomFormat = Format;
            _picker.ShowCheckBox = true;
            this.SetValue(data);
            return this;
        }

        public bool FinishEditing()
        {
            return true;
        }

        public virtual object GetValue()
        {
            if(_picker.Checked)
            {
                
                DateTime val = _picker.Value;
              
                if(ConvertToLocalTime)
                    val = val.ToUniversalTime();
                
                return val;
            }
            else
                return DBNull.Value;
        }

        public virtual void SetValue(object value)
        {
            try
            {
                _settingValue = true;

                // Anything that is not a boxed DateTime, including null and DBNull, clears the
                // check box and leaves the picker's previous date in place.
                if (value is DateTime)
                {
                    _picker.Checked = true;
                    
                    DateTime val = (DateTime)value;
                    
                    if(ConvertToLocalTime)
                        val = val.ToLocalTime();
                    
                    _picker.Value = val;
                }
                else
                {
                    _picker.Checked = false;
                }
            }
            finally
            {
                _settingValue = false;
            }
        }

        public void CancelEditing()
        {
        }

        #endregion

        #region Implementation

        #region Form Setup
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this._picker = new DateTimePicker();
            this.SuspendLayout();
            // 
            // _picker
            // 
            this._picker.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) 
                | AnchorStyles.Left) 
                | AnchorStyles.Right;
            this._picker.Location = new Point(-2, -2);
            this._picker.Name = "_picker";
            this._picker.Size = new Size(284, 20);
            this._picker.TabIndex = 0;
            
            this.Controls.Add(this._picker);
            this.Name = "DateTimeCellEditor";
            this.Size = new Size(196, 16);
            this.ResumeLayout(false);
        }
        #endregion

        #endregion

        private void _picker_ValueChanged(object sender, EventArgs e)
        {
            // Both handlers pass this editor to SaveData, so the owner can read the new value
            // through GetValue.
            if(!_settingValue && SaveData != null)
                SaveData(this);
        }

        private void _picker_KeyUp(object sender, KeyEventArgs e)
        {
            if(!_settingValue && SaveData != null)
                SaveData(this);
        }

        private readonly System.ComponentModel.Container components;
        #endregion
    }
}
