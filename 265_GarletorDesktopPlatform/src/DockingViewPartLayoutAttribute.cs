using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Validation;
using System;

namespace Garletor.Desktop.Platform
{
	/// <summary>
	/// Specifies the layout of DockingViewParts.
	/// 
	/// A <see cref="ViewPartManager"/> can configure ViewParts by attaching one or designared
	/// DockingViewPartLayoutAttributes to it.
	/// </summary>
	[AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
	public sealed class DockingViewPartLayoutAttribute : AuxiliaryExtensionAttribute
	{
		#region private member variables
		/// <summary>
		/// Ids default to empty rather than null, so an attribute that never sets them still yields
		/// non-null strings.
		/// </summary>
		private string _targetViewId = string.Empty;
		private string _targetConfigurationId = string.Empty;
		private string _insertBefore = string.Empty;
		private string _insertAfter = string.Empty;
		/// <summary>
		/// Unlike DockingViewPartLayoutInfo, this attribute defaults to Bottom and a 100 by 100
		/// preferred size; the info class defaults these to the enum's zero value and 0.
		/// </summary>
		private DockedLocation _preferredLocation = DockedLocation.Bottom;
		/// <summary>
		/// Left at the enum's zero value when not set.
		/// </summary>
		private DockingGroupStyle _preferredGroupStyle;
		private int _preferredWidth = 100;
		private int _preferredHeight = 100;
		/// <summary>
		/// Left at the enum's zero value, not null, even though the summary below speaks of null.
		/// </summary>
		private DockedArea _dockedArea;
		/// <summary>
		/// Minimum sizes default to 0, meaning no minimum is requested unless set.
		/// </summary>
		private int _minimumWidth;
		private int _minimumHeight;
		private bool _createNewGroup;
		/// <summary>
		/// Visible and pinned both default to true, matching DockingViewPartLayoutInfo.
		/// </summary>
		private bool _visible = true;
		private bool _pinned = true;
		/// <summary>
		/// Parent group style defaults to VerticalSplit in both this attribute and the info class;
		/// keep them in step if either changes.
		/// </summary>
		private DockingGroupStyle _parentGroupStyle = DockingGroupStyle.VerticalSplit;
		#endregion

		#region Public Interface
		/// <summary>
		/// Default constructor.
		/// </summary>
		public DockingViewPartLayoutAttribute() {}

		/// <summary>
		/// The id of the view in which the ViewPart is to be placed.
		/// For example, this could be the string that represents <see cref="StudioWindow.ProjectsViewId"/> if the view part is to appear in the Projects View.
		/// </summary>
		public string TargetViewId
		{
			get { return _targetViewId; }
			set { _targetViewId = value; }
		}

		/// <summary>
		/// The id of the view configuration in which the view part is to appear.
		/// For example, this could be the string that represents <see cref="StudioWindow.TranslationMemoryConfigId"/> if the view part is to appear in the Translation Memory View configuration.
		/// </summary>
		public string TargetConfigurationId
		{
			get { return _targetConfigurationId; }
			set { _targetConfigurationId = value; }
		}

		/// <summary>
		/// The dockable area in which a stand alone view part is to appear.
		/// This will be null if the view part is to appear in a view (not a view configuration).
		/// </summary>
		public DockedArea DockedArea
		{
			get { return _dockedArea; }
			set { _dockedArea = value; }
		}

		/// <summary>
		/// The locaiton of view part in the view (not a view configuration).
		/// </summary>
		public string InsertBefore
		{
			get { return _insertBefore; }
			set { _insertBefore = value; }
		}

		/// <summary>
		/// The location of view part in the view (not a view configuration).
		/// </summary>
		public string InsertAfter
		{
			get { return _insertAfter; }
			set { _insertAfter = value; }
		}

		/// <summary>
		/// The preferred location of the view part.
		/// </summary>
		public DockedLocation PreferredLocation
		{
			get { return _preferredLocation; }
			set { _preferredLocation = value; }
		}

		/// <summary>
		/// The preferred group style of the ViewPart.
		/// </summary>
		public DockingGroupStyle PreferredGroupStyle
		{
			get { return _preferredGroupStyle; }
			set { _preferredGroupStyle = value; }
		}

		/// <summary>
		/// The preferred width of the view part.
		/// </summary>
		public int PreferredWidth
		{
			get { return _preferredWidth; }
			set { _preferredWidth = value; }
		}

		/// <summary>
		/// The preferred height of the view part.
		/// </summary>
		public int PreferredHeight
		{
			get { return _preferredHeight; }
			set { _preferredHeight = value; }
		}

		/// <summary>
		/// Visible state of the ViewPart.
		/// </summary>
		public bool Visible
		{
			get { return _visible; }
			set { _visible = value; }
		}

		/// <summary>
		/// Pinned state of the ViewPart.
		/// </summary>
		public bool Pinned
		{
			get { return _pinned; }
			set { _pinned = value; }
		}

		/// <summary>
		/// The minimum width of the view part.
		/// </summary>
		public int MinimumWidth
		{
			get { return _minimumWidth; }
			set { _minimumWidth = value; }
		}

		/// <summary>
		/// The minimum height of the view part.
		/// </summary>
		public int MinimumHeight
		{
			get { return _minimumHeight; }
			set { _minimumHeight = value; }
		}

		/// <summary>
		/// Specifies whether this view part is to be placed in a new grouping.
		/// </summary>
		public bool CreateNewGroup
		{
			get { return _createNewGroup; }
			set { _createNewGroup = value; }
		}

		/// <summary>
		/// The style of the group in which the view part is to appear.
		/// </summary>
		public DockingGroupStyle ParentGroupStyle
		{
			get { return _parentGroupStyle; }
			set { _parentGroupStyle = value; }
		}
		#endregion
	}
}
