using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Editor
{
    /// <summary>
    /// The services the settings service follows (captured by RegisterEvents) and the termbase last reported active.
    /// </summary>
    internal partial class SettingsService
    {
        private ITermbaseService _TermbaseService;
        private ITermService _TermService;
        private TermbaseStatus _ActiveTermbase;
    }
}
