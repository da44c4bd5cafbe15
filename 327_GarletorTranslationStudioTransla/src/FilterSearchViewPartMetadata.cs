using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
	#region Documentation

	/// <summary>
	/// TM manager filter view part metadata.
	/// </summary>
	#endregion
	internal class FilterSearchViewPartMetadata : IViewPartMetadata
	{
		#region Implementation of IViewPartMetadata

		/// <summary>
		/// View part id (it is supposed to be unique for <see cref="ViewPartMetadata"/>.
		/// </summary>
		public string Id
		{
			// Shares its prefix with the field-values part, since both belong to the same view;
			// the full id has to stay distinct.
			get { return "TranslationMemoryManagerView.FilterSearchViewPart"; }
		}

		/// <summary>
		/// Target view id.
		/// </summary>
		public string TargetViewId
		{
			// Must be the same view id that the field-values part uses, so both panels end up in
			// the same window.
			get { return "TranslationMemoryManagerView"; }
		}

		/// <summary>
		/// Target view name.
		/// </summary>
		public string TargetViewName
		{
			get { return Garletor.Desktop.Platform.StringResources.TranslationMemoryManagerView_Name; }
		}

        /// <summary>
        /// View part title.
        /// </summary>
        public string Title { get; set; } = StringResources.TmmFilterSearchViewPart_Name;

        /// <summary>
        /// View part description.
        /// </summary>
        public string Description { get; set; } = StringResources.TmmFilterSearchViewPart_Description;

        /// <summary>
        /// View part icon.
        /// </summary>
        public Icon Icon { get; set; } = ImageResources.TmFilterSearchViewPart_Icon;

        /// <summary>
        /// View part flags
        /// </summary>
        public ViewPartMetadataFlags Flags
        {
			// Shown on the views menu and nothing more, the same as the field-values part.
			get { return ViewPartMetadataFlags.DisplayOnViewsMenu; }
		}

		/// <summary>
		/// View part type (has to implement <see cref="IViewPart"/> and for ease of use
		/// can extend <see cref="AbstractViewPart"/>.
		/// </summary>
		public System.Type ViewPartType
		{
			get { return typeof(FilterSearchViewPart); }
		}

        /// <summary>
        /// Get the view part layouts (where to preferably place the new views).
        /// There can be more then one layout - if the first one is not possible to place the new
        /// view it will try the second, and so on until it finds a valid layout.
        /// </summary>
        public IEnumerable<DockingViewPartLayoutInfo> Layouts { get; } =

            new List<DockingViewPartLayoutInfo>()
                {
                    new DockingViewPartLayoutInfo
                    {
                        // Docks on the left, opposite the field-values part. Height is preferred
                        // and held to a minimum of 201, so the part never shrinks below its
                        // starting height. No preferred width is given, so only the 200 minimum
                        // bounds the width.
                        PreferredGroupStyle = DockingGroupStyle.Stacked,
                        PreferredLocation = DockedLocation.DockedLeft,
                        PreferredHeight = 201,
                        MinimumWidth = 200,
                        MinimumHeight = 201,
                        TargetConfigurationId = string.Empty
                    }
                };

        #endregion
    }
}
