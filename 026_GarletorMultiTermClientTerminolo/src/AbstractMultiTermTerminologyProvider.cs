using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml.XPath;
using Garletor.MultiTerm.Client.TerminologyProvider.Permission;
using Garletor.MultiTerm.Core.Contracts;
using Garletor.Terminology.TerminologyProvider.Core;
using log4net;
using Garletor.MultiTerm.Core.Logging;
using System.Reflection;
using Garletor.MultiTerm.Core.XmlProcessor;

namespace Garletor.MultiTerm.Client.TerminologyProvider
{
    /// <summary>
    /// An implementation of the wrapper as described by the 
    /// Provider Wrapper Specification.
    /// </summary>
    public abstract class AbstractMultiTermTerminologyProvider: ITerminologyProvider, IDisposable
    {
        /// <summary>
        /// Logger is static, so one instance is shared by every provider built from this class.
        /// </summary>
        protected static readonly ILog Logger = GenericLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        protected ITerminologyConnectionProvider _terminologyConnector;

        /// <summary>
        /// Filled lazily, so the termbase list is fetched only when GetTermbase or Termbases first
        /// reads Value; a subclass must assign it before either is used.
        /// </summary>
        internal Lazy<List<Termbase>> _termbases;

        #region Properties
        /// <summary>
        /// A protected property, which stores the user ID of the 
        /// connection to the MultiTerm database
        /// </summary>
        protected int ConnectedUserID { get; set; }

        /// <summary>
        /// A protected property, which stores the user cookie of the 
        /// connection to the MultiTerm database
        /// </summary>
        protected string UserCookie { get; set; }

        /// <summary>
        /// A protected property storing the Uri of 
        /// the MultiTerm server (UnqualifiedUri)
        /// </summary>
        protected Uri UnqualifiedUri { get; set; }

        /// <summary>
        /// A protected object storing the credentials, 
        /// which will be used to automatically connect 
        /// to the MultiTerm Server
        /// </summary>
        protected TerminologyProviderCredential TerminologyCredential { get; set; }

        /// <summary>
        /// The name of the implemented provider. This is
        /// freely definable by the developer, e.g. MultiTerm
        /// </summary>
        public string Name { get; protected set; }

        /// <summary>
        /// The Uri of the implmente TerminologyProvider
        /// </summary>
        public Uri Uri { get; protected set; }

        /// <summary>
        /// The current user privilege
        /// </summary>
        protected UserPrivilege Privilege { get; set; }

        public bool IsConnected { get; protected set; }

        protected internal ITerminologyConnectionProvider TerminologyConnector
        {
            get { return _terminologyConnector; }
        }
        #endregion Properties

       #region Constructors
        public AbstractMultiTermTerminologyProvider(Uri url)
        {
            this.Uri = url;
            // UnqualifiedUri is derived from Uri, so Uri must be set first; the Uri constructor
            // throws if UnqualifyUri returns something that does not parse.
            this.UnqualifiedUri = new Uri(MultiTermTerminologyProviderFactory.UnqualifyUri(this.Uri));
        }

        public AbstractMultiTermTerminologyProvider(Uri url, TerminologyProviderCredential credential)
        {
            // Failing here keeps Connect() from later passing a null credential through to the
            // abstract Connect.
            if (credential == null)
            {
                throw new InvalidCredentialsException(PluginResources.Error_InvalidLoginDetails, url);
            }
            this.TerminologyCredential = credential;
            this.Uri = url;
            this.UnqualifiedUri = new Uri(MultiTermTerminologyProviderFactory.UnqualifyUri(this.Uri));
        } 
        #endregion Constructors



        #region Abstract Methods
        /// <summary>
        /// Connect to the terminology provider through a terminology
        /// provider credential, which does not require a termbase 
        /// to be included.
        /// </summary>
        /// <param name="credential"></param>
        /// <returns></returns>
        public abstract bool Connect(TerminologyProviderCredential credential);
        #endregion Abstract Methods

        #region Interface Implementations

        /// <summary>
        /// Disconnects from the the terminology provider.
        /// </summary>
        /// <returns>
        /// True if connection was successfully suspended.
        /// </returns>
        public abstract bool Disconnect();


        /// <summary>
        /// Connects to the specified termbase.
        /// </summary>
        /// <param name="termbase"></param>
        /// <returns></returns>
        /// <exception cref="ConnectionException"></exception>
        internal abstract bool ConnectTermbase(ITermbase termbase, ref int userId);


        /// <summary>
        /// Names are compared exactly and case-sensitively; SingleOrDefault throws if two termbases
        /// share a name, and null is returned when none matches.
        /// </summary>
        public virtual ITermbase GetTermbase(string name)
        {
            var termbase = this._termbases.Value.SingleOrDefault(t => t.TermbaseInfo.Name == name);
            if (termbase != null)
            {
                // A match is connected before it is returned, so every call can open a new server
                // connection.
                return termbase.Connect();
            }
            return null;
        }

        /// <summary>
        /// Collection of termbases available to the current user.
        /// </summary>
        public ITermbaseInfo[] Termbases
        {
            get
            {
                // A new array is built on each read, so changes to it do not reach the cached
                // list.
                return this._termbases.Value.Select(t => t.TermbaseInfo).ToArray();
            }
        }
       

        /// <summary>
        /// Connects to the termbase provider host.
        /// </summary>
        /// <returns>
        /// True if connection was successfully established.
        /// </returns>
        /// <exception cref="InvalidCredentialsException"></exception>
        /// <exception cref="ConnectionException"></exception>
        public bool Connect()
        {
            // Uses the credential stored by the constructor; after the single-argument constructor
            // this is null, and the outcome depends on the subclass.
            return this.Connect(this.TerminologyCredential);
        }





        #endregion Interface Implementations


        #region Termbase Search
        /// <summary>
        /// Creates a new Termbase search, encapsuling both
        /// repeating and complex search behavior.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="ConnectionException"></exception>
        internal TermbaseSearch GetTermbaseSearch()
        {
            // The search gets the connector as it is now; after Dispose it is null.
            return new TermbaseSearch(this._terminologyConnector);
        }


        #endregion Termbase Search

        #region IDisposable Membranes
        /// <summary>
        /// Disconnect runs before the connector is released because a subclass may still need it to
        /// end the session. Setting the field to null makes a second Dispose skip the connector.
        /// </summary>
        public virtual void Dispose()
        {
            //call the dispose method and destroy all allocated objects.
            this.Disconnect();
            if (this._terminologyConnector != null)
            {
                this._terminologyConnector.Dispose();
                this._terminologyConnector = null;
            }
        } 
        #endregion IDisposable Membranes

        public bool IsTermbaseUpToDate(string termbase, ref bool updatable, ref bool newerVersion)
        {
            // The server call needs a valid UserCookie, which exists only after a successful
            // Connect.
            if (false == this.IsConnected)
            {
                throw new ConnectionException(this.Uri);
            }

            // Both ref flags are overwritten by the server's out values; what callers pass in is
            // ignored.
            return this.TerminologyConnector.ServerIsTermbaseFileUpToDateEx(UserCookie, termbase, out updatable, out newerVersion);
        }


        #region Termbase Methods
        internal virtual void DisconnectTermbase(ITermbase termbase)
        {
            // Errors are swallowed so disconnecting a termbase that is already gone or unreachable
            // never throws to the caller.
            try
            {
                _terminologyConnector.ServerDisconnect(this.UserCookie, termbase.TermbaseInfo.Id);
            }
            catch (Exception)
            {
                
            }
        }

        #endregion Termbase Methods





        /// <summary>
        /// Reads the language indexes the termbase cookie grants access to; an empty index list
        /// gives an empty result.
        /// </summary>
        internal List<IIndex> GetTermbaseReadIndexes(Termbase termbase)
        {
            string indexesXml;
            this._terminologyConnector.TermbaseLanguagesRead(termbase.Cookie, out indexesXml);

            return LanguageIndex.FromXml(indexesXml);
        }

        internal IEntry GetEntry(Termbase termbase, int id)
        {
            // The entry arrives compressed and has to be decompressed before parsing. Null is
            // returned when no entry entity can be read.
            string xmlEntry = this._terminologyConnector.TermbaseGetConcept(termbase.Cookie, id, ConnectedUserID, false, false);
            xmlEntry = EntryXmlProcessor.DecompressEntryXml(xmlEntry);
            var entryEntity = EntryXmlProcessor.GetEntryEntity(xmlEntry);
            if (entryEntity != null)
            {
                return new Entry(xmlEntry, entryEntity);
            }
            return null;
        }

        internal string GetCatalogXml(Termbase termbase, int objectID)
        {
            return this._terminologyConnector.GetObjectXMLRepresentation(termbase.Cookie,
                                                                    this.ConnectedUserID,
                                                                    objectID);
        }

        /// <summary>
        /// Overload for well-known catalog objects, whose enum value doubles as the object ID.
        /// </summary>
        internal string GetCatalogXml(Termbase termbase, CatalogObjects catalogObject)
        {
            return this._terminologyConnector.GetObjectXMLRepresentation(termbase.Cookie,
                                                                    this.ConnectedUserID,
                                                                    (int)catalogObject);
        }

        /// <summary>
        /// Returns every catalog object of one type, with descriptions only when includeDescription
        /// is true.
        /// </summary>
        internal string GetCatalogXmlForType(Termbase termbase, CatalogObjects catalogObject, bool includeDescription)
        {
            return this._terminologyConnector.GetCatalogXMLRepresentationForType(termbase.Cookie,
                                                                        this.ConnectedUserID,
                                                                        (int)catalogObject,
                                                                        includeDescription);
        }

        internal void SetActiveFilter(Termbase termbase, int filterId)
        {
            this.TerminologyConnector.TermbaseActivateFilter(termbase.Cookie, filterId);
        }

        internal void DeactiveFilters(Termbase termbase)
        {
            int filterId;
            TerminologyConnector.TermbaseGetActiveFilter(termbase.Cookie, out filterId);
            // The server reports 0 when no filter is active, so deactivation is skipped in that
            // case.
            if (filterId != 0)
            {
                TerminologyConnector.TermbaseDeactivateFilter(termbase.Cookie, filterId);
            }
        }

        /// <summary>
        /// Returns 0 when no filter is active.
        /// </summary>
        internal int GetActiveFilterId(Termbase termbase)
        {
            int filterId;
            TerminologyConnector.TermbaseGetActiveFilter(termbase.Cookie, out filterId);
            return filterId;
        }


        #region Permission
        /// <summary>
        /// Built from the current privilege and the termbase cookie, so create it after connecting.
        /// </summary>
        internal AccessPermission CreateTermbaseAccessPermission(Termbase termbase)
        {
            return new AccessPermission(this.TerminologyConnector, this.Privilege, termbase.Cookie);
        }
        #endregion Permission
    }
}
