using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Editor.Ribbons
{
    /// <summary>
    /// The services the ribbon reads and follows, given when it is made.
    /// </summary>
    public partial class DisplayRibbon
    {
        private readonly ITermbaseService _TermbaseService;
        private readonly ITermService _TermService;
    }
}
