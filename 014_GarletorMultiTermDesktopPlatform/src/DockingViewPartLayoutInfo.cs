namespace Garletor.MultiTerm.Desktop.Platform
{
	/// <summary>
	/// Specifies the layout of <see cref="IDockingViewPart"/>.
	/// 
	/// An <see cref="IDockingViewPart"/> can query a <see cref="IViewPartManager"/> to retrieve a
	/// custom configured instance of an IDockingViewPartLayoutInfo which it can respect during
	/// initialization.
	/// </summary>
	public class DockingViewPartLayoutInfo
	{
		#region private member variables
		/// <summary>
		/// Insert ids default to null here, whereas the attribute defaults them to empty strings;
		/// callers should treat both as unset.
		/// </summary>
		private string _insertBefore;
		private string _insertAfter;
		/// <summary>
		/// Location, group style, sizes and docked area all start at their zero values unless
		/// copied from an attribute.
		/// </summary>
		private DockedLocation _preferredLocation;
		private DockingGroupStyle _preferredGroupStyle;
		private int _preferredWidth;
		private int _preferredHeight;
		private DockedArea _dockedArea;
		private int _minimumWidth;
		private int _minimumHeight;
		private bool _createNewGroup;
		/// <summary>
		/// Visible, Pinned and ParentGroupStyle share the attribute's defaults, so an info built
		/// without an attribute behaves like an unconfigured attribute.
		/// </summary>
		private bool _visible = true;
		private bool _pinned = true;
		private DockingGroupStyle _parentGroupStyle = DockingGroupStyle.VerticalSplit;
		#endregion

		#region Public Interface

		/// <summary>
		/// The dockable area to be initially displayed (if specified).
		/// </summary>
		public DockedArea DockedArea
		{
			get { return _dockedArea; }
			set { _dockedArea = value; }
		}

		/// <summary>
		/// The ID of the view part to insert before.
		/// </summary>
		public string InsertBefore
		{
			get { return _insertBefore; }
			set { _insertBefore = value; }
		}

		/// <summary>
		/// The ID of the view part to insert after.
		/// </summary>
		public string InsertAfter
		{
			get { return _insertAfter; }
			set { _insertAfter = value; }
		}

		/// <summary>
		/// The preferred location for the view part.
		/// </summary>
		public DockedLocation PreferredLocation
		{
			get { return _preferredLocation; }
			set { _preferredLocation = value; }
		}

		/// <summary>
		/// The preferred group style of the parent grouping to use.
		/// </summary>
		public DockingGroupStyle PreferredGroupStyle
		{
			get { return _preferredGroupStyle; }
			set { _preferredGroupStyle = value; }
		}

		/// <summary>
		/// The preferred width for the view part itself - or the part of the group that the view part occupies e.g. the tab width.
		/// </summary>
		public int PreferredWidth
		{
			get { return _preferredWidth; }
			set { _preferredWidth = value; }
		}

		/// <summary>
		/// The preferred height for the view part itself, or the part of the group that the view part occupies e.g. the tab height.
		/// </summary>
		public int PreferredHeight
		{
			get { return _preferredHeight; }
			set { _preferredHeight = value; }
		}

		/// <summary>
		/// Determines whether the view part is 'visible' i.e. not collapsed.
		/// </summary>
		public bool Visible
		{
			get { return _visible; }
			set { _visible = value; }
		}

		/// <summary>
		/// Determines whether the view part is pinned when first displayed.
		/// </summary>
		public bool Pinned
		{
			get { return _pinned; }
			set { _pinned = value; }
		}

		/// <summary>
		/// The mininum width for the view part itself, or the part of the group that the view part occupies e.g. the tab width. This value is used when the view part is docked
		/// vertically - i.e. the user is dragging from left to right, top to bottom.
		/// </summary>
		public int MinimumWidth
		{
			get { return _minimumWidth; }
			set { _minimumWidth = value; }
		}

		/// <summary>
		/// The mininum height for the view part itself, or the part of the group that the view part occupies e.g. the tab height. This value is used when the view part is docked
		/// vertically - i.e. the user is dragging from left to right, top to bottom.
		/// </summary>
		public int MinimumHeight
		{
			get { return _minimumHeight; }
			set { _minimumHeight = value; }
		}

		/// <summary>
		/// Determines whether the view part is grouped with other parts.s
		/// </summary>
		public bool CreateNewGroup
		{
			get { return _createNewGroup; }
			set { _createNewGroup = value; }
		}

		/// <summary>
		/// The group style of the parent container in which this view part is to appear.
		/// </summary>
		public DockingGroupStyle ParentGroupStyle
		{
			get { return _parentGroupStyle; }
			set { _parentGroupStyle = value; }
		}
		#endregion
	}
}
