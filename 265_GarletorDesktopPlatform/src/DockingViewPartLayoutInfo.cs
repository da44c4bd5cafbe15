namespace Garletor.Desktop.Platform
{
	/// <summary>
	/// Docking layout used for initializing an IDesktopViewPart
	/// </summary>
	public class DockingViewPartLayoutInfo
	{
		/// <summary>
		/// Defaults are visible, pinned and a vertical split; the other members default to null,
		/// zero or the first enum value.
		/// </summary>
		public DockingViewPartLayoutInfo()
		{
			Visible = true;
			Pinned = true;
			ParentGroupStyle = DockingGroupStyle.VerticalSplit;
		}
		
		public bool Visible { get; set; }
		public bool Pinned { get; set; }
		public DockingGroupStyle ParentGroupStyle { get; set; }

		public string TargetConfigurationId { get; set; }
		/// <summary>
		/// Position relative to another part, identified by a string.
		/// </summary>
		public string InsertBefore { get; set; }
		public string InsertAfter { get; set; }

		public DockedLocation PreferredLocation { get; set; }
		public DockingGroupStyle PreferredGroupStyle { get; set; }
	
		public int PreferredWidth { get; set; }
		public int PreferredHeight { get; set; }

		public int MinimumWidth { get; set; }
		public int MinimumHeight { get; set; }

		public bool CreateNewGroup { get; set; }

		/// <summary>
		/// The area of the view the part is docked in.
		/// </summary>
		public DockedArea DockedArea { get; set; }
	}
}
