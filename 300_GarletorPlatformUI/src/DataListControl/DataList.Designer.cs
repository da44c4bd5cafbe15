using System;
using System.Data;
using System.Resources;
using System.Windows.Forms;
using System.ComponentModel;

namespace Garletor.Platform.UI.DataListControl
{
	partial class DataList
	{
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DataList));
			this._imageList = new ImageList(this.components);
			this._headerControl = new Garletor.Platform.UI.DataListControl.DataList.HeaderControl();
			this._bodyControl = new Garletor.Platform.UI.DataListControl.DataList.BodyControl();
			this._toolTip = new System.Windows.Forms.ToolTip(this.components);
            this._headerToolTip = new System.Windows.Forms.ToolTip(this.components);
			// 
			// _imageList
			// 
			this._imageList.ImageSize = new System.Drawing.Size(16, 16);
			this._imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imageList.ImageStream")));
			this._imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// _headerControl
			// 
			this._headerControl.Location = new System.Drawing.Point(0, 0);
			this._headerControl.Name = "_headerControl";
			this._headerControl.TabIndex = 0;
			// 
			// _bodyControl
			// 
			this._bodyControl.Location = new System.Drawing.Point(0, 0);
			this._bodyControl.Name = "_bodyControl";
			this._bodyControl.TabIndex = 0;
			// 
			// _toolTip
			// 
			this._toolTip.ShowAlways = true;
            //
            // _headerToolTip
            //
            this._headerToolTip.InitialDelay = 1000;
			//
			// DataList
			//
			this.Name = "DataList";
		}
		#endregion
		
		#region Private Methods
		
		private void Init()
		{
			ResourceManager resources = new ResourceManager(typeof(DataList));
			
      this._imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this._imageList.ImageSize = new System.Drawing.Size(16, 16);
			this._imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imageList.ImageStream")));
			this._imageList.TransparentColor = System.Drawing.Color.Transparent;

			this._headerControl.List = this;
			this._headerControl.Dock = DockStyle.None;
			this._headerControl.Location = new System.Drawing.Point(0, 0);
			this._headerControl.Size = new System.Drawing.Size(this.Width, HeaderHeight);
			this._headerControl.Anchor = (((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
			this._headerControl.AutoScroll = false;

			this._filterControl = new DataList.FilterControl();
			this._filterControl.List = this;
			this._filterControl.Location = new System.Drawing.Point(0, 0);
			this._filterControl.Width = this.Width;
			this._filterControl.Anchor = (((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
			this._filterControl.Visible = false;

			this._bodyControl.List = this;
			this._bodyControl.Dock = DockStyle.None;
			this._bodyControl.Location = new System.Drawing.Point(0, HeaderHeight);
			this._bodyControl.Size = new System.Drawing.Size(this.Width, this.Height - HeaderHeight);
			this._bodyControl.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right);
			this._bodyControl.AutoScroll = true;
			
			this._toolTip.AutoPopDelay = 1000000;
            this._headerToolTip.AutoPopDelay = 1000000;
			AdjustSizesForCurrentDpi();
			UpdateLayout();
			
			Controls.AddRange(new Control[] {_bodyControl, _filterControl, _headerControl});
		}

		private void AdjustSizesForCurrentDpi()
		{
			_rowHeight = DpiAwareUtil.AdjustHeightForCurrentDpi(_rowHeight);
			_headerHeight = DpiAwareUtil.AdjustHeightForCurrentDpi(_headerHeight);
			_groupHeight = DpiAwareUtil.AdjustHeightForCurrentDpi(_groupHeight);
		}

		protected int GetColumnLeft(int colIndex)
		{
			int left = 0;

			for (int i = 0; i < colIndex; i++)
			{
				if (Columns[i].Visible)
					left += Columns[i].Width;
			}
			
			return left;
		}

		#endregion

		#region Private Properties
		
		#region HoldPopupUntilPermanentSelectionChange

		public bool HoldPopupUntilPermanentSelectionChange
		{
			get
			{
				return _holdPopupUntilPermanentSelectionChange;
			}
			set
			{
				_holdPopupUntilPermanentSelectionChange = value;
			}
		}

		#endregion

		#endregion
		
		#region Protected Methods

		#region Selections

		public virtual bool OnSelectedRowsChanging()
		{
			if (!IsUpdating)
			{
				bool cancel = false;

				if (SelectedRowsChanging != null)
					SelectedRowsChanging(this, ref cancel);

				return !cancel;
			}
			else
			{
				return true;
			}
		}

		public virtual void OnSelectedRowsChanged()
		{
			if (!IsUpdating)
			{
				_selectedRowsChangedNotPermanent = true;
			
				if (EditAction == EditAction.Click && SelectedRows.Count == 1)
				{
					StartEditing(SelectedRows[0].ViewIndex);
				}
			
				if (SelectedRowsChanged != null) 
					SelectedRowsChanged(this);

				if (_selectiontimer != null)
				{
					_selectiontimer.Change(500, -1);
				}

				if (!_isLoading)
				{
					OnSumChanged();
				}
			}
		}

		protected virtual void OnPermanentSelectedRowsChanged()
		{
			_selectedRowsChangedNotPermanent = false;

			DataListEventHandler handler = (DataListEventHandler)Events[PermanentSelectedRowsChangedEvent];

			if (handler != null)
				handler(this);
		}

		#endregion

		#region Drag'n'Drop

		protected virtual void OnRowsDragged()
		{
			if (RowsDragged != null) 
				RowsDragged(this);
		}

		#endregion

		#region Data Change

		protected virtual void OnDataChanged()
		{
			if (DataChanged != null)
				DataChanged(this, EventArgs.Empty);
		}

		protected virtual void OnColumnsChanged()
		{
			DoUpdate(new UpdateDelegate[] {_updateColumnsChangedDelegate, _updateAutoScrollMinSizeDelegate, _updateHeaderMenuDelegate, _updateFilterControlsDelegate, _updateEditorsDelegate, _updateInvalidateDelegate});
		}

		internal void CallOnColumnsChanged()
		{
			OnColumnsChanged();
		}

		#endregion

		#endregion

		#region Private Methods

		#region Data Binding Methods

		private void DataBindDataTable()
		{
			if (_dataSourceBindingList != null)
			{
				_dataSourceBindingList.ListChanged -= _listChangedEventHandler;
			}
			
			DataTable dataTable = (DataTable)_dataSource;
			
			// ...createa a new DataView...
			_dataSourceList = dataTable.DefaultView;
			
			// ...and set the two DataView's
			_dataSourceBindingList = dataTable.DefaultView;
			_dataSourceBindingList.ListChanged += _listChangedEventHandler;
			
			// See if the columns of this DataList has to be generated automatically
			if (AutoGenerateColumns)
			{
				DoAutoGenerateColumns(dataTable);
			}
			
			// Now, bind the DataList with the DataTable
			DataBind();
		}

		private void DataBindDataView()
		{
			if (_dataSourceBindingList != null)
			{
				_dataSourceBindingList.ListChanged -= _listChangedEventHandler;
			}
			
			DataView dataView = (DataView)_dataSource;
			
			// ...createa a new DataView...
			_dataSourceList = dataView;
			
			// ...and set the two DataView's
			_dataSourceBindingList = dataView;
			_dataSourceBindingList.ListChanged += _listChangedEventHandler;
			
			// See if the columns of this DataList has to be generated automatically
			if (AutoGenerateColumns)
			{
				DoAutoGenerateColumns(dataView.Table);
			}
			
			// Now, bind the DataList with the DataTable
			DataBind();
		}

		private void DataBindBindingList()
		{
			if (_dataSourceBindingList != null)
			{
				_dataSourceBindingList.ListChanged -= _listChangedEventHandler;
			}

			IBindingList bindingList = (IBindingList)_dataSource;
			
			_dataSourceList = bindingList;
			_dataSourceBindingList = bindingList;
			_dataSourceBindingList.ListChanged += _listChangedEventHandler;

			// Now, bind the DataList with the DataTable
			DataBind();
		}

		#endregion
		
		#region BindingList Event Handler
		
		/// <summary>
		/// Forwards the <code>ListChanged</code> event on the <code>ISupportsListChangedEvents</code> to the correct update method.
		/// </summary>
		private void BindingList_ListChanged(object sender, ListChangedEventArgs e)
		{
			if (InvokeRequired)
				Invoke(new BindingList_ListChangedDelegate(BindingList_ListChangedImpl), new object[]{e});
			else
				BindingList_ListChangedImpl(e);
		}

		#endregion

		#endregion
	}
}
