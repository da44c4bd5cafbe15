namespace Garletor.MultiTerm.Desktop.Common 
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data; 
	using System.Reflection;
	using System.Diagnostics;
	using System.Runtime.Serialization;
	using Infragistics.Win;
	using Microsoft.Win32;
	using log4net;
	using System.Globalization;
	using Infragistics.Win.UltraWinToolbars;

	/// <summary>
	/// Summary description for DataList.
	/// </summary>
	public partial class DataList : UserControl
	{
		#region Row filter data interface
		/// <summary>
		/// RowFilterData is a utility class that encapsulates everything to do with filtering.
		/// Each implementation knows how to evaluate rows given an operator and a value to
		/// compare with, and also how to construct a control where the user can select the
		/// operator and value.
		/// </summary>
		public class RowFilterData
		{
			public event EventHandler FilterValueChanged;
			
			DataListColumn _column;
			Assembly _resourcesAssembly;
			bool _showOperators = true;
			bool _useDisplayText;
			bool _includeNotSetValue;
			string _dateTimeFormat = DateTimeFormatInfo.CurrentInfo.ShortDatePattern + " " + DateTimeFormatInfo.CurrentInfo.ShortTimePattern;
			string[] _possibleValues;
			string[] _possibleValueStrings;
			TextBox _textBox;
			ComboBox _comboBox;
			DateTimePicker _dateTimePicker;
			IRowFilterDataEvaluator _evaluator;
			System.Windows.Forms.Control _currentFilterValueEditorControl;
			bool _hasDateTimePickerBeenChecked;
			bool _hasPickedDateTimeValue;
			DateTime _valueAtFirstChecking;
			
			public RowFilterData(DataListColumn column)
			{
				_column = column;
			}
			
			public RowFilterData(DataListColumn column, Assembly resourcesAssembly) : this(column)
			{
				_resourcesAssembly = resourcesAssembly;
			}

			/// <summary>
			/// Gets or sets the resources assembly. Used in EnumValueToDisplayString(). Otherwise the
			/// assembly of the column's data type will be used.
			/// </summary>
			public Assembly ResourcesAssembly
			{
				get { return _resourcesAssembly; }
				set { _resourcesAssembly = value; }
			}

			public bool UseDisplayText
			{
				get { return _useDisplayText; }
				set { _useDisplayText = value; }
			}

			public bool IncludeNotSetValue
			{
				get { return _includeNotSetValue; }
				set { _includeNotSetValue = value; }
			}

			public string DateTimeFormat
			{
				get { return _dateTimeFormat; }
				set { _dateTimeFormat = value; }
			}

			public bool ShowOperators
			{
				get { return _showOperators; }
				set { _showOperators = value; }
			}

			public IRowFilterDataEvaluator Evaluator
			{
				get { return _evaluator; }
				set { _evaluator = value; }
			}

			/// <summary>
			/// Gets a list of supported operators.
			/// </summary>
			public virtual string[] GetOperators()
			{
				// A column without a data type has no filter: no operators, no editor, and
				// Evaluate accepts every row.
				if (_column.DataType == null)
				{
					return new string[] {};
				}
				// The empty operator means "contains" on the rendered cell text and is offered
				// only for string or display-text columns.
				if (UseDisplayText || _column.DataType == typeof (string))
				{
					return new string[] {"", "=", "<=", "<", ">", ">="};
				}
				else if (_column.DataType.IsEnum)
				{
					return new string[] {"="};
				}
				else
				{
					bool isComparable = typeof(IComparable).IsAssignableFrom(_column.DataType);
					if (!isComparable)
					{
						return new string[] {"="};
					}
					else
					{
						return new string[] {"=", "<=", "<", ">", ">="};
					}
				}
			}
			
			public System.Windows.Forms.Control CurrentFilterValueEditorControl
			{
				get {
					return _currentFilterValueEditorControl;
				}
			}
			
			/// <summary>
			/// Gets a control that the user can use to select a filter value. By default,
			/// a combo box is created if the column has possible values (i.e. is Enum or Boolean). A
			/// DateTimePicker if the data is a DateTime, an editable combo box if a not set value is
			/// included, otherwise a TextBox.
			/// </summary>
			public virtual Control GetFilterValueEditorControl()
			{
				if (_column.DataType == null)
				{
					_currentFilterValueEditorControl = null;
					return null;
				}
				// Enum and bool columns get a fixed list whose first entry is empty, meaning no
				// filter.
				if (GetPossibleValues() != null)
				{
					_comboBox = new ComboBox();
					_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
					_comboBox.Items.Add("");					
					string[] values = GetPossibleValues();
					string[] strings = GetPossibleValueStrings();
					for (int i = 0; i < strings.Length; i++)
					{
						_comboBox.Items.Add(strings[i]);
					}
					_comboBox.SelectedIndexChanged += new EventHandler(_comboBox_SelectedIndexChanged);
					_currentFilterValueEditorControl = _comboBox;
					return _comboBox;
				}
				else if (_column.DataType == typeof(DateTime))
				{
					_dateTimePicker = new DateTimePicker();
					_dateTimePicker.ShowCheckBox = true;
					_dateTimePicker.Checked = false;
					_dateTimePicker.Format = DateTimePickerFormat.Custom;
					_dateTimePicker.CustomFormat = DateTimeFormat;
					_dateTimePicker.ValueChanged += new EventHandler(_dateTimePicker_ValueChanged);
					_currentFilterValueEditorControl = _dateTimePicker;
					return _dateTimePicker;
				}
				else if (IncludeNotSetValue)
				{
					_comboBox = new ComboBox();
					_comboBox.DropDownStyle = ComboBoxStyle.DropDown;
					_comboBox.TextChanged += new EventHandler(_comboBox_TextChanged);
					_comboBox.Items.Add("<not set>");
					_currentFilterValueEditorControl = _comboBox;
					return _comboBox;
				}
				else
				{
					_textBox = new FilterTextBox();
					_textBox.KeyDown += new KeyEventHandler(_textBox_KeyDown);
					_currentFilterValueEditorControl = _textBox;
					return _textBox;
				}
			}

			/// <summary>
			/// If data is bool, two possible values are returned (true and false), or three
			/// if a not set value is included. For enums, the enum names are returned.
			/// </summary>
			private string[] GetPossibleValues()
			{
				CheckEnumValues();
				return _possibleValues;
			}
			
			/// <summary>
			/// Returns the value that will be displayed for the user in the filter control.
			/// For enums, these are localized enum values, for bool it's <not set>, True or False for DataList,
			/// and custom values when set through SetPossibleValues.
			/// </summary>
			private string[] GetPossibleValueStrings()
			{
				CheckEnumValues();
				return _possibleValueStrings;
			}

			private void CheckEnumValues()
			{
				// Names and display strings are built once and cached; an enum value without a
				// resource string stops with an exception.
				if (_column.DataType != null && _column.DataType.IsEnum && _possibleValues == null)
				{
					_possibleValues = Enum.GetNames(_column.DataType);
					_possibleValueStrings = new string[_possibleValues.Length];
					for (int i = 0; i < _possibleValues.Length; i++)
					{
						_possibleValueStrings[i] = EnumValueToDisplayString(Enum.Parse(_column.DataType, _possibleValues[i]));
						if (_possibleValueStrings[i] == null)
						{
							throw new Exception("No DisplayString found for enum value: " + _column.DataType.Name + "." + _possibleValues[i]);
						}
					}
				}
				else if (_column.DataType == typeof(bool) && _possibleValues == null)
				{
					if (IncludeNotSetValue)
					{
						_possibleValues = new string[] {"notset", "true", "false"};
					}
					else
					{
						_possibleValues = new string[] {"true", "false"};
					}
					// Bool labels come from the column's formatter when it is a
					// DefaultCellRenderer, falling back to "true"/"false" when it returns null.
					if (_column.CellRenderer is DefaultCellRenderer)
					{
						DefaultCellRenderer dcr = (DefaultCellRenderer) _column.CellRenderer;
						string tString = dcr.DataFormatter.FormatData(true);
						string fString = dcr.DataFormatter.FormatData(false);
						if (IncludeNotSetValue)
						{
							_possibleValueStrings = new string[] {"<not set>", tString != null ? tString : "true", fString != null ? fString : "false"};
						}
						else
						{
							_possibleValueStrings = new string[] {tString != null ? tString : "true", fString != null ? fString : "false"};
						}
					}
					else
					{
						if (IncludeNotSetValue)
						{
							_possibleValueStrings = new string[] {"<not set>", "true", "false"};
						}
						else
						{
							_possibleValueStrings = new string[] {"true", "false"};
						}
					}
				}
			}
			
			public void SetPossibleValues(string[] possibleValues, string[] possibleValueStrings)
			{
				_possibleValues = possibleValues;
				_possibleValueStrings = possibleValueStrings;
				// Rebuilds the items after the leading empty entry when the current editor is
				// _comboBox. Index 0 is selected first so no removed item stays
				// selected.
				if (_currentFilterValueEditorControl != null && _currentFilterValueEditorControl == _comboBox)
				{
					_comboBox.SelectedIndex = 0;
					while (_comboBox.Items.Count > 1)
					{
						_comboBox.Items.RemoveAt(1);
					}
					for (int i = 0; i < _possibleValueStrings.Length; i++)
					{
						_comboBox.Items.Add(_possibleValueStrings[i]);
					}
				}
			}
			
			/// <summary>
			/// Sets the filter value. This takes a string that cn be used in the filter control. If nothing
			/// else happens, this string will be set as the text of the Textbox, in the combobox, or
			/// the selected value of the DateTimePicker. Basically it takes an untransformed result from
			/// GetFilterValue() and sets it.
			/// </summary>
			public virtual void SetFilterValue(string value)
			{
				if (_column.DataType == null)
				{
					return;
				}
				if (GetPossibleValues() != null)
				{
					_comboBox.SelectedItem = value;
				}
				else if (_column.DataType == typeof(DateTime))
				{
					// The value is expected as DateTime ticks, the same format GetFilterValue
					// returns.
					_dateTimePicker.Value = new DateTime(Convert.ToInt64(value));
				}
				else if (IncludeNotSetValue)
				{
					_comboBox.Text = value;
				}
				else
				{
					_textBox.Text = value;
				}
			}
			
			/// <summary>
			/// Returns the sting that the filter control holds right now. A transformation thereof,
			/// as the text from the TextBox, the value from combobox via GetPossibleValueStrings, or
			/// as a DateTime.Ticks for a DateTime value. 
			/// </summary>
			public virtual string GetFilterValue()
			{
				if (_column.DataType == null)
				{
					return "";
				}
				
				if (GetPossibleValues() != null)
				{
					string[] values = GetPossibleValues();
					string[] strings = GetPossibleValueStrings();
					// Maps the selected display string back to its raw value by position; the
					// empty first item is not in the array and yields "".
					int index = Array.IndexOf(strings, _comboBox.SelectedItem);
					if (index != -1)
					{
						return values[index];
					}
					else
					{
						return "";
					}
				}
				else if (_column.DataType == typeof(DateTime))
				{
					if (!_dateTimePicker.Checked)
					{
						return "";
					}
					return _dateTimePicker.Value.Ticks.ToString();
				}
				else if (IncludeNotSetValue)
				{
					if (_comboBox.Text == "<not set>")
					{
						// "NOTSET" is the token Evaluate treats as matching null, DBNull or empty
						// values.
						return "NOTSET";
					}
					else
					{
						return _comboBox.Text;
					}
				}
				else
				{
					return _textBox.Text;
				}
			}

			/// <summary>
			/// Evaluates whether the row matches the filter value with the given operator.
			/// If an Evaluator is set, it is used instead. An empty filter value matches every row.
			/// The filter value string is converted to the column's data type before comparing;
			/// DateTime values are compared by day only.
			/// </summary>
			public virtual bool Evaluate(DataListRow row, string op, string filterValueString, bool not)
			{
				if (Evaluator != null)
				{
					return Evaluator.Evaluate(row, op, filterValueString, not);
				}
				if (_column.DataType == null)
				{
					return true;
				}
				// An empty or blank filter matches every row.
				if (filterValueString == null || filterValueString.Trim().Length == 0)
				{
					return true;
				}
				object rowValue = row.DataObject[_column.DataMember];
				if (filterValueString == "NOTSET")
				{
					return rowValue is DBNull || rowValue == null || rowValue.ToString() == "";
				}
				object filterValue;
				if (UseDisplayText)
				{
					filterValue = filterValueString;
				}
				else if (_column.DataType == typeof(DateTime))
				{
					filterValue = new DateTime(Convert.ToInt64(filterValueString));
				}
				else if (_column.DataType.IsEnum)
				{
					filterValue = Enum.Parse(_column.DataType, filterValueString);
				}
				else if (_column.DataType == typeof(bool))
				{
					// "notset" is a bool list value; it compares as DBNull.Value, so "=" matches
					// only rows holding DBNull.
					if (filterValueString == "notset")
					{
						
						filterValue = DBNull.Value;
					}
					else
					{
						filterValue = Convert.ToBoolean(filterValueString);
					}
				}
				else
				{
					try
					{
						// A filter text that cannot convert to the column type rejects every row
						// rather than raising.
						filterValue = Convert.ChangeType(filterValueString, _column.DataType);
					}
					catch
					{
						return false;
					}
				}
				if (op == "")
				{
					string val = _column.CellRenderer.GetText(row, _column);
					// Case-insensitive substring match on the rendered text, not on the raw value.
					return val.ToLower().IndexOf(filterValueString.ToLower()) != -1;
				}
				else if (op == "=")
				{
					if (filterValue is DateTime)
					{
						return rowValue is DateTime && (CompareDays((DateTime) filterValue, (DateTime) rowValue) == 0);
					}
					else
					{
						return filterValue.Equals(rowValue);
					}
				}
				else
				{
					// Ordered operators reject rows whose value is not IComparable, including
					// null.
					if (!(rowValue is IComparable))
					{
						return false;
					}
					int cmp = 0;
					if (filterValue is DateTime && rowValue is DateTime)
					{
						// Dates are compared by day only. Example: 10:00 and 23:59 on the same day
						// give 0, so "<=" accepts both.
						cmp = CompareDays((DateTime) rowValue, (DateTime) filterValue);
					}
					else
					{
						cmp = ((IComparable) rowValue).CompareTo(filterValue);
					}					
					if (op == "<=")
					{
						return cmp <= 0;
					}
					else if (op == "<")
					{
						return cmp < 0;
					}
					else if (op == ">=")
					{
						return cmp >= 0;
					}
					else if (op == ">")
					{
						return cmp > 0;
					}
					else
					{
						// Only "", "=", "<=", "<", ">" and ">=" are handled; anything else throws.
						throw new Exception("Unknown operator");
					}
				}
			}
			
			/// <summary>
			/// This compares two Dates and returns -1 if d1 is before d2,
			/// 0 if they are on the same day, and 1 if d1 is after d2
			/// (the time information is ignored)
			/// </summary>
			public static int CompareDays(DateTime d1, DateTime d2)
			{
				if (d1.Year < d2.Year)
				{
					return -1;
				}
				else if (d1.Year == d2.Year)
				{
					if (d1.Month < d2.Month)
					{
						return -1;
					}
					else if (d1.Month == d2.Month)
					{
						if (d1.Day < d2.Day)
						{
							return -1;
						}
						else if (d1.Day == d2.Day)
						{
							return 0;
						}
						else
						{
							return 1;
						}
					}
					else
					{
						return 1;
					}
				}
				else
				{
					return 1;
				}
			}
			
			/// <summary>
			/// Given an enum value (as passed by reflection) this function must
			/// return the localized string representation of the enum
			/// </summary>
			private string EnumValueToDisplayString(object value)
			{
				if (_resourcesAssembly != null)
				{
					// The resource key is the type name and value name, as in "Color.Red", looked
					// up in the resources assembly or else in the enum's own assembly.
					return ResourceHelper.GetString(_resourcesAssembly, _column.DataType.Name + "." + value.ToString());
				}
				else
				{
					return ResourceHelper.GetString(_column.DataType.Assembly, _column.DataType.Name + "." + value.ToString());
				}
			}

			protected virtual void OnFilterValueChanged()
			{
				// A DateTime picker raises ValueChanged once when it is first checked; that first
				// call only records the value so that merely ticking the box does not refilter.
				if (_column.DataType == typeof(DateTime))
				{
					if (!_hasDateTimePickerBeenChecked)
					{
						_hasDateTimePickerBeenChecked = true;
						_valueAtFirstChecking = _dateTimePicker.Value;
					}
					else if (_hasPickedDateTimeValue || _valueAtFirstChecking != _dateTimePicker.Value || !_dateTimePicker.Checked)
					{
						_hasPickedDateTimeValue = true;
						if (FilterValueChanged != null)
						{
							FilterValueChanged(this, EventArgs.Empty);
						}
					}
				}
				else if (FilterValueChanged != null)
				{
					FilterValueChanged(this, EventArgs.Empty);
				}
			}
			
			private void _comboBox_SelectedIndexChanged(object sender, EventArgs e)
			{
				OnFilterValueChanged();
			}

			private void _dateTimePicker_ValueChanged(object sender, EventArgs e)
			{
				OnFilterValueChanged();
			}

			private void _textBox_KeyDown(object sender, KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
				{
					OnFilterValueChanged();
				}
			}

			private void _comboBox_TextChanged(object sender, EventArgs e)
			{
				// this is [not set]ComboBox
				OnFilterValueChanged();
			}
		}
		#endregion

		/// <summary>
		/// Since Textbox and UltraCombo swallow the enter key this is a trick to redirect them
		/// to the FilterControl by raising the keydown event from it.
		/// </summary>
		public class FilterTextBox : TextBox
		{
			protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
			{
				if (msg.WParam.ToInt32() == CHECKBOX_SIZE)
				{
					OnKeyDown(new KeyEventArgs(keyData));
					return true;
				}
				return base.ProcessCmdKey (ref msg, keyData);
			}
		}
		
		/// <summary>
		/// Lays out the filter controls and passes the events to the owner of this
		/// control. Listens to FilterValueChanged and applies the filter.
		/// </summary>
		public class FilterControl : UserControl
		{
			private	DataList _list;
			private ComboBox[] _opCombos;
			private Control[] _filterControls;
			private bool _isUpdating;
			int _offset;
			EventHandler _filterValueChangedEventHandler;
			
			public FilterControl()
			{
				Dock = DockStyle.None;
				Location = new Point(0, 0);
				AutoScroll = false;
				BackColor = SystemColors.Control;
				_filterValueChangedEventHandler = new EventHandler(RowFilterData_FilterValueChanged);
			}
			
			internal DataList List 
			{
				get{ return _list; }
				set
				{
					_list = value;
					UpdateFilterControls();
				}
			}

			internal new int Offset
			{
				get { return _offset; }
				set
				{
					_offset = value;
					int indent = 0;
					// The filter row sits under the header, inset by the border width: 0, 1 or 2
					// pixels.
					switch (List.BorderStyle)
					{
						case BorderStyle.None:		indent = 0; break;
						case BorderStyle.FixedSingle: indent = 1; break;
						case BorderStyle.Fixed3D:	indent = 2; break;
					}
					this.Location = new Point(_offset + indent, indent + List.HeaderHeight);
				}
			}
			
			public bool CheckRow(DataListRow row)
			{
				int i = 0;
				foreach (DataListColumn col in _list.Columns)
				{
					// Columns with a CustomFilterControl still get a slot in _opCombos; they are
					// not evaluated here, but i is advanced past their slot.
					if (col.Visible && col.Filterable && col.CustomFilterControl == null)
					{
						// _opCombos holds one slot per visible filterable column, in the order
						// UpdateFilterControls built them, so i may only advance on columns that
						// received a slot there.
						ComboBox opCombo = _opCombos[i];
						string op = opCombo != null 
							? (string) opCombo.SelectedItem
							: col.RowFilterData.GetOperators()[0];
						// A row is kept only if every column filter accepts it; the first failing
						// column ends the check.
						if (!col.RowFilterData.Evaluate(row, op, col.RowFilterData.GetFilterValue(), false))
						{
							return false;
						}
						i++;
					}
					else if (col.Visible && col.Filterable && col.CustomFilterControl != null)
					{
						i++;
					}
				}
				return true;
			}
			
			/// <summary>
			/// Only columns with not null DataType (or with a CustomFilterControl) are passed to the filterControl.
			/// An operator combo is created only if the column's RowFilterData.ShowOperators is true,
			/// there is more than one operator and the column holds DateTime, int or double values.
			/// 
			/// Lay them out as horizontal stack. Whether or not the operator combo is present,
			/// the second control is the filter value editor control.
			/// 
			/// The width is dictated by the column width.
			/// If the column has user-suplied custom CustomFilterControl, no operator control (combo) is 
			/// provided and it's filling the same cell both controls would fill.
			/// </summary>
			public void UpdateFilterControls()
			{
				if (_list.CanFilter)
				{	
					// Set while controls are rebuilt so that SelectedIndex assignments and editor
					// events do not trigger ApplyFilter midway through.
					_isUpdating = true;
						
					Controls.Clear();
					foreach (DataListColumn col in _list.Columns)
					{
						if (col.Filterable && col.CustomFilterControl == null)
						{
							// Handlers are detached before the loop re-adds them, so repeated
							// rebuilds do not call ApplyFilter several times per change.
							col.RowFilterData.FilterValueChanged -= _filterValueChangedEventHandler;
						}
					}
					
					int height = 0;			
					int left = 0;
					ArrayList opCombos = new ArrayList();
					ArrayList filterControls = new ArrayList();
					foreach (DataListColumn col in _list.Columns)
					{
						if (col.Visible && col.Filterable && col.CustomFilterControl != null)
						{
							Control ctl = col.CustomFilterControl;
							Controls.Add(ctl);
							ctl.Location = new Point(left, 0);					
							ctl.Width = col.Width - 1;
							height = Math.Max(height, ctl.Height);
							filterControls.Add(ctl);
							opCombos.Add(null);
						}
						else if (col.Visible && col.Filterable && col.DataType != null)
						{
							string[] ops = col.RowFilterData.GetOperators();
							int width = 0;
							ComboBox opCombo = null;
							if (col.RowFilterData.ShowOperators && ops.Length > 1)
							{
								// Operator combos appear only for DateTime, int and double, even
								// though strings and other comparables report several operators;
								// those columns use the first operator as the default.
								if (col.DataType == typeof(DateTime) || col.DataType == typeof(int) || col.DataType == typeof(double))
								{
									opCombo = new ComboBox();
									opCombo.DropDownStyle = ComboBoxStyle.DropDownList;
									foreach (string op in ops)
									{
										opCombo.Items.Add(op);
									}
									// Selecting index 0 fires SelectedIndexChanged before the
									// handler is attached, so this does not reapply the filter.
									opCombo.SelectedIndex = 0;
									opCombo.SelectedIndexChanged += new EventHandler(opCombo_SelectedIndexChanged);
									AutoSizeOpCombo(opCombo);
									Controls.Add(opCombo);
									opCombo.Location = new Point(left, 0);
									width = opCombo.Width;
								}
							}
							Control filterValueEditorControl = col.RowFilterData.GetFilterValueEditorControl();
							col.RowFilterData.FilterValueChanged += _filterValueChangedEventHandler;
							Controls.Add(filterValueEditorControl);						
							filterValueEditorControl.Location = new Point(left + width, 0);					
							// The value editor fills the rest of the column minus one pixel.
							// Example: a 120 px column with a 40 px combo gets an 79 px editor.
							filterValueEditorControl.Width = col.Width - 1 - width;
						
							height = Math.Max(height, filterValueEditorControl.Height);
							filterControls.Add(filterValueEditorControl);
							opCombos.Add(opCombo);
						}
						// Invisible columns take no horizontal space; visible ones always advance
						// left, filterable or not, so editors line up under their headers.
						if (col.Visible)
						{
							left += col.Width;
						}
					}
					_opCombos = (ComboBox[]) opCombos.ToArray(typeof(ComboBox));
					_filterControls = (Control[]) filterControls.ToArray(typeof(Control));
					// All editors share the tallest height so the row is even; the control is one
					// pixel taller than that.
					foreach (Control ctl in _filterControls)
					{
						ctl.Height = height;
					}
					
					Size = new Size(left, (height + 1));

					#region Infragistics 4.3066 IG-257 Workaround
					// Nudges the body's horizontal scroll position by one pixel relative to its
					// current value.
					int offsetAmount = -_list.Body.AutoScrollPosition.X - 1;
					_list.Body.AutoScrollPosition = new Point(offsetAmount, _list.Body.AutoScrollPosition.Y);
					#endregion

					_isUpdating = false;
				}
				else
				{
					Size = new Size(1, 1);
				}
			}
			
			/// <summary>
			/// Called when the user has changed the size of one or more columns
			/// </summary>
			public void ResizeFilterControls()
			{
				if (_list.ShowFilterControl)
				{
					_isUpdating = true;
					int height = 0;			
					int left = 0;
					ArrayList opControls = new ArrayList();
					int j = 0;
					// Walks the columns in the same order and with the same conditions as
					// UpdateFilterControls, so j indexes the arrays built there; the two must be
					// kept in step.
					foreach (DataListColumn column in _list.Columns)
					{
						if (column.Visible && column.Filterable && column.CustomFilterControl != null)
						{
							Control ctl = _filterControls[j];
							ctl.Location = new Point(left, 0);
							ctl.Width = column.Width - 1;
							height = Math.Max(height, ctl.Height);
							j++;
						}
						else if (column.Visible && column.Filterable && column.DataType != null)
						{
							ComboBox opCombo = _opCombos[j];
							Control filterValueEditorControl = _filterControls[j];
							if (opCombo != null)
							{
								opCombo.Location = new Point(left, 0);
							}
							filterValueEditorControl.Location = new Point(left + (opCombo != null ? opCombo.Width : 0), 0);
						
							filterValueEditorControl.Width = column.Width - 1 - (opCombo != null ? opCombo.Width : 0);
	
							height = Math.Max(height, filterValueEditorControl.Height);
							j++;
						}
						if (column.Visible)
						{
							left += column.Width;
						}
					}
					foreach (Control ctl in _filterControls)
					{
						ctl.Height = height;
					}
					
					Size = new Size(left, (height + 1));
					_isUpdating = false;
				}
			}
			
			public void AutoSizeOpCombo(ComboBox c)
			{
				if (c.Items.Count > 0)
				{
					int maxWidth = 0;
					using (System.Drawing.Graphics g = c.CreateGraphics())
					{
						foreach (string s in c.Items)
						{
							System.Drawing.SizeF sf = g.MeasureString(s, c.Font);
							maxWidth = Math.Max(maxWidth, (int) sf.Width);
						}
					}
					// Example: widest operator text of 15 px gives a 40 px combo.
					c.Width = maxWidth + 25;	// 25 to make room for dropdown button and take margins into account
				}
			}
			
			private void opCombo_SelectedIndexChanged(object sender, EventArgs e)
			{
				if (!_isUpdating)
				{
					_list.ApplyFilter();
				}
			}
			
			private void RowFilterData_FilterValueChanged(object sender, EventArgs e)
			{
				if (!_isUpdating)
				{
					_list.ApplyFilter();
				}
			}
		}

#region ------- HeaderControl class ------

		/// <summary>
		/// Handles the painting of columns in the header, including drag/drop support,
		/// and adjusting column widths
		/// </summary>
		public partial class HeaderControl : UserControl
		{
			internal DataList.MovedColumnHeaderControl _movedColumnHeaderControl;
			
			private DataList _list;
			int _offset;
			
			// Transient state used during column movement and resize operations
			internal int _resizedColumnIndex = -1;
			internal int _movedColumnIndex = -1;
			private Point _movedColumnStartPoint = Point.Empty;
			private bool _isResizingColumn;
			private bool _isMovingColumn;
			internal int _pressedColumnIndex = -1, _hoveredColumnIndex = -1;
			System.Windows.Forms.MouseButtons _mouseDownButtons;
			bool _shouldRefreshMenu = true;
			private System.ComponentModel.Container components;
			
			public HeaderControl()
			{
				SetStyle(ControlStyles.DoubleBuffer, true);
				SetStyle(ControlStyles.AllPaintingInWmPaint, true);
				SetStyle(ControlStyles.UserPaint, true);
				InitializeComponent();
			}

			#region Component Designer generated code
			/// <summary>
			/// Required method for Designer support - do not modify 
			/// the contents of this method with the code editor.
			/// </summary>
			private void InitializeComponent() 
			{
				components = new System.ComponentModel.Container();
			}
			#endregion

			/// <summary>
			/// Clean up any resources being used.
			/// </summary>
			protected override void Dispose( bool disposing )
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

			#region Properties
			
			internal DataList List
			{
				get{ return _list; }
				set
				{
					_list = value;
					RefreshMenu();
				}
			}

			internal new int Offset
			{
				get	{ return _offset; }
				set	{ _offset = value; }
			}
			
			#endregion
			
			#region Context Menu related
			
			/// <summary>
			/// Should be called after the header menu has been set (no menu -> menu)
			/// </summary>
			public void RefreshMenu()
			{
				if (List.HeaderMenu)
				{
					if (ContextMenuStrip == null)
					{
						ContextMenuStrip = new ContextMenuStrip();
						ContextMenuStrip.RenderMode = ToolStripRenderMode.System;
						// A placeholder item lets the menu open; the real items are built in
						// Opening when a refresh is pending.
						ContextMenuStrip.Items.Add("temp");
						ContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(ContextMenuStrip_Opening);
					}
					_shouldRefreshMenu = true;
				}
				else
				{
					ContextMenuStrip = null;
				}
			}

			private void ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
			{
				if (ContextMenuStrip != null && _shouldRefreshMenu)
				{
					UpdateHeaderContextMenu(ContextMenuStrip);
				}
			}

			#endregion
			
			#region Painting
			
			protected override void OnPaintBackground(PaintEventArgs e)
			{
				// Don't paint background because we don't have any and it causes flickering
			}
			
			protected override void OnPaint(PaintEventArgs e)
			{
				if (List != null && List.Body != null)
				{
					using (Region clip = new Region(e.ClipRectangle))
					{
						DoPaint(e.Graphics, clip);
					}
				}
			}

			public void DoPaint(Graphics g, Region clip)
			{
				// Painting is shifted by the horizontal scroll offset; column bounds stay in
				// unshifted coordinates.
				g.TranslateTransform(Offset, 0);
				int visibleColIndex = 0;
				int x = 0;
				int colIndex = 0;
				bool isFirstColumn = true;
				foreach (DataListColumn col in List.Columns)
				{
					if (col.Visible)
					{
						if (isFirstColumn && List.ShowCheckBox && List.ShowSelectAllCheckBox)
						{
							DrawSelectAllCheckBox();
						}
						Rectangle bounds = new Rectangle(x, 0, col.Width, List.HeaderHeight);
						using (Region colClip = new Region(bounds))
						{
							Region oldClip = g.Clip;
							g.Clip = colClip;
							if (clip != null)
							{
								// Intersect acts on the Region that the Clip getter returns, so
								// the clip assigned to g is limited to the column bounds.
								g.Clip.Intersect(clip);
							}
							
							HeaderContextFlags flags = HeaderContextFlags.None;
							if (_pressedColumnIndex == colIndex)
							{
								flags = HeaderContextFlags.MouseDown;
							}
							else if (_hoveredColumnIndex == colIndex)
							{
								flags = HeaderContextFlags.MouseOver;
							}

							if (col.HeaderControl != null)
							{
								if (col.HeaderControl.Parent == null)
								{
									Controls.Add(col.HeaderControl);
									col.HeaderControl.Dock = DockStyle.None;
								}
								// Child controls are not affected by the Graphics transform, so
								// Offset is added by hand.
								col.HeaderControl.Location = new Point(bounds.X + Offset, bounds.Y);
								col.HeaderControl.Size = bounds.Size;
							}
							else
							{
								col.HeaderRenderer.DrawHeader(List, col, g, bounds, col.Name, flags, Offset);
							}
						
							g.Clip = oldClip;
						}
						visibleColIndex++;
						x += col.Width;
						isFirstColumn = false;
					}
					colIndex++;
				}

				// Trailing area after last column
				if (this.Width - x + Offset > 0)
				{
					IDataListTrailingColumnRenderer trailingRenderer = List.TrailingColumnRenderer;
					Rectangle bounds = new Rectangle(x, 0, this.Width - x + Offset, List.HeaderHeight);
					using (Region colClip = new Region(bounds))
					{
						Region oldClip = g.Clip;
						g.Clip = colClip;
						if (clip != null)
						{
							g.Clip.Intersect(clip);
						}
						trailingRenderer.DrawHeader(List, g, bounds, Offset);
						g.Clip = oldClip;
					}
				}
			}
			
			private void DrawSelectAllCheckBox()
			{
			}
			#endregion
			
			#region Resizing & dragging
			
			protected override void OnMouseDown(MouseEventArgs e)
			{
				base.OnMouseDown(e);
				_mouseDownButtons = e.Button;
				if (!Focused)
				{
					Focus();
				}
				
				// A resize grip takes priority over starting a column move.
				int resizeCol = GetColumnToResize(e.X, e.Y);
				if (resizeCol != -1)
				{
					_resizedColumnIndex = resizeCol;
					return;
				}				
				else
				{
					int moveCol = GetColumnToMove(e.X, e.Y);
					if (moveCol != -1)
					{
						int left = List.GetColumnLeft(moveCol);
						_movedColumnIndex = moveCol;
						// Records where within the header the press happened so the dragged copy
						// keeps that grab point.
						_movedColumnStartPoint = new Point(e.X - Offset - left, e.Y);
						_movedColumnHeaderControl = null;
					}
				}
				if (e.Button == MouseButtons.Left)
				{
					_pressedColumnIndex = GetColumnAtPoint(e.X, e.Y);
					if (_pressedColumnIndex != -1)
					{
						Invalidate();
					}
				}
			}

			protected override void OnMouseMove(MouseEventArgs e)
			{
				base.OnMouseMove(e);
				
				// Determine the column being resized or moved (only one can be active at a time)
				if (_resizedColumnIndex != -1)
				{
					_isResizingColumn = true;
					Cursor = Cursors.VSplit;
					List._bodyControl.DrawColumnResizingLine(e.X - Offset); 
				}
				else if (_movedColumnIndex != -1)
				{
					int left = List.GetColumnLeft(_movedColumnIndex);
					// The move only starts once the mouse leaves the press point, so a plain click
					// does not create the dragged header.
					if (left + _movedColumnStartPoint.X != e.X || _movedColumnStartPoint.Y != e.Y)
					{
						_isMovingColumn = true;
						if (_movedColumnHeaderControl == null)
						{
							_movedColumnHeaderControl = new DataList.MovedColumnHeaderControl(List.Columns[_movedColumnIndex]);
							List.Controls.Add(_movedColumnHeaderControl);
							_movedColumnHeaderControl.BringToFront();
							_movedColumnHeaderControl.Location = new Point(e.X - _movedColumnStartPoint.X, 0);
						}
						Cursor = Cursors.Hand;

						_movedColumnHeaderControl.Location = new Point(e.X - _movedColumnStartPoint.X, e.Y - _movedColumnStartPoint.Y);
					
						int insertPos = GetColumnInsertPos(e.X, e.Y);
						List._bodyControl.DrawInsertColumnMarker(insertPos);
					}
				}
				else
				{
					if (GetColumnToResize(e.X, e.Y) != -1)
					{
						Cursor = Cursors.VSplit;
					}
					else
					{
						Cursor = Cursors.Default;
					}
				}
				
				// Process hover
				int hoverCol = GetColumnAtPoint(e.X, e.Y);
				if (hoverCol != _hoveredColumnIndex)
				{
					// Both the old and the new hovered headers are repainted, and only when their
					// renderer asks for hover redraws.
					if (_hoveredColumnIndex != -1 && List.Columns[_hoveredColumnIndex].HeaderRenderer.HoverRedraw)
					{
						Invalidate(true);
					}
					_hoveredColumnIndex = hoverCol;
					if (hoverCol != -1 && List.Columns[hoverCol].HeaderRenderer.HoverRedraw)
					{
						Invalidate(true);
					}
				}
				
				// Tooltip
				if (hoverCol != -1)
				{
					// The tooltip is set only when the name changes, to avoid resetting it on
					// every mouse move.
					if (List._headerToolTip.GetToolTip(this) != List.Columns[hoverCol].Name)
					{
						List._headerToolTip.SetToolTip(this, List.Columns[hoverCol].Name);
					}
				}
				else
				{
					List._headerToolTip.RemoveAll();
				}
			}

			protected override void OnMouseUp(MouseEventArgs e)
			{
				base.OnMouseUp(e);
				if (_isResizingColumn)
				{
					// Finished resizing
					int newWidth = e.X - Offset;
					int left = List.GetColumnLeft(_resizedColumnIndex);
					// The new width is the pointer position minus the column's left edge, never
					// below MinWidth. Example: left 100, pointer at 130, MinWidth 40 gives 40.
					List.Columns[_resizedColumnIndex].Width = Math.Max(List.Columns[_resizedColumnIndex].MinWidth, newWidth - left);
					List.SaveState();
					List.Invalidate(true);
					_isResizingColumn = false;
				}
				else if (_isMovingColumn)
				{
					// Finished moving
					int insertPos = GetColumnInsertPos(e.X, e.Y);
					if (insertPos != _movedColumnIndex)
					{
						// The column order is saved only when the drop position differs from the
						// start index.
						List.Columns.Move(_movedColumnIndex, insertPos);
						List.SaveState();
					}
					List.Invalidate(true);
					_isMovingColumn = false;
				}
				// Drag state is cleared on every mouse up, including a plain click without
				// movement.
				_resizedColumnIndex = -1;
				_movedColumnIndex = -1;
				if (_movedColumnHeaderControl != null)
				{
					List.Controls.Remove(_movedColumnHeaderControl);
					_movedColumnHeaderControl = null;
				}
				_pressedColumnIndex = -1;
				Invalidate();
			}

			protected override void OnMouseLeave(EventArgs e)
			{
				base.OnMouseLeave(e);
				if (_pressedColumnIndex != -1)
				{
					_pressedColumnIndex = -1;
					Invalidate();
				}
				if (_hoveredColumnIndex != -1)
				{
					_hoveredColumnIndex = -1;
					Invalidate();
				}
			}
			
			private int GetColumnInsertPos(int x, int y)
			{
				int colX = x - Offset;
				int colIndex = GetColumnAtPoint(x, y, false);	// not strict, go left-right area if required
				int insertPos;
				if (colIndex >=0 && colIndex < List.Columns.Count)
				{
					DataListColumn col = List.Columns[colIndex];
					int colLeft = List.GetColumnLeft(colIndex);
					// Dropping on the left half inserts before the column, on the right half after
					// it; past the last column appends, and anything else goes to position 0.
					if (colX < (colLeft + col.Width / 2))
					{
						insertPos = colIndex;
					}
					else
					{
						insertPos = colIndex + 1;
					}
				}
				else if (colIndex == List.Columns.Count)
				{
					insertPos = List.Columns.Count;
				}
				else
				{
					insertPos = 0;
				}
				return insertPos;
			}
			#endregion		
		}
		#endregion		

	}
}
