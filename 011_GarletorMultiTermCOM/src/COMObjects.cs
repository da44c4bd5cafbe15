using System;
using System.Runtime.InteropServices;
using Garletor.MultiTerm.Core.Common;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Search;
using System.Diagnostics.CodeAnalysis;

namespace Garletor.MultiTerm.COM
{
    /// <summary>
    /// COM object for the Core.Common.DataContainers.ServerInfo object.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("GarletorMultiTermCOM180.ServerInfo")]
    [Guid("6D4A31D4-5EFD-4001-BDD6-569F314A1D2C")]
    public class ServerInfo : IServerInfo, ICOMWrapper<Garletor.MultiTerm.Core.Common.DataContainers.ServerInfo>
    {
        /// <summary>
        /// Internal object.
        /// </summary>
        private Garletor.MultiTerm.Core.Common.DataContainers.ServerInfo _ServerInfo = new Garletor.MultiTerm.Core.Common.DataContainers.ServerInfo();

        /// <summary>
        /// A public parameterless constructor is needed so COM clients can create the object. It
        /// keeps the core object made by the field initializer.
        /// </summary>
        public ServerInfo()
        {

        }

        /// <summary>
        /// Constructor for internal use.
        /// </summary>
        /// <param name="coreServerInfo"></param>
        public ServerInfo(Garletor.MultiTerm.Core.Common.DataContainers.ServerInfo coreServerInfo)
        {
            // The field initializer has already run before this line and made its own core object.
            // That object is dropped here, and the wrapper shares the caller's instance from now
            // on.
            _ServerInfo = coreServerInfo;
        }

        /// <summary>
        /// Get / Set the business server connection
        /// </summary>
        public Uri BusinessServerConnection
        {
            get
            {
                return _ServerInfo.BusinessServerConnection;
            }
            set
            {
                _ServerInfo.BusinessServerConnection = value;
            }  
        }

        /// <summary>
        /// Establishes credentials, rejecting the IsPersistent indicator in the GUI.
        /// </summary>
        /// <returns></returns>
        public bool EstablishCredentials()
        {
           
            // Passing false keeps the IsPersistent choice from being offered. The result is
            // whatever the core call returns.
            return _ServerInfo.EstablishCredentials(false);
        }

        /// <summary>
        /// User name for server connections.
        /// </summary>
        public string User
        {
            get
            {
                // The core User object must not be null here. Reading UserName from it throws
                // otherwise.
                return _ServerInfo.User.UserName;
            }
            set
            {
                // The value is written into the existing core User object, and no new User is
                // created.
                _ServerInfo.User.UserName = value;
            }
        }

        /// <summary>
        /// Password for server connecionts.
        /// </summary>
        public string Password
        {
            get
            {
                // The password is read from the same core User object as the user name, so that
                // object must exist.
                return _ServerInfo.User.Password;
            }
            set
            {
                // Setting the password changes the shared core User object.
                _ServerInfo.User.Password = value;
            }
        }

        /// <summary>
        /// Id of the server.  Ex. TWS5EuroParl
        /// </summary>
        public string Server
        {
            get
            {
                return _ServerInfo.Server;
            }
            set
            {
                _ServerInfo.Server = value;
            }
        }

        /// <summary>
        /// Gets the underlying CoreObject.
        /// </summary>
         public Garletor.MultiTerm.Core.Common.DataContainers.ServerInfo CoreObject
        {
            // The getter hands out the wrapped instance itself, so callers can change the
            // wrapper's state through it.
            get { return _ServerInfo; }
            // Replacing the core object redirects every later property call to the new instance.
            set { _ServerInfo = value; }
        }
    }

    /// <summary>
    /// COM object for the Core Common TermbaseIndex class.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("GarletorMultiTermCOM180.TermbaseIndex")]
    [Guid("E3D1B345-B998-4C45-AC62-25E2E38BB8C5")]
    public class TermbaseIndex : ITermbaseIndex, ICOMWrapper<Garletor.MultiTerm.Core.Common.DataContainers.TermbaseIndex>
    {
        /// <summary>
        /// The underlying Core_Common_TermbaseIndex object we wrap.
        /// </summary>
        private Garletor.MultiTerm.Core.Common.DataContainers.TermbaseIndex _TermbaseIndex = new Garletor.MultiTerm.Core.Common.DataContainers.TermbaseIndex("English", "EN-US");
        /// <summary>
        /// A public parameterless constructor is needed so COM clients can create the object. It
        /// keeps the English / EN-US index made by the field initializer.
        /// </summary>
        public TermbaseIndex()
        {

        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="language"></param>
        /// <param name="locale"></param>
        public TermbaseIndex(string language, string locale)
        {
            // This replaces the default English / EN-US index with one for the given language and
            // locale.
            _TermbaseIndex = new Garletor.MultiTerm.Core.Common.DataContainers.TermbaseIndex(language, locale);
        }

        /// <summary>
        /// Constructor - creates a COM wrapper around a Core_Common_TermbaseIndex
        /// </summary>
        /// <param name="coreTermbaseIndex"></param>
        public TermbaseIndex(Garletor.MultiTerm.Core.Common.DataContainers.TermbaseIndex coreTermbaseIndex)
        {
            // The caller's core index is shared, not copied, so changes through either side are
            // visible to both.
            _TermbaseIndex = coreTermbaseIndex;
        }

        /// <summary>
        /// Language of the index.  Ex. English
        /// </summary>
        public string Language
        {
            get { return _TermbaseIndex.Language; }
            set { _TermbaseIndex.Language = value; }
        }

        /// <summary>
        /// Locale of the index.  Ex. EN-US
        /// </summary>
        public string Locale
        {
            get { return _TermbaseIndex.Locale; }
            set { _TermbaseIndex.Locale = value; }
        }

        /// <summary>
        /// Gets the underlying CoreObject.
        /// </summary>
        public Garletor.MultiTerm.Core.Common.DataContainers.TermbaseIndex CoreObject
        {
            // The getter returns the wrapped instance itself, not a copy.
            get { return _TermbaseIndex; }
            // Every later Language and Locale call uses the object set here.
            set { _TermbaseIndex = value; }
        }

        /// <summary>
        /// Gets an array of Core_Common_INTF_TermbaseIndex objects corresponding to an array of
        /// ITermbaseIndex objects.
        /// </summary>
        /// <param name="comArray"></param>
        /// <returns></returns>
        [ComVisible(false)]
        static public Garletor.MultiTerm.Core.Common.Interfaces.ITermbaseIndex[] GetCoreInterfaceArray(ITermbaseIndex[] comArray)
        {
            // The type arguments are the COM interface, the COM class, the core interface and the
            // core class, in that order. Swapping them changes which side of the conversion is
            // produced.
            return COMCoreArrayConverter.GetCoreArrayForInterfaces<ITermbaseIndex,TermbaseIndex, Garletor.MultiTerm.Core.Common.Interfaces.ITermbaseIndex, Garletor.MultiTerm.Core.Common.DataContainers.TermbaseIndex>(comArray);
        }

        /// <summary>
        /// Gets an array of ITermbaseIndex objects corresponding to an array of COMCore_Common_INTF_TermbaseIndex
        /// objects.
        /// </summary>
        /// <param name="coreArray"></param>
        /// <returns></returns>
        [ComVisible(false)]
        static public ITermbaseIndex[] GetCOMInterfaceArray(Garletor.MultiTerm.Core.Common.Interfaces.ITermbaseIndex[] coreArray)
        {
            // This uses the same four type arguments in the same order as GetCoreInterfaceArray,
            // and runs the conversion the other way.
            return COMCoreArrayConverter.GetCOMArrayForInterfaces<ITermbaseIndex, TermbaseIndex, Garletor.MultiTerm.Core.Common.Interfaces.ITermbaseIndex, Garletor.MultiTerm.Core.Common.DataContainers.TermbaseIndex>(coreArray);
        }
    }

    /// <summary>
    /// COM object for the Core Common TermbaseConnector class.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("GarletorMultiTermCOM180.TermbaseConnector")]
    [Guid("58539B36-C76E-4FAF-A0AE-E03CDDD27C0A")]
    public class TermbaseConnector : ITermbaseConnector
    {
        /// <summary>
        /// The underlying Core_Common_TermbaseConnector we wrap.
        /// </summary>
        [ComVisible(false)]
        public Garletor.MultiTerm.Core.Common.DataContainers.TermbaseConnector CoreTermbaseConnector
        {
            // This property is hidden from COM, so only .NET callers can reach or swap the wrapped
            // connector.
            get { return _TermbaseConnector; }
            // After this set, every member of this wrapper works on the new connector. No Init
            // call is made for it.
            set { _TermbaseConnector = value; }
        }

        /// <summary>
        /// Gets the id of the connector
        /// </summary>
        public string Id
        {
            // There is no setter, so COM clients can read the connector's Id but cannot change it.
            get { return _TermbaseConnector.Id; }
        }

        /// <summary>
        /// Local user name at times of login.
        /// </summary>
        public string LocalUser
        {
            get { return _TermbaseConnector.LocalUser; }
            set{ _TermbaseConnector.LocalUser = value; }
        }

        /// <summary>
        /// Info of the server we are connected to.
        /// </summary>
        public IServerInfo ServerInfo
        {
            // Each read builds a new wrapper around the same core ServerInfo. Two reads give
            // different COM objects, but changes made through either one reach the connector's
            // core object, because they share it.
            get { return new ServerInfo(_TermbaseConnector.ServerInfo); }
            // Only this assembly's ServerInfo class is accepted here. The "as" cast turns any
            // other IServerInfo implementation, or null, into null, and reading CoreObject from it
            // then throws a NullReferenceException.
            set { _TermbaseConnector.ServerInfo = (value as ServerInfo).CoreObject; }
        }

        /// <summary>
        /// Returns true if te server info parameter that is
        /// passed in matches the current connection
        /// </summary>
        /// <param name="serverInfo"></param>
        /// <returns></returns>
        public bool IsConnected(IServerInfo serverInfo)
        {
            // The same cast rule applies as for the ServerInfo setter. The argument must be this
            // assembly's ServerInfo class, or reading CoreObject throws.
            return _TermbaseConnector.IsConnected((serverInfo as ServerInfo).CoreObject);
        }

        /// <summary>
        /// True if we are connected to local termbases.
        /// </summary>
        public bool Local
        {
            get { return _TermbaseConnector.Local; }
        }

        /// <summary>
        /// True if we are connected to remote a server.
        /// </summary>
        public bool Remote
        {
            get { return _TermbaseConnector.Remote; }
        }

        /// <summary>
        /// Gets the timer frequency
        /// </summary>
        public int RemoteConnectionTestFrequency 
        {
            get { return _TermbaseConnector.RemoteConnectionTestFrequency; }
        }

        /// <summary>
        /// Termbases available - depends on terminology server.
        /// </summary>
        public ITermbaseInfo[] TermbasesAsArray
        {
            // A new COM array of new wrappers is built on every read. Changes to the returned
            // array do not change the connector's collection.
            get { return TermbaseInfo.GetCOMInterfaceArray(_TermbaseConnector.TermbasesAsArray); }
        }

        /// <summary>
        /// Gets the array of raw termbase objects.
        /// </summary>
        public Object[] RawTermbaseArray 
        {
            get { return _TermbaseConnector.RawTermbaseArray; }
        }

        /// <summary>
        /// Get the underlying TermbaseConnector
        /// </summary>
        private Garletor.MultiTerm.Core.Common.DataContainers.TermbaseConnector _TermbaseConnector = new Garletor.MultiTerm.Core.Common.DataContainers.TermbaseConnector();


        /// <summary>
        /// Constructor initializes the connector
        /// </summary>
        public TermbaseConnector()
        {
            // Only the parameterless constructor, which COM clients use for creation, calls Init.
            // The wrapping constructor assumes the core connector it is given is already set up.
            _TermbaseConnector.Init();
        }

        /// <summary>
        /// Constructor - create a wrapper for the specified termbase connector.
        /// </summary>
        /// <param name="coreTermbaseConnector"></param>
        public TermbaseConnector(Garletor.MultiTerm.Core.Common.DataContainers.TermbaseConnector coreTermbaseConnector)
        {
            // This replaces the connector made by the field initializer, which was never
            // initialised. The caller's core object is shared, not copied.
            _TermbaseConnector = coreTermbaseConnector;
        }

        /// <summary>
        /// Return the termbases that are available for search on an MTS server.
        /// </summary>
        /// <returns></returns>
        public ITermbaseInfo[] GetServerTermbasesAsArray()
        {
            // A new COM array is built from the core result on every call.
            return TermbaseInfo.GetCOMInterfaceArray(_TermbaseConnector.GetServerTermbasesAsArray());
        }

        /// <summary>
        /// Get the raw API
        /// </summary>
        /// <returns></returns>
        public Object GetRawApi()
        {
            return _TermbaseConnector.GetRawApi();
        }

        /// <summary>
        /// Get the raw termsbases
        /// </summary>
        /// <returns></returns>
        public Object[] GetRawTermbasesAsArray()
        {
            return _TermbaseConnector.GetRawTermbasesAsArray();
        }

        /// <summary>
        /// Get the termbase for the TB name provided.
        /// </summary>
        /// <param name="termbase"></param>
        /// <returns></returns>
        public ITermbaseInfo GetTermbase(string termbase)
        {
            // The core result is cast with "as". Anything that is not a core TermbaseInfo reaches
            // the wrapper constructor as null, and a new wrapper is built on every call.
            return new TermbaseInfo(_TermbaseConnector.GetTermbase(termbase) as Garletor.MultiTerm.Core.Common.DataContainers.TermbaseInfo);
        }
 
        /// <summary>
        /// Re-initialize the connection.
        /// </summary>
        public void Init()
        {
            _TermbaseConnector.Init();
        }

        /// <summary>
        /// Add a single termbase to our collection.
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public bool AddTermbase(ITermbaseInfo info)
        {
            // The argument must be this assembly's TermbaseInfo class. The "as" cast turns other
            // implementations or null into null, and reading CoreObject then throws.
            return _TermbaseConnector.AddTermbase((info as TermbaseInfo).CoreObject);
        }

        /// <summary>
        /// Add an array of termbases.
        /// </summary>
        /// <param name="termbases"></param>
        public void AddTermbases(ITermbaseInfo[] termbases)
        {
            // The whole array is converted to core interfaces first, and then handed to the core
            // in a single call.
            _TermbaseConnector.AddTermbases(TermbaseInfo.GetCoreInterfaceArray(termbases)); ;
        }

        /// <summary>
        /// Remove a single termbase.
        /// </summary>
        /// <param name="termbase"></param>
        /// <returns></returns>
        public bool RemoveTermbase(ITermbaseInfo termbase)
        {
            // The same rule applies as in AddTermbase. Only TermbaseInfo wrappers from this
            // assembly can be passed here.
            return _TermbaseConnector.RemoveTermbase((termbase as TermbaseInfo).CoreObject);
        }

        /// <summary>
        /// Remove an array of termbases.
        /// </summary>
        /// <param name="termbases"></param>
        public void RemoveTermbases(ITermbaseInfo[] termbases)
        {
            // The array is converted in the same way as in AddTermbases before it reaches the
            // core.
            _TermbaseConnector.RemoveTermbases(TermbaseInfo.GetCoreInterfaceArray(termbases));

        }

        /// <summary>
        /// Set the source locale used for calling the Index Parser
        /// </summary>
        /// <param name="locale"></param>
        public void SetSourceLocale(string locale)
        {
            _TermbaseConnector.SetSourceLocale(locale);
        }

        /// <summary>
        /// Set the target locale used for calling the Index Parser
        /// </summary>
        /// <param name="locale"></param>
        public void SetTargetLocale(string locale)
        {
            _TermbaseConnector.SetTargetLocale(locale);
        }

        /// <summary>
        /// Checks the version of a single termbase
        /// </summary>
        /// <param name="termbaseInfo"></param>
        /// <param name="updateable"></param>
        /// <param name="newerVersion"></param>
        /// <returns></returns>
        public bool CheckTermbaseFileVersion(ITermbaseInfo termbaseInfo, out bool updateable, out bool newerVersion)
        {
            updateable = false;
            newerVersion = false;

            // The out values set above are overwritten by the core call. The argument must be this
            // assembly's TermbaseInfo class.
            return _TermbaseConnector.CheckTermbaseFileVersion((termbaseInfo as TermbaseInfo).CoreObject, out updateable, out newerVersion);
        }
    }

    #region Search namespace objects
    /// <summary>
    /// COM Wrapper for the Core Common Search HitTerm object. 
    /// </summary>
    [ComVisible(true)]
    [ProgId("GarletorMultiTermCOM180.HitTerm")]
    [Guid("36DDB8BB-4D76-4651-9BA1-B9B8FAE6F05E")]
    public class HitTerm : IHitTerm, ICOMWrapper<Garletor.MultiTerm.Core.Common.Search.HitTerm> 
    {
        /// <summary>
        /// Termbase that the hit term belongs to.
        /// </summary>
        public string TermbaseName
        {
            get { return _HitTerm.TermbaseName; }
            set { _HitTerm.TermbaseName = value; }
        }

        /// <summary>
        /// Index of the Hit Term. 
        /// </summary>
        public string Index
        {
            get { return _HitTerm.Index; }
            set { _HitTerm.Index = value; }
        }

        /// <summary>
        /// Locale of the Hit Term index. Ex en-US.
        /// </summary>
        public string IndexLocale
        {
            get { return _HitTerm.IndexLocale; }
            set { _HitTerm.IndexLocale = value; }
        }

        /// <summary>
        /// Term of the Hit. 
        /// </summary>
        public string Term
        {
            get { return _HitTerm.Term; }
            set { _HitTerm.Term = value; }
        }

        /// <summary>
        /// Cookie of the hit term.  Unique to the termbase only.
        /// </summary>
        public int TermId
        {
            get { return _HitTerm.TermId; }
            set { _HitTerm.TermId = value; }
        }

        /// <summary>
        /// Cookie of the entry the hit term belongs to. Unique to the termbase.
        /// </summary>
        public int EntryId
        {
            get { return _HitTerm.EntryId; }
            set { _HitTerm.EntryId = value; }
        }

        /// <summary>
        /// Score of the hit.
        /// </summary>
        public int Score
        {
            get { return _HitTerm.Score; }
            set { _HitTerm.Score = value; }
        }

        /// <summary>
        /// Gets the underlying CoreObject.
        /// </summary>
        public Garletor.MultiTerm.Core.Common.Search.HitTerm CoreObject
        {
            // The wrapped core hit is returned itself, so changes made through it show in this
            // wrapper.
            get { return _HitTerm; }
            // Every later property call on this wrapper uses the core hit set here.
            set { _HitTerm = value; }
        }
        
        /// <summary>
        /// Gets an array of Core objects/
        /// </summary>
        /// <param name="comArray"></param>
        /// <returns></returns>
        static public Garletor.MultiTerm.Core.Common.Search.HitTerm[] GetCoreArray(HitTerm[] comArray)
        {
            // This converts wrappers to their core objects using the two-type form, with the
            // concrete COM class first and the concrete core class second.
            return COMCoreArrayConverter.GetCoreArray<HitTerm, Garletor.MultiTerm.Core.Common.Search.HitTerm>(comArray);
        }

        /// <summary>
        /// Gets an array of COM objects.
        /// </summary>
        /// <param name="coreArray"></param>
        /// <returns></returns>
        static public HitTerm[] GetCOMArray(Garletor.MultiTerm.Core.Common.Search.HitTerm[] coreArray)
        {
            // This is the reverse of GetCoreArray and produces HitTerm wrappers for the core hits.
            return COMCoreArrayConverter.GetCOMArray<HitTerm, Garletor.MultiTerm.Core.Common.Search.HitTerm>(coreArray);
        }

        /// <summary>
        /// Gets an array of Core_Common_Search_INTF_HitTerm objects corresponding to an array of
        /// IHitTerm objects.
        /// </summary>
        /// <param name="comArray"></param>
        /// <returns></returns>
        [ComVisible(false)]
        static public Garletor.MultiTerm.Core.Common.Search.IHitTerm[] GetCoreInterfaceArray(IHitTerm[] comArray)
        {
            // The type arguments are the COM interface, the COM class, the core interface and the
            // core class, in that order.
            return COMCoreArrayConverter.GetCoreArrayForInterfaces<IHitTerm,HitTerm, Garletor.MultiTerm.Core.Common.Search.IHitTerm, Garletor.MultiTerm.Core.Common.Search.HitTerm>(comArray);
        }

        /// <summary>
        /// Gets an array of IHitTerm objects corresponding to an array of COMCore_Common_Search_INTF_HitTerm
        /// objects.
        /// </summary>
        /// <param name="coreArray"></param>
        /// <returns></returns>
        [ComVisible(false)]
        static public IHitTerm[] GetCOMInterfaceArray(Garletor.MultiTerm.Core.Common.Search.IHitTerm[] coreArray)
        {
            // This uses the same type order as GetCoreInterfaceArray, going from the core side to
            // the COM side.
            return COMCoreArrayConverter.GetCOMArrayForInterfaces<IHitTerm, HitTerm,Garletor.MultiTerm.Core.Common.Search.IHitTerm, Garletor.MultiTerm.Core.Common.Search.HitTerm>(coreArray);
        }

        /// <summary>
        /// The underlying Core_Common_Search_HitTerm we wrap.
        /// </summary>
        private Garletor.MultiTerm.Core.Common.Search.HitTerm _HitTerm = new Garletor.MultiTerm.Core.Common.Search.HitTerm();

        /// <summary>
        /// Constructor
        /// </summary>
        public HitTerm() { }
    }

    /// <summary>
    /// COM Wrapper for the Core Common Search TermbaseSearchParams object. 
    /// </summary>
    [ComVisible(true)]
    [ProgId("GarletorMultiTermCOM180.TermbaseSearchParams")]
    [Guid("E07D65AB-754F-4BC3-B561-EAA6FDF4B199")]
    public class TermbaseSearchParams : ITermbaseSearchParams, ICOMWrapper<Garletor.MultiTerm.Core.Common.Search.TermbaseSearchParams>
    {
        /// <summary>
        /// Name of the termbase we are searching on.
        /// </summary>
        public string TermbaseName
        {
            get { return _TermbaseSearchParams.TermbaseName; }
            set { _TermbaseSearchParams.TermbaseName = value; }
        }

        /// <summary>
        /// Olestr cookie returned after calling Open Termbase
        /// </summary>
        public string TermbaseCookie
        {
            get { return _TermbaseSearchParams.TermbaseCookie; }
            set { _TermbaseSearchParams.TermbaseCookie = value;  }
        }

        /// <summary>
        /// Index on which we will search the termbase
        /// </summary>
        public string SourceIndex
        {
            get { return _TermbaseSearchParams.SourceIndex; }
            set { _TermbaseSearchParams.SourceIndex = value;  }
        }

        /// <summary>
        /// Locale of the Source Index.
        /// </summary>
        public string SourceLocale
        {
            get { return _TermbaseSearchParams.SourceLocale; }
            set { _TermbaseSearchParams.SourceLocale = value;  }
        }

        /// <summary>
        /// Target Index for Bi-directional termbases
        /// </summary>
        public string TargetIndex
        {
            get { return _TermbaseSearchParams.TargetIndex; }
            set { _TermbaseSearchParams.TargetIndex = value;  }
        }

        /// <summary>
        /// Locale of the Target Index on a bi-directional termbase.
        /// </summary>
        public string TargetLocale
        {
            get { return _TermbaseSearchParams.TargetLocale; }
            set { _TermbaseSearchParams.TargetLocale = value;  }
        }

        /// <summary>
        /// Inidicates whether the termbase to be searched is local or not.
        /// </summary>
        public bool IsLocalTermbase
        {
            get { return _TermbaseSearchParams.IsLocalTermbase; }
            set { _TermbaseSearchParams.IsLocalTermbase = value;  }
        }

        /// <summary>
        /// Pointer to the API object we need for searches
        /// </summary>
        public ITermbaseSearchAccess TermbaseSearchAccess
        {
            // Each read builds a new TerminologyConnectorCOM around the core search access, so
            // reads never return the same COM object twice.
            get { return new TerminologyConnectorCOM(){CoreSearchAccess = _TermbaseSearchParams.TermbaseSearchAccess}; }
            // The value must not be null, because its CoreSearchAccess is read directly.
            set { _TermbaseSearchParams.TermbaseSearchAccess = value.CoreSearchAccess;  }
        }

        /// <summary>
        /// String that identifies the type of termbase access.  Ex. TermbaseSearchAccess
        /// </summary>
        public string TermbaseAPIName
        {
            get { return _TermbaseSearchParams.TermbaseAPIName; }
            set { _TermbaseSearchParams.TermbaseAPIName = value;  }
        }

        /// <summary>
        /// Search position structure used by Next calls.
        /// </summary>
        public ISearchPosStruct StartingPosNext
        {
            // Each read builds a new SearchPosStruct wrapper around the core Next position.
            get { return new SearchPosStruct() { CoreObject = _TermbaseSearchParams.StartingPosNext }; }
            // Only this assembly's SearchPosStruct class is accepted. The "as" cast turns other
            // implementations or null into null, and reading CoreObject then throws.
            set { _TermbaseSearchParams.StartingPosNext = (value as SearchPosStruct).CoreObject; }
        }

        /// <summary>
        /// Search position structure used by Previous calls.
        /// </summary>
        public ISearchPosStruct StartingPosPrev
        {
            // Each read builds a new wrapper around the core Previous position.
            get { return new SearchPosStruct() { CoreObject = _TermbaseSearchParams.StartingPosPrev }; }
            // The same cast rule as for StartingPosNext applies.
            set { _TermbaseSearchParams.StartingPosPrev = (value as SearchPosStruct).CoreObject; }
        }

        /// <summary>
        /// Gets the underlying CoreObject.
        /// </summary>
        public Garletor.MultiTerm.Core.Common.Search.TermbaseSearchParams CoreObject
        {
            // The wrapped core parameters are returned themselves, not a copy.
            get { return _TermbaseSearchParams; }
            // Every later property call on this wrapper uses the core parameters set here.
            set { _TermbaseSearchParams = value; }
        }
        
        /// <summary>
        /// Gets an array of Core objects.
        /// </summary>
        /// <param name="comArray"></param>
        /// <returns></returns>
        static public Garletor.MultiTerm.Core.Common.Search.TermbaseSearchParams[] GetCoreArray(TermbaseSearchParams[] comArray)
        {
            // This uses the two-type form, with the concrete COM class first and the concrete core
            // class second.
            return COMCoreArrayConverter.GetCoreArray<TermbaseSearchParams, Garletor.MultiTerm.Core.Common.Search.TermbaseSearchParams>(comArray);
        }

        /// <summary>
        /// Gets an array of COM objects.
        /// </summary>
        /// <param name="coreArray"></param>
        /// <returns></returns>
        static public TermbaseSearchParams[] GetCOMArray(Garletor.MultiTerm.Core.Common.Search.TermbaseSearchParams[] coreArray)
        {
            return COMCoreArrayConverter.GetCOMArray<TermbaseSearchParams, Garletor.MultiTerm.Core.Common.Search.TermbaseSearchParams>(coreArray);
        }

        /// <summary>
        /// Gets an array of Core_Common_Search_INTF_TermbaseSearchParams objects corresponding to an array of
        /// ITermbaseSearchParams objects.
        /// </summary>
        /// <param name="comArray"></param>
        /// <returns></returns>
        [ComVisible(false)]
        static public Garletor.MultiTerm.Core.Common.Search.ITermbaseSearchParams[] GetCoreInterfaceArray(ITermbaseSearchParams[] comArray)
        {
            // The type arguments are the COM interface, the COM class, the core interface and the
            // core class, in that order.
            return COMCoreArrayConverter.GetCoreArrayForInterfaces<ITermbaseSearchParams, TermbaseSearchParams ,Garletor.MultiTerm.Core.Common.Search.ITermbaseSearchParams, Garletor.MultiTerm.Core.Common.Search.TermbaseSearchParams>(comArray);
        }

        /// <summary>
        /// Gets an array of ITermbaseSearchParams objects corresponding to an array of COMCore_Common_Search_INTF_TermbaseSearchParams
        /// objects.
        /// </summary>
        /// <param name="coreArray"></param>
        /// <returns></returns>
        [ComVisible(false)]
        static public ITermbaseSearchParams[] GetCOMInterfaceArray(Garletor.MultiTerm.Core.Common.Search.ITermbaseSearchParams[] coreArray)
        {
            // This uses the same type order as GetCoreInterfaceArray, going from core to COM.
            return COMCoreArrayConverter.GetCOMArrayForInterfaces<ITermbaseSearchParams, TermbaseSearchParams, Garletor.MultiTerm.Core.Common.Search.ITermbaseSearchParams, Garletor.MultiTerm.Core.Common.Search.TermbaseSearchParams>(coreArray);
        }

        /// <summary>
        /// The underlying Core_Common_Search_TermbaseSearchParams we wrap.
        /// </summary>
        private Garletor.MultiTerm.Core.Common.Search.TermbaseSearchParams _TermbaseSearchParams = new Garletor.MultiTerm.Core.Common.Search.TermbaseSearchParams();

        /// <summary>
        /// Constructor
        /// </summary>
        public TermbaseSearchParams() { }
    }

    /// <summary>
    /// COM Wrapper for the Core Common Search MultiTermSearchParams object. 
    /// </summary>
    [ComVisible(true)]
    [ProgId("GarletorMultiTermCOM180.MultiTermSearchParams")]
    [Guid("4E6BAB3D-8E5E-401B-92BB-7B18226F6480")]
    public class MultiTermSearchParams : IMultiTermSearchParams, ICOMWrapper<Garletor.MultiTerm.Core.Common.Search.MultiTermSearchParams> 
    {
        /// <summary>
        /// The actual text/string to be searched upon. 
        /// </summary>
        public string SearchExpr
        {
            get { return _MultiTermSearchParams.SearchExpr; }
            set { _MultiTermSearchParams.SearchExpr = value; }
        }

        /// <summary>
        /// Maximum records to return - .GT.0
        /// </summary>
        public int MaxHits
        {
            // The value is passed to the core object unchanged. This wrapper does not check that
            // it is greater than zero.
            get { return _MultiTermSearchParams.MaxHits; }
            set { _MultiTermSearchParams.MaxHits = value; }
        }

        /// <summary>
        /// Indicates whether we are performing a TermSearch or EntrySearch (returns source/targets)
        /// </summary>
        public MultiSearchType SearchType
        {
            get { return _MultiTermSearchParams.SearchType; }
            set { _MultiTermSearchParams.SearchType = value; }
        }
       
        /// <summary>
        /// The kind of matching to employ when returning hits on source indexes in wildcard mode (if wildcards) included in
        /// the search term.
        /// </summary>
        public IndexMatchingType IndexMatch
        {
            get { return _MultiTermSearchParams.IndexMatch; }
            set { _MultiTermSearchParams.IndexMatch = value; }
        }
        
        /// <summary>
        /// Indicates whether a target is required for the hits.
        /// </summary>
        public bool TargetRequired
        {
            get { return _MultiTermSearchParams.TargetRequired; }
            set { _MultiTermSearchParams.TargetRequired = value; }
        }

        /// <summary>
        /// Indicates whether the search params are for a termbase search, or an MTS search.
        /// </summary>
        public bool IsFromOnline
        {
            get { return _MultiTermSearchParams.IsFromOnline; }
            set { _MultiTermSearchParams.IsFromOnline = value; }
        }

        /// <summary>
        /// Indicates whether filters should be ignored on the current search. 
        /// This flag must be set explicitly.
        /// </summary>
        public bool IgnoreFilter
        {
            get
            { return _MultiTermSearchParams.IgnoreFilter; }
            // The value is stored only when a caller sets it. This wrapper never changes it.
            set
            { _MultiTermSearchParams.IgnoreFilter = value; }
        }

        /// <summary>
        /// Gets the underlying CoreObject.
        /// </summary>
        public Garletor.MultiTerm.Core.Common.Search.MultiTermSearchParams CoreObject
        {
            // The wrapped core parameters are returned themselves, not a copy.
            get { return _MultiTermSearchParams; }
            // Every later property call on this wrapper uses the core parameters set here.
            set { _MultiTermSearchParams = value; }
        }
        
        /// <summary>
        /// Gets an array of Core objects.
        /// </summary>
        /// <param name="comArray"></param>
        /// <returns></returns>
        static public Garletor.MultiTerm.Core.Common.Search.MultiTermSearchParams[] GetCoreArray(MultiTermSearchParams[] comArray)
        {
            // This uses the two-type form, with the concrete COM class first and the concrete core
            // class second.
            return COMCoreArrayConverter.GetCoreArray<MultiTermSearchParams, Garletor.MultiTerm.Core.Common.Search.MultiTermSearchParams>(comArray);
        }

        /// <summary>
        /// Gets an array of COM objects.
        /// </summary>
        /// <param name="coreArray"></param>
        /// <returns></returns>
        static public MultiTermSearchParams[] GetCOMArray(Garletor.MultiTerm.Core.Common.Search.MultiTermSearchParams[] coreArray)
        {
            return COMCoreArrayConverter.GetCOMArray<MultiTermSearchParams, Garletor.MultiTerm.Core.Common.Search.MultiTermSearchParams>(coreArray);
        }

        /// <summary>
        /// Gets an array of Core_Common_Search_INTF_MultiTermSearchParams objects corresponding to an array of
        /// IMultiTermSearchParams objects.
        /// </summary>
        /// <param name="comArray"></param>
        /// <returns></returns>
        [ComVisible(false)]
        static public Garletor.MultiTerm.Core.Common.Search.IMultiTermSearchParams[] GetCoreInterfaceArray(IMultiTermSearchParams[] comArray)
        {
            // The type arguments are the COM interface, the COM class, the core interface and the
            // core class, in that order.
            return COMCoreArrayConverter.GetCoreArrayForInterfaces<IMultiTermSearchParams, MultiTermSearchParams, Garletor.MultiTerm.Core.Common.Search.IMultiTermSearchParams, Garletor.MultiTerm.Core.Common.Search.MultiTermSearchParams>(comArray);
        }

        /// <summary>
        /// Gets an array of IMultiTermSearchParams objects corresponding to an array of COMCore_Common_Search_INTF_MultiTermSearchParams
        /// objects.
        /// </summary>
        /// <param name="coreArray"></param>
        /// <returns></returns>
        [ComVisible(false)]
        static public IMultiTermSearchParams[] GetCOMInterfaceArray(Garletor.MultiTerm.Core.Common.Search.IMultiTermSearchParams[] coreArray)
        {
            // This uses the same type order as GetCoreInterfaceArray, going from core to COM.
            return COMCoreArrayConverter.GetCOMArrayForInterfaces<IMultiTermSearchParams, MultiTermSearchParams, Garletor.MultiTerm.Core.Common.Search.IMultiTermSearchParams, Garletor.MultiTerm.Core.Common.Search.MultiTermSearchParams>(coreArray);
        }

        /// <summary>
        /// The underlying Core_Common_Search_MultiTermSearchParams we wrap.
        /// </summary>
        private Garletor.MultiTerm.Core.Common.Search.MultiTermSearchParams _MultiTermSearchParams = new Garletor.MultiTerm.Core.Common.Search.MultiTermSearchParams();


        /// <summary>
        /// Constructor
        /// </summary>
        public MultiTermSearchParams() { }
    }


    #endregion
}
