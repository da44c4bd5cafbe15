namespace Garletor.MultiTerm.Core.Connectors
{
    using System.Collections;
    using System.Threading;

    /// <summary>
    /// This class maintains a cache for inline concepts.
    /// </summary>
    internal sealed class ConceptList : Hashtable
    {
        /// <summary>
        /// A single shared cache keyed by cookie. Creating it also starts the cleaner, so the
        /// cleaner begins on first use of Instance.
        /// </summary>
        private static readonly ConceptList instance = new ConceptList();
        private readonly object syncObject = new object();

        /// <summary>
        /// The constructor is private, so the only instance is the static one.
        /// </summary>
        private ConceptList()
        {
            // This thread only creates the timer and then ends. Later passes run on thread-pool
            // timer callbacks.
            Thread runner = new Thread(CacheListener.cacheCleaner);
            runner.Start();
        }

        internal static ConceptList Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Returns the rendered page for a concept id. The renderer for this cookie is reused from
        /// the cache, or added to it on first use.
        /// </summary>
        internal string getConcept(
            string cookie,
            int conceptID,
            int layoutID,
            string sourceIndex,
            string targetIndex,
            string virtualPath,
            string fullTextSearchString,
            bool forEditing,
            string xrefUrl,
            string entryName,
            out string multimediaId,
            string termbaseEntryClasses = ""
        )
        {
            //Create a new object for the given cookie and check in the cache for its existance
            InlineConnectorUtilities currentConcept = new InlineConnectorUtilities(cookie);
            // Checking for the key and adding it happen under one lock, so two calls with the same
            // cookie cannot both add an entry. Rendering happens outside the lock.
            lock (syncObject)
            {
                currentConcept = GetUserLayoutFromTheCache(cookie, currentConcept);
            }
            //Send control to underlying user layout
            return currentConcept.GetHTML(sourceIndex, targetIndex, layoutID, conceptID, virtualPath, fullTextSearchString, forEditing, xrefUrl, entryName, out multimediaId, termbaseEntryClasses);
        }

        /// <summary>
        /// The caller must hold syncObject. If the cookie is already cached, the cached object is
        /// returned and the fresh one passed in is discarded.
        /// </summary>
        private static InlineConnectorUtilities GetUserLayoutFromTheCache(string cookie, InlineConnectorUtilities currentConcept)
        {
            if (!Instance.ContainsKey(cookie))
            {
                Instance.Add(cookie, currentConcept);
                return currentConcept;
            }
            return (InlineConnectorUtilities)Instance[cookie];
        }

        /// <summary>
        /// Same cache lookup as getConcept, but it renders the default layout.
        /// </summary>
        internal string GetDefaultLayout(out string multimediaId, string cookie, int conceptId, string sourceIndex, string targetIndex, string additionalContent)
        {
            //Create a new object for the given cookie and check in the cache for its existance
            InlineConnectorUtilities currentConcept = new InlineConnectorUtilities(cookie);
            lock (syncObject)
            {
                currentConcept = GetUserLayoutFromTheCache(cookie, currentConcept);
            }
            //Send control to underlying user layout
            return currentConcept.GetDefaultLayout(out multimediaId, cookie, conceptId, sourceIndex, targetIndex, additionalContent);
        }

        /// <summary>
        /// This overload identifies the concept by a string rather than an int id. It does the same
        /// check-and-add inline.
        /// </summary>
        internal string getConcept(
            string cookie,
            string concept,
            int layoutID,
            string sourceIndex,
            string targetIndex,
            string virtualPath,
            string fullTextSearchString,
            bool forEditing,
            string xrefUrl,
            string entryName,
            string termbaseEntryClasses = ""
        )
        {
            //Create a new object for the given cookie and check in the cache for its existance
            InlineConnectorUtilities currentConcept = new InlineConnectorUtilities(cookie);
            lock (syncObject)
            {
                if (!Instance.ContainsKey(cookie))
                {
                    Instance.Add(cookie, currentConcept);
                }
                currentConcept = (InlineConnectorUtilities)Instance[cookie];
            }

            //Send control to underlying user layout
            return currentConcept.GetHTML(sourceIndex, targetIndex, layoutID, concept, virtualPath, fullTextSearchString, forEditing, xrefUrl, entryName, termbaseEntryClasses);
        }

        internal void removeConcept(string cookie)
        {
            lock (syncObject)
            {
                Instance.Remove(cookie);
            }
        }

        /// <summary>
        /// The enumerator walks a copy taken under the lock, so the caller can move through it
        /// after the lock is released while other threads add or remove entries.
        /// </summary>
        internal IDictionaryEnumerator getConceptEnumerator()
        {
            lock (syncObject)
            {
                return new Hashtable(Instance).GetEnumerator();
            }
        }
    }
}
