using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager
{
	/// <summary>
	/// The translation memory explorer: a folder tree together with the management objects under
	/// each folder.
	/// </summary>
	public interface ITranslationMemoryExplorer
    {
        /// <summary>
        /// Raised when the tree selection changes. After it fires, read SelectedFolder and
        /// SelectedManagementObject again.
        /// </summary>
        event EventHandler SelectedNodeChanged;

        /// <summary>
        /// Gets the <see cref="TmExplorerFolder"/> for the currently selected node in the Explorer's tree view.
        /// </summary>
        TmExplorerFolder SelectedFolder { get; }

        /// <summary>
        /// Gets the list of child managment objects for a given folder
        /// </summary>
        IList<IManagementObject> GetChildManagementObjects(TmExplorerFolder folder);

        /// <summary>
        /// Gets or sets the selected ManagementObject in the Explorer.
        /// </summary>
        IManagementObject SelectedManagementObject { get; set; }

        /// <summary>
        /// Refreshes the Explorer.
        /// </summary>
        void Refresh();
    }
}
