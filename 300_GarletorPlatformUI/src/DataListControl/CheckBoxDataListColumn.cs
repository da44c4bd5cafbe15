/*
 * Provides a DataList column that shows each cell as a centered flat checkbox and lets the user
 * toggle it in place. Cells are painted directly with ControlPaint, with no live control per row.
 * A nested DataListCheckBox control is created only when a cell is edited. CheckBoxCell is both
 * the renderer and the editor: it maps stored data to a checked state by comparing it with
 * CheckedValue, and it writes back CheckedValue or UnCheckedValue. GetCellEditorControl must run
 * before SetValue, FinishEditing or Checked, because it creates the control and records the row. A
 * click on the control raises SaveData at once, while SetValue does not.
 */
namespace Garletor.Platform.UI.DataListControl {
    public class CheckBoxDataListColumn : DataListColumn {
        /// <summary>
        /// The defaults are boxed bools and matching uses object.Equals, so a column whose data is
        /// not bool (for example "Y"/"N") must set both values.
        /// </summary>
        private object _checkedValue = true;
        private object _unCheckedValue = false;

        public object CheckedValue {
            get { return _checkedValue; }
            set { _checkedValue = value; }
        }

        public object UnCheckedValue {
            get { return _unCheckedValue; }
            set { _unCheckedValue = value; }
        }

        /// <summary>
        /// One CheckBoxCell instance serves as both renderer and editor, so drawing and editing
        /// read the same CheckedValue and UnCheckedValue through its column reference.
        /// </summary>
        public CheckBoxDataListColumn() {
            var renderer = new CheckBoxCell(this);
            CellRenderer = renderer;
            CellEditor = renderer;
        }

        /// <summary>
        /// When this is null every row is enabled. Otherwise it names a row data member whose value
        /// is unboxed to bool, so that value must be a bool in every row.
        /// </summary>
        public string EnabledDataMember { get; set; }

        /// <summary>
        /// Lightweight control used only as the in-place editor; it paints itself with the same
        /// static routine the renderer uses, so edited and non-edited cells look alike.
        /// </summary>
        private class DataListCheckBox : System.Windows.Forms.Control {
            private bool _checked;

            public event System.EventHandler CheckedChanged;

            /// <summary>
            /// Fills the whole region with backColor, then centers a CheckBoxSize square in it. For
            /// a 40x20 region and a size of 13, integer division gives offsets (40-13)/2=13 and
            /// (20-13)/2=3. The state is always Flat, with Checked and Inactive added as needed.
            /// </summary>
            public static void DrawDataListCheckBox(System.Drawing.Graphics g, System.Drawing.Rectangle region, bool isChecked, System.Drawing.Color backColor, bool isEnabled) {
                int offsetX = (region.Width - DataList.CheckBoxSize) / 2;
                int offsetY = (region.Height - DataList.CheckBoxSize) / 2;

                System.Drawing.Rectangle checkRegion = new System.Drawing.Rectangle(region.X + offsetX, region.Y + offsetY, DataList.CheckBoxSize, DataList.CheckBoxSize);

                using (System.Drawing.Brush backBrush = new System.Drawing.SolidBrush(backColor)) {
                    g.FillRectangle(backBrush, region);
                }

                System.Windows.Forms.ButtonState state = System.Windows.Forms.ButtonState.Flat;
                if (isChecked) {
                    state |= System.Windows.Forms.ButtonState.Checked;
                }
                if (!isEnabled) {
                    state |= System.Windows.Forms.ButtonState.Inactive;
                }

                System.Windows.Forms.ControlPaint.DrawCheckBox(g, checkRegion, state);
            }

            public DataListCheckBox() {
                BackColor = System.Drawing.Color.White;
                Margin = new System.Windows.Forms.Padding(0);
            }

            public bool Checked {
                get { return _checked; }
                // Invalidate makes the control repaint with the new state; this setter raises no
                // event, so only mouse toggles report a change.
                set {
                    _checked = value;
                    Invalidate();
                }
            }

            protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) {
                DrawDataListCheckBox(e.Graphics, new System.Drawing.Rectangle(0, 0, ClientSize.Width, ClientSize.Height),
                    Checked, BackColor, Enabled);
                base.OnPaint(e);
            }

            /// <summary>
            /// Toggles on mouse-up, and only while enabled. The event fires after the flip, so
            /// handlers read the new value.
            /// </summary>
            protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e) {
                if (Enabled) {
                    Checked = !Checked;
                    base.OnMouseUp(e);

                    if (CheckedChanged != null) {
                        CheckedChanged(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Renderer and editor in one object; the checkbox control and row it holds belong to the
        /// current edit and are replaced on the next GetCellEditorControl call.
        /// </summary>
        public class CheckBoxCell : IDataListCellRenderer, IDataListCellEditor {
            private DataListCheckBox _checkBox;
            private DataListRow _row;
            private readonly CheckBoxDataListColumn _column;
            private object _result;
            /// <summary>
            /// True while SetValue is loading data into the control, so the change handler can tell
            /// programmatic updates from user clicks.
            /// </summary>
            private bool _isSettingValue;

            public event DataListSaveDataEventHandler SaveData;

            public CheckBoxCell(CheckBoxDataListColumn column) {
                _column = column;
            }

            public void DrawCell(DataList list, DataListRow row, DataListColumn column, System.Drawing.Graphics g, System.Drawing.Rectangle region, object data) {
                // Null data draws as unchecked. The stored value must match
                // CheckedValue in type as well as value, so a boxed 1 does not equal true.
                bool isChecked = object.Equals(data, _column.CheckedValue);

                // Selected rows get the highlight color so the checkbox background blends with the
                // row.
                System.Drawing.Color backColor = row.Selected ? DefaultColorTable.Highlight : list.RowFormatter.GetBackColor(row);
                bool isEnabled = _column.EnabledDataMember == null || (bool)row.DataObject[_column.EnabledDataMember];

                // The box is drawn inactive when the column is not Editable or the row's enabled
                // member is false.
                DataListCheckBox.DrawDataListCheckBox(g, region, isChecked, backColor, _column.Editable && isEnabled);
            }

            public string GetToolTipText(DataListRow row, DataListColumn column) {
                return string.Empty;
            }

            public string GetText(DataListRow row, DataListColumn column) {
                object data = row.DataObject[column.DataMember];
                return GetText(data);
            }

            public string GetText(object data) {
                // Produces "True" or "False" using CheckedValue.Equals(data), so text, grouping
                // and drawing agree on which values count as checked.
                return _column.CheckedValue.Equals(data).ToString();
            }

            public string GetGroupText(DataListGroup group, DataListColumn groupColumn, object data) {
                return GetText(data);
            }

            public System.Drawing.Size GetPreferredCellSize(DataList list, DataListRow row, DataListColumn column, System.Drawing.Graphics g, object data) {
                return new System.Drawing.Size(DataList.CheckBoxSize, DataList.CheckBoxSize);
            }

            public void ColorCell(System.Drawing.Color color, System.Drawing.Graphics g, System.Drawing.Rectangle region) {
            }

            /// <summary>
            /// The control is created once per cell object and reused for every row. _row is set
            /// first because SetValue reads the row's enabled member. Disabled rows return null, so
            /// no editor is shown for them.
            /// </summary>
            public System.Windows.Forms.Control GetCellEditorControl(DataList list, DataListRow row, DataListColumn column, object data) {
                _row = row;

                if (_checkBox == null) {
                    _checkBox = new DataListCheckBox();
                    _checkBox.CheckedChanged += DataListCheckBox_CheckedChanged;
                }

                _checkBox.BackColor = row.Selected ? DefaultColorTable.Highlight : list.RowFormatter.GetBackColor(row);
                SetValue(data);

                return _checkBox.Enabled ? _checkBox : null;
            }

            /// <summary>
            /// Always succeeds and converts the box state back to the configured values; GetValue
            /// returns null until this has run once.
            /// </summary>
            public virtual bool FinishEditing() {
                _result = _checkBox.Checked ? _column.CheckedValue : _column.UnCheckedValue;
                return true;
            }

            public object GetValue() {
                return _result;
            }

            public void SetValue(object data) {
                _isSettingValue = true;
                _checkBox.Checked = object.Equals(data, _column.CheckedValue);
                _checkBox.Enabled = _column.EnabledDataMember == null || (bool)_row.DataObject[_column.EnabledDataMember];
                _isSettingValue = false;
            }

            public void CancelEditing() {
            }

            /// <summary>
            /// Only user toggles get past the guard, reaching OnCheckedChanged, then OnSaveData,
            /// then SaveData, so the value is committed immediately rather than when editing ends.
            /// </summary>
            private void DataListCheckBox_CheckedChanged(object sender, System.EventArgs e) {
                if (!_isSettingValue) {
                    OnCheckedChanged();
                }
            }

            /// <summary>
            /// Writes the control directly; no SaveData is raised, since the control's setter fires
            /// no event.
            /// </summary>
            public bool Checked {
                get { return _checkBox.Checked; }
                set { _checkBox.Checked = value; }
            }

            protected virtual void OnCheckedChanged() {
                OnSaveData();
            }

            /// <summary>
            /// Passes this cell as sender; handlers can then call FinishEditing and GetValue to
            /// obtain the stored value.
            /// </summary>
            protected virtual void OnSaveData() {
                SaveData(this);
            }
        }
    }
}
