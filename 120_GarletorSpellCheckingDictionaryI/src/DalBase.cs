/*
 * Base for data-access classes: it keeps the configuration it is constructed with and lets
 * subclasses open database contexts through it, with or without an entity tracker.
 */
using Garletor.Core.DataAccess;

namespace Garletor.SpellChecking.DictionaryImporter.Dal
{
    internal class DalBase
    {
            private DalConfiguration _dalConfiguration;

            public DalBase(DalConfiguration dalConfiguration)
            {
                _dalConfiguration = dalConfiguration;
            }

            protected DalConfiguration DalConfiguration
            {
                get
                {
                    return _dalConfiguration;
                }
            }

            protected DBContext CreateDBContext()
            {
                return DalConfiguration.CreateDBContext();
            }

            /// <summary>
            /// Passes the tracker unchanged to the configuration's matching overload, so tracked
            /// and untracked contexts use the same connection settings.
            /// </summary>
            protected DBContext CreateDBContext(EntityTracker tracker)
            {
                return DalConfiguration.CreateDBContext(tracker);
            }
    }
}
