using System;

namespace Garletor.MultiTerm.Convert.Api
{
    /// <summary>
    /// How the wizard handles processing of a conversion.
    /// </summary>
    public enum ProcessStyles
    {
        NoProcess = 0,
        PerformProcess = 1,
        /// <summary>
        /// ProcessWithWizard uses this style; the other two are chosen by callers.
        /// </summary>
        PerformProcessOnly = 2
    }
}
