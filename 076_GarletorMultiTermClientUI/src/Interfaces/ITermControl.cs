using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Client.UI.Interfaces
{
    /// <summary>
    /// Common interface between TermViewer and TermBrowser.  
    /// </summary>
    public interface ITermControl
    {
        /// <summary>
        /// Occurs when the title of either control has changed.
        /// </summary>
        event TitleChangedHandler TitleChanged;

        /// <summary>
        /// Gets or sets the active termbase.
        /// </summary>
        TermbaseStatus ActiveTermbase { get; set; }

        /// <summary>
        /// Gets or sets the active term.
        /// </summary>
        ITermHit ActiveTerm { get; set; }

        /// <summary>
        /// Performs a refresh on the control.
        /// </summary>
        void Refresh();

        /// <summary>
        /// Gets or sets whether the control is being edited
        /// </summary>
        bool EditorActive { get; set; }

        /// <summary>
        /// Can be used to activate the control after it's shown
        /// </summary>
        void Activate();
		
		/// <summary>
		/// Set or get the context menu for the term viewer control.
		/// </summary>
		IContextMenu ContextMenu { get; set; }
    }
}
