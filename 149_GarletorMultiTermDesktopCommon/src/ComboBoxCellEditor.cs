/*
 * A user control that wraps one ListEditorComboBox so it can serve as a DataList cell editor.
 * GetCellEditorControl loads the cell's data through SetValue and returns the control itself;
 * GetValue reads the selection back. A user's change of selection raises SaveData, but changes
 * made by SetValue do not. The control's height follows the combo's item height and border width.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Common
{
	public class ComboBoxCellEditor : System.Windows.Forms.UserControl, IDataListCellEditor
	{
		private ListEditorComboBox _comboBox;

		public event DataListSaveDataEventHandler SaveData;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// True only while SetValue runs, so the SelectedIndexChanged handler skips SaveData for
		/// changes made in code.
		/// </summary>
		private bool _isSettingValue = false;

		public ComboBoxCellEditor()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			Init();
		}

		public ListEditorComboBox ComboBox
		{
			get { return _comboBox; }
		}

		#region IDataListCellEditor Members

		public virtual Control GetCellEditorControl(DataList list, DataListRow row, DataListColumn column, object data)
		{
			SetValue(data);
			return this;
		}

		public virtual bool FinishEditing()
		{
			return true;
		}

		public virtual object GetValue()
		{
			// With an empty ValueMember the selected item is the value; otherwise the bound
			// member's value is returned, matching how SetValue stores it.
			return _comboBox.ValueMember=="" ? _comboBox.SelectedItem : _comboBox.SelectedValue;
		}

		public void SetValue(object data)
		{
			_isSettingValue = true;

			if (_comboBox.ValueMember != "")
			{
				_comboBox.SelectedValue = data;
			}
			else
			{
				_comboBox.SelectedItem = data;
			}

			_isSettingValue = false;
		}

		#endregion

		public void CancelEditing()
		{
		}

		#region Component Designer generated code
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void Init()
		{
			_comboBox.SelectedIndexChanged += new EventHandler(_comboBox_SelectedIndexChanged);

			UpdateLayout();
		}

		private void InitializeComponent()
		{
		   System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComboBoxCellEditor));
			this._comboBox = new ListEditorComboBox();
			this.SuspendLayout();
			// 
			// _comboBox
			// 
			resources.ApplyResources(this._comboBox, "_comboBox");
			this._comboBox.BackColor = System.Drawing.Color.Transparent;
			this._comboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this._comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._comboBox.ImageProvider = null;
			this._comboBox.Name = "_comboBox";
			this._comboBox.BorderStyleChanged += new System.EventHandler(this._comboBox_BorderStyleChanged);
			this._comboBox.Resize += new System.EventHandler(this._comboBox_Resize);
			// 
			// ComboBoxCellEditor
			// 
			this.Controls.Add(this._comboBox);
			this.Name = "ComboBoxCellEditor";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
		}
		#endregion

		private void UpdateLayout()
		{
			// Moving the combo up by TopOffset hides that many pixels of its top edge.
			_comboBox.Location = new System.Drawing.Point(0, - _comboBox.TopOffset);
			// Height is one item plus a border above and below: ItemHeight 15 with BorderWidth 2
			// gives 19.
			Size = new System.Drawing.Size(Size.Width, _comboBox.ItemHeight + 2 * _comboBox.BorderWidth);
		}

		private void _comboBox_BorderStyleChanged(object sender, EventArgs e)
		{
			UpdateLayout();
		}

		private void _comboBox_Resize(object sender, EventArgs e)
		{
			UpdateLayout();
		}

		private void _comboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!_isSettingValue)
			{
				if (SaveData != null)
				{
					SaveData(this);
				}
			}
		}
	}
}
