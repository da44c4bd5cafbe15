/*
 * Controller contract for the viewer: it holds the current termbase and selected term hit as
 * settable state, a flag for an active editor, and Refresh and Activate.
 */
using System.Windows.Forms;

using Garletor.TranslationResourcesApi.TB.Search;
using Garletor.TranslationStudio.Terminology.TermbaseViewer.Common.DataContainers;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.UI.Interfaces
{
    /// <summary>
    /// A controller for the viewer
    /// </summary>
    public interface ITermControl
    {
        TermbaseInfo ActiveTermbase { get; set; }
        TermHit ActiveTerm { get; set; }

        void Refresh();

        bool EditorActive { get; set; }

        void Activate();
    }
}
