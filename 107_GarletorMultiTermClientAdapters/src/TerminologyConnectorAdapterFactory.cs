/*
 * Creates adapters: one method wraps an existing connector object, and the other two return fresh
 * MultiTermServer2010Adapter instances that create their own connectors.
 */
using System.Collections.Generic;
using Garletor.MultiTerm.Client.Connectors;

namespace Garletor.MultiTerm.Client.Adapters
{
    public class TerminologyConnectorAdapterFactory
    {
        /// <summary>
        /// Matches by full type name, so only an exact TerminologyConnector gets wrapped; null or
        /// any other type, including a subclass, returns null.
        /// </summary>
        public static ITerminologyConnectorAdapter GetAdapterFromConnector(object terminologyConnector)
        {
            if (terminologyConnector == null) return null;

            string connectorType = terminologyConnector.GetType().ToString();

            if (connectorType == typeof(TerminologyConnector).ToString())
            {
                return new MultiTermServer2010Adapter((ITerminologyConnector)terminologyConnector);
            }

            return null;
        }

        /// <summary>
        /// Each call builds a new list holding one new adapter.
        /// </summary>
        public static List<ITerminologyConnectorAdapter> GetAvailableAdapters()
        {
            List<ITerminologyConnectorAdapter> result = new List<ITerminologyConnectorAdapter>();
            result.Add(new MultiTermServer2010Adapter());
            
            return result;
        }

        public static ITerminologyConnectorAdapter GetLatestClientAdapter()
        {
            return new MultiTermServer2010Adapter();
        }
    }
}
