/*
 * Exposes a list of maintenance sessions read-only by wrapping it, so later changes to that list
 * show through.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager
{
    public class MaintenanceSessionCollection : ReadOnlyCollection<IMaintenanceSession>
    {
        public MaintenanceSessionCollection(List<IMaintenanceSession> list)
            : base(list)
        {
        }
    }
}
