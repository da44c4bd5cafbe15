using System;
using Infragistics.Controls;
using Infragistics;

namespace Infragistics.Controls.Description
{
	/// <summary>
	/// Converts <see cref="Infragistics.Controls.VirtualDataSource"/> to description for <see cref="Infragistics.Controls.ScriptGenerator"/>.
	/// </summary>
	[System.Runtime.CompilerServices.DontHideAttribute]
	[System.Runtime.CompilerServices.DontObfuscateAttribute]
	public class VirtualDataSourceDescription : BaseDataSourceDescription
	{
		private bool _isSectionCollapsable;
		private bool _isSectionExpandedDefault;
		/// <summary>
		/// The requested page size and the actual page size are separate fields; nothing here keeps
		/// them equal.
		/// </summary>
		private int _pageSizeRequested;
		/// <summary>
		/// Stored unchecked, so zero or negative counts pass through.
		/// </summary>
		private int _maxCachedPages;
		private int _actualPageSize;
		/// <summary>
		/// Held as an opaque string with the String kind.
		/// </summary>
		private string _concurrencyTag;
		private bool _isBatchingEnabled;
		/// <summary>
		/// This value is used by the descriptions to indicate the _type of this instance
		/// </summary>
		public override string Type
		{
			get
			{
				return "VirtualDataSource";
			}
		}
		/// <summary>
		/// Constructor
		/// </summary>
		public VirtualDataSourceDescription()
		{
		}
		/// <summary>
		/// Gets/sets the IsSectionCollapsable for the model and the view.
		/// </summary>
		#region IsSectionCollapsable
		[System.Runtime.CompilerServices.ClientNameAttribute("isSectionCollapsable")]
		public bool IsSectionCollapsable
		{
			get
			{
				return this._isSectionCollapsable;
			}
			set
			{
				this._isSectionCollapsable = value;
				MarkDirty("IsSectionCollapsable");
			}
		}
		#endregion
		/// <summary>
		/// Gets/sets the IsSectionExpandedDefault for the model and the view.
		/// </summary>
		#region IsSectionExpandedDefault
		[System.Runtime.CompilerServices.ClientNameAttribute("isSectionExpandedDefault")]
		public bool IsSectionExpandedDefault
		{
			get
			{
				return this._isSectionExpandedDefault;
			}
			set
			{
				this._isSectionExpandedDefault = value;
				MarkDirty("IsSectionExpandedDefault");
			}
		}
		#endregion
		/// <summary>
		/// Gets/sets the PageSizeRequested for the model and the view.
		/// </summary>
		#region PageSizeRequested
		[System.Runtime.CompilerServices.ClientNameAttribute("pageSizeRequested")]
		public int PageSizeRequested
		{
			get
			{
				return this._pageSizeRequested;
			}
			set
			{
				this._pageSizeRequested = value;
				// Setting this does not change ActualPageSize; each property is marked dirty on
				// its own.
				MarkDirty("PageSizeRequested");
			}
		}
		#endregion
		/// <summary>
		/// Gets/sets the MaxCachedPages for the model and the view.
		/// </summary>
		#region MaxCachedPages
		[System.Runtime.CompilerServices.ClientNameAttribute("maxCachedPages")]
		public int MaxCachedPages
		{
			get
			{
				return this._maxCachedPages;
			}
			set
			{
				this._maxCachedPages = value;
				MarkDirty("MaxCachedPages");
			}
		}
		#endregion
		/// <summary>
		/// Gets/sets the ActualPageSize for the model and the view.
		/// </summary>
		#region ActualPageSize
		[System.Runtime.CompilerServices.ClientNameAttribute("actualPageSize")]
		public int ActualPageSize
		{
			get
			{
				return this._actualPageSize;
			}
			set
			{
				this._actualPageSize = value;
				// Settable like any other property, with no link to the requested size.
				MarkDirty("ActualPageSize");
			}
		}
		#endregion
		/// <summary>
		/// Gets/sets the ConcurrencyTag for the model and the view.
		/// </summary>
		#region ConcurrencyTag
		[System.Runtime.CompilerServices.ClientNameAttribute("concurrencyTag")]
		public string ConcurrencyTag
		{
			get
			{
				return this._concurrencyTag;
			}
			set
			{
				this._concurrencyTag = value;
				MarkDirty("ConcurrencyTag");
			}
		}
		#endregion
		/// <summary>
		/// Gets/sets the IsBatchingEnabled for the model and the view.
		/// </summary>
		#region IsBatchingEnabled
		[System.Runtime.CompilerServices.ClientNameAttribute("isBatchingEnabled")]
		public bool IsBatchingEnabled
		{
			get
			{
				return this._isBatchingEnabled;
			}
			set
			{
				this._isBatchingEnabled = value;
				MarkDirty("IsBatchingEnabled");
			}
		}
		#endregion
	}
}
