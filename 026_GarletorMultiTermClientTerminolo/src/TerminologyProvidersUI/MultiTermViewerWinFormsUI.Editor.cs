using Garletor.MultiTerm.Core.Common.Interfaces;

namespace Garletor.MultiTerm.Client.TerminologyProvider.TerminologyProvidersUI
{
    public partial class MultiTermViewerWinFormsUI
    {
        /// <summary>
        /// The mini editor the control shows; made on first use, dropped when there is no termbase to show.
        /// </summary>
        private MiniEditor.MiniEditor _miniEditor;

        /// <summary>
        /// The provider's termbase as the term access loader opened it for the language direction of
        /// <see cref="Initialize"/>.
        /// </summary>
        private ITermbaseInfo _termbaseInfo;
    }
}
