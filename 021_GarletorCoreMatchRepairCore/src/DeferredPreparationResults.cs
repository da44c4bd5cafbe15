using System.Collections.Generic;
using System.Linq;

namespace Garletor.Core.MatchRepair.Core
{
    /// <summary>
    /// Results from deferred preparation
    /// </summary>
    public class DeferredPreparationResults
    {
        /// <summary>
        /// Public field rather than a property; it is not initialized here, so it stays null until
        /// a caller assigns a list.
        /// </summary>
        public List<RepairOperationDetails> DeferredRepairs;
    }
}
