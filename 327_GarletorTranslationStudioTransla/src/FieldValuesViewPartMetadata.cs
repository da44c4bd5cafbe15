using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
	#region Documentation

	/// <summary>
	/// TM manager field values view part metadata.
	/// </summary>
	#endregion
	internal class FieldValuesViewPartMetadata : IViewPartMetadata
	{
		#region Implementation of IViewPartMetadata

		/// <summary>
		/// View part id (it is supposed to be unique for <see cref="ViewPartMetadata"/>.
		/// </summary>
		public string Id
		{
			// Combines the target view id with the part name, so it stays distinct from the
			// filter/search part registered on the same view.
			get { return "TranslationMemoryManagerView.FieldValuesViewPart"; }
		}

		/// <summary>
		/// Target view id.
		/// </summary>
		public string TargetViewId
		{
			// Must match the id of the manager view exactly, or the part attaches to no view; the
			// filter/search part uses the same value.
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
        public string Title { get; set; } = StringResources.TmmFieldValuesViewPart_Name;

        /// <summary>
        /// View part description.
        /// </summary>
        public string Description { get; set; } = StringResources.TmmFieldValuesViewPart_Description;

        /// <summary>
        /// View part icon.
        /// </summary>
        public Icon Icon { get; set; } = ImageResources.documents_gear;

        /// <summary>
        /// View part flags
        /// </summary>
        public ViewPartMetadataFlags Flags
        {
			// Only this flag is set, so the part is listed on the views menu and carries no other
			// platform behaviour.
			get { return ViewPartMetadataFlags.DisplayOnViewsMenu; }
		}

		/// <summary>
		/// View part type (has to implement <see cref="IViewPart"/> and for ease of use
		/// can extend <see cref="AbstractViewPart"/>.
		/// </summary>
		public System.Type ViewPartType
		{
			// The platform creates this type itself, so its constructor arguments have to be ones
			// the platform can supply.
			get { return typeof(FieldValuesViewPart); }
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
                        // A single layout, with no fallback entry, placing the part on the right
                        // at 260 wide and never narrower than 200 or shorter than 150. An empty
                        // configuration id does not bind it to any particular configuration.
                        PreferredGroupStyle = DockingGroupStyle.Stacked,
                        PreferredLocation = DockedLocation.DockedRight,
                        PreferredWidth = 260,
                        MinimumWidth = 200,
                        MinimumHeight = 150,
                        TargetConfigurationId = string.Empty
                    }
                };

        #endregion
    }
}
