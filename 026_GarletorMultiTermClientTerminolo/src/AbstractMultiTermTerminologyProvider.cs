using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml.XPath;
using Garletor.MultiTerm.Client.TerminologyProvider.Entry;
using Garletor.MultiTerm.Client.TerminologyProvider.Permission;
using Garletor.MultiTerm.Client.TerminologyProvider.Termbase;
using Garletor.MultiTerm.Client.TerminologyProvider.TerminologyPrioviders;
using Garletor.MultiTerm.Core.Contracts;
using Garletor.Terminology.TerminologyProvider.Core;
using log4net;
using Garletor.MultiTerm.Core.Logging;
using System.Reflection;
using Garletor.MultiTerm.Core.XmlProcessor;
using Garletor.MultiTerm.Core.Entities;
using Garletor.MultiTerm.Core.Settings;
using Garletor.MultiTerm.Core.Utilities;
using Garletor.Core.Globalization;

namespace Garletor.MultiTerm.Client.TerminologyProvider
{
    /// <summary>
    /// An implementation of the wrapper as described by the 
    /// Provider Wrapper Specification: one provider for one termbase, which
    /// <see cref="Initialize(TerminologyProviderCredential)"/> connects to.
    /// </summary>
    public abstract class AbstractMultiTermTerminologyProvider: IMultiTermTerminologyProvider, IDisposable
    {
        /// <summary>
        /// Logger is static, so one instance is shared by every provider built from this class.
        /// </summary>
        protected static readonly ILog Logger = GenericLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        protected ITerminologyConnectionProvider _terminologyConnector;

        private Definition _definition;
        private IFilterDefinition _activeFilter;

        /// <summary>
        /// The termbase the provider works on; its cookie is set when the provider is initialized.
        /// </summary>
        internal MultiTermTermbase Termbase { get; }

        #region Properties
        /// <summary>
        /// A protected property, which stores the user ID of the 
        /// connection to the MultiTerm database
        /// </summary>
        protected int ConnectedUserId { get; set; }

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
        /// The termbase's description.
        /// </summary>
        public string Description { get; protected set; }

        /// <summary>
        /// The termbase's id: its file path, or its physical name on the server.
        /// </summary>
        public string Id { get; protected set; }

        public bool IsReadOnly => IsInitialized && TerminologyConnector.TermbaseIsReadOnly(Termbase.Cookie);

        public bool SearchEnabled { get; protected set; }

        /// <summary>
        /// True once <see cref="Initialize(TerminologyProviderCredential)"/> connected the termbase, until
        /// <see cref="Uninitialize"/>.
        /// </summary>
        public bool IsInitialized { get; protected set; }

        /// <summary>
        /// The provider is active while it is connected to its termbase.
        /// </summary>
        public bool Active => IsInitialized && Termbase.IsConnected;

        /// <summary>
        /// True when the engine refused the termbase as expired.
        /// </summary>
        public bool Expired => Termbase.Expired;

        /// <summary>
        /// Whether the provider is the default one of its project, as <see cref="SetDefault"/> set it.
        /// </summary>
        public bool IsDefault { get; private set; }

        /// <summary>
        /// The current user privilege
        /// </summary>
        protected UserPrivilege Privilege { get; set; }


        protected internal ITerminologyConnectionProvider TerminologyConnector
        {
            get { return _terminologyConnector; }
        }
        #endregion Properties

       #region Constructors
        public AbstractMultiTermTerminologyProvider(Uri url)
        {
            this.Termbase = new MultiTermTermbase(this);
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
            this.Termbase = new MultiTermTermbase(this);
            this.TerminologyCredential = credential;
            this.Uri = url;
            this.UnqualifiedUri = new Uri(MultiTermTerminologyProviderFactory.UnqualifyUri(this.Uri));
        } 
        #endregion Constructors



        #region Abstract Methods
        /// <summary>
        /// Connect to the terminology provider through a terminology
        /// provider credential, and to its termbase.
        /// </summary>
        /// <param name="credential"></param>
        /// <returns></returns>
        public abstract bool Initialize(TerminologyProviderCredential credential);
        #endregion Abstract Methods

        #region Interface Implementations

        /// <summary>
        /// Disconnects from the the terminology provider.
        /// </summary>
        /// <returns>
        /// True if connection was successfully suspended.
        /// </returns>
        public abstract bool Uninitialize();


        /// <summary>
        /// Connects to the provider's termbase.
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        /// <exception cref="ConnectionException"></exception>
        internal abstract bool ConnectTermbase(ref int userId);

        /// <summary>
        /// True for the addresses of termbase files and of termbases on a server.
        /// </summary>
        public static bool SupportsUri(Uri terminologyProviderUri)
        {
            return new MultiTermTerminologyProviderFactory().SupportsTerminologyProviderUri(terminologyProviderUri);
        }

        /// <summary>
        /// Connects to the termbase provider host.
        /// </summary>
        /// <returns>
        /// True if connection was successfully established.
        /// </returns>
        /// <exception cref="InvalidCredentialsException"></exception>
        /// <exception cref="ConnectionException"></exception>
        public bool Initialize()
        {
            // Uses the credential stored by the constructor; after the single-argument constructor
            // this is null, and the outcome depends on the subclass.
            return this.Initialize(this.TerminologyCredential);
        }

        public void SetDefault(bool value)
        {
            IsDefault = value;
        }

        /// <summary>
        /// The termbase's definition (descriptive fields and languages), read once from the termbase.
        /// </summary>
        public Definition Definition
        {
            get
            {
                if (_definition == null)
                {
                    CheckInitialized();
                    string definitionXml = TerminologyConnector.TermbaseDefinition(Termbase.Cookie);
                    TermbaseDefinitionEntity entity = TermbaseDefinitionXmlProcessor.GetTermbaseDefinitionEntity(definitionXml);
                    _definition = new MultiTermDefinition(
                        entity.Fields.Flatten().Select(f => new DescriptiveField
                        {
                            Label = f.Label,
                            Mandatory = f.Mandatory,
                            Multiple = f.Multiple,
                            PickListValues = f.PickListValues,
                            Type = (Garletor.Terminology.TerminologyProvider.Core.FieldType)(int)f.Type,
                            Level = (Garletor.Terminology.TerminologyProvider.Core.FieldLevel)(int)f.Level,
                            ShowInUI = true
                        }).ToList(),
                        entity.Indices.Select(i => new DefinitionLanguage
                        {
                            Name = i.Label,
                            Locale = new CultureCode(CultureUtilities.GetValidLocale(i.Locale)),
                            TargetOnly = i.TargetOnly,
                            IsBidirectional = i.IsBidirectional
                        }).ToList(),
                        definitionXml);
                }
                return _definition;
            }
        }

        public IList<ILanguage> GetLanguages()
        {
            CheckInitialized();
            return GetTermbaseReadIndexes(Termbase);
        }

        public Garletor.Terminology.TerminologyProvider.Core.Entry GetEntry(int id)
        {
            CheckInitialized();
            return GetEntry(Termbase, id);
        }

        /// <summary>
        /// The termbase's filters, each with its id and name.
        /// </summary>
        public IList<FilterDefinition> GetFilters()
        {
            return GetMultiTermFilters().Select(f => new FilterDefinition { ID = f.ID, Name = f.Name }).ToList();
        }

        /// <summary>
        /// The filter the termbase applies to searches; null when none is active.
        /// </summary>
        FilterDefinition ITerminologyProvider.ActiveFilter
        {
            get { return ActiveFilter == null ? null : new FilterDefinition { ID = ActiveFilter.ID, Name = ActiveFilter.Name }; }
            set { ActiveFilter = value == null ? null : GetMultiTermFilters().FirstOrDefault(f => f.ID == value.ID); }
        }

        public IFilterDefinition ActiveFilter
        {
            get
            {
                if (_activeFilter == null && IsInitialized)
                {
                    int filterId = GetActiveFilterId(Termbase);
                    _activeFilter = filterId == 0 ? null : GetMultiTermFilters().FirstOrDefault(f => f.ID == filterId);
                }
                return _activeFilter;
            }
            set
            {
                CheckInitialized();
                DeactiveFilters(Termbase);
                if (value != null)
                {
                    SetActiveFilter(Termbase, value.ID);
                    value.Active = true;
                }
                _activeFilter = value;
            }
        }

        public IAccessPermission GetAccessPermissions()
        {
            CheckInitialized();
            return CreateTermbaseAccessPermission(Termbase);
        }

        public IList<IImportDefinition> GetImportDefinitions()
        {
            return Termbase.Catalog.GetImportDefinitions();
        }

        public IList<IExportDefinition> GetExportDefinitions()
        {
            return Termbase.Catalog.GetExportDefinitions();
        }

        public IList<IInputModelDefinition> GetInputModelDefinitions()
        {
            return Termbase.Catalog.GetInputModelDefinitions();
        }

        public IList<SearchResult> Search(string text, ILanguage source, ILanguage destination, int maxResultsCount, SearchMode mode, bool targetRequired)
        {
            return Search(text, source, destination, maxResultsCount, 0, mode, false, targetRequired);
        }

        public IList<SearchResult> Search(string text, ILanguage source, ILanguage destination, int maxResultsCount, int startingId, SearchMode mode, bool ignoreFilter, bool targetRequired)
        {
            return GetTermbaseSearch(ignoreFilter, targetRequired).Search(text, source, destination, maxResultsCount, startingId, mode);
        }

        public IList<SearchResult> SearchNext(string text, ILanguage source, ILanguage destination, int maxResultsCount, string startingTerm, int startingId, SearchMode mode, bool ignoreFilter, bool targetRequired)
        {
            return GetTermbaseSearch(ignoreFilter, targetRequired).SearchNext(text, source, destination, maxResultsCount, startingTerm, startingId, mode);
        }

        public IList<SearchResult> SearchPrevious(string text, ILanguage source, ILanguage destination, int maxResultsCount, string previousTerm, int previousId, SearchMode mode, bool ignoreFilter, bool targetRequired)
        {
            return GetTermbaseSearch(ignoreFilter, targetRequired).SearchPrevious(text, source, destination, maxResultsCount, previousTerm, previousId, mode);
        }

        /// <summary>
        /// True when the termbase is of the engine's current version.
        /// </summary>
        public bool IsProviderUpToDate()
        {
            bool updatable = false;
            bool newerVersion = false;
            return IsTermbaseUpToDate(Id, ref updatable, ref newerVersion);
        }

        /// <summary>
        /// Brings the termbase file the settings name up to the engine's version, as the engine does with a termbase
        /// file it adds, and connects to it again.
        /// </summary>
        public void UpdateTermbase(TermbaseSettings settings)
        {
            if (false == this.IsInitialized)
            {
                throw new ConnectionException(this.Uri);
            }
            TerminologyConnector.ServerAddTermbaseFromFile(UserCookie, null, null, settings.Path);
            Termbase.Connect();
        }

        private List<MultiTermFilterDefinition> GetMultiTermFilters()
        {
            CheckInitialized();
            var document = new System.Xml.XmlDocument();
            document.LoadXml(GetCatalogXmlForType(Termbase, CatalogObjects.TERMBASE_DEFINITION_FILTER_ID, true));
            return document.DocumentElement == null
                ? new List<MultiTermFilterDefinition>()
                : document.DocumentElement.ChildNodes.OfType<System.Xml.XmlElement>().Select(node => new MultiTermFilterDefinition(node)).ToList();
        }

        private void CheckInitialized()
        {
            if (!IsInitialized)
            {
                throw new Exceptions.TermbaseNotInitializedException(Name);
            }
        }





        #endregion Interface Implementations


        #region Termbase Search
        /// <summary>
        /// Creates a new Termbase search, encapsuling both
        /// repeating and complex search behavior.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="ConnectionException"></exception>
        internal TermbaseSearch GetTermbaseSearch(bool ignoreFilter, bool targetRequired)
        {
            CheckInitialized();
            // The search gets the connector as it is now; after Dispose it is null.
            return new TermbaseSearch(this._terminologyConnector) { SearchCookie = Termbase.Cookie, IgnoreFilter = ignoreFilter, TargetRequired = targetRequired };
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
            this.Uninitialize();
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
            if (false == this.IsInitialized)
            {
                throw new ConnectionException(this.Uri);
            }

            // Both ref flags are overwritten by the server's out values; what callers pass in is
            // ignored.
            return this.TerminologyConnector.ServerIsTermbaseFileUpToDateEx(UserCookie, termbase, out updatable, out newerVersion);
        }


        #region Termbase Methods
        internal virtual void DisconnectTermbase(MultiTermTermbase termbase)
        {
            // Errors are swallowed so disconnecting a termbase that is already gone or unreachable
            // never throws to the caller.
            try
            {
                _terminologyConnector.ServerDisconnect(this.UserCookie, this.Id);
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
        internal List<ILanguage> GetTermbaseReadIndexes(MultiTermTermbase termbase)
        {
            string indexesXml;
            this._terminologyConnector.TermbaseLanguagesRead(termbase.Cookie, out indexesXml);

            return MultiTermLanguage.FromXml(indexesXml);
        }

        internal Garletor.Terminology.TerminologyProvider.Core.Entry GetEntry(MultiTermTermbase termbase, int id)
        {
            // The entry arrives compressed and has to be decompressed before parsing. Null is
            // returned when no entry entity can be read.
            string xmlEntry = this._terminologyConnector.TermbaseGetConcept(termbase.Cookie, id, ConnectedUserId, false, false);
            xmlEntry = EntryXmlProcessor.DecompressEntryXml(xmlEntry);
            var entryEntity = EntryXmlProcessor.GetEntryEntity(xmlEntry);
            if (entryEntity != null)
            {
                return new MultiTermEntry(xmlEntry, entryEntity);
            }
            return null;
        }

        internal string GetCatalogXml(MultiTermTermbase termbase, int objectID)
        {
            return this._terminologyConnector.GetObjectXMLRepresentation(termbase.Cookie,
                                                                    this.ConnectedUserId,
                                                                    objectID);
        }

        /// <summary>
        /// Overload for well-known catalog objects, whose enum value doubles as the object ID.
        /// </summary>
        internal string GetCatalogXml(MultiTermTermbase termbase, CatalogObjects catalogObject)
        {
            return this._terminologyConnector.GetObjectXMLRepresentation(termbase.Cookie,
                                                                    this.ConnectedUserId,
                                                                    (int)catalogObject);
        }

        /// <summary>
        /// Returns every catalog object of one type, with descriptions only when includeDescription
        /// is true.
        /// </summary>
        internal string GetCatalogXmlForType(MultiTermTermbase termbase, CatalogObjects catalogObject, bool includeDescription)
        {
            return this._terminologyConnector.GetCatalogXMLRepresentationForType(termbase.Cookie,
                                                                        this.ConnectedUserId,
                                                                        (int)catalogObject,
                                                                        includeDescription);
        }

        internal void SetActiveFilter(MultiTermTermbase termbase, int filterId)
        {
            this.TerminologyConnector.TermbaseActivateFilter(termbase.Cookie, filterId);
        }

        internal void DeactiveFilters(MultiTermTermbase termbase)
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
        internal int GetActiveFilterId(MultiTermTermbase termbase)
        {
            int filterId;
            TerminologyConnector.TermbaseGetActiveFilter(termbase.Cookie, out filterId);
            return filterId;
        }


        #region Permission
        /// <summary>
        /// Built from the current privilege and the termbase cookie, so create it after connecting.
        /// </summary>
        internal AccessPermission CreateTermbaseAccessPermission(MultiTermTermbase termbase)
        {
            return new AccessPermission(this.TerminologyConnector, this.Privilege, termbase.Cookie);
        }
        #endregion Permission
    }
}
