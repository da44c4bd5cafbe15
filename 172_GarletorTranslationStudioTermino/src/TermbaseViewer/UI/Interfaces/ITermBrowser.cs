/*
 * Declares the contract for a term browser control, which extends ITermControl with its
 * BrowseListControl list and a TermSelected event.
 */
using Garletor.TranslationStudio.Terminology.TermbaseViewer.Base;
using Garletor.TranslationStudio.Terminology.TermbaseViewer.UI.Browser;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.UI.Interfaces
{
  public interface ITermBrowser : ITermControl
  {
    BrowseListControl List { get; }

    event TermSelectedHandler TermSelected;
  }
}
