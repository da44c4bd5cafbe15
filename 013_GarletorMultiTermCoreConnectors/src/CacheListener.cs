/*
 * Removes idle entries from the shared concept cache on a timer. cacheCleaner starts a timer that
 * fires at once and then every 1,800,000 ms (30 minutes). Each tick walks a copy of ConceptList,
 * collects the keys whose last access is over 30 minutes old, and then removes each one through
 * removeConcept. exit stops and disposes the timer, so it must run after cacheCleaner has set
 * listenerTimer.
 */
namespace Garletor.MultiTerm.Core.Connectors
{
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.Threading;

    /// <summary>
    /// This class will remove entries from the connector cache that are inactive for more than the specified time.
    /// </summary>
    internal class CacheListener
    {
        private static Timer listenerTimer;
        private static InlineConnectorUtilities currentConcept;
        private static DateTime currentTime;
        private static IDictionaryEnumerator enumerator;
        private static ArrayList cookieList;

        internal static void cacheCleaner()
        {
            //Runs this method every 30 minutes
            listenerTimer = new Timer((o) =>
            {
                cookieList = new ArrayList();
                currentTime = DateTime.Now;
                enumerator = ConceptList.Instance.getConceptEnumerator();
                while (enumerator.MoveNext())
                {
                    currentConcept = (InlineConnectorUtilities)enumerator.Value;
                    // The comparison is positive only once now passes the access time plus 30
                    // minutes: an entry last accessed at 10:00 is queued on a tick at 10:31.
                    int Result = DateTime.Compare(currentTime, currentConcept.getAccessTime().AddMinutes(30));
                    if (Result > 0)
                    {
                        cookieList.Add(enumerator.Key);
                    }
                }
                if (cookieList.Count > 0)
                {
                    foreach (String cookieValue in cookieList)
                    {
                        Trace.WriteLine("Removing object from cache");
                        ConceptList.Instance.removeConcept(cookieValue);
                    }
                }
            }, null, 0, 1800000);
        }

        internal static void exit()
        {
            listenerTimer.Change(0, Timeout.Infinite);
            listenerTimer.Dispose();
            listenerTimer = null;
        }
    }
}
