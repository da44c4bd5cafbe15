/*
 * Defines a data list column that shows and edits a value as a check box. One CheckBoxCell
 * instance serves as both the column's renderer and its editor: DrawCell paints a static box for
 * each row, while GetCellEditorControl hands out one reusable DataListCheckBox control for the
 * active cell. A value counts as checked only when it equals CheckedValue, and finishing an edit
 * maps the box state back to CheckedValue or UnCheckedValue. An optional EnabledDataMember names a
 * boolean field in each row's data object that greys out and locks the box for that row.
 */
namespace Garletor.MultiTerm.Desktop.Common
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class CheckBoxDataListColumn : DataListColumn
    {
        private string _enabledDataMember;
        /// <summary>
        /// The defaults make a plain bool column work; set both to other objects, such as "Y" and
        /// "N", to bind non-boolean data.
        /// </summary>
        private object _unCheckedValue = false;
        private object _checkedValue = true;

        #region CheckedValue property
        public object CheckedValue
        {
            get { return _checkedValue; }
            set { _checkedValue = value; }
        }
        #endregion

        #region UnCheckedValue property
        public object UnCheckedValue
        {
            get { return _unCheckedValue; }
            set { _unCheckedValue = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Leaves EnabledDataMember null, so every row's box is enabled whenever the column is
        /// editable.
        /// </summary>
        public CheckBoxDataListColumn()
        {
            // One cell object fills both roles, so its editor state (_row, _result and the
            // control) is shared across all rows of this column.
            CheckBoxCell cell = new CheckBoxCell(this);

            CellRenderer = cell;
            CellEditor = cell;
        }

        public CheckBoxDataListColumn(string title, string dataMember, string enabledDataMember, int minWidth, int width, bool editable)
            : base(title, dataMember, minWidth, width, editable)
        {
            CheckBoxCell cell = new CheckBoxCell(this);

            CellRenderer = cell;
            CellEditor = cell;
            _enabledDataMember = enabledDataMember;
        }
        #endregion

        /// <summary>
        /// Gets/sets the name of the property in the DataObject from which to read the "Enabled" flag for the checkbox.
        /// </summary>
        public string EnabledDataMember
        {
            get { return _enabledDataMember; }
            set { _enabledDataMember = value; }
        }

        #region Inner classes

        public class CheckBoxCell : IDataListCellRenderer, IDataListCellEditor
        {
            private DataListCheckBox _checkBox;
            private DataListRow _row;
            private CheckBoxDataListColumn _column;
            private object _result;
            private bool _isSettingValue;

            public event DataListSaveDataEventHandler SaveData;

            public CheckBoxCell(CheckBoxDataListColumn column)
            {
                _column = column;
            }

            #region IDataListCellRenderer Members

            public void DrawCell(DataList list, DataListRow row, DataListColumn column, Graphics g, Rectangle region, object data)
            {
                // Null data, like a DBNull value, is drawn unchecked.
                bool isChecked = object.Equals(data, _column.CheckedValue);
                Color backColor = row.Selected ? DefaultColorTable.Highlight : list.RowFormatter.GetBackColor(row);
                // A null EnabledDataMember means enabled; otherwise the named field is unboxed as
                // bool for this row.
                bool isEnabled = _column.EnabledDataMember == null || (bool)row.DataObject[_column.EnabledDataMember];

                // The box is drawn active only when the column is editable and the row's enabled
                // flag is set.
                DataListCheckBox.DrawDataListCheckBox(g, region, isChecked, backColor, _column.Editable && isEnabled);
            }

            public string GetToolTipText(DataListRow row, DataListColumn column)
            {
                return string.Empty;
            }

            public string GetText(DataListRow row, DataListColumn column)
            {
                object data = row.DataObject[column.DataMember];
                return GetText(column, data);
            }

            public string GetText(DataListColumn column, object data)
            {
                // Returns "True" or "False" by comparing with CheckedValue, so with CheckedValue
                // "Y" a value "N" gives "False".
                return _column.CheckedValue.Equals(data).ToString();
            }

            public string GetGroupText(DataListGroup group, DataListColumn groupColumn, object data)
            {
                return GetText(_column, data);
            }

            public Size GetPreferredCellSize(DataList list, DataListRow row, DataListColumn column, Graphics g, object data)
            {
                return new Size(DataList.CheckBoxSize, DataList.CheckBoxSize);
            }

            public void ColorCell(Color color, Graphics g, Rectangle region)
            {
            }

            #endregion

            #region IDataListCellEditor Members

            public Control GetCellEditorControl(DataList list, DataListRow row, DataListColumn column, object data)
            {
                // The row must be stored before SetValue runs, because SetValue reads the row's
                // enabled flag from it.
                _row = row;

                // The control is created once and reused for every row this cell edits.
                if (_checkBox == null)
                {
                    _checkBox = new DataListCheckBox();
                    _checkBox.CheckedChanged += DataListCheckBox_CheckedChanged;
                }

                _checkBox.BackColor = row.Selected ? DefaultColorTable.Highlight : list.RowFormatter.GetBackColor(row);

                SetValue(data);

                // A disabled row gets no editor control, so the list shows only the drawn box.
                if (!_checkBox.Enabled)
                {
                    return null;
                }

                return _checkBox;
            }

            public virtual bool FinishEditing()
            {
                // Maps the box state back to the column's values, e.g. a checked box yields
                // CheckedValue; GetValue then returns this result.
                _result = _checkBox.Checked ? _column.CheckedValue : _column.UnCheckedValue;
                return true;
            }

            public object GetValue()
            {
                return _result;
            }

            public void SetValue(object data)
            {
                // The flag stays set while the state is loaded, so a CheckedChanged raised during
                // loading is not forwarded as a save.
                _isSettingValue = true;
                _checkBox.Checked = object.Equals(data, _column.CheckedValue);
                _checkBox.Enabled = _column.EnabledDataMember == null || (bool)_row.DataObject[_column.EnabledDataMember];
                _isSettingValue = false;
            }

            public void CancelEditing()
            {
            }

            #endregion

            private void DataListCheckBox_CheckedChanged(object sender, EventArgs e)
            {
                if (!_isSettingValue)
                {
                    OnCheckedChanged();
                }
            }

            public bool Checked
            {
                get { return _checkBox.Checked; }
                set { _checkBox.Checked = value; }
            }

            /// <summary>
            /// Each user click therefore raises SaveData at once, without waiting for
            /// FinishEditing.
            /// </summary>
            protected virtual void OnCheckedChanged()
            {
                OnSaveData();
            }

            protected virtual void OnSaveData()
            {
                SaveData(this);
            }

            #region Inner class

            class DataListCheckBox : Control
            {
                /// <summary>
                /// Setting Checked only stores the state and repaints; it raises no event, so only
                /// mouse clicks notify listeners.
                /// </summary>
                bool _checked;

                #region Constructors
                public DataListCheckBox()
                {
					BackColor = Color.White;
					Margin = new Padding(0);
                }
                #endregion

                #region Properties
                public bool Checked
                {
                    get { return _checked; }
                    set
                    {
                        _checked = value;
                        Invalidate();
                    }
                }
                #endregion

                #region Events

                public event EventHandler CheckedChanged;

                #endregion

                #region Method
                /// <summary>
                /// Centres a CheckBoxSize square in the region: for a 40-pixel-wide region and a
                /// 13-pixel box, x is (40 - 13) / 2 = 13 with integer division.
                /// </summary>
                public static void DrawDataListCheckBox(Graphics graphics, Rectangle contentRegion, bool isChecked, Color backColor, bool isEnabled)
                {
                    int x = (contentRegion.Width - DataList.CheckBoxSize) / 2;
                    int y = (contentRegion.Height - DataList.CheckBoxSize) / 2;

                    Rectangle checkRect = new Rectangle(contentRegion.X + x, contentRegion.Y + y, DataList.CheckBoxSize, DataList.CheckBoxSize);

                    // The whole region is filled first so the area around the box matches the
                    // row's or the selection's color.
                    using (Brush backBrush = new SolidBrush(backColor))
                    {
                        graphics.FillRectangle(backBrush, contentRegion);
                    }

                    // Flat is combined with the Checked and Inactive flags as needed, so a
                    // disabled checked box still shows its tick.
                    ButtonState buttonState = ButtonState.Flat;
                    if (isChecked)
                    {
                        buttonState |= ButtonState.Checked;
                    }

                    if (!isEnabled)
                    {
                        buttonState |= ButtonState.Inactive;
                    }

                    ControlPaint.DrawCheckBox(graphics, checkRect, buttonState);
                }
                #endregion

                #region Overrides
                protected override void OnPaint(PaintEventArgs e)
                {
                    DrawDataListCheckBox(e.Graphics, new Rectangle(0, 0, this.ClientSize.Width, this.ClientSize.Height), Checked, BackColor, Enabled);
                    base.OnPaint(e);
                }

                protected override void OnMouseUp(MouseEventArgs e)
                {
                    // A click on a disabled box does nothing; otherwise the state flips before
                    // CheckedChanged is raised, so handlers see the new value.
                    if (Enabled)
                    {
                        Checked = !Checked;
                        base.OnMouseUp(e);

                        if (CheckedChanged != null)
                        {
                            CheckedChanged(this, EventArgs.Empty);
                        }
                    }
                }
                #endregion
            } 
            #endregion
        }

        #endregion
    }
}
