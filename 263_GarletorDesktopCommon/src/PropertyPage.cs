/*
 * Base user control for one page of a property dialog that defers refreshing its data until the
 * page is shown. Setting Data calls OnDataChanged, which refreshes at once if the page is current,
 * or otherwise marks it as needing a refresh. OnSelect makes the page current and performs any
 * pending refresh; OnDeSelect makes it non-current again. IsCurrent changes only through these two
 * calls, so deferred refreshing depends on the host calling them as pages switch.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	public class PropertyPage : System.Windows.Forms.UserControl
	{
		object _data;
		bool _isCurrent;
		bool _needsRefreshing = false;
		uint _helpId;
		bool _hasBeenSelected;
		string _pageName = "";

		private System.ComponentModel.Container components = null;
		
		[Localizable(true)]
		public string PageName
		{
			get {return _pageName;}
			set
			{
				// PageNameChanged fires only on an actual change; assigning the same name raises
				// nothing.
				if (_pageName != value) 
				{
					_pageName = value;

					if (PageNameChanged != null)
					{
						PageNameChanged(this, EventArgs.Empty);
					}
				}
			}
		}
		
		public uint HelpId
		{
			get {return _helpId;}
			set {_helpId = value;}
		}

		public virtual object  Data
		{
			get {return _data;}
			set 
			{
				_data = value;
				// Data is stored before OnDataChanged runs, so RefreshData overrides can read the
				// new value.
				OnDataChanged ();
			}
		}

		public bool IsCurrent
		{
			get {return _isCurrent;}
		}

		public bool HasBeenSelected
		{
			get {return _hasBeenSelected;}
		}
		
		public event System.EventHandler PageNameChanged;
		
		public PropertyPage()
		{
			InitializeComponent();
		}
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}	
			}
			base.Dispose( disposing );
		}

		protected bool NeedsRefreshing
		{
			get {return _needsRefreshing;}
			set {_needsRefreshing = value;}
		}

		public virtual void OnDataChanged() 
		{
			if (IsCurrent) 
			{
				RefreshData ();
			}
			else 		
			{
				_needsRefreshing = true;
			}
		}

		public virtual void OnSelect () 
		{
			_hasBeenSelected = true;
			_isCurrent = true;

			// Only a change made while the page was not current triggers a refresh here;
			// re-selecting an unchanged page keeps its last view.
			if (NeedsRefreshing) 
			{
				_needsRefreshing = false;
				RefreshData ();
			}
		}

		public virtual void RefreshData () 
		{
			// to be overridden
		}

		public virtual void OnDeSelect () 
		{
			_isCurrent = false;
		}

		public virtual bool OnValidateInput () 
		{
			return true;
		}

		public virtual void OnSave () 
		{
			// to be overridden
		}

		public virtual void OnCancel () 
		{
			// to be overridden
		}

		public virtual void ResetToDefaults () 
		{
			// to be overridden
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// PropertyPage
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Name = "PropertyPage";
			this.ResumeLayout(false);

		}
		#endregion		
	}
}
