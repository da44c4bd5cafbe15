using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Editor.Terminology.TermbaseViewer
{
    /// <summary>
    /// <see cref="IViewPartMetadata"/> implementation for the <see cref="TermBaseViewPart"/>.
    /// </summary>
    class TermBaseViewPartXViewPartMetadata : IViewPartMetadata
    {
        #region IViewPart Members

        /// <summary>
        /// The unique id for the <see cref="TermBaseViewPart"/>.
        /// </summary>
        public string Id
        {
            // This Id identifies the panel to the host and is kept as it stands, so changing it
            // may detach saved layouts.
            get { return "Editor.MultiTermViewPart"; }
        }

        /// <summary>
        /// The unique id of the view on which to place the <see cref="TermBaseViewPart"/>.
        /// Leave <c>null</c> if you want to show the view part regardless of the type of view that is open.
        /// </summary>
        public string TargetViewId
        {
            // Restricts the panel to the editor view rather than showing it for every view.
            get { return "EditorView"; }
        }

        /// <summary>
        /// The name of the view on which to place the <see cref="TermBaseViewPart"/>.
        /// </summary>
        public string TargetViewName
        {
            get { return Garletor.Desktop.Platform.StringResources.EditorView_Name; }
        }

        /// <summary>
        /// Gets the title of the <see cref="TermBaseViewPart"/>.
        /// </summary>
        public string Title { get; set; } = StringResources.MultiTermViewPart_Name;

        /// <summary>
        /// Gets the description of the <see cref="TermBaseViewPart"/>.
        /// </summary>
        public string Description { get; set; } = StringResources.MultiTermViewPart_Description;

        /// <summary>
        /// Gets the icon of the <see cref="TermBaseViewPart"/>.
        /// </summary>
        public System.Drawing.Icon Icon { get; set; } = ImageResources.MultiTermViewPart_Icon;

        /// <summary>
        /// A hint to the application on how to visualize the IViewPart.
        /// </summary>
        public ViewPartMetadataFlags Flags
        {
            get { return ViewPartMetadataFlags.None; }
        }

        /// <summary>
        /// The concrete type of the view part.
        /// </summary>
        public Type ViewPartType => typeof(TermBaseViewPartX);

        /// <summary>
        /// Gets the docking layout information.
        /// </summary>
        public IEnumerable<DockingViewPartLayoutInfo> Layouts { get; } = new List<DockingViewPartLayoutInfo>
        {
            new DockingViewPartLayoutInfo
            {
                // Docked at the bottom and minimized by default; the preferred size of 650 by 500
                // must stay above the 300 by 150 minimum.
                PreferredLocation = DockedLocation.DockedBottom,
                PreferredGroupStyle = DockingGroupStyle.Minimized,
                PreferredHeight = 500,
                PreferredWidth = 650,
                MinimumWidth = 300,
                MinimumHeight = 150,
                Pinned = false,
                TargetConfigurationId = string.Empty
            }
        };

        #endregion IViewPart Members
    }
}
