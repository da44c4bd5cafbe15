/*
 * Notification signature carrying the TermbaseInfo of the newly active termbase.
 */
using Garletor.TranslationStudio.Terminology.TermbaseViewer.Common.DataContainers;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.UI.Interfaces
{
    public delegate void TermbaseChangedHandler(TermbaseInfo termbase);
}
