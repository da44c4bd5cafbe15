using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Packaging.TaskHistory
{
    /// <summary>
    ///     This class provides the metadata that enables the view part to become visible in the <see cref="TelvoDex" /> user interface.
    ///     It is referred to by the <see cref="ViewPartMetadataAttribute" /> that decorates the view part implementation class
    /// </summary>
    internal class FileTaskHistoryViewPartMetadata : IViewPartMetadata
    {
        /// <summary>
        ///     Gets the unique value that identifies this view part.
        /// </summary>
        public string Id => "FilesView_TaskHistoryViewPart";

        /// <summary>
        ///     Gets the unique value that identifies the view that will host this view part.
        /// </summary>
        public string TargetViewId => "FilesView";

        /// <summary>
        ///     Gets the name of the view that will host this view part.
        /// </summary>
        public string TargetViewName => Garletor.Desktop.Platform.StringResources.FilesView_Name;

        /// <summary>
        ///     Gets the name of the view part to display in the user interface.
        /// </summary>
        public string Title { get; set; } = StringResources.FilesView_TaskHistoryViewPart_Name;

        /// <summary>
        ///     Gets the description of the view part.
        /// </summary>
        public string Description { get; set; } = StringResources.FilesView_TaskHistoryViewPart_Description;

        /// <summary>
        /// No special behaviour flags are set, so the host treats this as an ordinary view part.
        /// </summary>
        public ViewPartMetadataFlags Flags => ViewPartMetadataFlags.None;

        /// <summary>
        /// The host creates the view part from this type, so it must stay in step with the class
        /// whose attribute refers to this metadata.
        /// </summary>
        public System.Type ViewPartType => typeof(FileTaskHistoryViewPart);

        /// <summary>
        ///     Gets the icon of the view part to display in the user interface.
        /// </summary>
        public Icon Icon { get; set; } = ImageResources.FilesView_TaskHistoryViewPart_Icon;

        /// <summary>
        /// Gets a collection of layout options where this view part can be initially docked.
        /// </summary>
        public IEnumerable<DockingViewPartLayoutInfo> Layouts { get; } = new List<DockingViewPartLayoutInfo>
        {
            new DockingViewPartLayoutInfo
            {
                // The panel starts docked on the right, placed after the confirmation statistics
                // view part; the sizes are in pixels and the minimums stop the user from shrinking
                // it further.
                PreferredGroupStyle = DockingGroupStyle.Right,
                PreferredHeight = 300,
                MinimumWidth = 200,
                MinimumHeight = 150,
                PreferredLocation = DockedLocation.Right,
                InsertAfter = "FilesView_ConfirmationStatisticsViewPart",
                TargetConfigurationId = string.Empty
            }
        };
    }
}
